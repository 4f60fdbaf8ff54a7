/*
 * Exposes one cutter record to a property grid: every editable property reads and writes a field
 * of the wrapped Data.Cutter and then raises PropertyChanged with its own name. Callers build it
 * either around a fresh record with a new ObjectId or around an existing record, then read the
 * edited record back through GetBase. Category names begin with a digit, so alphabetic category
 * sorting puts general information before dimensions. Cid is the key that CutterConverter lists,
 * so other views refer to a cutter by this string.
 */
using CaeKnowledge.Data;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using CaeGlobals;
using LiteDB;

namespace CaeKnowledge.View
{
    public class ViewCutter : INotifyPropertyChanged
    {
        private Data.Cutter _cutter;
        public ViewCutter()
        {
            // A new ObjectId gives an unsaved cutter its own document id up front.
            this._cutter = new Data.Cutter(ObjectId.NewObjectId());
        }
        public ViewCutter(Data.Cutter cutter)
        {
            this._cutter = cutter;
        }

        /// <summary>
        /// Cutter is a struct, so this returns a copy of the record with the grid's edits so far.
        /// </summary>
        public Data.Cutter GetBase()
        {
            return this._cutter;
        }

        /// <summary>
        /// Hidden from the grid so the id cannot be edited there.
        /// </summary>
        [Browsable(false)]
        public ObjectId Id => _cutter.Id;

        [Category("1一般信息")]
        [OrderedDisplayName(0, 6, "库号Cid")]
        [Description("用于标识刀具的唯一标识符。")]
        public string Cid
        {
            get => _cutter.Cid;
            // The setters in this class raise PropertyChanged on every assignment, even when the
            // value is unchanged, because there is no equality check as in the SetField helpers of
            // other views.
            set
            {
                // Views that picked the old Cid through CutterConverter still hold the old string
                // after this changes.
                _cutter.Cid = value;
                OnPropertyChanged(nameof(Cid));
            }
        }

        [Category("1一般信息")]
        [OrderedDisplayName(1, 6, "刀具牌号Cn")]
        public string Cname
        {
            get => _cutter.Cname;
            set
            {
                _cutter.Cname = value;
                OnPropertyChanged(nameof(Cname));
            }
        }

        [Category("1一般信息")]
        [OrderedDisplayName(2, 6, "刀具描述Desc")]
        public string Description
        {
            get => _cutter.Description;
            set
            {
                _cutter.Description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        [Category("1一般信息")]
        [OrderedDisplayName(3, 6, "刀具代码Code")]
        public string? Code
        {
            get => _cutter.Code;
            set
            {
                _cutter.Code = value;
                OnPropertyChanged(nameof(Code));
            }
        }

        [Category("1一般信息")]
        [OrderedDisplayName(4, 6, "刀具材料Mat")]
        public string Material
        {
            get => _cutter.Material;
            set
            {
                _cutter.Material = value;
                OnPropertyChanged(nameof(Material));
            }
        }

        [Category("1一般信息")]
        [OrderedDisplayName(5, 6, "刀号Num")]
        [Description("用来标识切削工具在数控编程中的编号，其命名规则一般为T+数字。")]
        public int Number
        {
            get => _cutter.Number;
            set
            {
                // Only a number can be held here, because the field is an int.
                _cutter.Number= value;
                OnPropertyChanged(nameof(Number));
            }
        }

        [Category("2刀具尺寸")]
        [OrderedDisplayName(0, 6, "刀具直径D")]
        public double Diameter
        {
            get => _cutter.Diameter;
            set
            {
                _cutter.Diameter= value;
                OnPropertyChanged(nameof(Diameter));
            }
        }

        [Category("2刀具尺寸")]
        [OrderedDisplayName(1, 6, "刀具长度TL")]
        public double ToolLength
        {
            get => _cutter.ToolLength;
            set
            {
                _cutter.ToolLength= value;
                OnPropertyChanged(nameof(ToolLength));
            }
        }

        [Category("2刀具尺寸")]
        [OrderedDisplayName(2, 6, "刃长FL")]
        public double FluteLength
        {
            get => _cutter.FluteLength;
            set
            {
                _cutter.FluteLength= value;
                OnPropertyChanged(nameof(FluteLength));
            }
        }

        [Category("2刀具尺寸")]
        [OrderedDisplayName(3, 6, "刀刃数F")]
        public int Flute
        {
            get => _cutter.Flute;
            set
            {
                _cutter.Flute = value;
                OnPropertyChanged(nameof(Flute));
            }
        }

        [Category("2刀具尺寸")]
        [OrderedDisplayName(4, 6, "刀具螺旋角HA")]
        public double HelixAngle
        {
            get => _cutter.HelixAngle;
            set
            {
                _cutter.HelixAngle = value;
                OnPropertyChanged(nameof(HelixAngle));
            }
        }

        [Category("2刀具尺寸")]
        [OrderedDisplayName(5, 6, "环形刀圆角半径")]
        public double ArcRadius
        {
            get => _cutter.ArcRadius;
            set
            {
                _cutter.ArcRadius = value;
                OnPropertyChanged(nameof(ArcRadius));
            }
        }

        /// <summary>
        /// 检查内容是否有效
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Only Cid is checked, so a cutter with a blank name, zero diameter or zero flutes
            // still passes.
            return !Tools.IsNullOrEmptyOrWhiteSpace(Cid);
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Shared by every setter; the ?. skips the call when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

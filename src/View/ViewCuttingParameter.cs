/*
 * Wraps one Data.CuttingParameter record for editing in a property grid, the same way ViewCutter
 * wraps a cutter: each setter writes through to the record and raises PropertyChanged
 * unconditionally. The record ties a cutter Cid and a workpiece material Name, both picked from
 * database-backed drop-down lists, to six force coefficients. Pid is the key that
 * CuttingParameterConverter lists for other views. The default constructor starts a new record
 * with a fresh ObjectId, and GetBase hands the edited record back.
 */
using System;
using System.Collections.Generic;
using CaeKnowledge.Data;
using CaeGlobals;
using LiteDB;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CaeKnowledge.View
{
    public class ViewCuttingParameter : INotifyPropertyChanged
    {
        private Data.CuttingParameter _cuttingParameter;
        public ViewCuttingParameter()
        {
            // A new ObjectId gives an unsaved parameter set its own document id up front.
            this._cuttingParameter = new Data.CuttingParameter(ObjectId.NewObjectId());
        }
        public ViewCuttingParameter(Data.CuttingParameter cuttingParameter)
        {
            this._cuttingParameter = cuttingParameter;
        }

        public Data.CuttingParameter GetBase() => _cuttingParameter;

        [Category("1一般信息")]
        [OrderedDisplayName(0, 3, "编号Pid")]
        [Description("用于标识切削力系数的唯一标识符，方便后继调用。")]
        public string Pid
        {
            get => _cuttingParameter.Pid; set
            {
                _cuttingParameter.Pid = value;
                OnPropertyChanged(nameof(Pid));
            }
        }

        [Category("1一般信息")]
        [OrderedDisplayName(1, 3, "刀具库号Cid")]
        [TypeConverter(typeof(CutterConverter))]
        public string Cid
        {
            // Cid is limited to cutter keys currently in the database because CutterConverter
            // marks its list exclusive; with no cutters saved, nothing can be selected.
            get => _cuttingParameter.Cid; set
            {
                _cuttingParameter.Cid = value;
                OnPropertyChanged(nameof(Cid));
            }
        }

        [Category("1一般信息")]
        [OrderedDisplayName(2, 3, "工件材料牌号Mat")]
        [TypeConverter(typeof(ElasticWithDensityConverter))]
        public string Material
        {
            // Material holds a Name value from the elastic_with_densities collection, as listed by
            // ElasticWithDensityConverter.
            get => _cuttingParameter.Material;
            set
            {
                _cuttingParameter.Material = value;
                OnPropertyChanged(nameof(Material));
            }
        }

        /// <summary>
        /// Per the labels, the coefficients form two groups of three, each with an axial, a radial
        /// and a tangential component. Values are stored as entered, with no range check.
        /// </summary>
        [Category("2切削力系数")]
        [OrderedDisplayName(0, 6, "轴向犁切力系数Ae")]
        public double AxialForceCoefficient
        {
            get => _cuttingParameter.AxialForceCoefficient;
            set
            {
                _cuttingParameter.AxialForceCoefficient= value;
                OnPropertyChanged(nameof(AxialForceCoefficient));
            }
        }

        [Category("2切削力系数")]
        [OrderedDisplayName(1, 6, "径向犁切力系数Re")]
        public double RadialForceCoefficient
        {
            get => _cuttingParameter.RadialForceCoefficient;
            set
            {
                _cuttingParameter.RadialForceCoefficient= value;
                OnPropertyChanged(nameof(RadialForceCoefficient));
            }
        }

        [Category("2切削力系数")]
        [OrderedDisplayName(2, 6, "切向犁切力系数Te")]
        public double TangentialForceCoefficient
        {
            get => _cuttingParameter.TangentialForceCoefficient;
            set
            {
                _cuttingParameter.TangentialForceCoefficient = value;
                OnPropertyChanged(nameof(TangentialForceCoefficient));
            }
        }

        [Category("2切削力系数")]
        [OrderedDisplayName(3, 6, "轴向刀刃常数Ac")]
        public double AxialForceConstant
        {
            get => _cuttingParameter.AxialForceConstant;
            set
            {
                _cuttingParameter.AxialForceConstant = value;
                OnPropertyChanged(nameof(AxialForceConstant));
            }
        }

        [Category("2切削力系数")]
        [OrderedDisplayName(4, 6, "径向刀刃常数Rc")]
        public double RadialForceConstant
        {
            get => _cuttingParameter.RadialForceConstant;
            set
            {
                _cuttingParameter.RadialForceConstant= value;
                OnPropertyChanged(nameof(RadialForceConstant));
            }
        }

        [Category("2切削力系数")]
        [OrderedDisplayName(5, 6, "切向刀刃常数Tc")]
        public double TangentialForceConstant
        {
            get => _cuttingParameter.TangentialForceConstant;
            set
            {
                _cuttingParameter.TangentialForceConstant= value;
                OnPropertyChanged(nameof(TangentialForceConstant));
            }
        }

        /// <summary>
        /// Always true, so any combination of values is accepted.
        /// </summary>
        public bool IsValid() { return true; }

        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and notifies only when it differs; the record-backed setters above call
        /// OnPropertyChanged directly instead.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}

/*
 * Collects machining inputs for a property grid: spindle speed, feed speed, a file path picked
 * through FileNameEditor, and a cutter Cid and cutting-parameter Pid chosen from database-backed
 * drop-down lists. Values live in the class's own fields and are all set through SetField, so
 * PropertyChanged fires only when a value really changes.
 */
using CaeGlobals;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace CaeKnowledge.View
{
    /// <summary>
    /// 核心视图类：实现属性通知和分类显示
    /// </summary>
    public class ViewProcessingParameter : INotifyPropertyChanged
    {
        private double _spindleSpeed;
        [Category("数据")]
        [OrderedDisplayName(0, 5, "主轴转速")]
        public double SpindleSpeed
        {
            get => _spindleSpeed;
            set => SetField(ref _spindleSpeed, value);
        }

        private double _feedingSpeed;
        [Category("数据")]
        [OrderedDisplayName(1, 5, "进给速度")]
        public double FeedingSpeed
        {
            get => _feedingSpeed;
            set => SetField(ref _feedingSpeed, value);
        }

        /// <summary>
        /// Stores only the path; the file is not opened or checked in this class.
        /// </summary>
        private string? _filePath;
        [Category("数据")]
        [OrderedDisplayName(2, 5, "切削宽度")]
        [Description("由文件读取，此处输入文件路径!")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string? FilePath
        {
            get => _filePath;
            set => SetField(ref _filePath, value);
        }

        private string? _cutter;
        [Category("数据")]
        [OrderedDisplayName(3, 5, "刀具参数")]
        [Description("从刀具信息表自动读取!")]
        [TypeConverter(typeof(CutterConverter))]
        public string Cutter
        {
            get => _cutter;
            set => SetField(ref _cutter, value);
        }

        private string? _cuttingParameter;
        [Category("数据")]
        [OrderedDisplayName(4, 5, "切削力系数")]
        [Description("从切削力系数表自动读取!")]
        [TypeConverter(typeof(CuttingParameterConverter))]
        public string CuttingParameter
        {
            get => _cuttingParameter;
            set => SetField(ref _cuttingParameter, value);
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// For example, setting SpindleSpeed to 1200 twice raises one event, because the second
        /// call finds the values equal and returns false.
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

/*
 * Presents one ToolPosition, with its coordinates and its average and maximum force components in
 * X, Y and Z, as nine editable properties in three grid categories. Each setter writes straight
 * into the wrapped object and raises PropertyChanged. Because _base is readonly yet its members
 * are assigned, ToolPosition must be a reference type, so edits made here are visible through Base
 * and to any other holder of that object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CaeKnowledge.Data;

namespace CaeKnowledge.View
{
    public class ViewToolPosition : INotifyPropertyChanged
    {
        private readonly ToolPosition _base;
        public ViewToolPosition(ToolPosition tp)
        {
            _base = tp;
        }
        /// <summary>
        /// The parameterless form wraps a new ToolPosition, giving a blank position to fill in.
        /// </summary>
        public ViewToolPosition() : this(new ToolPosition()) { }

        [Browsable(false)]
        public ToolPosition Base => _base;

        [Category("1位置")]
        [DisplayName("X坐标")]
        public double X
        {
            get => _base.X;
            set
            {
                _base.X = value;
                OnPropertyChanged(nameof(X));
            }
        }

        [Category("1位置")]
        [DisplayName("Y坐标")]
        public double Y
        {
            get => _base.Y;
            set
            {
                _base.Y = value;
                OnPropertyChanged(nameof(Y));
            }
        }

        [Category("1位置")]
        [DisplayName("Z坐标")]
        public double Z
        {
            get => _base.Z;
            set
            {
                _base.Z = value;
                OnPropertyChanged(nameof(Z));
            }
        }

        [Category("2平均力")]
        [DisplayName("X方向AverageFx")]
        public double AverageFx
        {
            get => _base.AverageFx;
            set
            {
                _base.AverageFx = value;
                OnPropertyChanged(nameof(AverageFx));
            }
        }

        [Category("2平均力")]
        [DisplayName("Y方向AverageFy")]
        public double AverageFy
        {
            get => _base.AverageFy;
            set
            {
                _base.AverageFy = value;
                OnPropertyChanged(nameof(AverageFy));
            }
        }

        [Category("2平均力")]
        [DisplayName("Z方向AverageFz")]
        public double AverageFz
        {
            get => _base.AverageFz;
            set
            {
                _base.AverageFz = value;
                OnPropertyChanged(nameof(AverageFz));
            }
        }

        /// <summary>
        /// Maximum values are stored as entered; nothing checks them against the matching averages.
        /// </summary>
        [Category("3最大力")]
        [DisplayName("X方向MaxFx")]
        public double MaxFx
        {
            get => _base.MaxFx;
            set
            {
                _base.MaxFx = value;
                OnPropertyChanged(nameof(MaxFx));
            }
        }

        [Category("3最大力")]
        [DisplayName("Y方向MaxFy")]
        public double MaxFy
        {
            get => _base.MaxFy;
            set
            {
                _base.MaxFy = value;
                OnPropertyChanged(nameof(MaxFy));
            }
        }

        [Category("3最大力")]
        [DisplayName("Z方向MaxFz")]
        public double MaxFz
        {
            get => _base.MaxFz;
            set
            {
                _base.MaxFz = value;
                OnPropertyChanged(nameof(MaxFz));
            }
        }

        public override string ToString()
        {
            // Interpolation uses the current culture: X=1.5, Y=2, Z=0 gives "1.5, 2, 0" with a
            // period decimal separator but "1,5, 2, 0" where the culture uses a comma.
            return $"{X}, {Y}, {Z}";// 显示坐标值
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and notifies only on change; the wrapper setters above write to _base
        /// and call OnPropertyChanged directly instead.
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

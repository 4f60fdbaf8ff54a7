/*
 * Describes a workpiece material with elastic properties and density, held in the class's own
 * fields and edited in a property grid. ElasticWithDensityConverter reads the
 * elastic_with_densities collection as this type and lists its Name values, so Name is the string
 * a cutting parameter stores as its material. Every setter goes through SetField, which raises
 * PropertyChanged only on a real change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CaeGlobals;

namespace CaeKnowledge.View
{
    public class ViewElasticWithDensity : INotifyPropertyChanged
    {
        private string? _name;
        [Category("1一般信息")]
        [OrderedDisplayName(0, 3, "材料名称")]
        public string? Name
        {
            get => _name;
            set => SetField(ref _name, value);
        }

        private string? _displayName;
        [Category("1一般信息")]
        [OrderedDisplayName(1, 3, "材料中文名")]
        public string? DisplayName
        {
            get => _displayName;
            set => SetField(ref _displayName, value);
        }

        private string? _description;
        [Category("1一般信息")]
        [OrderedDisplayName(2, 3, "描述")]
        public string? Description
        {
            get => _description;
            set => SetField(ref _description, value);
        }

        /// <summary>
        /// Units come from the descriptions (GPa for the modulus, Kg/cm^3 for density); no
        /// conversion happens in this class.
        /// </summary>
        private double _youngsModulus;
        [Category("2材料属性")]
        [OrderedDisplayName(0, 3, "杨氏模量")]
        [Description("单位Gpa")]
        public double YoungsModulus
        {
            get => _youngsModulus;
            set => SetField(ref _youngsModulus, value);
        }

        private double _poissonsRatio;
        [Category("2材料属性")]
        [OrderedDisplayName(1, 3, "泊松比")]
        public double PoissonsRatio
        {
            get => _poissonsRatio;
            set => SetField(ref _poissonsRatio, value);
        }

        private double _density;
        [Category("2材料属性")]
        [OrderedDisplayName(2, 3, "密度")]
        [Description("单位Kg/cm^3")]
        public double Density
        {
            get => _density;
            set => SetField(ref _density, value);
        }

        /// <summary>
        /// Always true; no range is enforced, so zero or negative values pass.
        /// </summary>
        public bool IsValid() { return true; }

        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            // Default equality for double treats NaN as equal to NaN, so assigning NaN twice in a
            // row raises only one event.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}

/*
 * Provides a read-only view of a ProcessingJob: step and surface names, a position, and the force
 * components Fx, Fy and Fz, each read from the wrapped object on every access. No property here
 * has a setter or raises PropertyChanged, so a grid showing this row will not refresh by itself if
 * the underlying job changes. Base exposes the wrapped object to code while staying hidden in the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CaeKnowledge.Data;

namespace CaeKnowledge.View
{
    public class ViewProcessingJob : INotifyPropertyChanged
    {
        private readonly ProcessingJob _base;
        public ViewProcessingJob(ProcessingJob @base)
        {
            _base = @base;
        }

        [DisplayName("Step名称")]
        public string? StepName => _base.StepName;

        [DisplayName("Surface名称")]
        public string? SurfaceName => _base.SurfaceName;

        public double X => _base.X;
        public double Y => _base.Y;
        public double Z => _base.Z;
        public double Fx => _base.Fx;
        public double Fy => _base.Fy;
        public double Fz => _base.Fz;

        [Browsable(false)]
        public ProcessingJob Base => _base;

        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}

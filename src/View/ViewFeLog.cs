/*
 * Holds one row of finite-element results for a node: the job it came from, the node id, its
 * coordinates, and its displacement as a total plus U, V and W components. The constructor fills
 * the backing fields directly, so creating a row raises no events, while later setters raise
 * PropertyChanged on every assignment. DisplayName attributes supply the labels a grid shows; X, Y
 * and Z have none, so their property names appear instead.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CaeKnowledge.View
{
    public class ViewFeLog : INotifyPropertyChanged
    {
        /// <summary>
        /// Displacements default to 0, so a row built from coordinates alone has all-zero
        /// displacement.
        /// </summary>
        public ViewFeLog(string jobName, int id, double x, double y, double z, double all = 0, double u = 0, double v = 0, double w = 0)
        {
            _jobName = jobName;
            _id = id;
            _x = x;
            _y = y;
            _z = z;
            _all = all;
            _u = u;
            _v = v;
            _w = w;
        }

        private string _jobName;
        [DisplayName("Job名称")]
        public string JobName
        {
            get => _jobName;
            set
            {
                _jobName = value;
                OnPropertyChanged(nameof(JobName));
            }
        }

        /// <summary>
        /// The field _id backs NodeId, and the constructor's id parameter fills it.
        /// </summary>
        private int _id;
        [DisplayName("节点Id")]
        public int NodeId
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged(nameof(NodeId));
            }
        }

        private double _x;
        public double X
        {
            get => _x;
            set
            {
                _x = value;
                OnPropertyChanged(nameof(X));
            }
        }

        private double _y;
        public double Y
        {
            get => _y;
            set
            {
                _y = value;
                OnPropertyChanged(nameof(Y));
            }
        }

        private double _z;
        public double Z
        {
            get => _z;
            set
            {
                _z = value;
                OnPropertyChanged(nameof(Z));
            }
        }

        /// <summary>
        /// All is stored as given and is not recomputed from U, V and W, so it keeps the passed
        /// value even after a component changes.
        /// </summary>
        private double _all;
        [DisplayName("位移All")]
        public double All
        {
            get => _all;
            set
            {
                _all = value;
                OnPropertyChanged(nameof(All));
            }
        }

        private double _u;
        [DisplayName("位移U")]
        public double U
        {
            get => _u;
            set
            {
                _u = value;
                OnPropertyChanged(nameof(U));
            }
        }

        private double _v;
        [DisplayName("位移V")]
        public double V
        {
            get => _v;
            set
            {
                _v = value;
                OnPropertyChanged(nameof(V));
            }
        }

        private double _w;
        [DisplayName("位移W")]
        public double W
        {
            get => _w;
            set
            {
                _w = value;
                OnPropertyChanged(nameof(W));
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

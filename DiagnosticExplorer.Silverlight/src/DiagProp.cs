/*
 * A named property entry that notifies bound UI of changes. The Path, Value, CanSet, Description
 * and OpSet setters raise PropertyChanged only when the new value differs; Name raises nothing.
 * Merge copies those five from another instance through the setters, so only the fields that
 * actually change produce notifications.
 */
using System.ComponentModel;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight
{
    public class DiagProp : INotifyPropertyChanged
    {
        private string _path;
        private string _value;
        private bool _canSet;
        private string _description;
        private OperationSet _opSet;

        public DiagProp() { }

        public DiagProp(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Writes the field directly, so no PropertyChanged is raised while constructing.
        /// </summary>
        public DiagProp(string name, string value)
        {
            Name = name;
            _value = value;
        }

        #region Properties

        public string Name { get; set; }

        public string Path
        {
            get { return _path; }
            set
            {
                // String equality compares contents, so assigning an equal string raises no
                // notification.
                if (_path != value)
                {
                    _path = value;
                    OnPropertyChanged("Path");
                }
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        public bool CanSet
        {
            get { return _canSet; }
            set
            {
                if (_canSet != value)
                {
                    _canSet = value;
                    OnPropertyChanged("CanSet");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public OperationSet OpSet
        {
            get { return _opSet; }
            set
            {
                if (_opSet != value)
                {
                    _opSet = value;
                    OnPropertyChanged("OpSet");
                }
            }
        }

        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Being virtual lets subclasses react to or reroute notifications. The null check skips
        /// raising when no listener is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Name is not copied, so the target keeps its own name. Each assignment goes through its
        /// setter, so unchanged fields stay silent.
        /// </summary>
        public void Merge(DiagProp prop)
        {
            Value = prop.Value;
            Description = prop.Description;
            CanSet = prop.CanSet;
            Path = prop.Path;
            OpSet = prop.OpSet;
        }
    }
}

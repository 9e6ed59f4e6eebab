using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Controls
{
    /// <summary>
    /// A general purpose type that is used to represent
    /// both a folder structure and an individual process
    /// </summary>
    public class DiagGroup : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DiagGroup()
        {
            // Items starts as an empty collection, but its setter accepts null.
            _items = new ObservableCollection<DiagGroup>();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the identifier of the process or folder
        /// </summary>
        public string Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    // Like the other setters, this only raises PropertyChanged when the value
                    // actually changes, so assigning the same value again during polling does not
                    // refresh bindings.
                    _id = value; OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Gets the number of active processes out of the total processes
        /// </summary>
        public int ActiveCount
        {
            get { return _activeCount; }
            set
            {
                if (_activeCount != value)
                {
                    _activeCount = value; OnPropertyChanged("ActiveCount");
                }
            }
        }

        /// <summary>
        /// Gets the number of inactive processes out of the total processes
        /// </summary>
        public int InactiveCount
        {
            get { return _inactiveCount; }
            set
            {
                if (_inactiveCount != value)
                {
                    _inactiveCount = value; OnPropertyChanged("InactiveCount");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating if this groups represents a
        /// folder and not an individual process
        /// </summary>
        public bool IsFolder { get { return string.IsNullOrEmpty(Uri); } }

        /// <summary>
        /// Gets a value indicating if this group represents a process
        /// </summary>
        public bool IsProcess { get { return !IsFolder; } }

        /// <summary>
        /// Gets or sets the human readable name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value; OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Replacing the collection raises a change; adding to or removing from it is reported by
        /// the collection itself.
        /// </summary>
        public ObservableCollection<DiagGroup> Items
        {
            get { return _items; }
            set
            {
                if (_items != value)
                {
                    _items = value; OnPropertyChanged("Items");
                }
            }
        }

        public DateTime? LastOnline
        {
            get { return _lastOnline; }
            set
            {
                if (_lastOnline != value)
                {
                    _lastOnline = value; OnPropertyChanged("LastOnline");
                }
            }
        }

        public int? ProcessId
        {
            get { return _processId; }
            set
            {
                if (_processId != value)
                {
                    _processId = value; OnPropertyChanged("ProcessId");
                }
            }
        }

        public string ProcessName
        {
            get { return _processName; }
            set
            {
                if (_processName != value)
                {
                    _processName = value; OnPropertyChanged("ProcessName");
                }
            }
        }

        public string InstanceName
        {
            get { return _instanceName; }
            set
            {
                if (_instanceName != value)
                {
                    _instanceName = value; OnPropertyChanged("InstanceName");
                }
            }
        }

        public int OnlineCount
        {
            get { return _onlineCount; }
            set
            {
                if (_onlineCount != value)
                {
                    _onlineCount = value; OnPropertyChanged("OnlineCount");
                }
            }
        }

        public int OfflineCount
        {
            get { return _offlineCount; }
            set
            {
                if (_offlineCount != value)
                {
                    _offlineCount = value; OnPropertyChanged("OfflineCount");
                }
            }
        }

        public int TotalCount
        {
            get { return _totalCount; }
            set
            {
                if (_totalCount != value)
                {
                    _totalCount = value; OnPropertyChanged("TotalCount");
                }
            }
        }

        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                if (_imagePath != value)
                {
                    _imagePath = value; OnPropertyChanged("ImagePath");
                }
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value; OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Gets the state of the group
        /// </summary>
        public OnlineState State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value; OnPropertyChanged("State");
                }
            }
        }
        /// <summary>
        /// Counts are stored exactly as given; nothing here keeps them consistent with each other
        /// or with Items.
        /// </summary>
        string _id;
        int _activeCount;
        int _inactiveCount;
        string _name;
        ObservableCollection<DiagGroup> _items;
        DateTime? _lastOnline;
        int? _processId;
        string _processName;
        string _instanceName;
        int _onlineCount;
        int _offlineCount;
        int _totalCount;
        string _imagePath;
        string _message;
        OnlineState _state;
        string _uri;
        string _fullPath;


        /// <summary>
        /// Gets the URI path for the process or folder, which
        /// is used to navigate.
        /// </summary>
        public string Uri
        {
            get { return _uri; }
            set
            {
                if (_uri != value)
                {
                    _uri = value; OnPropertyChanged("Uri");
                }
            }
        }

        /// <summary>
        /// Gets a full path identifying this property, which is a concatenation of the Uri of this instance,
        /// with all its ancestors.
        /// </summary>
        public string FullPath
        {
            get { return _fullPath; }
            set
            {
                if (_fullPath != value)
                {
                    _fullPath = value; OnPropertyChanged("FullPath");
                }
            }
        }
        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

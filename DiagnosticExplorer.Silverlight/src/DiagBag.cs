/*
 * Holds client-side copies of diagnostic data and updates them in place from fresh copies. DiagBag
 * holds DiagSubBags, which hold DiagProps. At each level, Merge matches children by name ignoring
 * case, creates the missing ones, merges them, drops the ones absent from the incoming copy, and
 * then takes the incoming OpSet and Path. Existing objects are kept and updated, and changes go
 * through ObservableCollection and PropertyChanged, so bound views update without being rebuilt.
 * DiagSink keeps a newest-first list of events capped at 1000.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using DiagnosticExplorer.Silverlight.WebServices;
using DiagnosticExplorer.Silverlight.Controls;

namespace DiagnosticExplorer.Silverlight
{
    /// <summary>
    /// Carries one EventSeverity, passed in at construction and read-only afterwards.
    /// </summary>
    public class EventArrivedEventArgs : EventArgs
    {
        public EventArrivedEventArgs(EventSeverity maxSeverity)
        {
            MaxSeverity = maxSeverity;
        }

        public EventSeverity MaxSeverity { get; private set; }
    }

    public class DiagBag : System.ComponentModel.INotifyPropertyChanged
    {
        private const StringComparison _ignoreCase = StringComparison.OrdinalIgnoreCase;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private OperationSet _opSet;
        private string _path;

        /// <summary>
        /// Merge appends new sub-bags at the end and removes stale ones, so the order follows each
        /// name's first appearance.
        /// </summary>
        public ObservableCollection<DiagSubBag> SubBags { get; private set; }
        public string Name { get; set; }

        public DiagBag(string name)
        {
            Name = name;

            SubBags = new ObservableCollection<DiagSubBag>();
        }

        public OperationSet OpSet
        {
            get
            {
                return _opSet;
            }
            set
            {
                // The setters raise PropertyChanged only when the value really changes, so merging
                // identical values notifies nothing.
                if ((_opSet != value))
                {
                    _opSet = value;
                    OnPropertyChanged("OpSet");

                }
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                if (_path != value)
                {
                    _path = value;
                    OnPropertyChanged("Path");
                }
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public DiagSubBag FindSubBag(string name, bool createIfNotFound)
        {
            // Returns the first name match ignoring case, so "Cpu" and "CPU" resolve to the same
            // sub-bag; with createIfNotFound false, a miss returns null.
            DiagSubBag sb = SubBags
                .FirstOrDefault(b => string.Equals(b.Name, name, _ignoreCase));

            if (sb == null)
            {
                if (createIfNotFound)
                {
                    sb = new DiagSubBag(name);
                    SubBags.Add(sb);
                }
            }

            return sb;
        }

        public void Merge(DiagBag bag2)
        {
            // If bag2 holds two sub-bags whose names differ only by case, both are merged into the
            // same local sub-bag, the second after the first.
            foreach (DiagSubBag subBag2 in bag2.SubBags)
            {
                FindSubBag(subBag2.Name, true)
                    .Merge(subBag2);
            }

            // Walking backwards lets RemoveAt run without shifting the indices still to be
            // visited.
            for (int i = SubBags.Count - 1; i >= 0; i--)
            {
                if (bag2.FindSubBag(SubBags[i].Name, false) == null)
                {
                    SubBags.RemoveAt(i);
                }
            }

            this.OpSet = bag2.OpSet;
            this.Path = bag2.Path;
        }
    }

    public class DiagSubBag : System.ComponentModel.INotifyPropertyChanged
    {
        private const StringComparison _ignoreCase = StringComparison.OrdinalIgnoreCase;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private OperationSet _opSet;
        private string _path;

        public DiagSubBag(string name)
        {
            Name = name;

            Props = new ObservableCollection<DiagProp>();
        }

        public string Name { get; private set; }
        public OperationSet OpSet
        {
            get
            {
                return _opSet;
            }
            set
            {
                if (_opSet != value)
                {
                    _opSet = value;
                    OnPropertyChanged("OpSet");
                }
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                if (_path != value)
                {
                    _path = value;
                    OnPropertyChanged("Path");
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as DiagBag.Merge one level down: each prop in subbag is found
        /// or created here and merged, and the rest are removed.
        /// </summary>
        public void Merge(DiagSubBag subbag)
        {
            foreach (DiagProp p in subbag.Props)
            {
                FindProperty(p.Name, true)
                    .Merge(p);
            }

            // remove stale props
            for (int i = Props.Count - 1; i >= 0; i--)
            {
                if (subbag.FindProperty(Props[i].Name, false) == null)
                {
                    Props.RemoveAt(i);
                }
            }

            this.OpSet = subbag.OpSet;
            this.Path = subbag.Path;
        }

        public DiagProp FindProperty(string name, bool createIfNotFound)
        {
            DiagProp prop = Props
                .FirstOrDefault(p => string.Equals(p.Name, name, _ignoreCase));

            if (prop == null)
            {
                if (createIfNotFound)
                {
                    prop = new DiagProp(name);
                    Props.Add(prop);
                }
            }

            return prop;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public ObservableCollection<DiagProp> Props { get; private set; }
    }

    public class DiagSink : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for EventsReceived, which holds the size of the latest merged batch only,
        /// not a running total.
        /// </summary>
        private int eventsReceived;

        public DiagSink(string name)
        {
            Name = name;

            Events = new ObservableCollection<SystemEvent>();
        }

        /// <summary>
        /// Newest events sit at index 0.
        /// </summary>
        public ObservableCollection<SystemEvent> Events { get; private set; }
        public string Name { get; private set; }

        public int EventsReceived
        {
            get
            {
                return eventsReceived;
            }
            set
            {
                if (this.eventsReceived != value)
                {
                    this.eventsReceived = value;
                    OnPropertyChanged("EventsReceived");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public void Merge(IEnumerable<SystemEvent> evts)
        {
            int count = 0;
            foreach (SystemEvent evt in evts)
            {
                // Inserting each event at index 0 reverses the batch: merging [a, b, c] leaves c
                // first, then b, then a, ahead of the older events.
                Events.Insert(0, evt);
                count++;
            }

            // trim collection
            while (Events.Count > 1000)
            {
                // Removing from the end drops the oldest events until at most 1000 remain.
                Events.RemoveAt(Events.Count - 1);
            }

            // When a batch has the same size as the previous one, no PropertyChanged is raised, so
            // two same-size batches in a row notify only once; an empty batch sets the count to 0.
            EventsReceived = count;
        }

        public void Merge(DiagSink sink)
        {
            // Reversing the sink's events before inserting each at the front keeps their order: a
            // newest-first [c, b, a] is inserted as a, b, c and ends up as c, b, a on top.
            Merge(sink.Events.Reverse());
        }

    }
}

/*
 * Holds a named category whose bags and sinks are looked up by name, ignoring case. Merge folds in
 * another category. Each incoming bag is merged into a matching or new bag, and local bags absent
 * from the incoming category are dropped. Sinks are merged or created but never removed.
 * EventsArrived is raised last, carrying the highest severity among the incoming events, and only
 * when there were any.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight
{
    public class DiagCat
    {
        const StringComparison _ignoreCase = StringComparison.OrdinalIgnoreCase;

        public event EventHandler<EventArrivedEventArgs> EventsArrived;

        public ObservableCollection<DiagSink> Sinks { get; set; }
        public ObservableCollection<DiagBag> Bags { get; set; }

        public DiagCat(string name)
        {
            Name = name;
            Bags = new ObservableCollection<DiagBag>();
            Sinks = new ObservableCollection<DiagSink>();
        }

        public string Name { get; private set; }

        /// <summary>
        /// Returns the first sink whose name matches, ignoring case. On a miss it adds and returns
        /// a new sink only when createIfNotFound is true; otherwise it returns null.
        /// </summary>
        public DiagSink FindSink(string name, bool createIfNotFound)
        {
            var result = Sinks.FirstOrDefault(s => string.Equals(s.Name, name, _ignoreCase));
            if (result == null)
            {
                if (createIfNotFound)
                {
                    result = new DiagSink(name);
                    Sinks.Add(result);
                }
            }

            return result;
        }

        public void Merge(DiagCat cat2)
        {
            foreach (var bag2 in cat2.Bags)
            {
                FindBag(bag2.Name, true)
                    .Merge(bag2);
            }

            // Walking backwards keeps RemoveAt from shifting indices that have not been visited
            // yet.
            for (int i = Bags.Count-1; i >= 0; --i)
            {
                if (cat2.FindBag(Bags[i].Name, false) == null)
                {
                    Bags.RemoveAt(i);
                }
            }
            
            // Casting to nullable before DefaultIfEmpty makes Max return null when cat2 has no
            // events. That null suppresses the event below; otherwise the result is the largest
            // EventSeverity value present.
            var max = cat2.Sinks.SelectMany(x => x.Events).Select(x => (EventSeverity?)x.Severity).DefaultIfEmpty().Max();
            foreach (var sink2 in cat2.Sinks)
            {
                 FindSink(sink2.Name, true).Merge(sink2);
            }

            // This runs after all sinks are merged, so handlers see the merged events.
            if (max != null && EventsArrived != null)
                EventsArrived(this, new EventArrivedEventArgs((EventSeverity)max));
        }

        public DiagBag FindBag(string name, bool createIfNotFound)
        {
            var result = Bags.FirstOrDefault(b => string.Equals(b.Name, name, _ignoreCase));
            if (result == null)
            {
                if (createIfNotFound)
                {
                    result = new DiagBag(name);
                    Bags.Add(result);
                }
            }

            return result;
        }
    }
}

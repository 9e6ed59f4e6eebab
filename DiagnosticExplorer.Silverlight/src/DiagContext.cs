using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using DiagnosticExplorer.Silverlight.Controls;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight
{
    /// <summary>
    /// Represents a hierarchy of categories, containg sinks, bags and properties
    /// mapped to a diagnostic process.
    /// </summary>
    public class DiagContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Category lookups ignore case under the current culture, so "Cache" and "cache" share one
        /// category.
        /// </summary>
        const StringComparison _ignoreCase = StringComparison.CurrentCultureIgnoreCase;
        /// <summary>
        /// Puts a space at each lowercase-to-uppercase change; "RequestCount" becomes "Request
        /// Count".
        /// </summary>
        private static readonly Regex displayNameRegex = new Regex("([a-z])([A-Z])");
        private string status;
        private string _connectionError;
        private string _requestContext;
        private string _error;

        private DiagContext()
        {
            this.Categories = new ObservableCollection<DiagCat>();
            // A new context starts as active.
            this.IsActive = true;
        }

        /// <summary>
        /// Creates a new context.
        /// </summary>
        public DiagContext(DiagGroup process)
            : this()
        {
            this.Process = process;
        }

        /// <summary>
        /// Creates a new context from a diagnostic response.
        /// </summary>
        public DiagContext(DiagGroup group, DiagnosticResponse response)
            : this(group)
        {
            // Builds the category tree from one response. Items with the same name (ignoring case)
            // are looked up and reused, so a duplicate entry overwrites the earlier one.
            this.RequestContext = response.Context;

            // Import property bags
            foreach (PropertyBag pb in response.PropertyBags)
            {
                // Null property bags in the response are skipped.
                if (pb == null) continue;
                DiagCat cat = this.FindCategory(ConvertCat(pb.Category), true);
                DiagBag bag = cat.FindBag(pb.Name, true);
                bag.OpSet = GetOperationSet(response, pb.OperationSet);
                // Paths join the raw category and names with '|', using the original category text
                // even when it was empty and shown as "General".
                bag.Path = string.Format("{0}|{1}", pb.Category, pb.Name);

                // Import each sub-category
                foreach (Category subcategory in pb.Categories)
                {
                    DiagSubBag subbag = bag.FindSubBag(ConvertCat(subcategory.Name), true);
                    subbag.OpSet = GetOperationSet(response, subcategory.OperationSet);
                    subbag.Path = string.Format("{0}|{1}|{2}", pb.Category, pb.Name, subcategory.Name);

                    // Import each property
                    foreach (Property property in subcategory.Properties)
                    {
                        DiagProp diagProp = subbag.FindProperty(property.Name, true);
                        diagProp.OpSet = GetOperationSet(response, property.OperationSet);
                        diagProp.Value = property.Value;
                        diagProp.CanSet = property.CanSet;
                        diagProp.Path = string.Format("{0}|{1}|{2}|{3}", pb.Category, pb.Name, subcategory.Name, property.Name);
                        // Falls back to the property name when the response gives no description.
                        diagProp.Description = property.Description ?? property.Name;
                    }
                }                
            }

            // Import all the event sinks
            foreach (EventResponse sink in response.Events)
            {
                // Unlike property bags, sinks are not checked for null.
                DiagCat cat = this.FindCategory(ConvertCat(sink.Category), true);
                DiagSink diagSink = cat.FindSink(sink.Name, true);
                diagSink.Merge(sink.Events);
            }
        }

        /// <summary>
        /// Returns null when the property names no set, when the response has no sets, or when no
        /// set has that id. Id matching is case-sensitive.
        /// </summary>
        private OperationSet GetOperationSet(DiagnosticResponse response, string opSet)
        {
            // Check for opset
            if (string.IsNullOrEmpty(opSet))
            {
                return null;
            }

            if (response.OperationSets == null)
            {
                return null;
            }

            // Find the operation set
            return response.OperationSets.FirstOrDefault(x => x.Id == opSet);
        }

        public DispatcherTimer RequestTimer { get; set; }
        public DateTime RequestStart { get; set; }

        /// <summary>
        /// Returns null when nothing matches and createIfNotFound is false.
        /// </summary>
        public DiagCat FindCategory(string name, bool createIfNotFound)
        {
            // Find the matching categories
            DiagCat cat = Categories.FirstOrDefault(c => string.Equals(c.Name, name, _ignoreCase));
            if (cat == null && createIfNotFound)
            {
                cat = new DiagCat(name);
                Categories.Add(cat);
            }
            return cat;
        }

        /// <summary>
        /// Converts CamelCase to human readable words
        /// </summary>
        internal static string GetDefaultDisplayName(string name)
        {
            // Throws if name is null.
            return displayNameRegex.Replace(name, "$1 $2");
        }

        #region INotifyPropertyChanged Overrides

        /// <summary>
        /// Status
        /// </summary>
        public string Status
        {
            get { return status; }
            set
            {
                if (status != value)
                {
                    status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// ConnectionError
        /// </summary>
        public string ConnectionError
        {
            get { return _connectionError; }
            set
            {
                if (_connectionError != value)
                {
                    _connectionError = value;
                    OnPropertyChanged("ConnectionError");
                }
            }
        }

        /// <summary>
        /// Request Context
        /// </summary>
        public string RequestContext
        {
            get { return _requestContext; }
            set
            {
                if (_requestContext != value)
                {
                    _requestContext = value;
                    OnPropertyChanged("RequestContext");
                }
            }
        }

        /// <summary>
        /// Error
        /// </summary>
        public string Error
        {
            get { return _error; }
            set
            {
                if (_error != value)
                {
                    _error = value;
                    OnPropertyChanged("Error");
                }
            }
        }

        /// <summary>
        /// Merges a second context into this context.
        /// </summary>
        public void Merge(DiagContext context2)
        {
            // Copy the request context
            this.RequestContext = context2.RequestContext;

            // For each category
            foreach (DiagCat cat in context2.Categories)
            {
                // Find or create the category
                this.FindCategory(cat.Name, true).Merge(cat);
            }

            // Remove any category not there
            for (int i = Categories.Count-1; i >= 0; i--)
            {
                // Walks backwards so that removing an item does not shift the ones still to be
                // checked. A category is dropped only when the new context has none with that
                // name, ignoring case.
                if (context2.FindCategory(Categories[i].Name, false) == null)
                {
                    Categories.RemoveAt(i);
                }
            }
        }

        private static string ConvertCat(string cat)
        {
            // A null or empty category is shown under "General".
            return string.IsNullOrEmpty(cat) ? "General" : cat;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Fires when a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the changed notification
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler list is read twice, so a handler removed between the check and the call
            // could fail on another thread.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Determines if the context is actively receiving updates
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets the diagnostic group
        /// </summary>   
        public DiagGroup Process { get; private set; }

        /// <summary>
        /// Gets a list of categories.
        /// </summary>
        public ObservableCollection<DiagCat> Categories { get; private set; }

        /// <summary>
        /// Removes all categories and clears all results.
        /// </summary>
        public void Clear()
        {
            Categories.Clear();
        }
    }
}

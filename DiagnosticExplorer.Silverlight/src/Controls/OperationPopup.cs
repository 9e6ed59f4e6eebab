/*
 * Code-behind for a popup that lets the user pick one operation from an OperationSet, fill in its
 * arguments and run it remotely through the diagnostic web proxy. Setting OperationSet selects its
 * first operation, which in turn clears any previous result and builds, or reuses from a
 * per-signature cache, the list of Parameter rows bound to the argument editor. ExecuteClick sends
 * the selected signature, the Path and the entered values to the service asynchronously.
 * HandleOperationCompleted then turns the reply, or the transport error, into the Status text and
 * the Result shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DiagnosticExplorer.Silverlight.Util;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class OperationPopup
    {
        /// <summary>
        /// One editable argument row: Name and Type come from the operation's metadata, while Value
        /// holds whatever the user typed and is always sent as a string, whatever the Type says.
        /// </summary>
        public class Parameter
        {
            public Parameter(string name, string type)
            {
                Name = name;
                Type = type;
            }

            public string Name { get; set; }
            public string Type { get; set; }
            public string Value { get; set; }
        }

        #region Dependency Properties

        public static DependencyProperty OperationSetProperty =
            DependencyProperty.Register(
                "OperationSet",
                typeof(OperationSet),
                typeof(OperationPopup),
                new PropertyMetadata(null, HandleOperationSetChanged));

        public static DependencyProperty PathProperty =
            DependencyProperty.Register(
                "Path",
                typeof (string),
                typeof (OperationPopup),
                null);

        public static DependencyProperty StatusProperty =
           DependencyProperty.Register(
           "Status",
            typeof(string),
            typeof(OperationPopup),
            null);

        public static DependencyProperty ResultProperty =
          DependencyProperty.Register(
          "Result",
           typeof(OperationResponse),
           typeof(OperationPopup),
           null);

        /// <summary>
        /// Keyed by operation signature with a case-insensitive current-culture comparison, so
        /// signatures differing only in letter case share one list; the cached lists keep their
        /// Parameter objects, and therefore the typed Values, for the life of the popup.
        /// </summary>
        private Dictionary<string, List<Parameter>> _parameterCache =
            new Dictionary<string, List<Parameter>>(StringComparer.CurrentCultureIgnoreCase);


        /// <summary>
        /// Recomputed on every selection change; true when there is no selection or the selected
        /// operation takes no arguments.
        /// </summary>
        public static DependencyProperty EmptyArgListProperty =
            DependencyProperty.Register(
                "EmptyArgList", 
                typeof (bool), 
                typeof (OperationPopup),
                new PropertyMetadata(false));

        private static void HandleOperationSetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // reset currently selected operation
            var popup = (OperationPopup) d;
            // Assigning SelectedOperation fires HandleSelectedOperationChanged only when the value
            // actually differs, so a new set whose first operation is the same object leaves the
            // current parameters and result untouched.
            if (popup.OperationSet == null)
                popup.SelectedOperation = null;
            else
                popup.SelectedOperation = popup.OperationSet.Operations.FirstOrDefault();
        }

        #endregion

        public OperationPopup()
        {
            InitializeComponent();
            DataContext = this;
        }

        public OperationSet OperationSet
        {
            get { return (OperationSet)GetValue(OperationSetProperty); }
            set { SetValue(OperationSetProperty, value); }
        }

        public string Path
        {
            get { return (string) GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        public OperationResponse Result
        {
            get { return (OperationResponse)GetValue(ResultProperty); }
            set { SetValue(ResultProperty, value); }
        }

        public bool EmptyArgList
        {
            get { return (bool) GetValue(EmptyArgListProperty); }
            set { SetValue(EmptyArgListProperty, value); }
        }

        public static DependencyProperty IsExecutingProperty =
            DependencyProperty.Register(
                "IsExecuting",
                typeof (bool),
                typeof (OperationPopup),
                new PropertyMetadata(false));

        public static DependencyProperty SelectedOperationProperty =
            DependencyProperty.Register(
                "SelectedOperation",
                typeof(Operation),
                typeof(OperationPopup),
                new PropertyMetadata(null, HandleSelectedOperationChanged));

        /// <summary>
        /// List of values for each operation parameter.
        /// </summary>
        public static DependencyProperty ParametersProperty =
            DependencyProperty.Register(
                "Parameters",
                typeof(List<Parameter>),
                typeof(OperationPopup),
                null);

        public bool IsExecuting
        {
            get { return (bool) GetValue(IsExecutingProperty); }
            set { SetValue(IsExecutingProperty, value); }
        }

        public List<Parameter> Parameters
        {
            get { return (List<Parameter>)GetValue(ParametersProperty); }
            set { SetValue(ParametersProperty, value); }
        }

        private static void HandleSelectedOperationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var popup = (OperationPopup) d;
            // Clearing first ensures a result from the previous operation is never left on screen
            // alongside the new operation's arguments.
            popup.ResetValues();
            popup.Parameters = popup.GetParameters(popup.SelectedOperation);
            // GetParameters never returns null, so in practice this is true for a null selection,
            // an operation with null Parameters, or one with zero parameters.
            popup.EmptyArgList = popup.Parameters == null || popup.Parameters.Count == 0;
        }

        /// <summary>
        /// Fetch parameters of an operation. This method is lazy and will remember the
        /// list of parameters it has constructed the first time. If called again with
        /// the same operation it will return the same list quickly.
        /// </summary>
        private List<Parameter> GetParameters(Operation operation)
        {
            // Empty lists for these cases are built fresh each time and never cached, since there
            // is no signature to key them by.
            if (operation == null || operation.Parameters == null)
                return new List<Parameter>();

            List<Parameter> cached;
            // Returning the cached list means that switching away from an operation and back
            // restores the values the user had typed for it.
            if (_parameterCache.TryGetValue(operation.Signature, out cached))
                return cached;
            
            cached = operation.Parameters
                .Select(x => new Parameter(x.Name, x.Type))
                .ToList();

            // Stores and returns the list in one expression; indexer assignment overwrites an
            // existing key rather than throwing as Dictionary.Add would.
            return _parameterCache[operation.Signature] = cached;
        }

        public Operation SelectedOperation
        {
            get { return (Operation)GetValue(SelectedOperationProperty); }
            set { SetValue(SelectedOperationProperty, value); }
        }

        /// <summary>
        /// Fires when OK button is clicked.
        /// </summary>
        public event EventHandler OkClicked;

        #region Event Handlers

        /// <summary>
        /// Handler for the OK button's click event.
        /// </summary>
        private void HandleOkClick(object sender, RoutedEventArgs e)
        {
            if (OkClicked != null) 
                OkClicked(this, EventArgs.Empty);
        }

        private void ExecuteClick(object sender, RoutedEventArgs e)
        {
            // IsExecuting is raised and the old Result cleared before the call starts, so the view
            // reflects a pending request immediately.
            IsExecuting = true;
            Result = null;
            Status = "Executing";

            // A new client is created and subscribed on every click, so each request completes
            // through its own client's event.
            DiagnosticWebProxyClient client = App.CreateDiagClient();
            client.ExecuteOperationCompleted += HandleOperationCompleted;
            var displayer = DiagnosticDisplayer.Instance;

            string signature = SelectedOperation.Signature;
            // Values are taken in parameter order; a row the user never edited contributes null.
            string[] args = Parameters.Select(x => x.Value).ToArray();
            var argList = new ObservableCollection<string>(args);

            // The call returns at once, and the outcome arrives later in HandleOperationCompleted.
            client.ExecuteOperationAsync(
                displayer.CurrentContext.Process.Id,
                Path,
                signature,
                argList);
        }

        private void HandleOperationCompleted(object sender, ExecuteOperationCompletedEventArgs e)
        {
            IsExecuting = false;

            // Checked first because reading e.Result on a failed call rethrows the error; the
            // fault is wrapped into an unsuccessful OperationResponse so the view can show its
            // detail the same way as an operation-level failure.
            if (e.Error != null)
            {
                Status = "Operation Failed!";
                Result = new OperationResponse
                             {
                                 IsSuccess = false,
                                 ErrorMessage = "Error executing operation",
                                 ErrorDetail = e.Error.ToString()
                             };
            }
            else if (!e.Result.IsSuccess)
            {
                // The call itself completed, but the operation reported failure, so its own
                // response with its error fields is shown as received.
                Status = "Operation Failed!";
                Result = e.Result;
            }
            else
            {
                Status = "Success!";
                Result = e.Result;
            }
        }

        private void ResetValues()
        {
            // Restores the idle state: nothing running, no result, and the neutral heading text.
            IsExecuting = false;
            Result = null;
            Status = "Results";
        }

        #endregion
    }
}

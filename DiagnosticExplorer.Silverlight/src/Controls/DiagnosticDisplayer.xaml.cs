/*
 * Shows diagnostics for one DiagGroup by polling a diagnostics service on a timer. Setting Group
 * replaces the DiagContext held in DataContext: the old context is deactivated and its timer
 * stopped, and the new one gets its own DispatcherTimer and an immediate request. Each request
 * stops that timer and the completion handler restarts it, so a context never has two requests
 * outstanding; replies for a deactivated context are dropped. Property edits are sent to the
 * service, and their outcome appears as a local event or an error popup.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using DiagnosticExplorer.Silverlight.WebServices;
using System.Windows.Controls.Primitives;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class DiagnosticDisplayer : UserControl
    {
        /// <summary>
        /// The change callback rebuilds the polling context whenever a new group value is assigned.
        /// </summary>
        public static DependencyProperty GroupProperty = DependencyProperty.Register("Group",
                                                                                     typeof(DiagGroup),
                                                                                     typeof(DiagnosticDisplayer),
                                                                                     new PropertyMetadata(HandleGroupChanged));

        public DiagnosticDisplayer()
        {
            InitializeComponent();
            this.Loaded += HandleLoaded;
            // Each construction overwrites the static Instance, so it refers to the most recently
            // created displayer.
            Instance = this;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this)) 
                return;
        }

        public static DiagnosticDisplayer Instance { get; set; }

        public DiagGroup Group
        {
            get { return (DiagGroup)GetValue(GroupProperty); }
            set { SetValue(GroupProperty, value); }
        }

        private static void HandleGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because the property is registered with DiagnosticDisplayer as its
            // owner type.
            var c = (DiagnosticDisplayer)d;
            c.SetupGroup();
        }

        private void SetupGroup()
        {
            // The old context is marked inactive so a reply still in flight for it is ignored by
            // HandleDiagnosticsArrived, which also leaves its timer stopped.
            if (CurrentContext != null)
            {
                CurrentContext.IsActive = false;
                CurrentContext.RequestTimer.Stop();
                CurrentContext = null;
            }
            var newContext = new DiagContext(Group);
            newContext.RequestTimer = new System.Windows.Threading.DispatcherTimer();
            newContext.RequestTimer.Interval = App.GetRefreshInterval();
            // The lambda captures newContext rather than reading CurrentContext, so each tick
            // requests data for the context that owns this timer.
            newContext.RequestTimer.Tick += (sender, e) => BeginRequest(newContext);
            CurrentContext = newContext;
            // The first request starts at once; the timer only starts after a reply arrives, in
            // HandleDiagnosticsArrived.
            BeginRequest(CurrentContext);
        }

        private void HandleEventSelected(object sender, EventSelectedEventArgs e)
        {
            ShowEvent(e.Event);
        }

        private void ShowEvent(SystemEvent evt)
        {
            eventDetail.Event = evt;
            // A null event clears both the detail view and the trace text; the trace tab (index 1)
            // is chosen only when the viewer reports a trace, otherwise tab 0.
            traceViewer.TraceText = evt == null ? null : evt.Detail;
            tabControl.SelectedIndex = traceViewer.IsShowingTrace ? 1 : 0;
            traceViewer.ExpandTree();
        }

        public DiagContext CurrentContext
        {
            // The context lives in DataContext, so assigning it rebinds the XAML to the new
            // context.
            get { return (DiagContext)DataContext; }
            set { DataContext = value; }
        }

        private void BeginRequest(DiagContext context)
        {
            // The timer is stopped while a request is outstanding; the context is passed as user
            // state so the reply can be matched to it.
            context.RequestTimer.Stop();
            context.RequestStart = DateTime.Now;
            context.Status = "Requesting Diagnostics...";
            var client = App.CreateDiagClient();
            client.GetDiagnosticsAsync(context.Process.Id, context.RequestContext, context);
            client.GetDiagnosticsCompleted += HandleDiagnosticsArrived;
        }

        private void HandleDiagnosticsArrived(object sender, GetDiagnosticsCompletedEventArgs e)
        {
            // The context comes back through UserState, which is not necessarily the current
            // context after Group changes.
            var context = (DiagContext)e.UserState;
            if (context.IsActive)
            {
                try
                {
                    if (e.Error != null)
                    {
                        // A transport failure: the short message goes to Error, the full exception
                        // text to ConnectionError, and the error strip is given height 20 to show
                        // it.
                        context.Status = "Failed";
                        context.Error = e.Error.Message;
                        txtError.Height = 20;
                        context.ConnectionError = e.Error.ToString();
                    }
                    else if (e.Result.ExceptionMessage != null)
                    {
                        // The service answered but reported an exception for the process; its Uri
                        // is still copied before the error is shown.
                        context.Process.Uri = e.Result.Uri;
                        context.Status = "Failed";
                        context.Error = e.Result.ExceptionMessage;
                        txtError.Height = 20;
                        context.ConnectionError = e.Result.ExceptionMessage + Environment.NewLine + e.Result.ExceptionDetail;
                    }
                    else
                    {
                        // The reply is wrapped in a temporary context and merged into the live
                        // one, so the object bound as DataContext stays the same.
                        var ctx = new DiagContext(context.Process, e.Result);
                        context.Merge(ctx);
                        var timeSpan = DateTime.Now - context.RequestStart;
                        // For example, a request started at 10:00:00.000 and answered at
                        // 10:00:01.234 gives "Request took 1.23 seconds".
                        context.Status = String.Format("Request took {0:N2} seconds", timeSpan.TotalSeconds);
                        context.Error = null;
                        txtError.Height = 0;
                        context.ConnectionError = null;
                        // Events with Id 0 are the ones built locally by CreateSystemEvent; a
                        // successful refresh clears such an event from the detail view.
                        if (eventDetail.Event != null && eventDetail.Event.Id == 0)
                        {
                            ShowEvent(null);
                        }
                    }
                }
                finally
                {
                    // Restarting in finally keeps polling going even if updating the context
                    // throws; the next tick starts the next request.
                    context.RequestTimer.Start();
                }
            }
        }

        private SystemEvent CreateSystemEvent(string msg, string detail)
        {
            // Id 0 marks the event as local, which HandleDiagnosticsArrived uses to clear it
            // later.
            return new SystemEvent
                       {
                           Id = 0,
                           Date = DateTime.Now,
                           Message = msg,
                           Severity = EventSeverity.High,
                           Detail = detail
                       };
        }

        public void UpdateProperty(DiagProp prop, string value)
        {
            var client = App.CreateDiagClient();
            client.SetPropertyCompleted += HandleSetPropertyCompleted;
            client.SetPropertyAsync(CurrentContext.Process.Id, prop.Path, value);
            // The new value is applied locally without waiting for the service; on failure a popup
            // is shown but prop.Value is not reverted.
            prop.Value = value;
        }

        private void HandleSetPropertyCompleted(object sender, SetPropertyCompletedEventArgs e)
        {
            // A transport error, a service-reported failure and success each take their own
            // branch; success shows a locally created event.
            if (e.Error != null)
            {
                ShowError("Error setting property", e.Error.ToString());
            }
            else if (!e.Result.IsSuccess)
            {
                ShowError(e.Result.ErrorMessage, e.Result.ErrorDetail);
            }
            else
            {
                ShowEvent(CreateSystemEvent("Property Set " + DateTime.Now, ""));
            }
        }

        private void ShowError(string message, string detail)
        {
            var p = new ErrorPopup();
            p.Message = message;
            p.Detail = detail;
            var popup = RealtimeSelector.ShowScreenBlankingPopup(p);
            // OK closes the popup, and the popup's Closed handler removes the blur.
            p.OkClicked += (sender, e) => popup.IsOpen = false;
        }

        public void ShowOperations(string path, OperationSet operationSet)
        {
            var p = new OperationPopup();
            p.OperationSet = operationSet;
            p.Path = path;
            var popup = RealtimeSelector.ShowScreenBlankingPopup(p);
            p.OkClicked += (sender, e) => popup.IsOpen = false;
        }
    }
}

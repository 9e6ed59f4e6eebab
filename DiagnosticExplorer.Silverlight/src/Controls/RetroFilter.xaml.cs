/*
 * Collects filter criteria for a historical log query, sends it to the diagnostics service
 * asynchronously, and passes the results to a RetroDisplayer. Each criterion is a dependency
 * property that the XAML binds to, with the control as its own DataContext. RefreshClick packs the
 * criteria into a LogQuery, clears the displayer and starts GetMessagesAsync, turning
 * RefreshEnabled off until the completion handler or a send failure turns it back on. The
 * completion handler shows the result count and elapsed time, or reports faults through a message
 * box. Displayer must be set before a refresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DiagnosticExplorer.Silverlight.WebServices;
using DiagnosticExplorer.Silverlight.Util;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class RetroFilter : UserControl
    {
        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register("Filter",typeof(LogQuery), typeof(RetroFilter), new PropertyMetadata(null));
        /// <summary>
        /// Set to false while a request is outstanding; set back to true when it completes or fails
        /// to start.
        /// </summary>
        public static DependencyProperty RefreshEnabledProperty = DependencyProperty.Register("RefreshEnabled", typeof(bool), typeof(RetroFilter), new PropertyMetadata(true));

        /// <summary>
        /// These defaults match the values ResetFilter restores.
        /// </summary>
        public static DependencyProperty MaxRecordsProperty = DependencyProperty.Register("MaxRecords", typeof(Int32), typeof(RetroFilter), new PropertyMetadata(1000));
        public static DependencyProperty MinSeverityProperty = DependencyProperty.Register("MinSeverity", typeof(BindingSeverity), typeof(RetroFilter), new PropertyMetadata(BindingSeverity.All));
        /// <summary>
        /// Evaluated once, when the type is initialized, so StartDate and EndDate default to that
        /// day. ResetFilter instead uses the day on which it runs.
        /// </summary>
        public static DependencyProperty StartDateProperty = DependencyProperty.Register("StartDate", typeof(DateTime), typeof(RetroFilter), new PropertyMetadata(DateTime.Now.Date));
        public static DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate", typeof(DateTime), typeof(RetroFilter), new PropertyMetadata(DateTime.Now.Date.AddDays(1)));
        /// <summary>
        /// An empty string means no filter on that field; EmptyToNull turns it into null in the
        /// query.
        /// </summary>
        public static DependencyProperty MachineProperty = DependencyProperty.Register("Machine", typeof(string), typeof(RetroFilter), new PropertyMetadata(""));
        public static DependencyProperty ProcessProperty = DependencyProperty.Register("Process", typeof(string), typeof(RetroFilter), new PropertyMetadata(""));
        public static DependencyProperty UserProperty = DependencyProperty.Register("User", typeof(string), typeof(RetroFilter), new PropertyMetadata(""));
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(RetroFilter), new PropertyMetadata(""));
        public static DependencyProperty ResultMessageProperty = DependencyProperty.Register("ResultMessage", typeof(string), typeof(RetroFilter), new PropertyMetadata(""));

        /// <summary>
        /// Time the latest request was sent, used to report how long it took.
        /// </summary>
        private DateTime _requestStart;

        public RetroFilter()
        {
            InitializeComponent();

            // bind the combo box to any enum value...
            cboSeverity.ItemsSource = new BindingSeverity[]{ 
                BindingSeverity.All,
                BindingSeverity.Trace,
                BindingSeverity.Debug, 
                BindingSeverity.Info,
                BindingSeverity.Notice, 
                BindingSeverity.Warn, 
                BindingSeverity.Error,
                BindingSeverity.Severe, 
                BindingSeverity.Critical, 
                BindingSeverity.Fatal, 
                BindingSeverity.Emergency
            };

            // The record-limit choices; the default of 1000 is among them.
            cboMaxRecords.ItemsSource = new int[]{10, 100, 1000, 2000, 5000, 10000};

            this.DataContext = this;
        }

        public LogQuery Filter 
        { 
            get { return (LogQuery) GetValue(FilterProperty); } 
            set { SetValue(FilterProperty, value); } 
        }

        public bool RefreshEnabled
        {
            get { return (bool) GetValue(RefreshEnabledProperty); }
            set 
            { 
                SetValue(RefreshEnabledProperty, value);
            }
        }

        public int MaxRecords
        {
            get { return (int)GetValue(MaxRecordsProperty); }
            set { SetValue(MaxRecordsProperty, value); }
        }

        public BindingSeverity MinSeverity
        {
            get { return (BindingSeverity)GetValue(MinSeverityProperty); }
            set { SetValue(MinSeverityProperty, value); }
        }

        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        public string Machine
        {
            get { return (string)GetValue(MachineProperty); }
            set { SetValue(MachineProperty, value); }
        }

        public string Process
        {
            get { return (string)GetValue(ProcessProperty); }
            set { SetValue(ProcessProperty, value); }
        }

        public string User
        {
            get { return (string)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public string ResultMessage
        {
            get { return (string)GetValue(ResultMessageProperty); }
            set { SetValue(ResultMessageProperty, value); }
        }

        /// <summary>
        /// Receives the results. RefreshClick and DisplayInfo use it without a null check, so it
        /// must be set before a refresh.
        /// </summary>
        public RetroDisplayer Displayer { get; set; }

        private void RefreshClick(object sender, RoutedEventArgs e)
        {
            _requestStart = DateTime.Now;
            var query = new LogQuery();
            query.MaxRecords = MaxRecords;
            // The severity is sent as its integer value; LevelToSeverityConverter casts integers
            // back to BindingSeverity.
            query.MinSeverity = (int) MinSeverity;
            query.StartDate = StartDate;
            query.EndDate = EndDate;
            // Blank criteria become null, so the query carries no value for them.
            query.Machine = EmptyToNull(Machine);
            query.Process = EmptyToNull(Process);
            query.User = EmptyToNull(User);
            query.Message = EmptyToNull(Message);

            // clear existing display.
            Displayer.Clear();
            
            RefreshNow(query);
        }

        private void ResetFilter(object sender, RoutedEventArgs e)
        {
            // Restores the same defaults the properties are registered with, but the dates use the
            // current day. For example, a reset at 15:00 gives a range from 00:00 today to 00:00
            // tomorrow.
            MaxRecords = 1000;
            MinSeverity = BindingSeverity.All;
            StartDate = DateTime.Today;
            EndDate = DateTime.Today.AddDays(1);
            Machine = "";
            Process = "";
            User = "";
            Message = "";
        }



        /// <summary>
        /// Creates a new client for each request and attaches the completion handler before
        /// sending. If creating or sending throws, refresh is re-enabled and the exception message
        /// is shown.
        /// </summary>
        private void RefreshNow(LogQuery request)
        {
            try
            {
                Displayer.RequestInfo = "Refreshing...";
                var client = App.CreateDiagClient();

                client.GetMessagesCompleted += HandleRetroDiagsArrived;

                // Disabled before the call; the completion handler's finally block turns it back
                // on.
                RefreshEnabled = false;
                client.GetMessagesAsync(request);
            }
            catch(Exception e)
            {
                RefreshEnabled = true;
                DisplayInfo("Fault", e.Message);
            }
        }

        private void HandleRetroDiagsArrived(object sender, GetMessagesCompletedEventArgs e)
        {
            try
            {
                // If Displayer is null the results are ignored, but the finally block still
                // re-enables refresh.
                if (Displayer != null)
                {
                    // Measured from RefreshClick, so it includes clearing the display. For
                    // example, 250 records after 1.5 seconds show "250 results in 1.50 seconds".
                    TimeSpan delta = DateTime.Now - _requestStart;
                    // Service errors show the full exception text, while exceptions raised here
                    // show only their Message.
                    if (e.Error != null)
                        DisplayInfo("Fault", e.Error.ToString());
                    else
                    {
                        var info = string.Format("{0} results in {1:N2} seconds", e.Result.Count, delta.TotalSeconds);
                        Displayer.RequestInfo = info;
                        Displayer.Display(e.Result);
                    }
                }
            }
            catch(Exception ex)
            {
                DisplayInfo("Fault", ex.Message);
            }
            finally
            {
                RefreshEnabled = true;
            }
        }

        /// <summary>
        /// Sets the status text; a null or empty message skips the message box.
        /// </summary>
        private void DisplayInfo(string info, string message)
        {
            Displayer.RequestInfo = info;
            if (!string.IsNullOrEmpty(message))
                MessageBox.Show(message);
        }

        private string EmptyToNull(string s)
        {
            if (string.IsNullOrEmpty(s))
                return null;
            else
                return s;
        }
    }
}

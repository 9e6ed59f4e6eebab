/*
 * Code-behind for a view that lists diagnostic messages in a data grid, colours each row by the
 * severity its level maps to, and shows the selected message in an event-detail panel and a trace
 * viewer. Messages is one ObservableCollection created in the constructor and set as the source of
 * the "EventView" collection view. Display and Clear therefore change its contents in place, and
 * the grid and filter follow. Filter changes replace the view's filter predicate, and moving
 * across rows while a mouse button is held selects each row passed over.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DiagnosticExplorer.Silverlight.WebServices;
using DiagnosticExplorer.Silverlight.Util;
using System.Windows.Data;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class RetroDisplayer : UserControl
    {
        #region Dependency Properties

        public static DependencyProperty MessagesProperty =
            DependencyProperty.Register(
                "Messages",
                typeof(ICollection<DiagnosticMsg>),
                typeof(RetroDisplayer),
                null);

        public static DependencyProperty RequestInfoProperty =
            DependencyProperty.Register(
                "RequestInfo",
                typeof(string),
                typeof(RetroDisplayer),
                null);

        #endregion

        /// <summary>
        /// True between the grid's mouse-down and mouse-up handlers; HandleMouseRowMove changes the
        /// selection only while it is set.
        /// </summary>
        private bool _mouseDown;

        public RetroDisplayer()
        {
            InitializeComponent();

            // The view source is pointed at this instance, and Display and Clear mutate it rather
            // than replacing it, which keeps the view attached to the same collection.
            Messages = new ObservableCollection<DiagnosticMsg>();
            var eventSource = (CollectionViewSource)Resources["EventView"];
            eventSource.Source = Messages;
            DataContext = this;

            grid.LoadingRow += HandleLoadingRow;
        }

        private void HandleLoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Rows are recycled as the grid scrolls, so the background is reassigned each time a
            // row loads for a message.
            DiagnosticMsg item = (DiagnosticMsg)((FrameworkElement)e.Row).DataContext;

            if (item != null)
            {
                BindingSeverity sev = LevelToSeverityConverter.Convert(item.Level);

                // The comparisons rely on the enum's ordering: below Medium gets light green,
                // Medium up to High light yellow, and High or above light red.
                if (sev < BindingSeverity.Medium)
                {
                    e.Row.Background = new SolidColorBrush(
                        Color.FromArgb(255, 170, 255, 170));
                }
                else if (sev < BindingSeverity.High)
                {
                    e.Row.Background = new SolidColorBrush(
                        Color.FromArgb(255, 255, 255, 170));
                }
                else
                {
                    e.Row.Background = new SolidColorBrush(
                        Color.FromArgb(255, 255, 170, 170));
                }
            }
        }

        /// <summary>
        /// List of diagnostic messages.
        /// </summary>
        public ICollection<DiagnosticMsg> Messages
        {
            get { return (ICollection<DiagnosticMsg>)GetValue(MessagesProperty); }
            set { SetValue(MessagesProperty, value); }
        }

        /// <summary>
        /// The path and arguments for the diagnostic request.
        /// </summary>
        public string RequestInfo
        {
            get { return (string) GetValue(RequestInfoProperty); }
            set { SetValue(RequestInfoProperty, value); }
        }

        public void Display(IList<DiagnosticMsg> messages)
        {
            // Replaces the contents item by item, so the collection raises one change notification
            // for the clear and one per added message.
            Messages.Clear();
            foreach (DiagnosticMsg msg in messages)
                Messages.Add(msg);
        }

        #region Event Handlers

        /// <summary>
        /// Handler for Sink Filter event: DoFilter
        /// </summary>
        /// <param name="sender">Sink Filter control</param>
        /// <param name="e">Event data</param>
        private void HandleFilterChanged(object sender, EventArgs e)
        {
            var cvs = (CollectionViewSource)Resources["EventView"];
            // The predicate built by the filter control replaces any previous one on the view.
            cvs.View.Filter = eventFilter.GetRetroFilter();
        }

        /// <summary>
        /// Handler for Grid event: SelectionChanged
        /// </summary>
        protected void HandleSelectionChanged(object sender, SelectionChangedEventArgs e1)
        {
            var item = (DiagnosticMsg)grid.SelectedItem;
            // A null selection, such as after the list is cleared, leaves the detail panes showing
            // the previous message.
            if (item == null)
                return;
            // The message is wrapped as a SystemEvent with a fixed Medium severity and the message
            // text in both Message and Detail, so the panel shows Medium whatever the message's
            // Level.
            eventDetail.Event = new SystemEvent
            {
                Date = item.Date,
                Severity = EventSeverity.Medium,
                Message = item.Message,
                Detail = item.Message
            };
            // TraceText is assigned before IsShowingTrace is read below, so the tab choice
            // reflects this message.
            traceViewer.TraceText = item.Message;

            // Data shown in Event Info and Trace Viewer
            tabControl.SelectedIndex = traceViewer.IsShowingTrace ? 1 : 0; // Trace Viewer tab when showing a trace

            traceViewer.ExpandTree();
        }

        public void Clear()
        {
            Messages.Clear();
        }

        void HandleGridMouseDown(object sender, MouseEventArgs e)
        {
            _mouseDown = true;
        }

        void HandleGridMouseUp(object sender, MouseEventArgs e)
        {
            _mouseDown = false;
        }

        void HandleMouseRowMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (_mouseDown)
                {
                    // If sender is not a FrameworkElement, the cast throws and the move is ignored
                    // by the catch below.
                    var fe = (FrameworkElement) sender;
                    grid.SelectedItem = fe.DataContext;
                }
            }
            catch (Exception)
            {
                // mouse events bleed into the data grid causing errors
            }
        }

        #endregion
    }
}

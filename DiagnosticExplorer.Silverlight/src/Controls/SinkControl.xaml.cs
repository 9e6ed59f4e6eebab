/*
 * Shows a sink's events in a single-selection grid and tints each row by the event's severity. The
 * user picks an event by clicking a row or by dragging the pressed mouse across rows. The rows
 * come from the "EventView" CollectionViewSource resource, whose source is set to the DiagSink
 * data context on load and whose filter comes from the filter control. Every pick sets the grid's
 * selection and raises EventSelected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Browser;

using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class SinkControl : UserControl
    {
        /// <summary>
        /// True between a row's mouse-down and mouse-up; while it is set, moving over another row
        /// selects that row.
        /// </summary>
        private bool _mouseDown;

        public event EventHandler<EventSelectedEventArgs> EventSelected;

        public SinkControl()
        {
            InitializeComponent();

            grid.SelectionMode = DataGridSelectionMode.Single;
            grid.LoadingRow += HandleLoadingRow;
            Loaded += HandleLoaded;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // If the data context is null when the control loads, the view source gets no source
            // and the grid stays empty.
            CollectionViewSource cvs = (CollectionViewSource)Resources["EventView"];
            DiagSink ds = (DiagSink)DataContext;
            if (ds != null)
            {
                cvs.Source = ds.Events;
            }
        }
        
        private void HandleLoadingRow(object sender, DataGridRowEventArgs e)
        {
            SystemEvent evt = (SystemEvent)e.Row.DataContext;
            // Low, Medium and High get pale green, yellow and red backgrounds; any other severity
            // leaves the row's background as it is.
            if (evt.Severity == EventSeverity.Low)
            {
                e.Row.Background = new SolidColorBrush(Color.FromArgb(255, 170, 255, 170));
            }
            else if (evt.Severity == EventSeverity.Medium)
            {
                e.Row.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 170));
            }
            else if (evt.Severity == EventSeverity.High)
            {
                e.Row.Background = new SolidColorBrush(Color.FromArgb(255, 255, 170, 170));
            }
        }

        private void HandleFilterChanged(object sender, EventArgs e)
        {
            CollectionViewSource cvs = (CollectionViewSource)Resources["EventView"];
            // Setting Filter on the view makes it re-evaluate which events are shown.
            cvs.View.Filter = eventFilter.GetFilter();
        }

        private void HandleGridMouseDown(object sender, MouseEventArgs e)
        {
            _mouseDown = true;
        }

        private void HandleGridMouseUp(object sender, MouseEventArgs e)
        {
            _mouseDown = false;
            FrameworkElement element = (FrameworkElement)sender;
            OnEventSelected((SystemEvent)element.DataContext);
            grid.SelectedItem = element.DataContext;
        }

        private void HandleMouseRowMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (_mouseDown)
                {
                    FrameworkElement element = (FrameworkElement)sender;
                    // Comparing with the current selection raises EventSelected once per row
                    // entered, rather than on every move within the same row.
                    if (grid.SelectedItem != element.DataContext)
                    {
                        OnEventSelected((SystemEvent)element.DataContext);
                        grid.SelectedItem = element.DataContext;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnEventSelected(SystemEvent evt)
        {
            if (EventSelected != null)
            {
                EventSelected(this, new EventSelectedEventArgs(evt));
            }
        }
    }
}

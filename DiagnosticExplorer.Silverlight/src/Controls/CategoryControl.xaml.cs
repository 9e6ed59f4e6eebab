/*
 * Relays event selections from its inner content as its own EventSelected event, and flashes a
 * text element with a severity-specific animation when the category bound to that element reports
 * new events. When a text element loads, HandleTextLoaded subscribes to the EventsArrived event of
 * the DiagCat in the element's DataContext, and it detaches again when the element unloads. On
 * each arrival, HandleEventsArrived stops all three storyboards in the element's resources, points
 * them at that element, and starts the one matching the reported maximum severity.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class CategoryControl : UserControl
    {
        public event EventHandler<EventSelectedEventArgs> EventSelected;

        public CategoryControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-raises the event with this control as the sender, so outside listeners receive the
        /// category control rather than the inner element.
        /// </summary>
        private void HandleEventSelected(object sender, EventSelectedEventArgs e)
        {
            // forward...
            if (EventSelected != null)
                EventSelected(this, e);
        }

        private void HandleTextLoaded(object sender, RoutedEventArgs e)
        {
            // get a reference to the proper items in the xaml...
            var element = (FrameworkElement)sender;

            // Assumes the element's DataContext is a DiagCat; any other type throws
            // InvalidCastException at this cast.
            var cat = (DiagCat) element.DataContext;
            // The handler is removed again when the element unloads, so a reloaded element holds
            // a single subscription.
            EventHandler<EventArrivedEventArgs> handler = (s2, e2) =>
                                     {
                                         HandleEventsArrived(element, e2.MaxSeverity);       
                                     };
            cat.EventsArrived += handler;
            // Declared as null first so the lambda can refer to itself and detach from Unloaded
            // along with the EventsArrived handler.
            RoutedEventHandler unloaded = null;
            unloaded = (s3, e3) => { cat.EventsArrived -= handler; element.Unloaded -= unloaded; };
            element.Unloaded += unloaded;
                        
        }

        /// <summary>
        /// Expects the element's resources to hold storyboards under the keys lowBoard, mediumBoard
        /// and highBoard.
        /// </summary>
        private void HandleEventsArrived(FrameworkElement element, EventSeverity severity)
        {
            var lowBoard = (Storyboard) element.Resources["lowBoard"];
            var mediumBoard = (Storyboard)element.Resources["mediumBoard"];
            var highBoard = (Storyboard)element.Resources["highBoard"];

            // All three are stopped before one starts, so an animation from an earlier arrival
            // does not keep running alongside the new one. A severity other than Low, Medium or
            // High leaves all three stopped.
            SetTargetsAndStop(lowBoard, element);
            SetTargetsAndStop(mediumBoard, element);
            SetTargetsAndStop(highBoard, element);

            switch(severity)
            {
                case EventSeverity.Low:
                    lowBoard.Begin();
                    break;
                case EventSeverity.Medium:
                    mediumBoard.Begin();
                    break;
                case EventSeverity.High:
                    highBoard.Begin();
                    break;                
            }
        }

        /// <summary>
        /// Sets the target of every child timeline to the given element, so the storyboard animates
        /// that element when it begins.
        /// </summary>
        private void SetTargetsAndStop(Storyboard board, DependencyObject target)
        {
            board.Stop();
            foreach(var child in board.Children)
                Storyboard.SetTarget(child, target);
        }
    }
}

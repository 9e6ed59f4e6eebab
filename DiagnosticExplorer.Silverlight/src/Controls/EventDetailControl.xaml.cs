/*
 * Exposes a SystemEvent through the Event dependency property and makes the control its own
 * DataContext, so the XAML can reach the event's members through Event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class EventDetailControl : UserControl
    {
        public static DependencyProperty EventProperty = DependencyProperty.Register("Event", typeof(SystemEvent), typeof(EventDetailControl), new PropertyMetadata(null));

        public EventDetailControl()
        {
            InitializeComponent();
            // This replaces any inherited DataContext, so data reaches the control only through
            // Event.
            this.DataContext = this;
        }

        public SystemEvent Event 
        {
            get { return (SystemEvent) GetValue(EventProperty); }
            set { SetValue(EventProperty, value); }
        }

    }
}

/*
 * Shows an error as a message plus detail text, both held in dependency properties so markup can
 * bind to them. The layout root's data context is the control itself, and HandleClick raises
 * OkClicked for any subscriber.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class ErrorPopup : UserControl
    {
        /// <summary>
        /// The default "Message" text is shown until a caller sets Message; Detail works the same
        /// way with "Detail".
        /// </summary>
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(ErrorPopup), new PropertyMetadata("Message"));
        public static DependencyProperty DetailProperty = DependencyProperty.Register("Detail", typeof(string), typeof(ErrorPopup), new PropertyMetadata("Detail"));
        public event EventHandler OkClicked;

        public ErrorPopup()
        {
            // Required to initialize variables
            InitializeComponent();
            // Pointing the layout root at the control lets XAML bindings reach Message and Detail
            // by path.
            LayoutRoot.DataContext = this;
        }
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public string Detail
        {
            get { return (string)GetValue(DetailProperty); }
            set { SetValue(DetailProperty, value); }
        }

        private void HandleClick(object sender, RoutedEventArgs e)
        {
            // The null check skips raising the event when nobody has subscribed.
            if (OkClicked != null)
            {
                OkClicked(this, EventArgs.Empty);
            }
        }

    }
}

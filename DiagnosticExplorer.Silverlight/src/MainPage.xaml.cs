/*
 * Lays out the main page and swaps between the realtime and retro displayers as the tab selection
 * changes. It connects the retro filter to the retro displayer, marks right mouse down as handled,
 * and sizes the grid splitter to the tab control's height.
 */
using System.Windows;
using System.Windows.Controls;
using DiagnosticExplorer.Silverlight.Controls;

namespace DiagnosticExplorer.Silverlight
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            tabControl.SelectionChanged += HandleTabChanged;
            // The filter gets its displayer here, after InitializeComponent has created both named
            // elements.
            retroFilter.Displayer = retroDisplayer;
        }

        private void HandleRightMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Marking the event handled stops it from routing further up the tree.
            e.Handled = true;
        }

        private void HandleTabChanged(object sender, RoutedEventArgs e)
        {
            // Index 0 shows the realtime displayer; any other index shows the retro one.
            if (tabControl.SelectedIndex == 0)
            {
                retroDisplayer.Visibility = Visibility.Collapsed;
                realtimeDisplayer.Visibility = Visibility.Visible;
            }
            else
            {
                retroDisplayer.Visibility = Visibility.Visible;
                realtimeDisplayer.Visibility = Visibility.Collapsed;
            }
        }

        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // For example, an ActualHeight of 400 gives the splitter 375.
            gridSplit.Height = tabControl.ActualHeight - 25; // Remove TabControl header
        }
    }
}

/*
 * Test page that binds to itself and shows a growing list of Property items. The constructor seeds
 * ten items, then starts a one-second timer that adds one to each item's numeric Value. Text edits
 * write back to the item and are counted in UpdateCount. The buttons add an item, remove the
 * first, or toggle one item's CanSet.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DiagnosticExplorer.Silverlight.Controls;
using DiagnosticExplorer.Silverlight.WebServices;
using System.Windows.Threading;

namespace DiagnosticExplorer.Silverlight
{
    public partial class LayoutTest : UserControl
    {
        int _thingCount;

        public LayoutTest()
        {
            InitializeComponent();
            // Binding to itself lets the XAML bind directly to Things and UpdateCount.
            DataContext = this;

            // Things is set before the seeding loop, which adds to this collection.
            Things = new ObservableCollection<Property>();

            // Add some probs
            for (int i = 0; i < 10; i++)
                AddThingPlease();

            // Async updates
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(1);
            _timer.Tick += HandleTimerTick;
            _timer.Start();
        }

        /// <summary>
        /// A value that doesn't parse as an int is left alone, so text edited to "abc" stops
        /// counting while "7" becomes "8".
        /// </summary>
        void HandleTimerTick(object sender, EventArgs e)
        {
            // Attempt to add 1 to each value
            foreach (var prop in Things)
            {
                int v;
                if (int.TryParse(prop.Value, out v))
                {
                    // incr
                    prop.Value = (v + 1).ToString();
                }
            }
        }

        public ObservableCollection<Property> Things
        {
            get { return (ObservableCollection<Property>)GetValue(ThingsProperty); }
            set { SetValue(ThingsProperty, value); }
        }

        public int UpdateCount
        {
            get { return (int)GetValue(UpdateCountProperty); }
            set { SetValue(UpdateCountProperty, value); }
        }
        void HandleTextEdited(object sender, EventArgs e)
        {
            EditableLabel edit = (EditableLabel)sender;
            Property prop = (Property)edit.DataContext;
            prop.Value = edit.EditText;
            // Each committed edit bumps UpdateCount, even if the text did not change.
            UpdateCount++;
        }

        void HandleHide(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            // Tag holds a position in Things as text, so Tag 3 toggles the fourth item and
            // relabels its button "Show 3" or "Hide 3".
            int index = int.Parse(btn.Tag.ToString());
            Things[index].CanSet = !Things[index].CanSet;
            btn.Content = Things[index].CanSet ? string.Format("Hide {0}", index) : string.Format("Show {0}", index);
        }

        void AddThing(object sender, RoutedEventArgs e)
        {
            AddThingPlease();
        }

        void RemoveThing(object sender, RoutedEventArgs e)
        {
            Things.RemoveAt(0);
        }

        void AddThingPlease()
        {
            // _thingCount only increases, so names stay distinct after removals: ten seeds give
            // "Prop 0" to "Prop 9", and the next is "Prop 10".
            Things.Add(new Property { Name = "Prop " + _thingCount, Value = _thingCount.ToString(), CanSet = true });
            _thingCount++;
        }

        public static DependencyProperty ThingsProperty =
            DependencyProperty.Register("Things", typeof(ObservableCollection<Property>), typeof(LayoutTest), new PropertyMetadata(null));

        public static DependencyProperty UpdateCountProperty =
            DependencyProperty.Register("UpdateCount", typeof(int), typeof(LayoutTest), new PropertyMetadata(0));

        DispatcherTimer _timer;
    }
}

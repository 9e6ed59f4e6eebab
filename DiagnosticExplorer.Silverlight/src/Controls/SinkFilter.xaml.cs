/*
 * Holds a regex text filter and three severity checkboxes, and hands out predicates that decide
 * which events a list shows. Every change to Filter runs ManualResetFilter through the property
 * callback. That recompiles a case-insensitive regex, updates FilterValid and HasFilter, swaps the
 * button image and restarts a debounce timer, so FilterChanged fires once after edits settle.
 * GetFilter judges SystemEvent items by Severity and by Message or Detail, while GetRetroFilter
 * judges DiagnosticMsg items by numeric Level and Message alone. Both read the checkboxes each
 * time they are called.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using DiagnosticExplorer.Silverlight.Util;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Controls {
    public partial class SinkFilter : UserControl {
        /// <summary>
        /// Null means there is no text filter; the predicates copy it to a local before testing it.
        /// </summary>
        Regex _filterRegex;
        DispatcherTimer _changeTimer;
        /// <summary>
        /// Time of the latest filter change, which the timer measures against.
        /// </summary>
        DateTime _dateStart;

        public event EventHandler FilterChanged;

        public static DependencyProperty FilterValidProperty = DependencyProperty.Register("FilterValid", typeof(bool), typeof(SinkFilter), new PropertyMetadata(true));
        public static DependencyProperty HasFilterProperty = DependencyProperty.Register("HasFilter", typeof(bool), typeof(SinkFilter), new PropertyMetadata(false));
        /// <summary>
        /// The callback makes every assignment to Filter, from a binding or from code, recompute
        /// the filter state.
        /// </summary>
        public static DependencyProperty FilterProperty = DependencyProperty.Register("Filter", typeof(string), typeof(SinkFilter), new PropertyMetadata(FilterPropertyChanged));
        public static DependencyProperty ButtonSourceProperty = DependencyProperty.Register("ButtonSource", typeof(string), typeof(SinkFilter), new PropertyMetadata("../Resources/FilterResize.png"));

        public SinkFilter() 
        {
            InitializeComponent();
            // XAML bindings resolve against this control's own dependency properties.
            DataContext = this;
            _changeTimer = new DispatcherTimer();
            // The timer polls every 100 ms rather than waiting a fixed delay, so restarting only
            // needs _dateStart moved forward.
            _changeTimer.Interval = TimeSpan.FromMilliseconds(100.0);
            _changeTimer.Tick += ChangeTimerTick;
        }

        void ChangeTimerTick(object sender, EventArgs e)
        {
            // FilterChanged is raised on the first tick more than 500 ms after the last change; if
            // the last edit was at t=300 ms, the event comes on a tick after t=800 ms.
            if ((DateTime.Now - _dateStart).TotalMilliseconds > 500)
            {
                this._changeTimer.Stop();
                if (FilterChanged != null)
                    FilterChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The returned delegate is bound to this instance, so it always uses the current
        /// checkboxes and regex.
        /// </summary>
        public Predicate<object> GetFilter() {
            return FilterMatches;
        }

        bool FilterMatches(object obj) {
            // Items must be SystemEvent, or the cast throws.
            var msg = (SystemEvent)obj;

            if (!chkLow.IsChecked.Value && msg.Severity == EventSeverity.Low)
                return false;

            if (!chkMedium.IsChecked.Value && msg.Severity == EventSeverity.Medium)
                return false;

            if (!chkHigh.IsChecked.Value && msg.Severity == EventSeverity.High)
                return false;

            var filterRegex = this._filterRegex;
            // With a regex set, an item passes only if Message or Detail matches; a null field
            // counts as no match.
            if (filterRegex != null)
            {
                if (msg.Message != null && filterRegex.IsMatch(msg.Message))
                    return true;
                if (msg.Detail != null && filterRegex.IsMatch(msg.Detail))
                    return true;
                return false;
            }

            return true;
        }

        public Predicate<object> GetRetroFilter() {
            return RetroFilterMatches;
        }

        bool RetroFilterMatches(object obj) {
            var msg = (DiagnosticMsg)obj;
            // Level is split into bands: below Medium is low, from Medium up to but not including
            // High is medium, and the rest is high.
            var isLow = msg.Level < (int)BindingSeverity.Medium;
            var isMedium = !isLow && msg.Level < (int)BindingSeverity.High;
            var isHigh = !(isLow || isMedium);

            if (!chkLow.IsChecked.Value)
                if (isLow) return false;

            if (!chkMedium.IsChecked.Value)
                if (isMedium) return false;

            if (!chkHigh.IsChecked.Value)
                if (isHigh) return false;

            var filterRegex = this._filterRegex;
            if (filterRegex != null)
            {
                // Unlike FilterMatches, only Message is tested here.
                if (msg.Message != null && filterRegex.IsMatch(msg.Message))
                    return true;
                return false;
            }

            return true;
        }

        void ResetFilter(object sender, RoutedEventArgs e) {
            this.ManualResetFilter();
        }

        void ManualResetFilter()
        {
            // An invalid pattern makes the Regex constructor throw. The catch then marks the
            // filter invalid and keeps the previous _filterRegex and HasFilter, and the timer is
            // not started.
            try
            {
                //check the validity of the regular expression
                if (String.IsNullOrEmpty(Filter))
                {
                    _filterRegex = null;
                }
                else
                {
                    // Always ignore case for filtering.
                    _filterRegex = new Regex(Filter, RegexOptions.IgnoreCase);

                }

                FilterValid = true;

                // HasFilter is false only when the text is empty and all three severities are
                // checked.
                HasFilter = !(String.IsNullOrEmpty(Filter) && chkLow.IsChecked.Value &&
                              chkMedium.IsChecked.Value && chkHigh.IsChecked.Value);

                StartFilterChangedTimer();
            }
            catch
            {
                FilterValid = false;
            }

            // Runs on both the success and the failure path.
            SetButtonSource();
        }

        void StartFilterChangedTimer()
        {
            try
            {
                // Guards against calls that arrive before the constructor has created the timer.
                if (this._changeTimer == null) return;

                _dateStart = DateTime.Now;
                this._changeTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the click as handled so it does not route on to parent elements.
            e.Handled = true;
        }

        public bool FilterValid
        {
            get { return (bool)GetValue(FilterValidProperty); }
            set { SetValue(FilterValidProperty, value); }
        }

        public bool HasFilter
        {
            get { return (bool)GetValue(HasFilterProperty); }
            set { SetValue(HasFilterProperty, value); }
        }

        public string Filter
        {
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        public string ButtonSource
        {
            get { return (string)GetValue(ButtonSourceProperty); }
            set { SetValue(ButtonSourceProperty, value); }
        }

        void RemoveFilter(object sender, RoutedEventArgs e) {
            // Assigning an empty string goes through the property callback, which clears the
            // regex.
            Filter = "";
        }

        void HandleKeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            var textbox = (TextBox)sender;
            // Pushes the text into Filter on every key release instead of waiting for focus loss,
            // so the filter updates while the user types.
            var expression = textbox.GetBindingExpression(TextBox.TextProperty);
            expression.UpdateSource();
        }

        void ToggleFilterVisible(object sender, EventArgs e) {
            // A width of zero means the panel is collapsed, so the expand storyboard runs.
            if (filterGrid.Width == 0) {
                Storyboard sb = (Storyboard)this.Resources["sbExpand"];
                sb.Begin();
            } else {
                Storyboard sb = (Storyboard)this.Resources["sbCollapse"];
                sb.Begin();
            }
        }

        static void FilterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
        {
            SinkFilter filter = (SinkFilter)d;
            filter.ManualResetFilter();
        }

        /// <summary>
        /// Sets the button image depending on filter state: Default, Active
        /// </summary>
        void SetButtonSource()
        {
            if (HasFilter) {
                ButtonSource = "../Resources/FilterResize_Active.png";
            } else {
                ButtonSource = "../Resources/FilterResize.png";
            }
        }

    }
}

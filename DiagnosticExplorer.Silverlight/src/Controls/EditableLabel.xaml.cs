/*
 * Shows only the first line of Text while idle and turns into a multi-line editor when focused. On
 * focus, and only if the control is not read-only, it copies Text into EditText, rebinds the box
 * two-way to EditText and tints the background. On focus loss it writes the line-break-normalized
 * text into EditText, raises TextEdited if the text changed, and restores the one-way first-line
 * binding to Text. Tab commits and Escape cancels; both force the focus away by briefly disabling
 * the box. The control never writes Text itself, so handlers read EditText.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DiagnosticExplorer.Silverlight.Util;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class EditableLabel : UserControl
    {
        /// <summary>
        /// The displayed value; the control binds to it one way only.
        /// </summary>
        public static DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(EditableLabel), new PropertyMetadata(null));
        /// <summary>
        /// Holds the working copy during an edit, and the committed, newline-normalized text
        /// afterwards.
        /// </summary>
        public static DependencyProperty EditTextProperty = DependencyProperty.Register("EditText", typeof(string), typeof(EditableLabel), new PropertyMetadata(null));
        public static DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(EditableLabel), new PropertyMetadata(false));

        /// <summary>
        /// Text as it was when editing began; it is compared with the box's text on focus loss to
        /// decide whether TextEdited fires.
        /// </summary>
        private string _startValue;
        /// <summary>
        /// Set by a non-read-only focus and cleared by commit or Escape; ProcessFocusLost applies
        /// the edit only while it is set.
        /// </summary>
        private bool _isEditing;

        public EditableLabel()
        {
            InitializeComponent();
            
            // special key handling...            
            txtValue.KeyUp += HandleKeyUp;
            txtValue.KeyDown += HandleKeyDown;

            // The bindings made by DataBindText have no Source, so they resolve against this
            // DataContext, which is the control's own properties.
            txtValue.DataContext = this;
            // Idle mode: Text is shown through MessageConverter, which keeps only the trimmed
            // first line.
            DataBindText("Text", BindingMode.OneWay, new MessageConverter());

            txtValue.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            txtValue.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            // Keeps the box's text colour in step with the control's Foreground.
            txtValue.SetBinding(TextBox.ForegroundProperty, 
                new Binding("Foreground"){ Source = this });
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                // tab ends the edit: toggling IsEnabled drops the focus,
                // which applies the edit through the lost focus handling.
                e.Handled = true;

                txtValue.IsEnabled = false;
                txtValue.IsEnabled = true;
            }
        }

        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // escape cancels the edit: leave edit mode without applying the text.
                _isEditing = false;

                // drop the focus the same way as above to reset the control...
                txtValue.IsEnabled = false;
                // Because _isEditing was cleared first, the resulting focus loss only restores the
                // idle binding and look. The typed text is dropped when the box rebinds to Text.
                txtValue.IsEnabled = true;
            }
        }

        public bool IsReadOnly
        {
            get { return (bool) GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public string EditText
        {
            get { return (string) GetValue(EditTextProperty); }
            set { SetValue(EditTextProperty, value); }
        }

        public event EventHandler TextEdited;

        /// <summary>
        /// Exceptions from TextEdited subscribers are swallowed here, so ProcessFocusLost still
        /// goes on to restore the idle binding.
        /// </summary>
        private void OnTextEdited()
        {
            try
            {
                if (TextEdited != null)
                    TextEdited(this, EventArgs.Empty);
            }
            catch (Exception)
            {
            }
        }

        public string Text 
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private void HandleGotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsReadOnly == false)
                {
                    // Captured from the full Text, not the first-line display, because the
                    // comparison on focus loss must see every line.
                    _startValue = Text;

                    txtValue.Background = new SolidColorBrush(Color.FromArgb(
                        0xff, 200, 200, 0xff));

                    // set edit text here...
                    txtValue.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    txtValue.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

                    // Filled before the binding switches, so the two-way binding shows the full
                    // Text. For example, Text "a\nb" displayed as "a" now shows both lines.
                    EditText = Text;
                    DataBindText("EditText", BindingMode.TwoWay, null);
                    // Enter inserts line breaks instead of ending the edit, so only Tab, Escape or
                    // focus moving away ends it.
                    txtValue.AcceptsReturn = true;

                    _isEditing = true;
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the TextBox's Text binding; a null converter passes values through unchanged.
        /// </summary>
        private void DataBindText(
            string property, BindingMode mode, IValueConverter converter)
        {
            Binding binding = new Binding(property);
            binding.Mode = mode;
            binding.Converter = converter;
            txtValue.SetBinding(
                TextBox.TextProperty, binding);
        }

        private string FixNewLines(string s)
        {
            // Turns "\r\n" and a lone "\r" into Environment.NewLine and leaves a lone "\n" as it
            // is. For example, "a\rb" becomes "a", NewLine, "b".
            return Regex.Replace(s, @"\r\n?", Environment.NewLine);
        }

        private void HandleLostFocus(object sender, RoutedEventArgs e)
        {
            ProcessFocusLost();
        }


        private void ProcessFocusLost()
        {
            // finally back to read only mode...
            // return the control back to default mode...
            try
            {
                if (_isEditing)
                {
                    // Overwrites whatever the two-way binding pushed with the box's text, with
                    // line breaks normalized.
                    EditText = FixNewLines(txtValue.Text);

                    // Compares the raw box text, before normalization, with the Text captured at
                    // focus.
                    if (txtValue.Text != _startValue)
                    {
                        OnTextEdited();
                    }

                    _isEditing = false;
                }

                // The box goes back to showing Text's first line. The edited text stays only in
                // EditText until a TextEdited handler updates Text.
                DataBindText("Text", BindingMode.OneWay, 
                    new MessageConverter());

                // Restores the idle background, replacing the edit tint set on focus.
                txtValue.Background = new SolidColorBrush(Color.FromArgb(
                    0xff, 255, 255, 0xff));
                txtValue.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                txtValue.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            }
            catch(Exception)
            {
            }
        }

    }
}

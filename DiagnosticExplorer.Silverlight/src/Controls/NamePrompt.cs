/*
 * Code-behind for a small dialog that asks for one text value. It binds its own Prompt and Value
 * properties through a self-referencing DataContext. It keeps the OK button enabled only while the
 * text box holds non-blank text, and it reports the user's choice by raising OkClicked or
 * CancelClicked for the host to handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class NamePrompt
    {
        #region Dependency Properties

        /// <summary>
        /// Registered with a default so the dialog shows placeholder text until the host sets
        /// Prompt; ValueProperty below follows the same pattern with its own default.
        /// </summary>
        public static readonly DependencyProperty PromptProperty = 
                DependencyProperty.Register(
                    "Prompt", 
                    typeof(string), 
                    typeof(NamePrompt),
                    new PropertyMetadata("Prompt goes here"));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value",
                typeof(string),
                typeof(NamePrompt),
                new PropertyMetadata("Default Value"));

        #endregion

        public NamePrompt()
        {
            InitializeComponent();
            // Pointing the DataContext at the control itself lets bindings resolve Prompt and
            // Value on this instance without the host supplying a separate data object.
            DataContext = this;
            Loaded += HandleLoaded;
            txtValue.TextChanged += HandleValueChanged;
        }

        private void HandleValueChanged(object sender, TextChangedEventArgs e)
        {
            // Trim makes whitespace-only input count as empty, so "   " disables OK while " a "
            // enables it.
            bOk.IsEnabled = !string.IsNullOrEmpty(txtValue.Text.Trim());
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Selecting before focusing means the user's first keystroke replaces the existing
            // text outright instead of appending to it.
            txtValue.SelectAll();
            txtValue.Focus();
        }

        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;

        /// <summary>
        /// Text to show at the top of the dialog.
        /// </summary>
        public string Prompt
        {
            get { return (string) GetValue(PromptProperty); }
            set { SetValue(PromptProperty, value); }
        }

        /// <summary>
        /// Value from text box.
        /// </summary>
        public string Value
        {
            get { return (string) GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        #region Event Handlers

        /// <summary>
        /// Handler for the OK button's click event.
        /// </summary>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            // The null check skips raising when no handler is attached; the Cancel handler below
            // follows the same pattern.
            if (OkClicked != null)
                OkClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handler for the Cancel button's click event.
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked(this, EventArgs.Empty);
        }

        #endregion
    }
}

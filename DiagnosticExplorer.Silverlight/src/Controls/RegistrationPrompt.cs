/*
 * Code-behind for a dialog that collects a display name and an endpoint URI for registering a
 * diagnostic process. It prefills both text boxes and focuses the name on load. When the URL box
 * gets focus, it selects just the host and port so they can be retyped. OK is enabled only while
 * the name is non-blank and the URL parses as an absolute URI, and the choice is reported through
 * OkClicked or CancelClicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class RegistrationPrompt
    {
        #region Dependency Properties

        public static readonly DependencyProperty PromptProperty =
            DependencyProperty.Register(
                "Prompt",
                typeof(string),
                typeof(RegistrationPrompt),
                new PropertyMetadata("Prompt goes here"));

        public static readonly DependencyProperty ProcessNameProperty =
            DependencyProperty.Register(
                "ProcessName",
                typeof(string),
                typeof(RegistrationPrompt),
                null);

        public static readonly DependencyProperty ProcessUriProperty =
            DependencyProperty.Register(
                "ProcessUri",
                typeof(string),
                typeof(RegistrationPrompt),
                null);

        #endregion

        public RegistrationPrompt()
        {
            InitializeComponent();
            DataContext = this;

            // Text is set directly on the boxes rather than through ProcessName and ProcessUri,
            // and before the TextChanged handlers are attached below, so these assignments do not
            // run the OK-button check.
            txtName.Text = "My Process";
            txtUrl.Text = "net.tcp://localhost:1234/Diagnostics";

            Loaded += (s, e) =>
                          {
                              txtName.SelectAll();
                              txtName.Focus();
                          };

            txtUrl.GotFocus += HandleUrlFocus;
            txtUrl.TextChanged += HandleValuesChanged;
            txtName.TextChanged += HandleValuesChanged;
        }

        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;

        private void HandleValuesChanged(object sender, TextChangedEventArgs e)
        {
            Uri uri;
            // Both conditions must hold: a blank or whitespace name, or relative text such as
            // "/Diagnostics", disables OK; UriKind.Absolute accepts any scheme, including net.tcp.
            btnOk.IsEnabled =
                !(string.IsNullOrEmpty(txtName.Text.Trim())) &&
                (Uri.TryCreate(txtUrl.Text, UriKind.Absolute, out uri));
        }

        private void HandleUrlFocus(object sender, RoutedEventArgs e)
        {
            var rx = new Regex(".*\\://(.*)/.*");
            Match match = rx.Match(txtUrl.Text);
            if (match.Success)
            {
                string hostDotPort = match.Groups[1].Value;
                int index = txtUrl.Text.IndexOf(hostDotPort);
                txtUrl.Select(index, hostDotPort.Length);
            }
        }

        /// <summary>
        /// Text to show at the top of the dialog.
        /// </summary>
        public string Prompt
        {
            get { return (string) GetValue(PromptProperty); }
            set { SetValue(PromptProperty, value); }
        }

        /// <summary>
        /// Name of the diagnostic process.
        /// </summary>
        public string ProcessName
        {
            get { return (string) GetValue(ProcessNameProperty); }
            set { SetValue(ProcessNameProperty, value); }
        }

        public string ProcessUri
        {
            get { return (string)GetValue(ProcessUriProperty); }
            set { SetValue(ProcessUriProperty, value); }
        }



        #region Event Handlers

        /// <summary>
        /// Handler for the OK button's click event.
        /// </summary>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            // Raised only when a handler is attached; the Cancel handler below follows the same
            // pattern.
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

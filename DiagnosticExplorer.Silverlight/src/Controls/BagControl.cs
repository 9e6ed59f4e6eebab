using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Controls
{
    /// <summary>
    /// A control that displays the categories and properties of a diagnostic property bag.
    /// </summary>
    public partial class BagControl : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BagControl"/> class.
        /// </summary>
        public BagControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Click event for the PropButton element.
        /// </summary>
        private void HandlePropClick(object sender, MouseButtonEventArgs e)
        {
            // The sender is the templated element and its DataContext is the item it was bound to;
            // a cast failure here throws out of the handler.
            var element = (FrameworkElement)sender;
            var prop = (DiagProp)element.DataContext;

            // Do we have operations?
            if (prop.OpSet != null)
            {
                // Mark it as handled
                e.Handled = true;

                // Show the operations
                ShowOperations(prop.Path, prop.OpSet);
            }
        }

        /// <summary>
        /// Same as HandlePropClick but for a sub-bag header; the event is only marked handled when
        /// there are operations, so clicks without any still bubble to parent elements.
        /// </summary>
        private void HandleSubBagClick(object sender, MouseButtonEventArgs e)
        {
            var element = (FrameworkElement)sender;
            var subBag = (DiagSubBag)element.DataContext;

            // Do we have operations?
            if (subBag.OpSet != null)
            {
                // Mark it as handled
                e.Handled = true;

                // Show the operations
                ShowOperations(subBag.Path, subBag.OpSet);
            }
        }

        /// <summary>
        /// Handles clicks on the bag header; like the other handlers, it leaves the event unhandled
        /// when the bag has no operation set.
        /// </summary>
        private void HandleBagClick(object sender, MouseButtonEventArgs e)
        {
            var element = (FrameworkElement)sender;
            var bag = (DiagBag)element.DataContext;

            // Do we have operations?
            if (bag.OpSet != null)
            {
                // Mark it as handled
                e.Handled = true;

                // Show the operations
                ShowOperations(bag.Path, bag.OpSet);
            }
        }

        /// <summary>
        /// Does nothing when no displayer instance exists, so clicks before one is set up are
        /// dropped silently.
        /// </summary>
        private void ShowOperations(string path, OperationSet opSet)
        {
            DiagnosticDisplayer displayer = DiagnosticDisplayer.Instance;
            if (displayer != null)
            {
                displayer.ShowOperations(path, opSet);
            }
        }

        /// <summary>
        /// Handles the TextEdited event for the editor controls.
        /// </summary>
        private void HandleTextEdited(object sender, EventArgs e)
        {
            // Any failure while pushing the edit, including a bad cast, is swallowed, so a failed
            // update leaves the label showing the edited text with no feedback.
            try
            {
                EditableLabel edit = (EditableLabel)sender;
                DiagProp prop = (DiagProp)edit.DataContext;
                DiagnosticDisplayer displayer = DiagnosticDisplayer.Instance;
                if (displayer != null)
                {
                    displayer.UpdateProperty(prop, edit.EditText);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}

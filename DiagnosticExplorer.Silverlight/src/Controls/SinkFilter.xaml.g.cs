namespace DiagnosticExplorer.Silverlight.Controls {
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    
    
    public partial class SinkFilter : UserControl {
        
        internal System.Windows.Controls.Grid filterGrid;
        
        internal System.Windows.Controls.CheckBox chkLow;
        
        internal System.Windows.Controls.CheckBox chkMedium;
        
        internal System.Windows.Controls.CheckBox chkHigh;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/DiagnosticExplorer.Silverlight;component/Controls/SinkFilter.xaml", System.UriKind.Relative));
            this.filterGrid = ((System.Windows.Controls.Grid)(this.FindName("filterGrid")));
            this.chkLow = ((System.Windows.Controls.CheckBox)(this.FindName("chkLow")));
            this.chkMedium = ((System.Windows.Controls.CheckBox)(this.FindName("chkMedium")));
            this.chkHigh = ((System.Windows.Controls.CheckBox)(this.FindName("chkHigh")));
        }
    }
}

/*
 * Code-behind for the explorer page. It declares the form and script manager and does nothing on
 * load.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace DiagnosticExplorer.Web {
    public class DiagnosticExplorer : Page {
        protected HtmlForm form1;
        protected ScriptManager scriptManager1;

        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}

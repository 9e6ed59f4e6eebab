/*
 * Configures log4net from log4net.config in the site root when the application starts, and watches
 * that file so edits apply without a restart. The other application and session handlers are
 * empty.
 */
using System;
using System.IO;
using System.Web;
using log4net.Config;

namespace DiagnosticExplorer.Web {

    public class Global : HttpApplication {

        protected void Application_Start(Object sender, EventArgs e) {
            string path = Server.MapPath("~/log4net.config");
            XmlConfigurator.ConfigureAndWatch(new FileInfo(path));
        }

        protected void Session_Start(Object sender, EventArgs e) {
        }

        protected void Application_BeginRequest(Object sender, EventArgs e) {
        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e) {
        }

        protected void Application_Error(Object sender, EventArgs e) {
        }

        protected void Session_End(Object sender, EventArgs e) {
        }

        protected void Application_End(Object sender, EventArgs e) {
        }

    }

}

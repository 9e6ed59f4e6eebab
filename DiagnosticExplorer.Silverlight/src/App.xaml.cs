using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Diagnostics;
using DiagnosticExplorer.Silverlight.WebServices;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Windows.Browser;
using System.Windows.Threading;
namespace DiagnosticExplorer.Silverlight
{
    /// <summary>
    /// Main entrypoint for the Silverlight application
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Default polling interval of 1.5 seconds
        /// </summary>
        private static readonly TimeSpan DefaultRefreshInterval = TimeSpan.FromSeconds(1.5);
        /// <summary>
        /// Default interval for the menu refresh, used when the MenuRefresh init parameter is
        /// missing or not an integer.
        /// </summary>
        private static readonly TimeSpan DefaultMenuRefresh = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Application entrypoint
        /// </summary>
        public App()
        {
            // Setup startup callbacks
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            // Unhandled errors go to the host page instead of ending the application, except while
            // a debugger is attached.
            this.UnhandledException += this.Application_UnhandledException;

            // Load the UI
            this.InitializeComponent();
        }

        /// <summary>
        /// Called when the application starts up
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Load the root page
            this.RootVisual = new MainPage();
        }

        /// <summary>
        /// Called when the application exits and shuts down
        /// </summary>
        private void Application_Exit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles unhandled errors
        /// </summary>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Only report errors if a debugger is not attached
            if (!Debugger.IsAttached)
            {
                // The application should not terminate due to an unhandled error
                e.Handled = true;

                // Report the error on the UI thread
                Deployment.Current.Dispatcher.BeginInvoke(() => ReportErrorToDOM(e));
            }
        }

        /// <summary>
        /// Report a Silverlight error back to the HTML.
        /// </summary>
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Reporting must not throw itself, so any failure inside it is ignored.
            try
            {
                // Start with the message and callstack
                string message = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;

                // Quote things
                message = message.Replace('"', '\'').Replace("\r\n", @"\n");

                // Build an unhandled exception expression and invoke it from the page context.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + message + "\");");
            }
            catch (Exception) { }
        }


        /// <summary>
        /// The client address comes from where the application was loaded from, not from
        /// configuration.
        /// </summary>
        internal static DiagnosticWebProxyClient CreateDiagClient()
        {
            var client = new DiagnosticWebProxyClient();
            client.Endpoint.Address = GetEndpointAddress("Diagnostics.svc");
            return client;
        }

        public static EndpointAddress GetEndpointAddress(string serviceName)
        {
            // Get the current host address
            Uri uri = App.Current.Host.Source;
            // Without a source address there is no endpoint, and the caller gets null.
            if (uri == null)
            {
                return null;
            }
            // Everything from "ClientBin/" onwards is swapped for the service name; for example
            // ".../ClientBin/App.xap" becomes ".../Diagnostics.svc". When the address has no
            // "ClientBin/", it is left unchanged.
            string newUriString = Regex.Replace(uri.ToString(), "ClientBin/.*", serviceName);
            return new EndpointAddress(newUriString);
        }

        /// <summary>
        /// Gets the poll interval to use from the init parameters
        /// </summary>
        public static TimeSpan GetRefreshInterval()
        {
            var param = App.Current.Host.InitParams;
            if (!param.ContainsKey("PollTime"))
            {
                return App.DefaultRefreshInterval;
            }
            
            int value;
            // PollTime is in milliseconds; "500" gives half a second. A missing or non-integer
            // value falls back to 1.5 seconds, and a negative integer is passed through as it is.
            if (int.TryParse(param["PollTime"], out value))
            {
                return TimeSpan.FromMilliseconds(value);
            }

            return App.DefaultRefreshInterval;
        }

        /// <summary>
        /// Gets the menu refresh interval to use from the init parameters
        /// </summary>
        public static TimeSpan GetMenuRefreshInterval()
        {
            var param = App.Current.Host.InitParams;
            if (!param.ContainsKey("MenuRefresh"))
            {
                return App.DefaultMenuRefresh;
            }

            int value;
            // MenuRefresh is in milliseconds; "10000" gives ten seconds. A missing or non-integer
            // value falls back to five seconds.
            if (int.TryParse(param["MenuRefresh"], out value))
            {
                return TimeSpan.FromMilliseconds(value);
            }

            return App.DefaultMenuRefresh;
        }
    }
}

/*
 * Runs a Windows service that configures log4net from log4net.config, starts
 * DiagnosticHostingService and hosts DiagnosticLogger through a WCF ServiceHost. OnStart sets
 * _isStarted and then opens the host asynchronously. When a host faults, it is aborted and a
 * replacement is opened in the background after a two-second pause, but only while _isStarted is
 * still true. OnStop clears the flag, stops hosting, and closes or aborts the current host.
 */
using System;
using System.ServiceProcess;
using System.ServiceModel;
using log4net;
using System.Threading;

namespace DiagnosticExplorer.WindowsService
{
    [DiagnosticClass(AttributedPropertiesOnly = true)]
    public class DiagnosticWinService : ServiceBase
    {
        ServiceHost _svcHost;
        /// <summary>
        /// Gates host creation: set in OnStart and cleared in OnStop, so a reconnect still pending
        /// after shutdown creates no host.
        /// </summary>
        bool _isStarted = false;
        ILog _log = LogManager.GetLogger(typeof(DiagnosticWinService));

        public DiagnosticWinService()
        {
            DiagnosticManager.Register(this, "Diagnostic WinService", "System");
        }

        protected override void OnStart(string[] args)
        {
            _log.Info("Starting Service");

            try
            {
                // Set before the host is opened so that a fault raised during startup can still
                // trigger a reopen.
                _isStarted = true;
                string appBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string log4netConfigFile = System.IO.Path.Combine(appBase, "log4net.config");
                log4net.Config.XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(log4netConfigFile));
                
                DiagnosticHostingService.Start();

                OpenServiceHost(0);
            }
            catch (Exception ex)
            {
                // The startup exception is also written to Error.txt in the application base
                // folder, replacing that file's contents on each failed start.
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Error.txt");
                System.IO.File.WriteAllText(path, ex.ToString());
                System.Diagnostics.Trace.WriteLine(ex);
                _log.Error("An exception was thrown during service startup", ex);
                // Rethrown so the service start is reported as failed.
                throw;
            }
        }

        void OpenServiceHost(int sleepMillis)
        {
            // Create ServiceHost
            if (sleepMillis > 0)
                Thread.Sleep(sleepMillis);

            if (_isStarted)
            {
                _svcHost = new ServiceHost(typeof(DiagnosticLogger));

                _svcHost.Faulted += HandleHostFaulted;
                // Opening completes in OpenFinished on a callback, and OnStart does not wait for
                // it.
                _svcHost.BeginOpen(OpenFinished, null);
            }

        }

        [Property]
        public string ServiceHostStatus
        {
            get
            {
                // Gives the CommunicationState name, or NULL before the first host is created or
                // after OnStop.
                if (_svcHost != null)
                    return _svcHost.State.ToString();
                else
                    return "NULL";
            }
        }

        void OpenFinished(IAsyncResult result)
        {
            try
            {
                // Mono's host reaches Opened only in EndOpen.
                _svcHost.EndOpen(result);
                _log.Info("Service host opened");
            }
            catch (Exception ex)
            {
                // Open failures are logged and not rethrown, because this code runs on the
                // asynchronous callback.
                _log.Error("Service host failed to open", ex);
            }
        }

        void HandleHostFaulted(object sender, EventArgs e)
        {
            _log.Info("Host faulted");
            // The faulted host is released before a new one replaces it.
            ((ServiceHost)sender).Faulted -= HandleHostFaulted;
            ((ServiceHost)sender).Abort();

            Action action = () =>
            {
                OpenServiceHost(2000);
            };

            // Runs the two-second wait and the reopen on another thread so that the event thread
            // of the faulting host is not blocked.
            action.BeginInvoke(null, null);
        }

        protected override void OnStop()
        {
            _log.Info("DBDiagService Stopping");

            try
            {
                _isStarted = false;
                DiagnosticHostingService.Stop();

                // Close ServiceHost
                if (_svcHost != null)
                {
                    // An opened host is closed; one still opening or faulted is aborted.
                    if (_svcHost.State == CommunicationState.Opened)
                        _svcHost.Close();
                    else
                        _svcHost.Abort();
                    _svcHost = null;
                }
            }
            catch (Exception ex)
            {
                // Shutdown errors are logged and swallowed, so OnStop returns normally.
                _log.Error("An exception was thrown during service shutdown", ex);
            }
        }
    }
}

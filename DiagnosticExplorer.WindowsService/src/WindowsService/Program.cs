using System.ServiceProcess;
using DiagnosticExplorer.WinService;

namespace DiagnosticExplorer.WindowsService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // One service per process; ServiceBase.Run blocks until the service control manager
            // stops it.
            ServiceBase[] ServicesToRun = new ServiceBase[] { new DiagnosticWinService() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}

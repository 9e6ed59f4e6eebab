/*
 * Exposes a single-instance WCF log-writing endpoint. Each message is forwarded to a writer that
 * is created once from configuration and shared by all instances. WriteMessage gets that writer
 * lazily through Logger, then adds to MessagesWritten on success or to ErrorCount on failure, and
 * rethrows failures to the caller.
 */
using System;
using System.ServiceModel;
using System.Configuration;
using System.Threading;
using DiagnosticExplorer;
using log4net;

namespace DiagnosticExplorer.WindowsService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class DiagnosticLogger : ILogWriter
    {
        /// <summary>
        /// Static and created on first Logger access rather than at construction.
        /// </summary>
        static ILogWriter _loggingService;
        static int _instance;
        RateCounter _messagesWritten = new RateCounter(5);
        RateCounter _errorCount = new RateCounter(5);
        static ILog _log = LogManager.GetLogger(typeof(DiagnosticLogger));

        public DiagnosticLogger()
        {
            DiagnosticManager.Register(this, "Diagnostic Logger", "System");
            InstanceNumber = Interlocked.Increment(ref _instance);
        }

        ILogWriter Logger
        {
            get
            {
                if (_loggingService == null)
                {
                    string typeName = ConfigurationManager.AppSettings["ILogWriter"];
                    // The ILogWriter app setting must name a type that Type.GetType can resolve
                    // and that has a public parameterless constructor.
                    _loggingService = (ILogWriter)Activator.CreateInstance(Type.GetType(typeName));
                }

                return _loggingService;
            }
        }

        public int InstanceNumber { get; private set; }

        [RateProperty(ExposeTotal = true, ExposeRate = true)]
        public RateCounter MessagesWritten
        {
            get { return _messagesWritten; }
        }
        [RateProperty(ExposeTotal = true, ExposeRate = false)]
        public RateCounter ErrorCount
        {
            get { return _errorCount; }
        }

        public void WriteMessage(DiagnosticMsg msg)
        {
            try
            {
                Logger.WriteMessage(msg);
                // Counted only after the underlying write returns without throwing.
                MessagesWritten.Register(1);
            }
            catch (Exception ex)
            {
                ErrorCount.Register(1);
                System.Diagnostics.Trace.WriteLine(ex);
                // Rethrown so the caller still sees the failure after it has been counted.
                throw;
            }
        }
    }
}

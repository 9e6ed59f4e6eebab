/*
 * Event arguments carrying a DiagServiceInfo that is fixed when the arguments are constructed.
 */
using System;

namespace DiagnosticExplorer.Silverlight
{
    public class ServiceChangeEventArgs : EventArgs
    {
        public ServiceChangeEventArgs(DiagServiceInfo info)
        {
            Info = info;
        }

        public DiagServiceInfo Info { get; private set; }
    }
}

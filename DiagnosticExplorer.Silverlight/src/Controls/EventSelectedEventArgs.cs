/*
 * Event arguments carrying the SystemEvent that was selected, set once in the constructor.
 */
using System;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public class EventSelectedEventArgs : EventArgs
    {
        public SystemEvent Event { get; private set; }

        public EventSelectedEventArgs(SystemEvent evt)
        {
            Event = evt;
        }
    }
}

/*
 * Models timed trace entries that write themselves as text lines. TraceParent adds an end time and
 * child entries, and writes a BEGIN line, each child recursively, then an END line. GetTraceString
 * gathers that output for an item and its whole subtree into one string.
 */
using System.IO;
using System.Collections.Generic;
using System;

namespace DiagnosticExplorer.Silverlight
{
    public class TraceItem
    {
        public string Text { get; set; }
        public string Detail { get; set; }
        public bool Expanded { get; set; }
        public InterestLevel InterestLevel { get; set; }
        public TimeSpan TimeTotal { get; set; }
        public TimeSpan TimeDelta { get; set; }

        /// <summary>
        /// New entries start at low interest unless set otherwise.
        /// </summary>
        public TraceItem()
        {
            InterestLevel = InterestLevel.Low;
        }

        public override string ToString()
        {
            // Seconds are printed with at least two whole digits and three decimals, so a
            // TimeTotal of 1.5 seconds prints as [01.500]; the layout matches Trace.
            return string.Format("[{0:00.000}] [{1:00.000}] {2} {3}", 
                TimeTotal.TotalSeconds, TimeDelta.TotalSeconds, Text, InterestLevel);
        }

        /// <summary>
        /// Trace is virtual, so for a TraceParent this returns the whole nested block.
        /// </summary>
        public string GetTraceString()
        {
            var sw = new StringWriter();
            Trace(sw);
            return sw.ToString();
        }


        public virtual void Trace(TextWriter writer)
        {
            writer.WriteLine("[{0:00.000}] [{1:00.000}] {2} {3}", 
                TimeTotal.TotalSeconds, TimeDelta.TotalSeconds, Text, 
                InterestLevel);
        }
        
    }

    public class TraceParent : TraceItem
    {
        public TraceParent()
        {
            Children = new List<TraceItem>();
        }
        public TimeSpan EndTimeTotal { get; set; }
        public TimeSpan EndTimeDelta { get; set; }

        /// <summary>
        /// Time from start to end; with the default zero EndTimeTotal the result is negative.
        /// </summary>
        public TimeSpan Total
        {
            get { return EndTimeTotal - TimeTotal; }
        }

        public List<TraceItem> Children { get; private set; }

        public override void Trace(TextWriter writer)
        {
            // The same value as Total, printed on both lines. For example, a start at 2 s and an
            // end at 3.25 s print "(1.250 seconds)".
            double seconds = EndTimeTotal.Subtract(TimeTotal).TotalSeconds;
            writer.WriteLine("[{0:00.000}] [{1:00.000}] BEGIN {2} ({3:N3} seconds) {4}", 
                TimeTotal.TotalSeconds, TimeDelta.TotalSeconds, Text, seconds,
                InterestLevel);

            foreach(var child in Children)
                child.Trace(writer);

            // The END line uses the end times in place of the start times.
            writer.WriteLine("[{0:00.000}] [{1:00.000}] END {2} ({3:N3} seconds) {4}", 
                EndTimeTotal.TotalSeconds, EndTimeDelta.TotalSeconds, Text, seconds,
                InterestLevel);
        }

    }
}

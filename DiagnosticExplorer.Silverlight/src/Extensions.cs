/*
 * Adds a lookup that finds a DiagSink by name, comparing case-insensitively under the current
 * culture, and returns the first match or null when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight
{
    public static class Extensions
    {
        public static DiagSink FindByName(this IEnumerable<DiagSink> sinks, string name)
        {
            // Only the sequence is checked; a null name matches only sinks whose Name is also
            // null.
            if (sinks == null)
                throw new ArgumentNullException("sinks");

            return (from sink in sinks
                    where string.Equals(name, sink.Name, _ignoreCase)
                    select sink).FirstOrDefault();
        }


        const StringComparison _ignoreCase = StringComparison.CurrentCultureIgnoreCase;
    }
}

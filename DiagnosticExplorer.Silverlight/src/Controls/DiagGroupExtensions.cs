using System;
using System.Collections.Generic;
using System.Linq;

namespace DiagnosticExplorer.Silverlight.Controls
{
    /// <summary>
    /// Contains extensions for the <see cref="DiagGroup"/> type
    /// </summary>
    public static class DiagGroupExtensions
    {
        private const StringComparison _ignoreCase = StringComparison.CurrentCultureIgnoreCase;

        /// <summary>
        /// Enumerates all folders
        /// </summary>
        public static IEnumerable<DiagGroup> EnumerateAll(this DiagGroup folder)
        {
            // Depth-first pre-order: the group comes before its descendants. It throws on a group
            // whose Items is null.
            yield return folder;
            foreach (DiagGroup child in folder.Items)
            {
                foreach (DiagGroup item in child.EnumerateAll())
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Find a diag group by their URIs
        /// </summary>
        public static DiagGroup FindByUri(this IEnumerable<DiagGroup> list, string uri)
        {
            // Returns the first match, ignoring case under the current culture; duplicates after
            // the first are never returned. Null matches only null.
            return list.FirstOrDefault(x => string.Equals(x.Uri, uri, _ignoreCase));
        }

        /// <summary>
        /// Find a diag group by their IDs
        /// </summary>
        public static DiagGroup FindById(this IEnumerable<DiagGroup> list, string id)
        {
            // Returns the first group whose Id matches, ignoring case, or null when none does.
            return list.FirstOrDefault(x => string.Equals(x.Id, id, _ignoreCase));
        }
    }
}

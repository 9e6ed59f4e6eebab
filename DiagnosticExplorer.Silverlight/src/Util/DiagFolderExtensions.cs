/*
 * Walks and searches trees of DiagItem. EnumerateAll yields a folder, then its direct processes,
 * then the contents of each subfolder recursively. The finders return the first item whose URI or
 * Id matches case-insensitively, or null.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Util
{
    public static class DiagFolderExtensions
    {
        public static IEnumerable<DiagItem> EnumerateAll(this DiagFolder folder)
        {
            // Items that are neither DiagProcess nor DiagFolder are never yielded.
            yield return folder;

            foreach (var process in folder.Items.OfType<DiagProcess>())
            {
                yield return process;
            }

            // Each nested folder adds another level of iterator, and subfolders are visited
            // depth-first in their Items order.
            foreach(var child in folder.Items.OfType<DiagFolder>())
            foreach(var item in EnumerateAll(child))
            {
                yield return item;
            }
        }

        
        /// <summary>
        /// Only DiagProcess items are considered; returns null when none matches.
        /// </summary>
        public static DiagProcess FindByUri(this IEnumerable<DiagItem> list, string uri)
        {
            return list.OfType<DiagProcess>().FirstOrDefault(x => string.Equals(x.Uri, uri, _ignoreCase));
        }

        public static T FindById<T>(this IEnumerable<T> list, string id)
            where T : DiagItem
        {
            return list.FirstOrDefault(x => string.Equals(x.Id, id, _ignoreCase));
        }

        const StringComparison _ignoreCase = StringComparison.CurrentCultureIgnoreCase;
        
    }
}

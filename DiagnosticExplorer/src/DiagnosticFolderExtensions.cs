/*
 * Searches a folder tree. EnumerateAll flattens the tree into one lazy sequence, and FindByUri and
 * FindById scan such a sequence with a case-insensitive comparison that follows the current
 * culture. Both return the first match, or null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DiagnosticExplorer
{
	public static class DiagnosticFolderExtensions
	{
		const StringComparison _ignoreCase = StringComparison.CurrentCultureIgnoreCase;

        /// <summary>
        /// Yields the folder itself, then its direct processes, then each subfolder's subtree
        /// depth-first, so a folder's processes come before its subfolders whatever their list
        /// order is.
        /// </summary>
        public static IEnumerable<DiagItem> EnumerateAll(this DiagFolder folder)
        {
            
            yield return folder;
            
            //First find all processes in this folder...
            
            foreach (var process in folder.Items.OfType<DiagProcess>())
            {
	            yield return process;
            }
	        
            //now further recurse into sub folders...
            
            foreach (var child in folder.Items.OfType<DiagFolder>())
            {
                foreach (var item in child.EnumerateAll())
                    yield return item;
            }
        }

        /// <summary>
        /// Items that are not processes are skipped, and a null uri matches a process whose Uri is
        /// also null.
        /// </summary>
        public static DiagProcess FindByUri(this IEnumerable<DiagItem> list, string uri)
        {
            return list.OfType<DiagProcess>()
                        .FirstOrDefault(x => string.Equals(x.Uri, uri, _ignoreCase));
        }
		
		/// <summary>
		/// Returns the first item whose Id matches; any later duplicates are ignored.
		/// </summary>
		public static T FindById<T>(this IEnumerable<T> list, string id) where T:DiagItem
		{
			return list.FirstOrDefault(x => string.Equals(x.Id, id, _ignoreCase));
		}
    }
}

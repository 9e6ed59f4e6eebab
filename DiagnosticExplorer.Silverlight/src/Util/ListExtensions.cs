/*
 * Moves one list element from one position to another.
 */
using System.Collections.Generic;

namespace DiagnosticExplorer.Silverlight.Util
{
    public static class ListExtensions
    {
        /// <summary>
        /// toIndex counts positions after the removal: moving index 0 to 2 in [a,b,c,d] removes a
        /// to give [b,c,d], then inserts it to give [b,c,a,d].
        /// </summary>
        public static void Move<T>(this IList<T> list, int fromIndex, int toIndex)
        {
            var temp = list[fromIndex];
            list.RemoveAt(fromIndex);
            list.Insert(toIndex, temp);
        }      
    }
}

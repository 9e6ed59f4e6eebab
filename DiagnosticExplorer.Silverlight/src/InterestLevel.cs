using System;

namespace DiagnosticExplorer.Silverlight
{
    /// <summary>
    /// Enum for interest level
    /// </summary>
    public enum InterestLevel
    {
        /// <summary>
        /// Members count up from 0, so Medium is 1 and High is 2.
        /// </summary>
        Low = 0,
        Medium,
        High
    }
}

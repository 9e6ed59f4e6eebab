/*
 * Turns a bound integer severity level into a BindingSeverity for one-way bindings.
 */
using System;
using System.Windows.Data;

namespace DiagnosticExplorer.Silverlight.Util
{
    public class LevelToSeverityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            int i;
            // Non-numeric input leaves i at 0, so "abc" converts as 0. The cast does not check the
            // range, so 99 becomes an undefined enum value.
            int.TryParse(value.ToString(), out i);
            return Convert(i);
        }

        static public BindingSeverity Convert(int severity)
        {
            return (BindingSeverity) severity;
        }

        /// <summary>
        /// Converting back is not supported, so bindings using this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

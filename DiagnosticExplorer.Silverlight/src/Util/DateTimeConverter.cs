/*
 * Value converter that formats a bound value as text, using an optional format passed as the
 * converter parameter, and parses text back into a DateTime. Failures are reported as an error
 * message in the forward direction and as null in the reverse.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

namespace DiagnosticExplorer.Silverlight.Util
{
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (parameter == null)
                    return System.Convert.ToString(value);
                string format = (string) parameter;
                // A bare format such as "yyyy-MM-dd" is wrapped to "{0:yyyy-MM-dd}", while a
                // composite format already containing "{" is used unchanged.
                if (!format.Contains("{"))
                    format = "{0:" + format + "}";
                return String.Format(format, value);
            }
            catch (Exception ex)
            {
                // Errors come back as the exception's message text, which the binding then
                // displays in place of the value.
                return ex.Message;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return null;
                // Parses with the current culture rather than the culture argument; unparseable
                // text yields null instead of an exception.
                return DateTime.Parse(value.ToString());
            }
            catch
            {
                return null;
            }
        }
    }
}

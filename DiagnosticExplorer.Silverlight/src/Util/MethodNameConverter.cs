/*
 * Value converter that keeps only the text before a parenthesised argument list, so "Run(int x)"
 * becomes "Run". It works in one direction only.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace DiagnosticExplorer.Silverlight.Util
{
    public class MethodNameConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Without parentheses there is no match, and group 1 gives an empty string.
            Match match = Regex.Match(value.ToString(), @"(\S+)\(.*\)");
            return match.Groups[1].Value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

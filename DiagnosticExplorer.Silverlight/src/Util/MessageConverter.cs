using System;
using System.Windows.Data;
using System.Text.RegularExpressions;

namespace DiagnosticExplorer.Silverlight.Util
{
    public class MessageConverter : IValueConverter
    {
        /// <summary>
        /// Gives back the trimmed text before the first line break; null stays null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // only return the first line of the message as our result
            // in case the caller needs to shrink it.
            if (value == null)
                return null;

            string s = value.ToString();
            
            // Matches LF or CRLF; a lone CR does not count as a line break.
            var match = _newLine.Match(s);
            if (!match.Success)
                return s.Trim();

            return s.Substring(0, match.Index).Trim();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        
        static Regex _newLine = new Regex(@"\r?\n");
    }
}

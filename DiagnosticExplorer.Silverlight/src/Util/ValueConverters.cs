/*
 * Binding converters for XAML. StringFormatConverter formats a bound value with a pattern taken
 * from the converter parameter. BoolToValueConverter maps a bool to one of three configurable
 * values. Its closed subclasses give XAML a non-generic type it can declare.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace DiagnosticExplorer.Silverlight.Util
{
    public class StringFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var parameterString = (string)parameter;
                // A bare format such as N2 is wrapped as {0:N2}; a parameter that contains a brace
                // is used as a full composite format.
                if (!parameterString.Contains("{"))
                {
                    parameterString = "{0:" + parameterString + "}";
                }
                return String.Format(parameterString, value);
            }
            catch (Exception ex)
            {
                // Any failure, including a null parameter, shows the exception message in place of
                // the value.
                return ex.Message;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class BoolToValueConverter<T> : IValueConverter
    {
        public T FalseValue { get; set; }
        public T TrueValue { get; set; }
        public T NullValue { get; set; }

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Both null and non-bool input yield NullValue.
            if (value == null) return NullValue;
            if (!(value is bool)) return NullValue;
            return ((bool)value) ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Only a value equal to TrueValue converts back to true; FalseValue, NullValue and
            // null all give false.
            return value == null ? false : value.Equals(TrueValue);
        }
    }

    public class BoolToBoolConverter : BoolToValueConverter<bool> { }

    public class BoolToVisibilityConverter : BoolToValueConverter<Visibility> { }
}

/*
 * Binding converters that map a null value to TrueValue and anything else to FalseValue. Concrete
 * subclasses fix T to Visibility and Cursor, since XAML cannot create generic types.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DiagnosticExplorer.Silverlight.Util
{
    public class IsNullToValueConverter<T> : IValueConverter
    {
        public T FalseValue { get; set; }
        public T TrueValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With TrueValue Collapsed and FalseValue Visible, an element is hidden while its
            // bound value is null.
            return value == null ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Always throws, so these converters suit one-way bindings only.
            throw new NotImplementedException();
        }
    }

    public class IsNullToVisibilityConverter : IsNullToValueConverter<Visibility>
    {
    }

    public class IsNullToCursorConverter : IsNullToValueConverter<Cursor>
    {
    }
}

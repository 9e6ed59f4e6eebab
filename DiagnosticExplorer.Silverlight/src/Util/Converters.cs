/*
 * Binding converters that map OnlineState and InterestLevel values to brushes supplied through
 * their properties. The file also gives a Brush specialisation of BoolToValueConverter.
 */
using System;
using System.Windows;
using System.Windows.Media;
using DiagnosticExplorer.Silverlight.WebServices;

namespace DiagnosticExplorer.Silverlight.Util
{
    public class GroupStatusConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            OnlineState os = (OnlineState)value;
            // NA, Online and Offline each pick their own brush; any other value, such as an
            // undefined enum number, gets UnknownBrush.
            switch (os)
            {
                case OnlineState.NA:
                    return NABrush;
                case OnlineState.Online:
                    return OnlineBrush;
                case OnlineState.Offline:
                    return OfflineBrush;
            }

            return UnknownBrush;
        }
            
        public Brush NABrush { get; set; }
        public Brush OnlineBrush { get; set; }
        public Brush OfflineBrush { get; set; }
        public Brush UnknownBrush { get; set; }

        /// <summary>
        /// Throws, so this converter works only in one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class InterestLevelConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            InterestLevel level = (InterestLevel)value;
            // Low, Medium and High map to their brushes and anything else falls through to
            // UnknownBrush; a brush property left unset yields null.
            switch (level)
            {
                case InterestLevel.Low:
                    return LowBrush;
                case InterestLevel.Medium:
                    return MediumBrush;
                case InterestLevel.High:
                    return HighBrush;
            }

            return UnknownBrush;
        }

        public Brush LowBrush { get; set; }
        public Brush MediumBrush { get; set; }
        public Brush HighBrush { get; set; }
        public Brush UnknownBrush { get; set; }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Supplies Brush as the value type of BoolToValueConverter; all of its behaviour comes from
    /// that base.
    /// </summary>
    public class BoolToBrushConverter : BoolToValueConverter<Brush>
    {
    }
}

using System;
using System.Globalization;
using System.Windows.Data;

namespace SpExec.Core.UI.Wpf.Converters
{
    /// <summary>Binds a boolean the other way round (true shows as false and back).</summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class NegateBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b ? (object)!b : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b ? (object)!b : value;
        }
    }
}

/*
 * WPF value converter that maps a bound value to its runtime Type, or to null when the value is
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Converters
{
    public class DataTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null when the bound value is null.
            return value == null ? null : value.GetType();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way only; any binding that writes back throws.
            throw new NotSupportedException();
        }
    }
}

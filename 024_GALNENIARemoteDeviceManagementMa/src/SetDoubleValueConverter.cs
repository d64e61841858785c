/*
 * Turns a bound bool into a double for a binding, using the converter parameter as the value. The
 * conversion is one-way only.
 */
using System;
using System.Windows.Data;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    // Parameter format: "[bool:]double" - the double is returned when the value matches the bool (default: true), otherwise NaN

    [ValueConversion(typeof(bool), typeof(double))]
    public class SetDoubleValueConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {            
            // The parameter must be a string, or this cast throws.
            string text = (string)parameter;
            bool expectedValue = true;
            // Example: the parameter "false:0.5" returns 0.5 for false and NaN for true. The
            // parameter "12" has no colon, so it returns 12 for true.
            int separatorIndex = text.IndexOf(':');
            if (separatorIndex >= 0)
            {
                expectedValue = System.Convert.ToBoolean(text.Substring(0, separatorIndex));
                text = text.Substring(separatorIndex + 1);
            }

            if ((bool)value == expectedValue)
                return System.Convert.ToDouble(text);
            return double.NaN;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("INTERNAL ERROR: SetDoubleValueConverter does not support ConvertBack");
        }        
    }
}

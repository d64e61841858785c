/*
 * Turns a nullable bool into a plain bool for WPF bindings, with the converter parameter choosing
 * the test: "IsNull", "IsNullOrFalse" or "IsTrue".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    public class NullableBoolCheckConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a bool becomes null here, so it counts as null in each test.
            bool? nullable = value as bool?;

            switch (parameter as string)
            {
                case "IsNull":
                    return !nullable.HasValue;
                case "IsNullOrFalse":
                    // For example, null or false give true and true gives false.
                    return !nullable.HasValue || !(bool)nullable;
                case "IsTrue":
                    return nullable.HasValue && (bool)nullable;
                default:
                    // Any other parameter, including a missing one, throws instead of guessing a
                    // result.
                    throw new InvalidOperationException("Unknown parameter");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

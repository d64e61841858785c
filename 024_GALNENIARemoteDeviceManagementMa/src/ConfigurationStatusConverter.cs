using System;
using System.Globalization;
using System.Windows.Data;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Converts a ConfigurationState value into a user visible string.
    /// </summary>
    public class ConfigurationStatusConverter : IValueConverter
    {
        /// <summary>
        /// Converts a ConfigurationState value into a user visible string.
        /// </summary>
        /// <param name="value">The ConfigurationState enumeration value.</param>
        /// <param name="targetType">not used.</param>
        /// <param name="parameter">not used.</param>
        /// <param name="culture">not used.</param>
        /// <returns>The user visible string.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Trace.LogEnter("ConfigurationStatusConverter", "Convert");

            // Every state other than Confirmed, including ones added to the enumeration later, is
            // shown as "new". A null or non-ConfigurationState value throws here, because the
            // unboxing cast does not check the type.
            if ((ConfigurationState)value != ConfigurationState.Confirmed)
            {
                return Res.ManagementConsole_ConfigurationPage_ConfigStateNew;
            }
            else
            {
                return Res.ManagementConsole_ConfigurationPage_ConfigStateConfirmed;
            }
        }

        /// <summary>
        /// Reverse converter. Currently not used.
        /// </summary>
        /// <param name="value">not used.</param>
        /// <param name="targetType">not used.</param>
        /// <param name="parameter">not used.</param>
        /// <param name="culture">not used.</param>
        /// <returns>not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings using this converter must be one-way, because any write back from the
            // target throws.
            throw new NotSupportedException();
        }
    }
}

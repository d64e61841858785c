/*
 * Supplies the display text for a profile's target name in a WPF binding. A null or empty name
 * becomes the default profile name from the resources, and any other value passes through
 * unchanged. Converting back logs an error and throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using GALNENIA.DeviceControlCenter.Configuration.Properties;
using GALNENIA.Common.Logger;


namespace GALNENIA.DeviceControlCenter.Configuration.Converters
{
    /// <summary>
    /// Converts the device target name for the profile selector ListBoxItem
    /// </summary>
    public class ProfileTargetNameConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Trace.LogEnter("ProfileTargetNameConverter", "Convert");
            // The cast lets null through, so a missing name also gets the default, but a value
            // that is not a string throws here.
            if (string.IsNullOrEmpty((string)value))
                return Resources.DefaultProfileName;
            else
                return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Trace.LogError("ProfileTargetNameConverter.ConvertBack is not implemented");
            throw new NotImplementedException("ProfileTargetNameConverter.ConvertBack");
        }

        #endregion
    }
}

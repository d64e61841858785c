using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM.Converters
{
    /// <summary>
    /// Gives the display preview the recorder's type as this library's device type (enDpmDeviceType), from the
    /// control's device type or its number, which share their values.
    /// </summary>
    public class DeviceTypeToEnumPreviewDpmTypeConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : (object)(enDpmDeviceType)System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}

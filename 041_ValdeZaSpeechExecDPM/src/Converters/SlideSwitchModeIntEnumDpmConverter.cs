/*
 * Converts, for WPF bindings, between the number stored for the slide switch layout and its
 * SlideSwitchMode value. Null passes through as null; any other value goes through Convert.ToInt32
 * with the invariant culture, so a numeric string works too.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM.Converters
{
    /// <summary>The slide switch layout between its stored number and SlideSwitchMode, both ways.</summary>
    public class SlideSwitchModeIntEnumDpmConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : (object)(SlideSwitchMode)System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : (object)System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returning the instance lets XAML use the converter inline as a markup extension.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}

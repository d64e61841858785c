using System;
using System.Globalization;
using System.Windows.Data;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.Converters
{
    /// <summary>
    /// Converts true / false to the slide switch text of the wizard welcome page.
    /// </summary>
    public class WizardSlideSwitchTextConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Returns the SpeechAir text for true, the default text otherwise.
        /// </summary>
        /// <param name="value">Value of bool to convert.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws for a null or non-bool value; true picks the SpeechAir text.
            return ((bool)value) ? DPMStrings.WizardWelcomePageText4SpeechAir : DPMStrings.WizardWelcomePageText4;
        }

        /// <summary>
        /// Unnecessary method (no conversions needed).
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a TwoWay binding would throw here.
            throw new NotImplementedException();
        }
        #endregion
    }
}

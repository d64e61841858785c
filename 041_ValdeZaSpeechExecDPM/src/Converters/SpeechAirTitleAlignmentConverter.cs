using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.Converters
{
    /// <summary>
    /// Converts true / false to aligned title to top / vertical center of image
    /// </summary>
    public class SpeechAirTitleAlignmentConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Conversion function for displaying boolean values as title alignment in wizard.
        /// </summary>
        /// <param name="value">Value of bool to convert.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws for a null or non-bool value, so the bound source must always be a
            // bool.
            return ((bool)value) ? VerticalAlignment.Top : VerticalAlignment.Center;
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

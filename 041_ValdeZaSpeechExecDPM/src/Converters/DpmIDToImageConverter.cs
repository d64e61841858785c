using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM.Converters
{
    /// <summary>
    /// Converts the Id of a MicrophoneModel (e.g. "Directional") to the corresponding 
    /// name of an image that is packed in the resource dll.
    /// </summary>
    public class DpmIDToImageConverter : IValueConverter
    {
        #region IValueConverter Members

        object IValueConverter.Convert(object value, Type targetType, object parameter,
                                       CultureInfo culture)
        {
            // Pack URI into the GALNENIA.SpeechExec.DPM assembly; the file name is appended below.
            string image = "pack://application:,,,/GALNENIA.SpeechExec.DPM;Component/Resources/Images/Dpm4/";

            // Values of other types give UnsetValue, so the binding falls back to its default
            // instead of failing.
            if (value is MicrophoneDirectivity)
            {
                switch ((MicrophoneDirectivity)value)
                {
                    case MicrophoneDirectivity.Directional:
                        {
                            image += "Directional.png";
                            break;
                        }
                    case MicrophoneDirectivity.Meeting_360:
                        {
                            image += "Recording360.png";
                            break;
                        }
                    // Any other directivity throws, so a new member needs an image and a case here
                    // before it is bound.
                    default:
                        throw new NotImplementedException(value + " not implemented.");
                }

                return image;

            }
            else
            {
                return DependencyProperty.UnsetValue;
            }
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter,
                                       CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

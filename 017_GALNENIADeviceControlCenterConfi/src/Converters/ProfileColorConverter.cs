/*
 * Maps a nullable boolean to a WPF system brush for display binding: false gives the gray-text
 * brush, true gives the normal control-text brush, and null gives null. Conversion back is not
 * supported and throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using GALNENIA.Common.Logger;

namespace GALNENIA.DeviceControlCenter.Configuration.Converters {
  /// <summary>
  /// Converts a boolean value to a color
  /// </summary>
  public class ProfileColorConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
      Trace.LogEnter("ProfileColorConverter", "Convert");
      
      // The cast accepts null or a boxed bool; any other type of value throws InvalidCastException
      // here.
      bool? boolValue = (bool?)value;

      if (boolValue != null) {
        return boolValue == false ? SystemColors.GrayTextBrush : SystemColors.ControlTextBrush;
      }
      else {
        return null;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
      Trace.LogError("ProfileColorConverter.ConvertBack is not implemented");
      throw (new NotImplementedException("ProfileColorConverter.ConvertBack"));
    }
  }
}

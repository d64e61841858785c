using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  /// <summary>
  /// This class converts data. It is used for Visible and Collapsed.
  /// </summary>
  [ValueConversion(typeof(bool), typeof(Visibility))]
  public class BoolVisibilityConverter : IValueConverter
  {
    #region IValueConverter Members

    /// <summary>
    /// The method that takes a boolean and changes the conversion based on parameter.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // value must be a bool; null or another type throws InvalidCastException.
      bool boolValue = (bool)value;
      string strParam = (string)parameter;

      // The parameter picks the hidden state and whether the logic is inverted; for example with
      // "OppositeHidden", true gives Hidden and false gives Visible.
      switch (strParam)
      {
        case null:
        case "":
        case "Collapsed":
          return boolValue ? Visibility.Visible : Visibility.Collapsed;

        case "Hidden":
          return boolValue ? Visibility.Visible : Visibility.Hidden;

        case "OppositeCollapsed":
          return boolValue ? Visibility.Collapsed : Visibility.Visible;

        case "OppositeHidden":
          return boolValue ? Visibility.Hidden : Visibility.Visible;

        default:
          break;
      }

      // Any parameter not listed above is a binding mistake and throws instead of falling back to
      // a default.
      throw new ArgumentException("INTERNAL ERROR: invalid parameter in VisibilityConverter");
    }

    /// <summary>
    /// This method converts data (unused).
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }

    #endregion IValueConverter Members
  }
}

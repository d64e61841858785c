using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  /// <summary>
  /// This class converts binary image data to a bitmap image for presentation.
  /// </summary>
  public class BinaryImageConverter : IValueConverter
  {
    #region singleton instance

    private static BinaryImageConverter _Instance = null;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    public static BinaryImageConverter I { get { if (_Instance == null) _Instance = new BinaryImageConverter(); return _Instance; } }

    #endregion

    /// <summary>
    /// This method converts data.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Anything other than a byte array, including null, shows no image.
      if (value == null || value.GetType() != typeof(byte[]))
        return null;

      var bitmapImage = new BitmapImage();
      using (var memoryStream = new MemoryStream((byte[])value))
      {
        bitmapImage.BeginInit();
        bitmapImage.StreamSource = memoryStream;
        // OnLoad reads the whole image during EndInit, so the stream can be disposed when the
        // using block ends.
        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
        bitmapImage.EndInit();
      }

      // A frozen bitmap can be used from threads other than the one that created it and needs no
      // change tracking.
      if (bitmapImage.CanFreeze)
      {
        bitmapImage.Freeze();
      }

      return bitmapImage;
    }

    /// <summary>
    /// This method converts data (unused).
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way binding only; nothing is converted back.
      return null;
    }
  }
}

/*
 * Dialog that edits how keyword lists are distributed and the network share path they use, on the
 * first SystemInfo row of the configuration passed in. Loading selects the stored mode and path.
 * OK records a telemetry event with the chosen mode, writes both values back into the row and sets
 * DialogResult.
 */
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  /// <summary>
  /// Interaction logic for KeywordListSettingWindow.xaml
  /// </summary>
  public partial class KeywordListSettingWindow
  {
    private PRDM2Config _Data;

    public KeywordListSettingWindow(PRDM2Config data)
    {
      InitializeComponent();

      _Data = data;
    }

    private void WindowBase_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      var sysinfo = _Data.SystemInfo.First();

      // The row stores the mode as an integer, so it is cast to DPM4LinkMode before being
      // selected.
      ModeCombo.SelectedValue = (DPM4LinkMode)sysinfo.KeywordListDistributionMode;

      // A null path leaves the text box at its default.
      if (!sysinfo.IsKeywordListPathNull())
      {
        NetworkShareText.Text = sysinfo.KeywordListPath;
      }
    }

    private void BrowseButton_Click(object sender, RoutedEventArgs e)
    {
      var dialog = new System.Windows.Forms.FolderBrowserDialog();

      dialog.SelectedPath = NetworkShareText.Text;
      dialog.ShowNewFolderButton = true;

      if (dialog.ShowDialog(GetIWin32Window()) == System.Windows.Forms.DialogResult.OK)
      {
        NetworkShareText.Text = dialog.SelectedPath;
      }
    }

    private void OKButton_Click(object sender, RoutedEventArgs e)
    {
      var newMode = (DPM4LinkMode)ModeCombo.SelectedValue;

      string FormatMode()
      {
        switch (newMode)
        {
          case DPM4LinkMode.Distribute:
            return "Distribute";
          case DPM4LinkMode.Clear:
            return "Clear";
          case DPM4LinkMode.NoChange:
            return "Do not change";
          default:
            // Modes outside the three named ones are still tracked, with the raw value in the
            // label.
            return $"unknown mode: {newMode}";
        }
      }

      PRDMTelemetry.TrackEvent("Keyword list distribution saved",
        ("mode", FormatMode()));

      var sysinfo = _Data.SystemInfo.First();

      sysinfo.KeywordListDistributionMode = (int)newMode;
      // The path is saved whatever the mode, including an empty text box.
      sysinfo.KeywordListPath             = NetworkShareText.Text;
      
      DialogResult = true;
    }
  }
}

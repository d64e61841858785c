/*
 * Dialog that edits the refresh, secure-mode and keyword text settings on the first SystemInfo row
 * of the configuration passed in. On load it fills the controls from that row. On OK it writes the
 * values back into the same row in place and sets DialogResult, so the caller can then read
 * SelectedKeyword1TextMode.
 */
using System;
using System.Linq;
using System.Windows;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  /// <summary>
  /// Interaction logic for DatabaseOptionsWindow.xaml
  /// </summary>
  public partial class DatabaseOptionsWindow
  {
    private PRDM2Config _Data;

    /// <summary>
    /// Stays null unless OK changed the keyword text mode, so the caller can tell whether the
    /// stored mode now differs from what it was.
    /// </summary>
    public ADImport.ADImportKeyword1TextMode? SelectedKeyword1TextMode { get; private set; }

    public DatabaseOptionsWindow(PRDM2Config data)
    {
      InitializeComponent();

      _Data = data;
    }

    private void OKButton_Click(object sender, RoutedEventArgs e)
    {
      Trace.LogEnter("DatabaseOptionsWindow", "OKButton_Click");

      RefreshIntervalUpDown.UpdateValue();

      int refreshInterval;

      // An interval is required only in enterprise mode, so an empty value is allowed with
      // immediate refresh.
      if (EnterpriseRadioButton.IsChecked == true)
      {
        if (!RefreshIntervalUpDown.Value.HasValue)
        {
          Helpers.ShowError(Common.Res.ERROR_InvalidRefreshInterval);
          return;
        }
      }

      // Zero stands for immediate refresh, which the load handler maps back to the immediate radio
      // button. Any other value re-checks the enterprise option and fills the interval when the
      // dialog is reopened.
      refreshInterval = ImmediateRadioButton.IsChecked.Value ? 0 : RefreshIntervalUpDown.Value.Value;

      var sysinfo = _Data.SystemInfo.First();

      var oldValue = (ADImport.ADImportKeyword1TextMode)sysinfo.ADImportKeyword1TextMode;
      // The value is 1 when the friendly-name radio is checked and 2 otherwise.
      var newValue = (ADImport.ADImportKeyword1TextMode)(FriendlyNameRadio.IsChecked == true ? 1 : 2);

      sysinfo.RefreshPeriod = refreshInterval;
      sysinfo.SecureModeEnabled = SecureModeEnabledCheck.IsChecked == true;
      sysinfo.ADImportKeyword1TextMode = (int)newValue;

      if (oldValue != newValue)
      {
        SelectedKeyword1TextMode = newValue;
      }

      DialogResult = true;
    }

    private void WindowBase_Loaded(object sender, RoutedEventArgs e)
    {
      PRDM2Config.SystemInfoRow sysinfo = _Data.SystemInfo.First();

      if (sysinfo.RefreshPeriod == 0)
      {
        ImmediateRadioButton.IsChecked = true;
      }
      else
      {
        EnterpriseRadioButton.IsChecked = true;
        RefreshIntervalUpDown.Value = sysinfo.RefreshPeriod;
      }

      SecureModeEnabledCheck.IsChecked = sysinfo.SecureModeEnabled;

      var adImportKeyword1TextMode = (ADImport.ADImportKeyword1TextMode)sysinfo.ADImportKeyword1TextMode;

      switch (adImportKeyword1TextMode)
      {
        case ADImport.ADImportKeyword1TextMode.FriendlyName:
          FriendlyNameRadio.IsChecked = true;
          break;

        case ADImport.ADImportKeyword1TextMode.LogonName:
          LogonNameRadio.IsChecked = true;
          break;

        default:
          // A stored mode other than the two handled ones stops loading with an exception instead
          // of leaving both radios unchecked.
          throw new InvalidOperationException($"INTERNAL ERROR: unknown mode: {adImportKeyword1TextMode}");
      }
    }
  }
}

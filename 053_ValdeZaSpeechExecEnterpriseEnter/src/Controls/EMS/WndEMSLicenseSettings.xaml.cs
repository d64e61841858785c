namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.EMS
{
  using System.Windows;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
  using SpExec.Core.UI.Wpf.Windows;

  /// <summary>
  /// Interaction logic for WndEMSLicenseSettings.xaml
  /// </summary>
  public partial class WndEMSLicenseSettings : WndBaseWithHelp
  {
    /// <summary>
    /// Kept as a field so the focus handler can reach the view model without casting DataContext.
    /// </summary>
    private MobileServiceLicenseSettingsVM _vm;

    /// <summary>
    /// Initializes a new instance of the <see cref="WndEMSLicenseSettings"/> class.
    /// </summary>
    /// <param name="vm">ViewModel passed to this dialog.</param>
    public WndEMSLicenseSettings(MobileServiceLicenseSettingsVM vm)
    {
      this.InitializeComponent();
      this._vm = vm;
      this.DataContext = this._vm;
    }

    /// <summary>
    /// An empty port field is only caught when the editor loses focus, so the default port is
    /// restored before the dialog's values are used.
    /// </summary>
    private void XamNumericEditor_LostFocus(object sender, RoutedEventArgs e)
    {
      if (this._vm.IsLicenseServerPortEmpty)
      {
        this._vm.SetDefaultPort();
      }
    }
  }
}

/*
 * Backs a dialog for editing the mobile-service license server address and port. The commands are
 * bound to the dialog: Test connects with the current values and shows the result in a warning
 * list, Save writes both values to the global settings and closes with true, Close returns false,
 * and UseDefaultPort resets the port. Both property setters also raise IsSettingsValid so the view
 * can enable its commands from it.
 */
using ValdeZa.SpeechExec.UICommon.Forms;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
  public class MobileServiceLicenseSettingsVM : ObservableObject
  {
    private string _licenseServerAddress;
    private int? _licenseServerPort;
    private List<string> _currentUserList;

    private static readonly PropertyChangedEventArgs _LicenseServerAddressChangedArgs = CreateArgs<MobileServiceLicenseSettingsVM>(o => o.LicenseServerAddress);
    private static readonly PropertyChangedEventArgs _LicenseServerPortChangedArgs = CreateArgs<MobileServiceLicenseSettingsVM>(o => o.LicenseServerPort);
    /// <summary>
    /// Raised by both setters because IsSettingsValid depends on the address and the port.
    /// </summary>
    private static readonly PropertyChangedEventArgs _IsTestSettingsEnabledChangedArgs = CreateArgs<MobileServiceLicenseSettingsVM>(o => o.IsSettingsValid);

    public RelayCommand<IWindow> TestLicenseSettingsCommand { get; private set; }
    public RelayCommand<Window> SaveLicenseSettingsCommand { get; private set; }
    public RelayCommand<Window> CloseCommand { get; private set; }
    public RelayCommand UseDefaultPortCommand { get; private set; }

    /// <summary>
    /// currentUserList is kept only so that Test can compare its count with the licensed user
    /// count.
    /// </summary>
    public MobileServiceLicenseSettingsVM(string serverAddress, int serverPort, List<string> currentUserList)
    {
      Trace.LogEnter(nameof(MobileServiceLicenseSettingsVM), nameof(MobileServiceLicenseSettingsVM));
      LicenseServerAddress = serverAddress;
      LicenseServerPort = serverPort;
      _currentUserList = currentUserList;

      TestLicenseSettingsCommand = new RelayCommand<IWindow>((window) => TestLicenseSettings(window));
      SaveLicenseSettingsCommand = new RelayCommand<Window>((window) =>SaveLicenseSettings(window));
      CloseCommand = new RelayCommand<Window>((window) => Close(window));
      UseDefaultPortCommand = new RelayCommand(() => SetDefaultPort());
    }

    private void TestLicenseSettings(IWindow window)
    {
      Trace.LogEnter(nameof(MobileServiceLicenseSettingsVM), nameof(TestLicenseSettings));

      bool hasError = false;
      List<string> messages = new List<string>();
      EMFunctionality.MobileServiceLicensing.MobileServiceLicenseManager mobileServiceLicenseManager = null;

      try
      {
        // A null port throws inside this try, so it is reported in the message list like any
        // connection error.
        mobileServiceLicenseManager = new EMFunctionality.MobileServiceLicensing.MobileServiceLicenseManager(LicenseServerAddress, LicenseServerPort.Value);
        mobileServiceLicenseManager.GetEMSLicenseInfoWithProgress(null, true);
      }
      catch (System.Exception ex)
      {
        hasError = true;
        messages.Add(ex.Message);
        Trace.LogError(ex);
      }

      // The failure subject is chosen if anything threw or the manager reports no connection.
      // Short-circuiting means the manager, which is null after a constructor exception, is not
      // read when hasError is true. The address and port fill the format placeholders.
      string subJectString = string.Format((hasError || !mobileServiceLicenseManager.IsLicenseServerConnectionSucceeded) ? 
        EMStrings.TEXT_MOBILE_SERVICE_LICENSE_SERVER_CONNECTION_FAILED : EMStrings.TEXT_MOBILE_SERVICE_LICENSE_SERVER_CONNECTION_SUCCEEDED, LicenseServerAddress, LicenseServerPort);

      if (!hasError && mobileServiceLicenseManager.IsLicenseServerConnectionSucceeded)
      {
        // Handle the number of current users and license error
        int count = mobileServiceLicenseManager.MaxUserCount;
        messages.Add(string.Format(EMStrings.TEXT_MOBILE_SERVICE_NUMBER_OF_LICENSES, count));
        // Warns when fewer licenses than listed users exist; for example, 5 licenses and 7 users
        // adds the warning.
        if (count < _currentUserList.Count)
        {
          messages.Add(EMStrings.WARNING_MOBILE_SERVICE_NUMBER_OF_LICENSES);
        }

        // Handle the user lists that are not in Select Users list.
        if (mobileServiceLicenseManager.CurrentUserList.Count > 0)
        {
          messages.Add(EMStrings.TEXT_MOBILE_SERVICE_LIST_OF_USERS);
          foreach (var user in mobileServiceLicenseManager.CurrentUserList)
          {
            messages.Add("- " + user);
          }
        }
      }

      using (var frm = new FrmWarningList(subJectString))
      {
        frm.Text = EMStrings.MESSAGE_CAPTION;

        // A successful test always adds at least the license count, so the text box is hidden only
        // when the connection fails without an exception.
        if (messages.Count == 0)
        {
          frm.HideWarningsTextBox();
        }
        else
        {
          frm.Warnings = messages.ToArray();
        }

        frm.ShowDialog(window);
      }
    }

    private void SaveLicenseSettings(Window window)
    {
      Trace.LogEnter(nameof(MobileServiceLicenseSettingsVM), nameof(SaveLicenseSettings));

      // Requires a port value; .Value throws on null. Save persists both settings before the
      // dialog closes.
      EMSystemManagementCenter.I.Settings.EMSLicenseServerAddress = LicenseServerAddress;
      EMSystemManagementCenter.I.Settings.EMSLicenseServerPort = LicenseServerPort.Value;
      EMSystemManagementCenter.I.Settings.Save();

      // Setting DialogResult on a WPF dialog shown modally closes it and returns true to the
      // caller.
      window.DialogResult = true;
    }

    private void Close(Window window)
    {
      Trace.LogEnter(nameof(MobileServiceLicenseSettingsVM), nameof(Close));
      window.DialogResult = false;
    }

    public void SetDefaultPort()
    {
      Trace.LogEnter(nameof(MobileServiceLicenseSettingsVM), nameof(SetDefaultPort));

      // Resets the port to the default value; the setter notifies the bound field and
      // IsSettingsValid.
      LicenseServerPort = 13667;
    }

    public string LicenseServerAddress
    {
      get { return _licenseServerAddress; }
      set
      {
        // The address notifies only on change, while the port setter below notifies on every
        // assignment.
        if (_licenseServerAddress != value)
        {
          _licenseServerAddress = value;
          RaisePropertyChanged(_LicenseServerAddressChangedArgs);
          RaisePropertyChanged(_IsTestSettingsEnabledChangedArgs);
        }
      }
    }

    public int? LicenseServerPort
    {
      get { return _licenseServerPort; }
      set
      {
        _licenseServerPort = value;
        RaisePropertyChanged(_LicenseServerPortChangedArgs);
        RaisePropertyChanged(_IsTestSettingsEnabledChangedArgs);
      }
    }

    public bool IsSettingsValid 
    { 
      get 
      { 
        return !string.IsNullOrWhiteSpace(LicenseServerAddress) && !IsLicenseServerPortEmpty; 
      } 
    }
    public bool IsLicenseServerPortEmpty
    {
      get
      {
        // Both null and 0 count as empty, so a port of 0 makes IsSettingsValid false.
        return LicenseServerPort.HasValue ? (LicenseServerPort.Value == 0) : true;
      }
    }
  }
}

/*
 * View model for the EMS switch and its licensed user list on a groups-and-users screen. It wraps
 * a MobileServiceLicenseManager that may be null until license settings are accepted, and each
 * server-facing action first checks IsLicenseServerInitialized or
 * IsLicenseServerConnectionSucceeded and does nothing otherwise. Adding or removing users changes
 * the manager's list and copies its IsDirty flag into SavingNeeded; SavePendingUserListChanges
 * writes the list back and reloads the counts. The count setters notify the derived
 * AvailableLicenses and LicenseCountTextBoxColor, and UseEMS both persists to the global settings
 * and raises EMSEnabledChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.EMS;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.MobileServiceLicensing;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
    /// <summary>
    /// Payload of EMSEnabledChanged, carrying the value of UseEMS at the moment the event was
    /// raised.
    /// </summary>
    public class EMSEnabledChangedEventArgs : EventArgs
    {
        public bool EMSEnabled { get; set; }
    }

    public class EMSSettingsForGroupsAndUsersVM : ObservableObject
    {
        // To track property changes 
        private static readonly PropertyChangedEventArgs _UseEMSChangedArgs = CreateArgs<EMSSettingsForGroupsAndUsersVM>(o => o.UseEMS);
        private static readonly PropertyChangedEventArgs _AvailableLicensesChangedArgs = CreateArgs<EMSSettingsForGroupsAndUsersVM>(o => o.AvailableLicenses);
        private static readonly PropertyChangedEventArgs _SavingNeededChangedArgs = CreateArgs<EMSSettingsForGroupsAndUsersVM>(o => o.SavingNeeded);
        private static readonly PropertyChangedEventArgs _LicenseCountTextBoxColorChangedArgs = CreateArgs<EMSSettingsForGroupsAndUsersVM>(o => o.LicenseCountTextBoxColor);
        private static readonly PropertyChangedEventArgs _IsLicenseServerConnectionSucceededChangedArgs = CreateArgs<EMSSettingsForGroupsAndUsersVM>(o => o.IsLicenseServerConnectionSucceeded);

        // member variables
        private bool _useEMS;
        /// <summary>
        /// The two counts mirror the manager's CurrentUserList.Count and MaxUserCount and are
        /// written through their properties so that the dependent display properties are notified.
        /// </summary>
        private int _numberOfUsedLicenses;
        private int _numberOfTotalLicenses;
        private bool _savingNeeded;

        private FrmBase _parentForm;
        /// <summary>
        /// Null when no manager was passed in; ReinitializeMobileServiceLicenseManager creates one
        /// later, and this null test is what IsLicenseServerInitialized reports.
        /// </summary>
        private MobileServiceLicenseManager _mobileServiceLicenseManager;

        public event EventHandler<EMSEnabledChangedEventArgs> EMSEnabledChanged;

        public EMSSettingsForGroupsAndUsersVM(FrmBase parentForm, MobileServiceLicenseManager mobileServiceLicenseManager)
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "EMSSettingsForGroupsAndUsersVM");

            _parentForm = parentForm;
            _mobileServiceLicenseManager = mobileServiceLicenseManager;
            // Assigned to the field rather than through UseEMS, so construction neither writes the
            // setting back nor raises EMSEnabledChanged.
            _useEMS = EMSystemManagementCenter.I.Settings.EMSEnabled;

            ShowLicenseSettingsCommand = new RelayCommand(ShowLicenseSettings);
            SaveEMSChangesCommand = new RelayCommand(SavePendingUserListChanges);
            ShowLicenseSettingsWhenNotInitializedCommand = new RelayCommand(ShowLicenseSettingsWhenNotInitialized);

            // Without a manager the counts stay at zero, so AvailableLicenses reads "0/0".
            if (IsLicenseServerInitialized)
            {
                SetLicenseCounts(_mobileServiceLicenseManager.MaxUserCount, _mobileServiceLicenseManager.CurrentUserList.Count);
            }
        }

        /// <summary>
        /// Fetches license data under a progress display. When updateCurrentUserList is false, only
        /// the total is copied and NumberOfUsedLicenses keeps its old value. It does nothing
        /// without a manager. The connection flag is announced afterwards because its value depends
        /// on the manager's state after the fetch.
        /// </summary>
        private void UpdateLicenseInfo(bool updateCurrentUserList = true)
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "UpdateLicenseInfo");

            if (IsLicenseServerInitialized)
            {
                _mobileServiceLicenseManager.GetEMSLicenseInfoWithProgress(_parentForm, updateCurrentUserList);

                if (updateCurrentUserList)
                {
                    SetLicenseCounts(_mobileServiceLicenseManager.MaxUserCount, _mobileServiceLicenseManager.CurrentUserList.Count);
                }
                else
                {
                    NumberOfTotalLicenses = _mobileServiceLicenseManager.MaxUserCount;
                }

                RaisePropertyChanged(_IsLicenseServerConnectionSucceededChangedArgs);
            }
        }

        private void SetLicenseCounts(int maxLicenses, int usedLicenses)
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "SetLicenseCounts");

            NumberOfTotalLicenses = maxLicenses;
            NumberOfUsedLicenses = usedLicenses;
        }

        private void ShowLicenseSettings()
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "ShowLicenseSettings");

            string serverAddress = "";
            // Defaults passed to the settings dialog when no manager exists yet; otherwise the
            // manager's current address, port and user list prefill it.
            int serverPort = 13667;
            List<string> currentUserList = new List<string>();

            if (IsLicenseServerInitialized)
            {
                serverAddress = _mobileServiceLicenseManager.ServerAddress;
                serverPort = _mobileServiceLicenseManager.ServerPort;
                currentUserList = _mobileServiceLicenseManager.CurrentUserList;
            }

            var licenseSettingsVM = new MobileServiceLicenseSettingsVM(serverAddress, serverPort, currentUserList);
            var settingsWindow = new WndEMSLicenseSettings(licenseSettingsVM);
            var result = settingsWindow.ShowDialog(_parentForm);

            // ShowDialog yields a nullable bool, and only an explicit true reconnects and
            // re-announces EMSEnabled; a null or false result leaves everything as it was.
            if (result.HasValue && result.Value == true)
            {
                ReinitializeMobileServiceLicenseManager();
                try
                {
                    // Raised even though UseEMS itself did not change, so listeners learn of the
                    // new server settings; a throwing handler is only logged and does not undo the
                    // reconnection.
                    EMSEnabledChangedEventArgs ea = new EMSEnabledChangedEventArgs();
                    ea.EMSEnabled = _useEMS;
                    EMSEnabledChanged?.Invoke(this, ea);
                }
                catch (Exception exc)
                {
                    Trace.LogError(exc);
                }
            }
        }

        private void ReinitializeMobileServiceLicenseManager()
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "ReinitializeMobileServiceLicenseManager");

            string serverAddress = EMSystemManagementCenter.I.Settings.EMSLicenseServerAddress;
            int serverPort = EMSystemManagementCenter.I.Settings.EMSLicenseServerPort;

            try
            {
                // First-time setup creates the manager, while later calls reuse the existing
                // instance and point it at the new address and port.
                if (_mobileServiceLicenseManager == null)
                {
                    _mobileServiceLicenseManager = new MobileServiceLicenseManager(serverAddress, serverPort);
                }
                else
                {
                    _mobileServiceLicenseManager.ReinitializeLicensingInterface(serverAddress, serverPort);
                }

                UpdateLicenseInfo(true);
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
            }

            // Runs whether or not the block above threw. For example, an unreachable address
            // leaves the flag false, and the user sees a message naming that address and port.
            if (!IsLicenseServerConnectionSucceeded)
            {
                string msg = string.Format(EMStrings.TEXT_MOBILE_SERVICE_LICENSE_SERVER_CONNECTION_FAILED, serverAddress, serverPort);
                ErrorHelper.ShowError(_parentForm, msg);
            }
        }

        private void ShowLicenseSettingsWhenNotInitialized()
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "ShowLicenseSettingsWhenNotInitialized");

            // Acts only when EMS is switched on but no working server connection exists.
            if (UseEMS && !IsLicenseServerConnectionSucceeded)
            {
                try
                {
                    ShowLicenseSettings();
                }
                finally
                {
                    // Placed in finally so that a cancelled dialog, a failed connection and an
                    // exception all end with EMS switched off again; assigning UseEMS also
                    // persists the setting and raises EMSEnabledChanged.
                    if (!IsLicenseServerConnectionSucceeded)
                    {
                        UseEMS = false;
                    }
                }
            }
        }

        public void SavePendingUserListChanges()
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "SavePendingUserListChanges");

            // Without a working connection, the pending changes stay in the manager and
            // SavingNeeded is left as it was.
            if (IsLicenseServerConnectionSucceeded)
            {
                _mobileServiceLicenseManager.SetEMSLicenseInfoWithProgress(_parentForm);
                SavingNeeded = _mobileServiceLicenseManager.IsDirty; // Should be false but some error occurred

                // When the save left nothing dirty, true is passed and the user list and both
                // counts are reloaded from the server; if changes are still pending, false is
                // passed and only the total is refreshed.
                bool onlyMaxUsersNeeded = !SavingNeeded;
                UpdateLicenseInfo(onlyMaxUsersNeeded);
            }
        }

        public void AddUsers(string[] users)
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "AddUsers");

            // The manager's IsDirty after the change becomes SavingNeeded, which stays true until
            // SavePendingUserListChanges succeeds.
            if (IsLicenseServerConnectionSucceeded)
            {
                _mobileServiceLicenseManager.AddUsers(users);
                SavingNeeded = _mobileServiceLicenseManager.IsDirty;
                SetLicenseCounts(_mobileServiceLicenseManager.MaxUserCount, _mobileServiceLicenseManager.CurrentUserList.Count);
            }
        }

        public void RemoveUsers(string[] users)
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "RemoveUsers");

            if (IsLicenseServerConnectionSucceeded)
            {
                _mobileServiceLicenseManager.RemoveUsers(users);
                SavingNeeded = _mobileServiceLicenseManager.IsDirty;
                SetLicenseCounts(_mobileServiceLicenseManager.MaxUserCount, _mobileServiceLicenseManager.CurrentUserList.Count);
            }
        }

        public void RefreshLicenseCounts()
        {
            Trace.LogEnter("EMSSettingsForGroupsAndUsersVM", "RefreshLicenseCounts");

            UpdateLicenseInfo(true);
        }

        #region Properties

        public bool IsLicenseServerInitialized
        {
            get { return _mobileServiceLicenseManager != null; }
        }

        /// <summary>
        /// False whenever there is no manager, so callers need not test IsLicenseServerInitialized
        /// before reading it.
        /// </summary>
        public bool IsLicenseServerConnectionSucceeded
        {
            get { return IsLicenseServerInitialized && _mobileServiceLicenseManager.IsLicenseServerConnectionSucceeded; }
        }
        
        public bool IsEMSCheckBoxEnabled
        {
            get
            {
                // The checkbox is usable whenever EMS is off, but while EMS is on only if the
                // server is reachable; EMS on with a failed connection gives false.
                return !_useEMS || IsLicenseServerConnectionSucceeded;
            }
        }

        public bool UseEMS
        {
            get { return this._useEMS; }

            set
            {
                // Equal values return early, so a repeated assignment causes no settings write,
                // event or notification.
                if (this._useEMS != value)
                {
                    this._useEMS = value;
                    // The setting is written before listeners run, so EMSEnabledChanged handlers
                    // that read the global settings see the new value.
                    EMSystemManagementCenter.I.Settings.EMSEnabled = _useEMS;

                    EMSEnabledChangedEventArgs ea = new EMSEnabledChangedEventArgs();
                    ea.EMSEnabled = _useEMS;
                    EMSEnabledChanged?.Invoke(this, ea);

                    RaisePropertyChanged(_UseEMSChangedArgs);
                }
            }
        }

        public int NumberOfUsedLicenses
        {
            get { return _numberOfUsedLicenses; }
            set
            {
                if (this._numberOfUsedLicenses != value)
                {
                    this._numberOfUsedLicenses = value;

                    // Only the two derived properties are announced, not NumberOfUsedLicenses
                    // itself.
                    RaisePropertyChanged(_AvailableLicensesChangedArgs);
                    RaisePropertyChanged(_LicenseCountTextBoxColorChangedArgs);
                }
            }
        }

        public int NumberOfTotalLicenses
        {
            get { return _numberOfTotalLicenses; }
            set
            {
                if (this._numberOfTotalLicenses != value)
                {
                    this._numberOfTotalLicenses = value;

                    RaisePropertyChanged(_AvailableLicensesChangedArgs);
                    RaisePropertyChanged(_LicenseCountTextBoxColorChangedArgs);
                }
            }
        }

        public string AvailableLicenses
        {
            get
            {
                // For example, 7 used of 10 licensed gives "7/10".
                return NumberOfUsedLicenses + "/" + NumberOfTotalLicenses;
            }
        }

        public bool SavingNeeded
        {
            get { return _savingNeeded; }

            set
            {
                if (this._savingNeeded != value)
                {
                    this._savingNeeded = value;
                    RaisePropertyChanged(_SavingNeededChangedArgs);
                }
            }
        }

        public string[] CurrentUserList
        {
            get
            {
                if (IsLicenseServerInitialized)
                {
                    // ToArray builds a new array, so callers cannot change the manager's list
                    // through this property; with no manager the result is empty rather than null.
                    return _mobileServiceLicenseManager.CurrentUserList.ToArray();
                }

                return new string[0];
            }
        }

        public Brush LicenseCountTextBoxColor
        {
            get
            {
                // Equal counts are still in range: 10 of 10 is White, while 11 of 10 turns Coral
                // to flag more users than licenses.
                if (NumberOfUsedLicenses <= NumberOfTotalLicenses)
                {
                    return Brushes.White;
                }
                else
                {
                    return Brushes.Coral;
                }
            }
        }

        #endregion

        #region commands

        /// <summary>
        /// Commands for the view; SaveEMSChangesCommand runs the same SavePendingUserListChanges
        /// that code can also call directly.
        /// </summary>
        public RelayCommand ShowLicenseSettingsCommand { get; private set; }

        public RelayCommand SaveEMSChangesCommand { get; private set; }

        public RelayCommand ShowLicenseSettingsWhenNotInitializedCommand { get; private set; }

        #endregion
    }
}

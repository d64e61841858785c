/*
 * Holds master-data settings for binding: auto-import, the service URL and a warning at device
 * download. Each of these fires SettingChanged on a real change. Whether assignments are loaded,
 * and the working style, are given to the constructor and stay fixed afterwards; they feed
 * read-only flags.
 */
namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    using ValdeZa.SpeechExec.Core.Extensions;
    using ValdeZa.SpeechExec.Core.Interfaces;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;
    using ValdeZa.SpeechExec.UICommon.Controls;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using System;

    /// <summary>
    /// Represents the logical view model for settings related to master-data connection, import and management.
    /// </summary>
    public class MasterDataSettingsVM : ViewModelBase, ISettingModifier
    {
        #region Fields

        private bool _isAutoImportMasterDataEnabled;
        private string _masterDataServiceUrl;
        private bool _showMasterDataWarningAtDeviceDownload;
        private SettingsWorkingStyleEnum _workingStyle;

        #endregion
        #region Public Events

        public event EventHandler SettingChanged;

        #endregion
        /// <summary>
        /// Receives the load state of master-data assignments and the working style. Neither can be
        /// changed later through this class.
        /// </summary>
        public MasterDataSettingsVM(bool isAssignmentsLoaded, SettingsWorkingStyleEnum workingStyle)
            : base()
        {
            Trace.LogEnter(nameof(MasterDataSettingsVM), nameof(MasterDataSettingsVM));

            IsMasterDataAssignmentsLoaded = isAssignmentsLoaded;
            _workingStyle = workingStyle;
        }

        private void OnUISettingChanged()
        {
            Trace.LogEnter(nameof(MasterDataSettingsVM), nameof(OnUISettingChanged));

            // The null-conditional call skips raising when no handler is attached.
            SettingChanged?.Invoke(this, new EventArgs());
        }


        #region Properties

        public bool IsAutoImportMasterDataEnabled
        {
            get
            {
                return _isAutoImportMasterDataEnabled;
            }
            set
            {
                // Each setter compares first, so repeating the current value neither notifies nor
                // fires SettingChanged.
                if (_isAutoImportMasterDataEnabled != value)
                {
                    _isAutoImportMasterDataEnabled = value;
                    OnPropertyChanged(this.GetPropertyName(x => x.IsAutoImportMasterDataEnabled));
                    OnUISettingChanged();
                }

            }

        }

        public string MasterDataServiceUrl
        {
            get
            {
                return _masterDataServiceUrl;
            }
            set
            {
                // The URL is stored as given, with no format check.
                if (_masterDataServiceUrl != value)
                {
                    _masterDataServiceUrl = value;
                    OnPropertyChanged(this.GetPropertyName(x => x.MasterDataServiceUrl));
                    OnUISettingChanged();
                }

            }

        }

        public bool ShowMasterDataWarningAtDeviceDownload
        {
            get
            {
                return _showMasterDataWarningAtDeviceDownload;
            }
            set
            {
                if (_showMasterDataWarningAtDeviceDownload != value)
                {
                    _showMasterDataWarningAtDeviceDownload = value;
                    OnPropertyChanged(this.GetPropertyName(x => x.ShowMasterDataWarningAtDeviceDownload));
                    OnUISettingChanged();
                }
            }
        }

        /// <summary>
        /// The setter is private and is assigned only in the constructor.
        /// </summary>
        [NotNotifyProperty]
        public bool IsMasterDataAssignmentsLoaded { get; private set; }
        [NotNotifyProperty]
        public bool IsMasterDataAssignmentsNotLoaded { get { return !IsMasterDataAssignmentsLoaded; } }
        [NotNotifyProperty]
        public bool IsAutoImportMasterDataCheckBoxEnabled
        {

            get
            {
                // True only for SYSTEM_ADMIN and SINGLE_USER_ADMIN; any other working style gives
                // false. The value comes from the constructor argument, so it never changes for an
                // instance.
                return _workingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN || _workingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN;
            }

        }

        #endregion
    }

}

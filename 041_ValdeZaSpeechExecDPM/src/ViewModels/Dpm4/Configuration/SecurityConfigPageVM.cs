/*
 * View model for a device security settings page. The protection, file-alteration, one-file and
 * inactivity options read and write the shared DeviceSettings object directly. The encryption type
 * and selected author are kept only here and reach the device through the
 * TransferEncryptionSettingClicked handler. IsEncryptionSettingsChanged marks those two choices as
 * pending until a transfer succeeds. The constructor builds the commands, and Initialize seeds the
 * remembered inactivity period and links IsAnyAuthorProfile to AuthorProfiles. The PIN and PUK
 * commands only forward the parent window to event subscribers.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Services.Dialogs;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public class SecurityConfigPageVM : BaseConfigPageVM
    {
        /// <summary>
        /// Event args are built once per type, so each setter raises PropertyChanged without
        /// evaluating the property expression again.
        /// </summary>
        private static readonly PropertyChangedEventArgs _EncryptionTypeChangedArgs = CreateArgs<SecurityConfigPageVM>(o => o.EncryptionType);
        private static readonly PropertyChangedEventArgs _ProhibitFileAlterationChangedArgs = CreateArgs<SecurityConfigPageVM>(o => o.ProhibitFileAlteration);
        private static readonly PropertyChangedEventArgs _IsRecordIntoOneFileOnlyEnabledChangedArgs = CreateArgs<SecurityConfigPageVM>(o => o.IsRecordIntoOneFileOnlyEnabled);
        private static readonly PropertyChangedEventArgs _ProtectDeviceConfigurationChangedArgs = CreateArgs<SecurityConfigPageVM>(o => o.ProtectDeviceConfiguration);
        private static readonly PropertyChangedEventArgs _RequirePinAfterInactivityChangedArgs = CreateArgs<SecurityConfigPageVM>(o => o.RequirePinAfterInactivity);
        private static readonly PropertyChangedEventArgs _InactivityPeriodValueChangedArgs = CreateArgs<SecurityConfigPageVM>(o => o.InactivityPeriodValue);
        private static readonly PropertyChangedEventArgs _AuthorProfilesChangedArgs = CreateArgs<SecurityConfigPageVM>(o => o.AuthorProfiles);

        /// <summary>
        /// Not stored in DeviceSettings; the chosen type leaves this view model only as an argument
        /// to TransferEncryptionSettingClicked.
        /// </summary>
        private enEncryptionType _encryptionType;
        /// <summary>
        /// Remembered inactivity period, kept even while the PIN timeout is off, so that turning
        /// the option back on restores the last number.
        /// </summary>
        private int _InactivityPeriodValue;
        private int _selectedAuthorProfileIndex = 0;
        private SpExec.Common.Profiles.AuthorProfile[] _AuthorProfiles;

        public event Action<Window> ConfigurePinClicked;
        public event Action<Window> ConfigurePukClicked;
        /// <summary>
        /// The handler returns true when the transfer succeeded, which clears
        /// IsEncryptionSettingsChanged.
        /// </summary>
        public event Func<enEncryptionType, string, bool> TransferEncryptionSettingClicked;

        public SecurityConfigPageVM(DeviceSettings deviceSettings)
            : base(deviceSettings)
        {
            Trace.LogEnter("SecurityConfigPageVM", "SecurityConfigPageVM");
            InitializeCommands();
        }

        protected override void Initialize()
        {
            Trace.LogEnter("SecurityConfigPageVM", "Initialize");

            base.Initialize();
            int inactivityPeriod = DeviceSettings.InactivityPeriod;
            // A settings value of 0 or less means the timeout is off, so the remembered value is
            // seeded with 1 to keep it positive. For example, settings 0 gives a value of 1 with
            // the option off, and settings 15 gives 15 with it on.
            _InactivityPeriodValue = inactivityPeriod <= 0 ? 1 : inactivityPeriod;

            // IsAnyAuthorProfile has no setter of its own, so it is registered as depending on
            // AuthorProfiles.
            this.AddPropertyDependecy(this, x => x.AuthorProfiles, x => x.IsAnyAuthorProfile);
        }

        public override string Title
        {
            get { return DPMStrings.ConfigSecurityPageTitle; }
        }

        public override bool IsValid
        {
            // Nothing on this page can be invalid.
            get { return true; }
        }

        public override int HelpID
        {
            get { return 153; }
        }

        public bool ProtectDeviceConfiguration
        {
            get { return DeviceSettings.ProtectDevice; }
            set
            {
                // Writes through to DeviceSettings and notifies only on a real change; the next
                // two flag properties follow the same pattern.
                if (DeviceSettings.ProtectDevice != value)
                {
                    DeviceSettings.ProtectDevice = value;
                    RaisePropertyChanged(_ProtectDeviceConfigurationChangedArgs);
                }
            }
        }

        public bool ProhibitFileAlteration
        {
            get { return DeviceSettings.ProhibitFileAlteration; }
            set
            {
                if (DeviceSettings.ProhibitFileAlteration != value)
                {
                    DeviceSettings.ProhibitFileAlteration = value;
                    RaisePropertyChanged(_ProhibitFileAlterationChangedArgs);
                }
            }
        }

        public bool IsRecordIntoOneFileOnlyEnabled
        {
            get { return DeviceSettings.OneFile; }
            set
            {
                if (DeviceSettings.OneFile != value)
                {
                    DeviceSettings.OneFile = value;
                    RaisePropertyChanged(_IsRecordIntoOneFileOnlyEnabledChangedArgs);
                }
            }
        }

        public enEncryptionType EncryptionType
        {
            get { return _encryptionType; }
            set
            {
                if (_encryptionType != value)
                {
                    _encryptionType = value;
                    // Any type other than None marks the encryption settings as pending, and
                    // choosing None clears the flag again.
                    RaisePropertyChanged(_EncryptionTypeChangedArgs);

                    /* if not disabled then enabled */
                    IsEncryptionSettingsChanged = (value != enEncryptionType.None);
                }
            }
        }

        /// <summary>
        /// True when the encryption type or author selection has changed since the last successful
        /// transfer.
        /// </summary>
        public bool IsEncryptionSettingsChanged { get; private set; }

        public bool RequirePinAfterInactivity
        {
            // The timeout counts as enabled exactly when the stored period is positive.
            get { return InactivityPeriod > 0; }
            set
            {
                if (RequirePinAfterInactivity != value)
                {
                    // Enabling writes the remembered period into the settings, and disabling
                    // writes 0 while InactivityPeriodValue keeps its number. For example, with a
                    // value of 10, turning the option off stores 0 and turning it on again stores
                    // 10.
                    InactivityPeriod = value ? InactivityPeriodValue : 0;
                    RaisePropertyChanged(_RequirePinAfterInactivityChangedArgs);
                }
            }
        }

        /// <summary>
        /// Marked NotNotifyProperty; changes to it surface through RequirePinAfterInactivity and
        /// InactivityPeriodValue.
        /// </summary>
        [NotNotifyProperty]
        public int InactivityPeriod
        {
            get { return DeviceSettings.InactivityPeriod; }
            set { DeviceSettings.InactivityPeriod = value; }
        }

        public int InactivityPeriodValue
        {
            get { return _InactivityPeriodValue; }
            set
            {
                if (_InactivityPeriodValue != value)
                {
                    _InactivityPeriodValue = value;
                    RaisePropertyChanged(_InactivityPeriodValueChangedArgs);

                    // The new value is pushed to the settings only while the timeout is enabled.
                    // Otherwise the settings stay at 0 and the number waits until the option is
                    // turned on.
                    if (RequirePinAfterInactivity)
                    {
                        InactivityPeriod = value;
                    }
                }
            }
        }

        public SpExec.Common.Profiles.AuthorProfile[] AuthorProfiles
        {
            get { return _AuthorProfiles; }
            set
            {
                // This is a reference comparison, so assigning a new array with the same contents
                // still raises a notification.
                if (_AuthorProfiles != value)
                {
                    _AuthorProfiles = value;
                    RaisePropertyChanged(_AuthorProfilesChangedArgs);
                }
            }
        }

        public bool IsAnyAuthorProfile
        {
            // A null array and an empty array both count as having no profiles.
            get { return (AuthorProfiles != null) && AuthorProfiles.Length > 0; }
        }

        /// <summary>
        /// No notification is raised here. Any change of selection marks the encryption settings as
        /// pending, because the author name is sent along with them.
        /// </summary>
        [NotNotifyProperty]
        public int SelectedAuthorProfileIndex
        {
            get { return _selectedAuthorProfileIndex; }
            set
            {
                if (_selectedAuthorProfileIndex != value)
                {
                    _selectedAuthorProfileIndex = value;
                    IsEncryptionSettingsChanged = true;
                }
            }
        }

        /// <summary>
        /// Transfer encryption settings button client command.
        /// </summary>
        public RelayCommand TransferEncryptionSettingsCommand { get; private set; }

        /// <summary>
        /// Configure device PIN button client command.
        /// </summary>
        public RelayCommand<Window> SetPinCommand { get; private set; }

        /// <summary>
        /// Configure device PUK button client command.
        /// </summary>
        public RelayCommand<Window> SetPukCommand { get; private set; }

        /// <summary>
        /// Show warning about locking a device if user selects both "prohibit file alteration" and "record into one file only"
        /// </summary>
        public RelayCommand ShowLockupWarningCommand { get; private set; }

        public void InitializeCommands()
        {
            Trace.LogEnter("SecurityConfigPageVM", "InitializeCommands");

            // Transfer can run only while an encryption type other than None is selected.
            TransferEncryptionSettingsCommand = new RelayCommand(TransferEncryptionSettings, () => EncryptionType != enEncryptionType.None);
            SetPinCommand = new RelayCommand<Window>(SetPin);
            SetPukCommand = new RelayCommand<Window>(SetPuk);
            ShowLockupWarningCommand = new RelayCommand(ShowLockupWarning);
        }

        private void TransferEncryptionSettings()
        {
            Trace.LogEnter("SecurityConfigPageVM", "TransferEncryptionSettings");
            // The delegate is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot cause a null invocation.
            var handler = TransferEncryptionSettingClicked;
            if (handler != null)
            {
                var author = string.Empty;
                // A missing profile list or an out-of-range index sends an empty author name
                // instead of throwing.
                if (AuthorProfiles != null && SelectedAuthorProfileIndex >= 0 && AuthorProfiles.Length > SelectedAuthorProfileIndex)
                {
                    author = AuthorProfiles.ElementAt(SelectedAuthorProfileIndex).AuthorName;
                }

                // The pending flag is cleared only when the handler reports success; a false
                // result leaves it set so the change still counts as untransferred.
                if (handler(EncryptionType, author))
                {
                    IsEncryptionSettingsChanged = false;
                }
            }
        }

        private void SetPin(Window parentWindow)
        {
            Trace.LogEnter("SecurityConfigPageVM", "SetPin");
            RaiseEvent(ConfigurePinClicked, parentWindow);
        }

        private void SetPuk(Window parentWindow)
        {
            Trace.LogEnter("SecurityConfigPageVM", "SetPuk");
            RaiseEvent(ConfigurePukClicked, parentWindow);
        }

        private void ShowLockupWarning()
        {
            Trace.LogEnter("SecurityConfigPageVM", "ShowLockupWarning");
            // The warning appears only when both the prohibit-alteration and one-file options are
            // on; otherwise the command does nothing.
            if (ProhibitFileAlteration && IsRecordIntoOneFileOnlyEnabled)
            {
                System.Windows.MessageBox.Show(DPMStrings.LockupWarningMessage,
                                               DPMStrings.WarningTitle,
                                               System.Windows.MessageBoxButton.OK,
                                               MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Shared null check for the PIN and PUK click events; without a subscriber the click is
        /// ignored.
        /// </summary>
        private void RaiseEvent(Action<Window> clickEvent, Window parentWindow)
        {
            if (clickEvent != null)
            {
                clickEvent(parentWindow);
            }
        }
    }
}

/*
 * Backs the advanced settings page of a recorder's configuration. Most properties read and write
 * straight through to the shared DeviceSettings object. Initialize runs from the base constructor.
 * It wraps the file name prefix, builds one record mode per recording profile, marks the active
 * one, and hooks events. Through those events, choosing a mode updates ActiveRecordingProfile, and
 * any setting change enables the discard command. The commands are created afterwards, in this
 * class's constructor. ShowMoreSettings edits extra settings in a dialog and copies them back only
 * when the dialog is confirmed. DiscardProfileChanges asks subscribers for confirmation and then
 * resets the record modes to the profile that was active at load.
 */
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Interfaces;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration;
using ValdeZa.SpeechExec.DPM.Windows;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using SpExec.Core.UI;
using PIA.DpmCtrlLib;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public class AdvancedConfigPageVM : BaseConfigPageVM
    {
        #region members

        /// <summary>
        /// Change arguments are built once per notifying property and reused by every setter call,
        /// so raising a notification does not evaluate an expression each time.
        /// </summary>
        static readonly PropertyChangedEventArgs _SelectedRecordingProfileNameChangedArgs = ObservableObject.CreateArgs<AdvancedConfigPageVM>(o => o.SelectedRecordingProfileName);
        static readonly PropertyChangedEventArgs _EditModeChangedArgs = ObservableObject.CreateArgs<AdvancedConfigPageVM>(o => o.EditMode);
        static readonly PropertyChangedEventArgs _FileNamePrefixTypeChangedArgs = ObservableObject.CreateArgs<AdvancedConfigPageVM>(o => o.FileNamePrefixType);
        static readonly PropertyChangedEventArgs _IsDiscardProfileChangesEnabledChangedArgs = ObservableObject.CreateArgs<AdvancedConfigPageVM>(o => o.IsDiscardProfileChangesEnabled);
        
        #endregion

        #region events

        /// <summary>
        /// Raised by the discard command with the parent window, and a handler returns true to
        /// confirm the discard. With no subscriber nothing is discarded. With several subscribers,
        /// only the last handler's return value is used, as for any multicast delegate.
        /// </summary>
        public virtual event Func<Window, bool> DiscardProfileChangesRequested;

        #endregion

        #region members

        string _selectedRecordingProfileName;
        bool _isDiscardProfileChangesEnabled;

        /// <summary>
        /// This is the profile that was active when the record modes were built. The selection
        /// handler never updates it, so a discard always goes back to the load-time profile, not to
        /// the latest selection.
        /// </summary>
        MainPurposeType _defaultSelectedRecordingProfile;

        #endregion

        #region constructor

        public AdvancedConfigPageVM(DeviceSettings deviceSettings)
            : base(deviceSettings)
        {
            Trace.LogEnter(nameof(AdvancedConfigPageVM), nameof(AdvancedConfigPageVM));
            
            // The base constructor has already run Initialize by this point, so the commands do
            // not exist while Initialize runs.
            InitializeCommands();
        }

        #endregion

        #region Overrides of BaseConfigPageVM

        /// <summary>
        /// Called from the BaseConfigPageVM constructor, before this class's constructor body runs.
        /// base.Initialize runs first so the device type flags are set before the page-specific
        /// setup.
        /// </summary>
        protected override void Initialize()
        {
            Trace.LogEnter(nameof(AdvancedConfigPageVM), nameof(Initialize));

            base.Initialize();

            // File name prefix
            FileNamePrefix = new DpmEnabledString(DeviceSettings.FileNamePrefixString);
            // Any property change on the prefix wrapper is routed to
            // FileNamePrefix_PropertyChanged, which copies only valid values into DeviceSettings.
            FileNamePrefix.PropertyChanged += FileNamePrefix_PropertyChanged;


            // Record Modes
            InitializeRecordModes();

            // IsValid
            this.AddPropertyDependecy(this, x => x.FileNamePrefixType, x => x.IsValid);
            // Together with the line above, this ties the page's IsValid to both
            // FileNamePrefixType and the prefix wrapper's IsValid. Those are exactly the inputs of
            // the IsValid expression.
            this.AddPropertyDependecy(FileNamePrefix, x => x.IsValid, x => x.IsValid);
        }

        #endregion

        #region initialize

        private void InitializeCommands()
        {
            Trace.LogEnter(nameof(AdvancedConfigPageVM), nameof(InitializeCommands));

            ShowMoreSettingsCommand = new RelayCommand<IWindow>(ShowMoreSettings);

            // The can-execute check reads IsDiscardProfileChangesEnabled. The command is therefore
            // available only after a record mode setting changed, and becomes unavailable again
            // after a confirmed discard.
            DiscardProfileChangesCommand = new RelayCommand<Window>(DiscardProfileChanges, w => IsDiscardProfileChangesEnabled);
        }

        private void InitializeRecordModes()
        {
            Trace.LogEnter(nameof(AdvancedConfigPageVM), nameof(InitializeRecordModes));

            RecordModes = ObjectFactory.GetInstance<RecordModeMainVM>();

            // Every value of the dpmRecordingProfile enum gets its own RecordModeVM, added in the
            // order Enum.GetValues returns them (ascending underlying value).
            var dpmRecordingProfiles = Enum.GetValues(typeof(dpmRecordingProfile));
            foreach (dpmRecordingProfile item in dpmRecordingProfiles)
            {
                var dpmRecordingProfileSettings = DeviceSettings.GetRecordingProfile(item);
                var recordMode = ObjectFactory.GetInstance<RecordModeVM>();
                // The profile is stored on the record mode as a MainPurposeType. This is the value
                // the selection event hands back below.
                var mainPurposeType = item.ToMainPurposeType();
                recordMode.Mode = mainPurposeType;
                recordMode.BindToRecordingProfile(dpmRecordingProfileSettings);
                RecordModes.AddRecordMode(recordMode);

                // ActiveRecordingProfile is an int, so it is compared with the enum's underlying
                // value. If no profile matches, nothing is marked selected. In that case
                // SelectedRecordingProfileName stays null and _defaultSelectedRecordingProfile
                // keeps its default value.
                if ((int)item == DeviceSettings.ActiveRecordingProfile)
                {
                    recordMode.IsSelected = true;
                    SelectedRecordingProfileName = recordMode.Name;
                    _defaultSelectedRecordingProfile = mainPurposeType;
                }
            }

            // When the user picks another mode, the displayed name is updated and the mode's
            // integer value is written to DeviceSettings.ActiveRecordingProfile.
            RecordModes.SelectedRecordingProfileChanged += (mode, name) =>
            {
                SelectedRecordingProfileName = name;
                DeviceSettings.ActiveRecordingProfile = (int)mode;
            };

            // Any record mode setting change turns the flag on. Only a confirmed discard turns it
            // off again.
            RecordModes.SettingChanged += () => { IsDiscardProfileChangesEnabled = true; };
        }

        #endregion

        #region interface IWizardPageVM


        public bool True => true;

        public override string Title => DPMStrings.ConfigAdvancedPageTitle;

        /// <summary>
        /// Invalid only when the prefix type is PrefixString and the prefix text is invalid. For
        /// example, any other prefix type yields true whatever the prefix text holds.
        /// </summary>
        public override bool IsValid => FileNamePrefixType != FileNamePrefixType.PrefixString || FileNamePrefix.IsValid;

        public override int HelpID => 154;

        #endregion

        #region properties

        [NotNotifyProperty] public RecordModeMainVM RecordModes { get; private set; }

        /// <summary>
        /// Held in a field, not in DeviceSettings. It is set at load from the active profile and
        /// then by the selection handler.
        /// </summary>
        public string SelectedRecordingProfileName
        {
            get => _selectedRecordingProfileName;
            set
            {
                if (_selectedRecordingProfileName != value)
                {
                    _selectedRecordingProfileName = value;
                    this.RaisePropertyChanged(_SelectedRecordingProfileNameChangedArgs);
                }
            }
        }

        [NotNotifyProperty]
        public virtual DpmEnabledString FileNamePrefix { get; private set; }
        
        /// <summary>
        /// Stored in DeviceSettings as an int. A change raises a notification, and through the
        /// dependency set up in Initialize this also affects IsValid.
        /// </summary>
        public virtual FileNamePrefixType FileNamePrefixType
        {
            get => (FileNamePrefixType)DeviceSettings.FileNamePrefixType;
            set
            {
                if ((FileNamePrefixType)DeviceSettings.FileNamePrefixType != value)
                {
                    DeviceSettings.FileNamePrefixType = (int)value;
                    this.RaisePropertyChanged(_FileNamePrefixTypeChangedArgs);
                }
            }
        }

        /// <summary>
        /// Stored as an int in DeviceSettings.EditMode and cast to and from the enum on each
        /// access.
        /// </summary>
        public EditMode EditMode
        {
            get => (EditMode) DeviceSettings.EditMode;
            set
            {
                if ((EditMode)DeviceSettings.EditMode != value)
                {
                    DeviceSettings.EditMode = (int)value;
                    this.RaisePropertyChanged(_EditModeChangedArgs);
                }
            }
        }
        
        /// <summary>
        /// This setter and the similar ones below write straight to DeviceSettings without raising
        /// PropertyChanged. The equality check only skips redundant writes.
        /// </summary>
        [NotNotifyProperty]
        public virtual bool IsSpecialInstructionEnabled
        {
            get => DeviceSettings.SpecialInstruction;
            set
            {
                if (DeviceSettings.SpecialInstruction != value)
                {
                    DeviceSettings.SpecialInstruction = value;
                }
            }
        }

        [NotNotifyProperty]
        public virtual bool IsDeviceBeepEnabled
        {
            get => DeviceSettings.DeviceBeep;
            set
            {
                if (DeviceSettings.DeviceBeep != value)
                {
                    DeviceSettings.DeviceBeep = value;
                }
            }
        }

        [NotNotifyProperty]
        public virtual bool IsVARecordingEnabled
        {
            get => DeviceSettings.VoiceActivation;
            set
            {
                if (DeviceSettings.VoiceActivation != value)
                {
                    DeviceSettings.VoiceActivation = value;
                }
            }
        }


        /// <summary>
        /// Passed through as an int to SliderJumpBackTime with no range check at this level.
        /// </summary>
        [NotNotifyProperty]
        public virtual int JumpBackOption
        {
            get => DeviceSettings.SliderJumpBackTime;
            set
            {
                if (DeviceSettings.SliderJumpBackTime != value)
                {
                    DeviceSettings.SliderJumpBackTime = value;
                }
            }
        }

        /// <summary>
        /// The enum is stored as its integer value in DeviceSettings.DictationNumber.
        /// </summary>
        [NotNotifyProperty]
        public virtual FileCounterSource FileCounter
        {
            get => (FileCounterSource)DeviceSettings.DictationNumber;
            set
            {
                if (DeviceSettings.DictationNumber != (int)value)
                {
                    DeviceSettings.DictationNumber = (int)value;
                }
            }
        }

        /// <summary>
        /// Written to DeviceSettings unchanged, with no range check here.
        /// </summary>
        [NotNotifyProperty]
        public virtual int FileCounterValue
        {
            get => DeviceSettings.FileCounterValue;
            set
            {
                if (DeviceSettings.FileCounterValue != value)
                {
                    DeviceSettings.FileCounterValue = value;
                }
            }
        }

        [NotNotifyProperty]
        public virtual bool IsAcousticFeedbackEnabled
        {
            get => DeviceSettings.AcousticFeedback;
            set
            {
                if (DeviceSettings.AcousticFeedback != value)
                {
                    DeviceSettings.AcousticFeedback = value;
                }
            }
        }
        
        [NotNotifyProperty]
        public virtual bool IsRecordNotificationBeepEnabled
        {
            get => DeviceSettings.RecordNotify;
            set
            {
                if (DeviceSettings.RecordNotify != value)
                {
                    DeviceSettings.RecordNotify = value;
                }
            }
        }

        [NotNotifyProperty]
        public virtual bool IsNoiseReductionEnabled
        {
            get => DeviceSettings.EnableNoiseReduction;
            set
            {
                if (DeviceSettings.EnableNoiseReduction != value)
                {
                    DeviceSettings.EnableNoiseReduction = value;
                }
            }
        }

        [NotNotifyProperty]
        public RelayCommand<IWindow> ShowMoreSettingsCommand { get; private set; }

        [NotNotifyProperty]
        public RelayCommand<Window> DiscardProfileChangesCommand { get; private set; }

        /// <summary>
        /// Raises a notification on change. The discard command's can-execute check reads this
        /// value.
        /// </summary>
        public bool IsDiscardProfileChangesEnabled
        {
            get => _isDiscardProfileChangesEnabled;
            set
            {
                if (_isDiscardProfileChangesEnabled != value)
                {
                    _isDiscardProfileChangesEnabled = value;
                    this.RaisePropertyChanged(_IsDiscardProfileChangesEnabledChangedArgs);
                }
            }
        }

        #endregion

        #region commands

        /// <summary>
        /// Reacts to any property change of the prefix wrapper, whichever property it was. While
        /// the entry is invalid, DeviceSettings keeps the last valid prefix.
        /// </summary>
        private void FileNamePrefix_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (FileNamePrefix.IsValid)
            {
                DeviceSettings.FileNamePrefixString = FileNamePrefix.Value;
            }
        }

        /// <summary>
        /// The dialog's view model is initialized from this page, so it starts with the current
        /// values. Edits stay in that view model until the dialog is confirmed.
        /// </summary>
        private void ShowMoreSettings(IWindow parent)
        {
            Trace.LogEnter(nameof(AdvancedConfigPageVM), nameof(ShowMoreSettings));

            var viewModel = ObjectFactory.GetInstance<MoreRecorderSettingsVM>();
            viewModel.Initialize(this);
            WndBase view = ObjectFactory.GetInstance<WndBase, WndRecorderSettings>(viewModel);
            // A null dialog result counts as cancel. Only true copies the values back, through the
            // setters above, into DeviceSettings.
            if (view.ShowDialog(parent.Handle) ?? false)
            {
                JumpBackOption = viewModel.SelectedJumpBackOption;
                FileCounter = viewModel.FileCounter;
                FileCounterValue = viewModel.FileCounterValue;
                IsAcousticFeedbackEnabled = viewModel.IsAcousticFeedbackEnabled;
                IsRecordNotificationBeepEnabled = viewModel.IsRecordNotificationBeepEnabled;
                IsNoiseReductionEnabled = viewModel.IsNoiseReductionEnabled;
                IsSpecialInstructionEnabled = viewModel.IsSpecialInstructionEnabled;
                IsDeviceBeepEnabled = viewModel.IsDeviceBeepEnabled;
                IsVARecordingEnabled = viewModel.IsVARecordingEnabled;
            }
        }

        private void DiscardProfileChanges(Window parent)
        {
            Trace.LogEnter(nameof(AdvancedConfigPageVM), nameof(DiscardProfileChanges));

            // The event is read into a local before the null check, so an unsubscribe between the
            // check and the call cannot lead to a null invocation.
            var discardProfileChanges = DiscardProfileChangesRequested;
            if (discardProfileChanges != null)
            {
                bool discard = discardProfileChanges(parent);
                if (discard)
                {
                    // Resets to the profile active at load, then clears the flag, which disables
                    // the discard command.
                    RecordModes.Reset(_defaultSelectedRecordingProfile);
                    IsDiscardProfileChangesEnabled = false;
                }
            }

        }

        #endregion
    }
}

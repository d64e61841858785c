/*
 * Backs the button settings page. Initialize runs from the base constructor and creates the
 * command and the smart button configuration from DeviceSettings. Other pages are connected
 * through the Attach methods. The display page's DisplayMode chooses the image folder for the
 * smart buttons, and the keywords page's usage strings rewrite the keyword entries in each smart
 * button's behaviour tables. Most properties write straight through to DeviceSettings.
 * ShowMoreSettings edits a subset in a dialog and copies the values back only when the dialog is
 * confirmed.
 */
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration;
using ValdeZa.SpeechExec.DPM.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public class ButtonsConfigPageVM : BaseConfigPageVM
    {
        #region members

        /// <summary>
        /// Cached change arguments, reused by the setters below.
        /// </summary>
        static readonly PropertyChangedEventArgs _DisplayModeChangedArgs = ObservableObject.CreateArgs<ButtonsConfigPageVM>(o => o.DisplayMode);
        static readonly PropertyChangedEventArgs _SlideSwitchModeChangedArgs = ObservableObject.CreateArgs<DisplayWizardPageVM>(o => o.SlideSwitchMode);


        /// <summary>
        /// Held locally rather than in DeviceSettings. It is copied from the attached display page.
        /// </summary>
        DisplayMode _displayMode;

        #endregion

        #region constructor

        public ButtonsConfigPageVM(DeviceSettings deviceSettings)
            : base(deviceSettings)
        {
            // Initialize has already run from the base constructor, so the command and the smart
            // button configuration exist by now.
            Trace.LogEnter(nameof(ButtonsConfigPageVM), nameof(ButtonsConfigPageVM));
        }

        #endregion

        #region Overrides of BaseConfigPageVM

        protected override void Initialize()
        {
            Trace.LogEnter(nameof(ButtonsConfigPageVM), nameof(Initialize));

            base.Initialize();

            // The command is created inside Initialize, so it is ready as soon as the base
            // constructor returns.
            InitializeCommands();

            // Smart buttons
            SmartButtonConfiguration = ObjectFactory.GetInstance<SmartButtonConfigMainVM>();
            SmartButtonConfiguration.Initialize(DeviceSettings);
            // At this point no display page is attached yet, so DisplayMode still holds its
            // default value. For a DPM6000 no images are loaded here. AttachToDisplayConfigPageVM
            // loads them later for every device type.
            if (!IsDpm6000)
            {
                UpdateSmartButtonImages();
            }
        }

        #endregion

        #region initialize

        private void InitializeCommands()
        {
            Trace.LogEnter(nameof(ButtonsConfigPageVM), nameof(InitializeCommands));

            ShowMoreSettingsCommand = new RelayCommand<IWindow>(ShowMoreSettings);
        }

        #endregion

        #region interface IWizardPageVM

        public override string Title => DPMStrings.ConfigButtonsPageTitle;

        public override bool IsValid => true;

        public override int HelpID => 151;

        #endregion

        #region properties

        /// <summary>
        /// The setter only notifies. Callers reload the images themselves through
        /// UpdateSmartButtonImages.
        /// </summary>
        public DisplayMode DisplayMode
        {
            get => _displayMode;
            set
            {
                if (_displayMode != value)
                {
                    _displayMode = value;
                    this.RaisePropertyChanged(_DisplayModeChangedArgs);
                }
            }
        }

        /// <summary>
        /// Stored as an int in DeviceSettings.FourPositionStyle. A change also updates the lock on
        /// the RecordStandby smart button configuration before notifying.
        /// </summary>
        public virtual SlideSwitchMode SlideSwitchMode
        {
            get => (SlideSwitchMode)DeviceSettings.FourPositionStyle;
            set
            {
                if (DeviceSettings.FourPositionStyle != (int)value)
                {
                    DeviceSettings.FourPositionStyle = (int)value;
                    // The configuration is locked for International and unlocked for any other
                    // mode. This happens only when the value changes through this setter; the
                    // value loaded at construction does not trigger it.
                    SmartButtonConfiguration.LockConfiguration(SmartButtonMode.RecordStandby, value == SlideSwitchMode.International);
                    this.RaisePropertyChanged(_SlideSwitchModeChangedArgs);
                }
            }
        }

        [NotNotifyProperty] public SmartButtonConfigMainVM SmartButtonConfiguration { get; private set; }
        [NotNotifyProperty] public RelayCommand<IWindow> ShowMoreSettingsCommand { get; private set; }

        /// <summary>
        /// This pass-through and the ones below write to DeviceSettings without raising
        /// PropertyChanged. The equality check only skips redundant writes.
        /// </summary>
        [NotNotifyProperty]
        public virtual bool IsEolButtonEnabled
        {
            get => DeviceSettings.EOLButtonEnabled;
            set
            {
                if (DeviceSettings.EOLButtonEnabled != value)
                {
                    DeviceSettings.EOLButtonEnabled = value;
                }
            }
        }

        [NotNotifyProperty]
        public virtual bool IsPlusButtonEnabled
        {
            get => DeviceSettings.PlusButtonEnabled;
            set
            {
                if (DeviceSettings.PlusButtonEnabled != value)
                {
                    DeviceSettings.PlusButtonEnabled = value;
                }
            }
        }
        
        [NotNotifyProperty]
        public virtual bool IsMinusButtonEnabled
        {
            get => DeviceSettings.MinusButtonEnabled;
            set
            {
                if (DeviceSettings.MinusButtonEnabled != value)
                {
                    DeviceSettings.MinusButtonEnabled = value;
                }
            }
        }

        [NotNotifyProperty]
        public virtual HandsFreeFootControlOption HandsFreeFootControlOption
        {
            // The enum is stored as its integer value in DeviceSettings.FootpedalMode.
            get => (HandsFreeFootControlOption)DeviceSettings.FootpedalMode;
            set
            {
                if (DeviceSettings.FootpedalMode != (int)value)
                {
                    DeviceSettings.FootpedalMode = (int)value;
                }
            }
        }

        #endregion

        #region helpers

        private void UpdateSmartButtonImages()
        {
            Trace.LogEnter(nameof(SmartButtonConfigMainVM), nameof(UpdateSmartButtonImages));

            // The DisplayMode enum name becomes the last segment of the image folder path, so each
            // display mode selects its own folder.
            SmartButtonConfiguration.UpdateImages(string.Format("/GALNENIA.SpeechExec.DPM;component/Resources/Images/Dpm4/SmartButton/{0}", DisplayMode));
        }

        #endregion

        #region eventhandlers

        /// <summary>
        /// A null page is ignored. Otherwise its current DisplayMode is copied and the images are
        /// reloaded before subscribing, so the images match the page even before any later change
        /// arrives.
        /// </summary>
        internal virtual void AttachToDisplayConfigPageVM(DisplayConfigPageVM displayConfigPageVM)
        {
            Trace.LogEnter(nameof(ButtonsConfigPageVM), "AttachToDisplayWizardPageVM");

            if (displayConfigPageVM != null)
            {
                DisplayMode = displayConfigPageVM.DisplayMode; 
                UpdateSmartButtonImages();
                displayConfigPageVM.PropertyChanged += displayWizardPageVM_PropertyChanged;
            }
        }

        /// <summary>
        /// A null page is ignored. Otherwise the keyword texts are applied once right away, and
        /// then again whenever the page reports new usage strings.
        /// </summary>
        internal virtual void AttachToKeywordsConfigPageVM(KeywordsConfigPageVM keywordsConfigPageVM)
        {
            Trace.LogEnter(nameof(ButtonsConfigPageVM), nameof(AttachToKeywordsConfigPageVM));

            if (keywordsConfigPageVM != null)
            {
                UpdateKeywordUsageStrings(keywordsConfigPageVM);
                keywordsConfigPageVM.PropertyChanged += keywordsConfigPageVM_PropertyChanged;
            }
        }
        
        internal void displayWizardPageVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnter(nameof(ButtonsConfigPageVM), nameof(displayWizardPageVM_PropertyChanged));

            var displayWizardPageVM = sender as DisplayConfigPageVM;
            if (displayWizardPageVM != null)
            {
                // Only DisplayMode changes are handled. Other properties and senders that are not
                // a DisplayConfigPageVM are ignored.
                if (e.PropertyName == displayWizardPageVM.GetPropertyName(x => x.DisplayMode))
                {
                    DisplayMode = displayWizardPageVM.DisplayMode;
                    UpdateSmartButtonImages();
                }
            }
        }

        internal void keywordsConfigPageVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnter(nameof(ButtonsConfigPageVM), nameof(keywordsConfigPageVM_PropertyChanged));

            var keywordsConfigPageVM = sender as KeywordsConfigPageVM;
            if (keywordsConfigPageVM != null)
            {
                // Only KeywordUsageStrings changes trigger a rewrite of the behaviour texts.
                if (e.PropertyName == keywordsConfigPageVM.GetPropertyName(x => x.KeywordUsageStrings))
                {
                    UpdateKeywordUsageStrings(keywordsConfigPageVM);
                }
            }
        }

        /// <summary>
        /// For each smart button set, the behaviour dictionaries of all three buttons are visited.
        /// An existing ShowKeyword1 to ShowKeyword4 entry gets the formatted text for usage string
        /// 0 to 3. For example, a ShowKeyword3Value entry on any button is filled with
        /// keywordUsageStrings[2]. The array must hold an element for every keyword entry present,
        /// or indexing throws.
        /// </summary>
        private void UpdateKeywordUsageStrings(KeywordsConfigPageVM keywordsConfigPageVM)
        {
            Trace.LogEnter(nameof(ButtonsConfigPageVM), nameof(UpdateKeywordUsageStrings));
            
            string[] keywordUsageStrings = keywordsConfigPageVM.KeywordUsageStrings;
            foreach (var smartButtonConfig in SmartButtonConfiguration.SmartButtonBehaviours)
            {
                // The three buttons' dictionaries are grouped so that one loop applies the same
                // replacements to each.
                Dictionary<SmartButtonBehaviour, string>[] linked = new[] { smartButtonConfig.SmartButton1Behaviours, smartButtonConfig.SmartButton2Behaviours, smartButtonConfig.SmartButton3Behaviours };
                foreach (var smartButtonBehaviour in linked)
                {
                    if (smartButtonBehaviour.ContainsKey(SmartButtonBehaviour.ShowKeyword1Value))
                    {
                        // Only entries that already exist are overwritten. Keys that are missing
                        // are never added.
                        smartButtonBehaviour[SmartButtonBehaviour.ShowKeyword1Value] = string.Format(DPMStrings.SmartButtonBehaviourShowKeywordValue, keywordUsageStrings[0]);
                    }
                    if (smartButtonBehaviour.ContainsKey(SmartButtonBehaviour.ShowKeyword2Value))
                    {
                        smartButtonBehaviour[SmartButtonBehaviour.ShowKeyword2Value] = string.Format(DPMStrings.SmartButtonBehaviourShowKeywordValue, keywordUsageStrings[1]);
                    }
                    if (smartButtonBehaviour.ContainsKey(SmartButtonBehaviour.ShowKeyword3Value))
                    {
                        smartButtonBehaviour[SmartButtonBehaviour.ShowKeyword3Value] = string.Format(DPMStrings.SmartButtonBehaviourShowKeywordValue, keywordUsageStrings[2]);
                    }
                    if (smartButtonBehaviour.ContainsKey(SmartButtonBehaviour.ShowKeyword4Value))
                    {
                        smartButtonBehaviour[SmartButtonBehaviour.ShowKeyword4Value] = string.Format(DPMStrings.SmartButtonBehaviourShowKeywordValue, keywordUsageStrings[3]);
                    }
                }
            }
        }

        #endregion

        #region commands

        private void ShowMoreSettings(IWindow parent)
        {
            Trace.LogEnter(nameof(ButtonsConfigPageVM), nameof(ShowMoreSettings));

            var viewModel = ObjectFactory.GetInstance<MoreButtonsSettingsVM>();
            viewModel.Initialize(this);
            WndBase view = ObjectFactory.GetInstance<WndBase, WndRecorderButtonSettings>(viewModel);
            // A null dialog result counts as cancel. Only true copies the four values back through
            // the setters into DeviceSettings.
            if (view.ShowDialog(parent.Handle) ?? false)
            {
                IsEolButtonEnabled = viewModel.IsEolButtonEnabled;
                IsPlusButtonEnabled = viewModel.IsPlusButtonEnabled;
                IsMinusButtonEnabled = viewModel.IsMinusButtonEnabled;
                HandsFreeFootControlOption = viewModel.HandsFreeFootControlOption;
            }
        }

        #endregion
    }
}

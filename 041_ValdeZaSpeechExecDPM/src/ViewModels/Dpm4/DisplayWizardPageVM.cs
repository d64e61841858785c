/*
 * View model for the wizard page where the user picks how the recorder display looks and how its
 * slide switch is laid out. Setup fills IsGerman and may force the International slide switch
 * layout. The page then listens to the previous-recorder page, and each PreviousRecorder choice
 * other than NoValue applies a preset to both modes. Each mode setter raises PropertyChanged only
 * when the value actually changes, using event args cached once for the type.
 */
namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Core.Extensions;
    using ValdeZa.SpeechExec.DPM.Enums;
    using ValdeZa.SpeechExec.DPM.Resources;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using System.ComponentModel;

    public class DisplayWizardPageVM : BaseWizardPageVm
    {
        private DisplayMode _displayMode;
        private SlideSwitchMode _slideSwitchMode;

        public DisplayWizardPageVM(int lfhNumber)
            : base(lfhNumber)
        {
            Trace.LogEnter(nameof(DisplayWizardPageVM), nameof(DisplayWizardPageVM));
            Initialize();
        }

        protected virtual void Initialize()
        {
            // The language check ignores case, so "de" and "DE" both give true. A SpeechAir device
            // makes IsGerman true whatever the current culture is.
            IsGerman = string.Compare(CultureInfoManager.CurrentSpeechExecCultureInfo.TwoLetterISOLanguageName, "de", true) == 0 || IsSpeechAir;
            // Without slide switch support, or on SpeechAir, the layout is fixed to International
            // here. The PropertyChanged handler below still assigns SlideSwitchMode if a
            // PreviousRecorder change arrives later.
            if (!IsSlideSwitchSupported || IsSpeechAir)
            {
                SlideSwitchMode = SlideSwitchMode.International;
            }
        }

        internal virtual void AttachToMyRecorderPageVM(MyRecorderWizardPageVM myRecorderVM)
        {
            Trace.LogEnter(nameof(DisplayWizardPageVM), nameof(AttachToMyRecorderPageVM));
            // A null recorder page means no subscription, so DisplayMode and SlideSwitchMode keep
            // their initial values. Dpm4WizardVM passes null when the MyPreviousRecorder page was
            // filtered out.
            if (myRecorderVM != null)
            {
                myRecorderVM.PropertyChanged += myRecorderWizardPageVM_PropertyChanged;
            }
        }

        internal void myRecorderWizardPageVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnter(nameof(DisplayWizardPageVM), nameof(myRecorderWizardPageVM_PropertyChanged));
            var senderVM = sender as MyRecorderWizardPageVM;
            // Only PreviousRecorder changes are handled; other property names from the recorder
            // page are ignored. The subscription is made after the recorder page's constructor has
            // already set its value, so only later changes reach this handler.
            if (senderVM != null && e.PropertyName == senderVM.GetPropertyName(x => x.PreviousRecorder))
            {
                switch (senderVM.PreviousRecorder)
                {
                    // NoValue leaves both modes as they are.
                    case PreviousRecorderType.NoValue:
                        break;
                    case PreviousRecorderType.First:
                        DisplayMode = DisplayMode.Classic;
                        SlideSwitchMode = SlideSwitchMode.Zentevik;
                        break;
                    case PreviousRecorderType.TapeBasedRecorder:
                        DisplayMode = DisplayMode.Classic;
                        SlideSwitchMode = SlideSwitchMode.Classic;
                        break;
                    case PreviousRecorderType.ZentevikDigitalRecorder:
                        DisplayMode = DisplayMode.Advanced;
                        SlideSwitchMode = SlideSwitchMode.Zentevik;
                        break;
                    // Same preset as a Zentevik digital recorder.
                    case PreviousRecorderType.OtherRecorder:
                        DisplayMode = DisplayMode.Advanced;
                        SlideSwitchMode = SlideSwitchMode.Zentevik;
                        break;
                }
            }
        }

        public override string Title => DPMStrings.WizardTitleDisplay;

        public override string ShortTitle => IsSpeechAir ? DPMStrings.WizardShortTitleSlideSwitch : DPMStrings.WizardShortTitleDisplay;

        public override int HelpID => IsSpeechAir ? 177 : 143;

        [NotNotifyProperty]
        public bool IsGerman { get; private set; }

        public virtual DisplayMode DisplayMode
        {
            get
            {
                return _displayMode;
            }
            set
            {
                // The equality check stops repeated assignments, such as the presets above being
                // applied again, from raising duplicate notifications.
                if (_displayMode != value)
                {
                    _displayMode = value;
                    RaisePropertyChanged(_DisplayModeChangedArgs);
                }
            }
        }

        public virtual SlideSwitchMode SlideSwitchMode
        {
            get
            {
                return _slideSwitchMode;
            }
            set
            {
                if (_slideSwitchMode != value)
                {
                    _slideSwitchMode = value;
                    RaisePropertyChanged(_SlideSwitchModeChangedArgs);
                }
            }
        }

        /// <summary>
        /// Built once per type from the property expression and shared by every instance, so no new
        /// event args are allocated on each change.
        /// </summary>
        private static readonly PropertyChangedEventArgs _SlideSwitchModeChangedArgs =
                ObservableObject.CreateArgs<DisplayWizardPageVM>(o => o.SlideSwitchMode);

        private static readonly PropertyChangedEventArgs _DisplayModeChangedArgs =
                ObservableObject.CreateArgs<DisplayWizardPageVM>(o => o.DisplayMode);
    }
}

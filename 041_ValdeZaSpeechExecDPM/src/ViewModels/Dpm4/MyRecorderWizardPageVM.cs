/*
 * View model for the page where the user says which recorder they used before. The page starts at
 * First, so it is valid at once, and it reports itself invalid only for NoValue. Its
 * PreviousRecorder change notifications drive the presets on DisplayWizardPageVM.
 */
namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    using System.ComponentModel;
    using ValdeZa.SpeechExec.DPM.Enums;
    using ValdeZa.SpeechExec.DPM.Resources;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;

    public class MyRecorderWizardPageVM : BaseWizardPageVm
    {
        private PreviousRecorderType _previousRecorder;

        public MyRecorderWizardPageVM(int lfhNumber)
            : base(lfhNumber)
        {
            Trace.LogEnter(nameof(MyRecorderWizardPageVM), nameof(MyRecorderWizardPageVM));
            // Giving a default means IsValid is true from the start, so Next is not blocked on
            // this page.
            PreviousRecorder = PreviousRecorderType.First;
        }

        public override string Title => DPMStrings.WizardTitleMyPreviousRecorder;

        public override string ShortTitle => DPMStrings.WizardShortTitleMyPreviousRecorder;

        public override int HelpID => 142;

        public override bool IsValid => PreviousRecorder != PreviousRecorderType.NoValue;

        public PreviousRecorderType PreviousRecorder
        {
            get
            {
                return _previousRecorder;
            }
            set
            {
                // Assigning the same value raises no event, so listeners do not apply their
                // presets twice.
                if (_previousRecorder != value)
                {
                    _previousRecorder = value;
                    RaisePropertyChanged(_PreviousRecorderChangedArgs);
                }
            }
        }

        private static readonly PropertyChangedEventArgs _PreviousRecorderChangedArgs =
                ObservableObject.CreateArgs<MyRecorderWizardPageVM>(o => o.PreviousRecorder);
    }
}

/*
 * View model for the first wizard page, giving its titles, help ID and whether the device supports
 * a custom display layout.
 */
namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    using ValdeZa.SpeechExec.DPM.Resources;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;

    public class StartWizardPageVM : BaseWizardPageVm
    {
        public StartWizardPageVM(int lfhNumber)
            : base(lfhNumber)
        {
        }

        public override string Title => DPMStrings.WizardTitleStart;

        public override string ShortTitle => DPMStrings.WizardShortTitleStart;

        public override int HelpID => IsSpeechAir ? 176 : 141;

        /// <summary>
        /// False for LFH 6000 and the two SpeechAir models; any other number, such as 8200, gives
        /// true.
        /// </summary>
        public virtual bool IsCustomDisplayLayoutSupported =>
            LfhNumber != 6000 &&
            LfhNumber != 1100 && // SpeechAir 1100
            LfhNumber != 2100;   // SpeechAir 2100
    }
}

/*
 * View model for the page where the user picks the main purpose of the recorder. MainPurpose
 * raises PropertyChanged only when its value changes. The page also exposes two column widths that
 * are always zero.
 */
namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    using ValdeZa.SpeechExec.DPM.Resources;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using ValdeZa.SpeechExec.DPM.Enums;
    using System.ComponentModel;

    public class PurposeWizardPageVM : BaseWizardPageVm
    {
        private MainPurposeType _mainPurpose;

        public PurposeWizardPageVM(int lfhNumber)
            : base(lfhNumber)
        {

        }

        public override string Title => DPMStrings.WizardTitlePurpose;

        public override string ShortTitle => DPMStrings.WizardShortTitlePurpose;

        public override int HelpID => IsSpeechAir ? 178 : 144;

        public virtual MainPurposeType MainPurpose
        {
            get
            {
                return _mainPurpose;
            }
            set
            {
                // An unchanged value raises no notification.
                if (_mainPurpose != value)
                {
                    _mainPurpose = value;
                    RaisePropertyChanged(_MainPurposeChangedArgs);
                }
            }
        }

        /// <summary>
        /// Hides Microphone Orientation choice of Author Properties, always returns Zero-width
        /// </summary>
        public int PurposeMicOrientationColumnWidth => 0;
        /// <summary>
        /// Like the orientation width above, this always returns 0, so the sensitivity column is
        /// collapsed as well.
        /// </summary>
        public int PurposeMicSensitivityColumnWidth => 0;

        /// <summary>
        /// Created once and shared by all instances.
        /// </summary>
        private static readonly PropertyChangedEventArgs _MainPurposeChangedArgs =
                ObservableObject.CreateArgs<PurposeWizardPageVM>(o => o.MainPurpose);
    }
}

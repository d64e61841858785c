/*
 * Binds the generic Dragon training wizard form to the profile wizard page enum, passing the view
 * model and a null second argument to its base.
 */
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.ViewModel;

namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
	internal class FrmDpmDragonTrainingWizard :
		FrmDpmDragonTrainingWizard<DpmDragonTrainingProfileWizardPages>
	{
		internal FrmDpmDragonTrainingWizard(DpmDragonTrainingProfileWizardVM viewModel) : base(
			viewModel, null)
		{
			Trace.LogEnter("FrmDpmDragonTrainingWizard", "FrmDpmDragonTrainingWizard");
		}
	}
}

/*
 * Contract for settings pages: transfer data between settings and controls, and validate.
 */
namespace ValdeZa.SpeechExec.Delivery.Interfaces
{

	public interface ISettingsDlg
	{
		void TransferSettingsToControls();

		void TransferControlsToSettings();

		bool DoValidate();
	}
}

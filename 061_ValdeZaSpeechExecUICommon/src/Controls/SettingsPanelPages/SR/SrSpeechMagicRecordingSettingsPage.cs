/*
 * Binds the page's two checkboxes to SpeechMagic recording setting IDs through the description
 * list it returns to its base page. The transfer and selection overrides only log entry and move
 * no values themselves.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
	/// <summary>
	/// Summary description for SrSpeechMagicRecordingSettingsPage.
	/// </summary>
	internal partial class SrSpeechMagicRecordingSettingsPage : SettingsPanelPageBase
	{
		/// <summary>
		/// SrSpeechMagicRecordingSettingsPage constructor
		/// </summary>
		public SrSpeechMagicRecordingSettingsPage(ISettingsPanel settingsPanel) : base(settingsPanel)
		{
			Trace.LogEnter("SrSpeechMagicRecordingSettingsPage", "SrSpeechMagicRecordingSettingsPage");
			// This must run before GetSettingControlDescriptionList is called, because that method
			// passes the checkboxes created here to the list and would otherwise hand over null
			// controls.
			InitializeComponent();
		}

		/// <summary>
		/// GetSettingControlDescriptionList 
		/// </summary>
        /// <returns></returns>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
		{
            Trace.LogEnter("SrSpeechMagicRecordingSettingsPage", "GetSettingControlDescriptionList");

		    // A fresh list is built on every call, and each entry pairs one setting ID with the
		    // checkbox that shows it.
		    SettingControlDescriptionList settingList = new SettingControlDescriptionList();
            settingList.AddNew(SettingIDs.SR_SpeechMagic_KeepSoundFileAndDocument, chkKeepSoundFileAndDocument, true, true);
            settingList.AddNew(SettingIDs.SR_SpeechMagic_AskForConfirmationAtFinish, chkConfirmDictationFinish, true, true);
		    return settingList;
		}
		
		/// <summary>
		/// TransferSettingsFromControls 
		/// </summary>
        public override void TransferSettingsFromControls()
		{
            Trace.LogEnter("SrSpeechMagicRecordingSettingsPage", "TransferSettingsFromControls");
		}

		/// <summary>
		/// TransferSettingsToControls  
		/// </summary>
        public override void TransferSettingsToControls()
		{
            Trace.LogEnter("SrSpeechMagicRecordingSettingsPage", "TransferSettingsFromControls");
		}

		/// <summary>
		/// PageSelected 
		/// </summary>
        public override void PageSelected()
		{
            // Selecting this page triggers no refresh of the checkboxes.
            Trace.LogEnter("SrSpeechMagicRecordingSettingsPage", "PageSelected");
		}
	}
}

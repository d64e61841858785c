using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SpeechAir
{
    /// <summary>
    /// Implements the settings page for the specifying the download behavior of speechAir.
    /// </summary>
    internal partial class SpeechAirDownloadPage : SettingsPanelPageBase
    {
        /// <summary>
        /// Standard constructor for the SpeechAirDownloadPage.
        /// </summary>
        /// <param name="settingsPanel">Parent settings panel.</param>
        public SpeechAirDownloadPage(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SpeechAirDownloadPage", "SpeechAirDownloadPage");
            InitializeComponent();
        }

        /// <summary>
        /// Implementation of method to transfer settings from the controls on the page.
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SpeechAirDownloadPage", "TransferSettingsFromControls");

            // Set download filter type:
            int v = radDownloadAllFiles.Checked ? 0 : radDownloadEOLFiles.Checked ? 1 : radDownloadFileSelection.Checked ? 2 : radDownloadFilesKw1.Checked ? 3 : 0;
            // The codes are 0 all, 1 finished, 2 selection, 3 keyword, and must match the switch
            // in TransferSettingsToControls. If no button is checked, 0 is stored.
            SettingsPanel.SetIntValue(SettingIDs.SpeechAir_DownloadFilterType, v);
        }

        /// <summary>
        /// Implementation of method to transfer settings to the controls on the page.
        /// </summary>
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SpeechAirDownloadPage", "TransferSettingsToControls");


            // Set download filter type:
            switch (SettingsPanel.GetIntValue(SettingIDs.SpeechAir_DownloadFilterType))
            {
                case 0:
                    {
                        radDownloadAllFiles.Checked = true;
                        break;
                    }
                case 1:
                    {
                        radDownloadEOLFiles.Checked = true;
                        break;
                    }
                case 2:
                    {
                        radDownloadFileSelection.Checked = true;
                        break;
                    }
                case 3:
                    {
                        radDownloadFilesKw1.Checked = true;
                        break;
                    }
            }

        }// End TransferSettingsToControls.

        /// <summary>
        /// Implementation of method to handle page selection.
        /// </summary>
        public override void PageSelected()
        {
            Trace.LogEnter("SpeechAirDownloadPage", "PageSelected");
        }

        /// <summary>
        /// Overridden implementation GetSettingControlDescriptionList.
        /// </summary>
        /// <returns>Returns the generated SettingControlDescriptionList.</returns>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SpeechAirDownloadPage", "GetSettingControlDescriptionList");

            SettingControlDescriptionList settingControlDescriptionList = new SettingControlDescriptionList();

            // Enable Manual Download setting :
            var enableManualDescr = settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_ManualDownloadEnabled, radSpeechAirEnableManualDownload, true, false);

            // Enable Auto Download setting :
            var enableAutoDownloadDescr = settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_AutoDownloadEnabled, radSpeechAirEnableAutoDownload, true, true);
            // The manual and auto radio buttons express one choice, so the manual description is
            // tied to the auto one's lock data.
            enableAutoDownloadDescr.LockData.AddRelatedSettingControl(enableManualDescr);

            // Download File Filter type :
            SettingControlDescription downloadFilterTypeDescr = settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_DownloadFilterType, radDownloadAllFiles, false, true);
            // Only radDownloadAllFiles is registered for the filter setting, so the other filter
            // buttons are attached here to share its lock state. The value itself is moved by the
            // two Transfer methods.
            downloadFilterTypeDescr.LockData.AddLockRelatedControl(radDownloadEOLFiles, true);
            downloadFilterTypeDescr.LockData.AddLockRelatedControl(radDownloadFileSelection, true);
            downloadFilterTypeDescr.LockData.AddLockRelatedControl(radDownloadFilesKw1, true);
            // Clearing first lets this method run more than once without adding a second "Enabled"
            // binding, which Windows Forms rejects.
            txtDownloadFilesKw1.DataBindings.Clear();
            // The keyword box is editable only while the keyword radio button is checked.
            txtDownloadFilesKw1.DataBindings.Add("Enabled", radDownloadFilesKw1, "Checked");
            //Intialization of the keywords
            settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_DownloadFilterAuthorMatchValue, txtDownloadFilesKw1, true, true);

            // Download settings :
            settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_DeleteFilesAfterDownload, chkSpeechAirDeleteFilesAfterDownload, true, true);
            settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_DispDictPropDialogAfterDownload, chkSpeechAirDispDictDialogAfterDPMDownload, true, true);
            settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_EnforceTranPendingStateForDownloadedFiles, chkSpeechAirEnforceTranPendingStateForDPMDownloadedFiles, true, true);
            settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_BackupAfterDownload, chkSpeechAirCopyToBackupFolder, true, true);

            return settingControlDescriptionList;
        }

        private void radDownloadFilter_CheckedChanged(object sender, System.EventArgs e)
        {
            // All four filter buttons share this handler. A switch raises CheckedChanged on both
            // the old and the new button, so this runs twice per change.
            OnSettingsChanged();
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// The speech recognition view model of the panel: made when a recognition page is first shown,
    /// initialized behind the "initializing" dialog, and asked by it before profile changes.
    /// </summary>
    public partial class SettingsPanel
    {
        /// <summary>
        /// On the first recognition page (SR_*, DPM_SR_*, the recognition server) the view model is
        /// made, tied to the panel and initialized while the "initializing Dragon" dialog is shown;
        /// the adaptation schedules rest on it.
        /// </summary>
        private void InitSrControls(TreeNodeKeysEnum page)
        {
            string key = page.ToString();
            if (_srViewModel != null || !(key.StartsWith("SR_") || key.StartsWith("DPM_SR_") || page == TreeNodeKeysEnum.ENTERPRISE_SPEECH_RECOGNITION_SERVER_SETTINGS))
            {
                return;
            }
            Trace.LogEnter("SettingsPanel", "InitSrControls", "{0}", page);
            _srViewModel = new SrViewModel();
            _srViewModel.PreviewUseLocalProfiles += _srViewModel_PreviewUseLocalProfiles;
            _srViewModel.PreviewUseRoamingProfiles += _srViewModel_PreviewUseRoamingProfiles;
            _srViewModel.PreviewEnableQueueForEnterprise += _srViewModel_PreviewEnableQueueForEnterprise;
            _srViewModel.ErrorOccured += _srViewModel_ErrorOccured;
            _srViewModel.ShowSimpleRoamingWizard += _srViewModel_ShowSimpleRoamingWizard;
            _srViewModel.ShowDMPEEURoamingUserSelectionWindow += _srViewModel_ShowDMPEEURoamingUserSelectionWindow;
            _srViewModel.SettingChanged += OnSettingsChanged;
            _srViewModel.SelectUserFinished += _srViewModel_SelectUserFinished;
            _srViewModel.ValidateCustomDragonProfileFolderPath += _srViewModel_ValidateCustomDragonProfileFolderPath;
            _srViewModel.SaveDragonProfileSkipIntegrityCheckSetting += _srViewModel_SaveDragonProfileSkipIntegrityCheckSetting;
            _srViewModel.AfterDragonWrapperReset += _srViewModel_AfterDragonWrapperReset;

            using (_frmProgress = new FrmInitSREngine())
            {
                _frmProgress.LabelText = UICommonStrings.TEXT_INITIALIZING_DRAGON;
                _frmProgress.FormText = UICommonStrings.TEXT_INITIALIZING;
                _frmProgress.SecondPaint += InitializeSrViewModel;
                _frmProgress.ShowDialog(ParentForm);
            }
            _frmProgress = null;
            InitAdaptationScheduleVMs();
        }

        /// <summary>Local profiles may always be chosen.</summary>
        private void _srViewModel_PreviewUseLocalProfiles(object sender, CancelEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_PreviewUseLocalProfiles");
        }

        /// <summary>Roaming profiles need a roaming folder: without one the user is asked for it, and not choosing one keeps the local profiles.</summary>
        private void _srViewModel_PreviewUseRoamingProfiles(object sender, CancelEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_PreviewUseRoamingProfiles");
            if (string.IsNullOrEmpty(_srViewModel.RoamingPath))
            {
                e.Cancel = !ShowSimpleRoamingWizard();
            }
        }

        /// <summary>The enterprise queue may always be enabled; its folder is checked with the other folders.</summary>
        private void _srViewModel_PreviewEnableQueueForEnterprise(object sender, CancelEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_PreviewEnableQueueForEnterprise");
        }

        private void _srViewModel_ErrorOccured(string message)
        {
            Trace.LogEnter("SettingsPanel", "_srViewModel_ErrorOccured", "{0}", message);
            MessageBox.Show(FindForm(), message, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Asks for the folder of the roaming Dragon profiles; true when the user chose one, which the
        /// view model then keeps.
        /// </summary>
        private bool ShowSimpleRoamingWizard()
        {
            Trace.LogEnter("SettingsPanel", "ShowSimpleRoamingWizard");
            string path = BrowseForFolder(_srViewModel.RoamingPath, UICommonStrings.SR_TEXT_DRAGON_ROAMING);
            if (string.IsNullOrEmpty(path) || path == _srViewModel.RoamingPath)
            {
                return false;
            }
            _srViewModel.RoamingPath = path;
            return true;
        }
    }
}

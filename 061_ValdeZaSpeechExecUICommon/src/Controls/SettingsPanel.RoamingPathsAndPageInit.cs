/*
 * Checks the speech recognition roaming folder and queue path text boxes and marks problems with
 * error or warning icons. It also prepares per-page state when the settings tree changes page.
 * Both checks do nothing unless the SR view model reports speech recognition as enabled and
 * available. Each check clears its old marks before it may set a new one, so repeated calls do not
 * leave stale icons. A page change runs the SR setup first, then the speech live service setup,
 * and then tells the mapped tab page that it was selected.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Settings.UI;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Common.Constants;
using Infragistics.Shared;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using Application=System.Windows.Forms.Application;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public partial class SettingsPanel : TreeSettingsPanelBase, ValdeZa.SpeechExec.UICommon.Interfaces.ISettingsPanel, global::SpeechExec.Core.UI.WinForms.Interfaces.IToolTipProvider
    {
        #region methods

        /// <summary>
        /// if simple roaming is  used then check for roaming folder path is exists.
        /// it is important chk for non empty as the roaming folder path control is read only that means
        /// only the directory browser will be shown where it will be limited to our roaming folder. it would not
        /// contain invalid string.
        /// </summary>
        private void ValidateSrRoamingPath()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ValidateSrRoamingPath));
            if (!_srViewModel.IsSrEnabledAndAvailable)
            {
                return;
            }
            string path = txtSrRoamingFolderPath.Text;
            bool isIllegalEntryInRoaming = false;
            bool isRoamingInvalidDir = false;
            if (radSrIsSimpleRoamingUsed.Checked)
            {
                // An empty path, or one the wrapper does not accept as a roaming path, is an
                // error. A path that passes that check but is not an existing directory only gets
                // a warning, so the error case is tested first.
                if (string.IsNullOrEmpty(path) || !SingletonManager.DragonWrapper.IsRoamingPathExists(path))
                {
                    isIllegalEntryInRoaming = true;
                }
                else if (!System.IO.Directory.Exists(path))
                {
                    isRoamingInvalidDir = true;
                }
            }
            // Both providers are cleared first, so an old mark disappears once the path is fixed
            // or simple roaming is switched off. After that, at most one mark is set, and an error
            // wins over a warning.
            CommonErrorHelper.ClearErrorProvider(errProvider, txtSrRoamingFolderPath);
            CommonErrorHelper.ClearErrorProvider(warningProvider, txtSrRoamingFolderPath);
            if (isIllegalEntryInRoaming)
            {
                CommonErrorHelper.SetErrorProvider(errProvider, txtSrRoamingFolderPath, UICommonStrings.ERROR_ROAMING_DIR_IS_NOT_VALID,
                                                          ErrorIconAlignment.MiddleLeft, 5);
            }
            else if(isRoamingInvalidDir)
            {
                CommonErrorHelper.SetErrorProvider(warningProvider, txtSrRoamingFolderPath, UICommonStrings.WARNING_ROAMING_DIR_OFFLINE,
                                                          ErrorIconAlignment.MiddleLeft, 5);
            }
        }

        private void ValidateQueueForEnterprisePath()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ValidateQueueForEnterprisePath));
            if (!_srViewModel.IsSrEnabledAndAvailable)
            {
                return;
            }
            string path = txtSrQueuePath.Text;
            bool isIllegalEntryInQueuePath = false;
            // The path is only checked while the queue is enabled. With the box unchecked, even
            // invalid text leaves the flag false, and the clear below removes any earlier error.
            if (chkSrQueueEnabled.Checked && !DirectoryHelper.validateUNCPath(path))
            {
                isIllegalEntryInQueuePath = true;
            }
            CommonErrorHelper.ClearErrorProvider(errProvider, txtSrQueuePath);
            if (isIllegalEntryInQueuePath)
            {
                CommonErrorHelper.SetErrorProvider(errProvider, txtSrQueuePath, UICommonStrings.ERROR_DIR_OR_FILE_PATH_IS_INVALID,
                                                          ErrorIconAlignment.MiddleLeft, 5);
            }
        }
        /// <summary>
        /// Resets the panel data and the view model bindings; this is only done in admin mode.
        /// </summary>
        public override void ResetInAdminMode()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ResetInAdminMode));
            //reset only in admin mode
            if (!AdminMode)
            {
                return;
            }
            _srViewModel = null;
            base.ResetInAdminMode();

            // Each binding is disposed before the list is cleared, so none stay attached to
            // controls. The empty list can then collect new bindings.
            _vmControlSettingBindings.ForEach(binding => binding.Dispose());
            _vmControlSettingBindings.Clear();
        }

        #endregion
        
        #region eventHandler

        /// <summary>
        /// when the settings page is changing, this event calls corresponding user control's methods to init the user control
        /// </summary>
        /// <param name="page"></param>
        private void HandleSettingsPageChanged(TreeNodeKeysEnum page)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(HandleSettingsPageChanged), "page = {0}", page);
            // Both setup steps run before PageSelected, so a page's own selection logic sees any
            // view model its setup just created.
            InitSrControls(page);
            InitSpeechLiveServiceControls(page);

            // The lookup key is the enum member's name as a string. Pages without an entry get no
            // PageSelected call.
            if (_tabPagesMapping.ContainsKey(page.ToString()))
            {
                _tabPagesMapping[page.ToString()].PageSelected();
            }
        }

        private void InitSpeechLiveServiceControls(TreeNodeKeysEnum page)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(InitSpeechLiveServiceControls));
            try
            {
                // Only the dictation finish page and the encryption page trigger setup. Every
                // other page falls through the switch and changes nothing.
                switch (page)
                {
                    case TreeNodeKeysEnum.DICT_FINISH_DICTATION:
                    case TreeNodeKeysEnum.ENCRYPT_SETTINGS:
                        // The view model is built once and then reused. The enterprise flags and
                        // the combo selection are read only at creation, not on later visits to
                        // these pages.
                        if (_speechLiveServiceViewModel == null)
                        {
                            _speechLiveServiceViewModel = new SpeechLiveServiceViewModel();


                            // The three enterprise flags are read for the current user role. A
                            // failed cast or a missing item throws, and the catch below logs it.
                            _speechLiveServiceViewModel.IsSpeechLiveServiceEnabled =
                                ((BoolSettingItem) m_settObj.getItem(SettingIDs.Enterprise_IsSpeechServiceEnabled, UserRoleAsInt)).BoolValue;

                            _speechLiveServiceViewModel.IsTranscriptionServiceEnabled =
                                ((BoolSettingItem) m_settObj.getItem(SettingIDs.Enterprise_IsSpeechServiceTSEnabled, UserRoleAsInt)).BoolValue;

                            _speechLiveServiceViewModel.IsVoiceRecognitionEnabled =
                                ((BoolSettingItem) m_settObj.getItem(SettingIDs.Enterprise_IsSpeechServiceSREnabled, UserRoleAsInt)).BoolValue;

                            // The combo's current item is taken through an explicit cast. A null
                            // selection is stored as null.
                            _speechLiveServiceViewModel.SelectedDictFinishOption = (EnumValue) cmbSRDictFinishOptions.SelectedItem;

                            // Clearing first is needed because adding a second binding for the
                            // same Visible property throws an ArgumentException in WinForms.
                            picDictFinishSpeechLiveServiceOptionNoEncryptionWarning.DataBindings.Clear();
                            // With formatting off and update mode Never, the binding is one-way:
                            // the view model drives the icon's visibility, and the control never
                            // writes back.
                            picDictFinishSpeechLiveServiceOptionNoEncryptionWarning.DataBindings.Add(
                                "Visible",
                                _speechLiveServiceViewModel,
                                nameof(_speechLiveServiceViewModel.IsTSOrSRDictFinishOptionSelectedAndSettingsAreEnabledForBoth),
                                false, DataSourceUpdateMode.Never);

                            picDictFinishSpeechLiveServiceOptionWarningNotAvailable.DataBindings.Clear();
                            picDictFinishSpeechLiveServiceOptionWarningNotAvailable.DataBindings.Add(
                                "Visible",
                                _speechLiveServiceViewModel,
                                nameof(_speechLiveServiceViewModel.IsTSOrSRDictFinishOptionSelectedButSettingsAreNotEnabled),
                                false, DataSourceUpdateMode.Never);

                            picDictFinishTranscriptionServiceOptionEncryptionWarning.DataBindings.Clear();
                            picDictFinishTranscriptionServiceOptionEncryptionWarning.DataBindings.Add(
                                "Visible",
                                _speechLiveServiceViewModel,
                                nameof(_speechLiveServiceViewModel.IsTranscriptionServiceDictFinishOptionSelectedAndSpeechLiveServiceAndTranscriptionServiceEnabled),
                                false, DataSourceUpdateMode.Never);

                            picDictFinishVoiceRecognitionOptionEncryptionWarning.DataBindings.Clear();
                            picDictFinishVoiceRecognitionOptionEncryptionWarning.DataBindings.Add(
                                "Visible",
                                _speechLiveServiceViewModel,
                                nameof(_speechLiveServiceViewModel.IsVoiceRecognitionDictFinishOptionSelectedAndSpeechLiveServiceAndVoiceRecognitionEnabled),
                                false, DataSourceUpdateMode.Never);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the page change goes on to
                // PageSelected.
                Trace.LogError(ex);
            }
        }
        #endregion
    }
}

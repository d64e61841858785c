/*
 * Event handlers and helpers for one part of a settings panel whose pages are nodes of a tree.
 * Browse and editor buttons open a modal dialog, prefill it from a text box or control and write
 * the result back only when the dialog confirms. Other handlers do no work of their own and raise
 * panel events such as the back-end connection test, page change, Dragon user change, device reset
 * and DPM synchronization for whoever subscribes. The Dragon speech recognition handlers share
 * `_srViewModel` and `_isSrUITrackingTurnedOn`, and mark controls through `errProvider` and
 * `warningProvider`. `tree_BeforeActivate` shows or hides related recognition pages according to
 * the current recognition type whenever a node is about to be activated.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls
{
    using System;
    using RecognitionType = ValdeZa.SpeechExec.Recognition.RecognitionType;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security.Principal;
    using System.Windows.Forms;
    using ObjectFactory = Core.ObjectFactory;
    using Core.Threading;
    using Core.Threading.Exceptions;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTree;
    using global::SpeechExec.Core.UI.WinForms.Dialogs;
    using global::SpeechExec.Core.UI.WinForms.Interfaces;
    using Resources;
    using UICommon.Forms.Recognition;
    using Common.Constants;
    using Common.Filtering;
    using Common.Resources;
    using Common.Utility;
    using Filtering;
    using UICommon.Filtering;
    using Forms;
    using Interfaces;

    using global::SpeechExec.Core.UI.WinForms.Reload.Events;

    using Controls.Treenodes;
    using global::SpeechExec.Recognition.Common.Enums;

    using ValdeZa.SpeechExec.Recognition.Dragon;
    using ValdeZa.SpeechExec.Recognition.Helpers;

    using SpExecApplicationInfo = global::SpExec.Common.Environment.ApplicationInfo;
    using Role = global::SpExec.Common.Environment.Role;

    /// <summary>
    /// Panel shows settings in a tree.
    /// </summary>
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        #region Event handlers
        /// <summary>
        /// Handles the Click event of the btnTestBackEndServerConnection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnTestBackEndServerConnection_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnTestBackEndServerConnection_Click");
            // The event is raised only when something subscribes. The address is trimmed and the
            // port value is cast to int before being passed on.
            if (TestBackEndConnectionClick != null)
            {
                TestBackEndConnectionClick(txtEntServerAddress.Text.Trim(), (int)nupdEntServerPort.Value);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnNotifyCriteriaModify control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnNotifyCriteriaModify_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnNotifyCriteriaModify_Click");
            // The serialized filter lives in a hidden Base64 text box. An empty box opens the
            // designer with no filter. If the decoded object is not a GridFilter, `as` gives null
            // and the designer also starts empty.
            GridFilter gridFilter = null;
            if (txtNotifCriteriaBase64.Text != string.Empty)
            {
                gridFilter = Base64Helper.FromBase64(txtNotifCriteriaBase64.Text) as GridFilter;
            }

            // An empty column list is passed to the constructor, and the selectable columns are
            // then taken from `filterListPanel` before the dialog is shown.
            using (FrmFilterDesigner criteriaEditor = new FrmFilterDesigner(new List<string>(), gridFilter, true))
            {
                criteriaEditor.Text = UICommonStrings.FORM_TITLE_CRITERIA_EDITOR;
                criteriaEditor.SelectableColumns = filterListPanel.SelectableColumns;
                if (criteriaEditor.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    gridFilter = criteriaEditor.Filter;

                    // An OK result with a null filter leaves both text boxes unchanged, so the
                    // earlier criteria stay in effect.
                    if (gridFilter != null)
                    {
                        // The localized display text and the Base64 copy are written together, so
                        // the visible criteria always match the serialized filter that is stored.
                        txtNotifyCriteria.Text = GridFilterStringFactory.createGridFilterLocalizedDisplayedString(gridFilter, filterListPanel.SelectableColumns);
                        txtNotifCriteriaBase64.Text = Base64Helper.ToBase64(gridFilter);
                    }
                }
            }
        }

        /// <summary>
        /// called on the variableEditor' VariableChanged event.
        /// </summary>
        /// <param name="sender">the object from where event is sent.</param>
        /// <param name="e"><see cref="EventArgs"/> instance containing the event data.</param>
        private void variableEditor_VariablesChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "variableEditor_VariablesChanged");
            // In any other working style the edited variables stay in the editor and are not
            // pushed into `DirectoryHelper.FolderVariables`.
            if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                // If we are modifying the folder variables through the System Administrator settings panel,
                // we have to update the application's folder variables (otherwise, the Application settings panel
                // will not recognize these new variables).
                DirectoryHelper.FolderVariables = variableEditor.VariableList.ToArray();
            }
        }

        private void lnkSrEnableSrDuringDPMDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "lnkSrEnableSrDuringDPMDownload_LinkClicked");
            // The link only navigates: it selects the DPM speech recognition settings page so the
            // user can change the related option there.
            selectTreeNode(TreeNodeKeysEnum.DPM_SR_SETTINGS);
        }

        /// <summary>
        /// Handles the checkedChanged event of the chkSrEnabledAfterDpmDownload control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void chkSrEnabledAfterDpmDownload_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "chkSrEnabledAfterDpmDownload_Click");
            // The warning appears only when the box ends up checked; unchecking is silent. The
            // Author role gets one text, and every other role gets the transcriber variant.
            if (chkSrEnabledAfterDpmDownload.Checked)
            {
                MessageBox.Show((SpExecApplicationInfo.I.Role == Role.Author) ? UICommonStrings.WARNING_SR_AFTER_DPM_DOWNLOAD_ENABLED : UICommonStrings.WARNING_SR_AFTER_DPM_DOWNLOAD_ENABLED_TRANS, CommonStrings.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Despite its name, this handler is attached to the Click event of
        /// `chkSrAllowToShutDownDragon` in `SettingsPanel_Load`, not to a CheckedChanged event.
        /// </summary>
        private void chkAllowToShutDown_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "chkAllowToShutDown_CheckedChanged");
            // The warning shows only when shutting Dragon down has just been allowed, not when it
            // is turned off.
            if (chkSrAllowToShutDownDragon.Checked)
            {
                MessageBox.Show(UICommonStrings.WARNING_SR_DRAGON_WILL_BE_TURN_OFF, CommonStrings.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnWaitingListPath_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnWaitingListPath_Click");
            using (FrmPathBrowser pathBrowser = new FrmPathBrowser())
            {
                // The browser opens at the current path. The text box changes only on OK, so
                // cancelling keeps the old value.
                pathBrowser.FullPath = txtWaitingListPath.Text;
                if (pathBrowser.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    txtWaitingListPath.Text = pathBrowser.FullPath;
                }
            }
        }

        private void OnSettingsPageChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "OnSettingsPageChanged");
            // Failures here are only logged at debug level. A selected node that is not a
            // SettingsTreeNode, or a key that is not a TreeNodeKeysEnum name, makes the cast or
            // `Enum.Parse` throw, and then no event is raised.
            try
            {
                SettingsTreeNode selectedNode = (SettingsTreeNode)tree.SelectedNode;
                var key = selectedNode?.Key;

                // With no selected node the key is null, so nothing is parsed and
                // SettingsPageChange is not raised.
                if (!string.IsNullOrWhiteSpace(key))
                {
                    TreeNodeKeysEnum treeNodeKeyEnum = (TreeNodeKeysEnum)Enum.Parse(typeof(TreeNodeKeysEnum), key);
                    SettingsPageChange?.Invoke(treeNodeKeyEnum);
                }
            }
            catch (Exception ex)
            {
                Trace.LogDebug(ex);
            }
        }

        private void OnSrDragonUserNameChange(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "OnSrDragonUserNameChange");
            if (SrDragonUserChange != null)
            {
                // When nothing is selected, subscribers receive an empty string rather than null,
                // so they always get a string.
                if (cmbSrDragonUserName.SelectedItem == null)
                {
                    SrDragonUserChange("");
                }
                else
                {
                    SrDragonUserChange(cmbSrDragonUserName.SelectedItem.ToString());
                }
            }
        }

        private void lnkDPMSrRecordingFormat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "lnkDPMSrRecordingFormat_LinkClicked");
            // The link jumps to the DPM device configuration page and focuses the advanced
            // configuration button, where the recording format is set.
            selectTreeNode(TreeNodeKeysEnum.DPM_DEVICE_CONFIG);
            btnDPMAdvDevConf.Select();
        }

        /// <summary>
        /// Handles the Click event of the btnArchiveBrowseForExternalDocumentFolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnArchiveBrowseForExternalDocumentFolder_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnArchiveBrowseForExternalDocumentFolder_Click");
            String path = BrowseForFolder(txtArchiveExternalDocumentFolderPath.Text);
            // A null or empty result from `BrowseForFolder`, such as after a cancel, leaves the
            // current folder text unchanged.
            if (!String.IsNullOrEmpty(path))
            {
                txtArchiveExternalDocumentFolderPath.Text = path;
            }
        }

        /// <summary>
        /// Handles the Load event of the SettingsPanel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SettingsPanel_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "SettingsPanel_Load");
            // The shutdown warning handler is hooked up here, when the panel loads, rather than
            // with the other control events.
            chkSrAllowToShutDownDragon.Click += chkAllowToShutDown_CheckedChanged;
        }
        /// <summary>
        /// Shows a warning dialog about Dragon AA and restoring the settings if required.
        /// It shouldn't be visible on the Transcriber side, because Dragon won't work on that client.
        /// </summary>
        private void ShowDragonAAWarningIfRequired()
        {
            Trace.LogEnter("SettingsPanel", "ShowDragonAAWarningIfRequired");
            // The warning needs three things before it appears: a view model with speech
            // recognition enabled, Dragon UI tracking still on for the entry assembly, and the
            // user not having opted out. Failing any of these returns silently.
            if (_srViewModel == null || _srViewModel.IsSrEnabled == false)
            {
                // Dragon should not be activated
                return;
            }

            // The entry assembly's file name without extension, together with Dragon's major
            // version, identifies whose UI tracking setting is checked.
            if (DragonUITrackingManager.IsUITrackingTurnedOnForAssembly(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location), (int)SingletonManager.DragonEnvironment.DragonMajorVersion) == false)
            {
                // Dragon UI Tracking is already turned off
                return;
            }

            if (_srViewModel.IsShowDragonAAWarning == false)
            {
                // The user does not want to see the message
                return;
            }

            using (FrmAdvancedMessageBox messageBox = new FrmAdvancedMessageBox())
            {
                // YES and NO are the button indexes passed to `SetButtonOptions`. `ShowDialog`
                // returns the index of the chosen button, and that value is compared with YES
                // below.
                const int YES = 0;
                const int NO = 1;

                messageBox.Title = UICommonStrings.TITLE_SR_DRAGON_AA;
                messageBox.Message = UICommonStrings.TEXT_SR_DRAGON_AA;
                messageBox.Icon = SystemIcons.Question;
                messageBox.SetButtonOptions(YES, UICommonStrings.TEXT_SR_DRAGON_AA_TURN_OFF, UICommonStrings.TEXT_SR_DRAGON_AA_TURN_OFF_DESC, YES);
                messageBox.SetButtonOptions(NO, UICommonStrings.TEXT_SR_DRAGON_AA_KEEP_SETT, UICommonStrings.TEXT_SR_DRAGON_AA_KEEP_SETT_DESC, NO);
                messageBox.DoNotShowCheckBoxText = UICommonStrings.TEXT_DO_NOT_SHOW_AGAIN;
                messageBox.IsCancelable = true;

                // To turn off AA Admin privileges needed (if the user starts Speech Exec as a member of Users/Power Users group, Dragon AA cannot be turned off)
                messageBox.NeedAdminPrivileges = (new WindowsPrincipal(WindowsIdentity.GetCurrent())).IsInRole(WindowsBuiltInRole.Administrator) == false;

                // The "turn off" option is preselected, so confirming the dialog straight away
                // chooses to turn off Dragon UI tracking.
                messageBox.SelectButton(YES);
                // Only the YES button changes Dragon's UI tracking and refreshes the related
                // controls. NO and cancel go on to the setting update below.
                if (messageBox.ShowDialog() == YES)
                {
                    // user clicked on YES
                    ModifyDragonsUITracking();
                    UpdateSrUITrackingControls();
                }

                // Don't show this message again
                _srViewModel.IsShowDragonAAWarning = !messageBox.DoNotShowAgain;
                // The flag is also written to the SR_ShowDragonAAWarning setting, so the choice is
                // kept beyond the view model.
                setSettingFromValue(_srViewModel.IsShowDragonAAWarning, SettingIDs.SR_ShowDragonAAWarning);
            }
        }

        private void chkPREnablePushToTalk_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "chkPREnablePushToTalk_CheckedChanged");
            // Push-to-talk and record standby exclude each other. Enabling push-to-talk clears
            // standby, while disabling it leaves standby as it is.
            if (chkPREnablePushToTalk.Checked)
            {
                chkPREnableRecordStandby.Checked = false;
            }
        }

        private void btnDPMResetDevice_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDPMResetDevice_Click");
            // The reset is raised as an event only when something subscribes; the panel does not
            // touch the device itself.
            if (DPMDeviceReset != null)
            {
                DPMDeviceReset();
            }
        }

        private void btnSrTrainProfile_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrTrainProfile_Click");
            // Trains the profile for the selected online dictation speaker.
            // `btnSrTrainProfileExternal_Click` uses the same helper for the offline speaker.
            ShowDragonTraining(_srViewModel.SelectedDragonSpeaker);
        }

        private void ShowDragonTraining(DictationSource source)
        {
            Trace.LogEnter("SettingsPanel", "ShowDragonTraining");
            // Nothing happens unless a Dragon user, a topic and the given source are all set. The
            // profile combines user and topic names, the source's id, the offline speaker's id and
            // the current profile path, and it is handed to `OnDragonTrainProfileClick`.
            if (_srViewModel.SelectedDragonUser != null && _srViewModel.SelectedDragonTopic != null && source != null)
            {
                DragonProfile dragonProfile = new DragonProfile(_srViewModel.SelectedDragonUser.Name,
                    _srViewModel.SelectedDragonTopic.Name,
                    source.DictationSourceId,
                    _srViewModel.SelectedDragonOfflineSpeaker.DictationSourceId,
                    _srViewModel.CurrentProfilePath);
                OnDragonTrainProfileClick(dragonProfile);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSrBrowseRoamingFolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void btnSrBrowseRoamingFolder_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrBrowseRoamingFolder_Click");
            try
            {
                // The EU DMPE4 Dragon product uses a user selection window and refreshes the user
                // list afterwards. Every other product uses the simple roaming wizard and
                // refreshes the roaming settings. In both cases the refresh happens only when the
                // dialog returns true.
                if (SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU)
                {
                    if (ShowDMPEEURoamingUserSelectionWindow())
                    {
                        _srViewModel.UpdateUserList();
                    }
                }
                else
                {
                    if (ShowSimpleRoamingWizard())
                    {
                        _srViewModel.UpdateRoamingSettings();
                    }
                }
            }
            finally
            {
                // The roaming path is validated again even if a dialog throws. There is no catch
                // here, so the exception still propagates after validation.
                ValidateSrRoamingPath();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSrBrowseCustomDragonProfileFolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void btnSrBrowseCustomDragonProfileFolder_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrBrowseCustomDragonProfileFolder_Click");

            try
            {
                // The folder dialog starts at the current custom path, or at Dragon's default
                // speaker directory when the box is blank.
                FolderSelectDialog customDragonProfileFolderPathBrowser = FolderDialogHelper.getFolderBrowserdialog(GetStartingDirectoryForCustomDragonProfileFolderPath());

                if (customDragonProfileFolderPathBrowser.ShowDialog(this))
                {
                    string selectedPath = customDragonProfileFolderPathBrowser.SelectedPath;

                    // A null selection is stored as an empty string, and validation then sets the
                    // error icon if custom paths are enabled.
                    txtSrCustomDragonProfileFolderPath.Text = selectedPath ?? "";
                    // Validation only sets or clears the icons on the text box. The cache clear
                    // and user list refresh below run whatever the result.
                    ValidateCustomDragonProfileFolderPath();
                    // Clear the cached profile list before doing a user update
                    SingletonManager.DragonProfileManager.ClearProfileCache();
                    _srViewModel.UpdateUserList();
                }
            }
            catch (Exception ex)
            {
                // Any failure while choosing or applying the folder is logged and not shown to the
                // user.
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Checks the custom profile folder only while custom paths are enabled; otherwise it
        /// clears both icons and returns true. A blank path sets the error provider and returns
        /// false without touching the warning provider. A path that `directoryExistsWithTimeout`
        /// cannot confirm sets the warning provider and returns false. For example, with custom
        /// paths enabled, the path "   " gives an error and false, while a missing folder clears
        /// the error, sets the warning and gives false.
        /// </summary>
        private bool ValidateCustomDragonProfileFolderPath()
        {
            Trace.LogEnter("SettingsPanel", "ValidateCustomDragonProfileFolderPath");
            string customProfilePath = txtSrCustomDragonProfileFolderPath.Text;
            if (_srViewModel.IsCustomDragonProfilePathEnabled && string.IsNullOrWhiteSpace(customProfilePath))
            {
                Trace.Log($"CustomDragonProfileFolderPath is null or empty!");
                CommonErrorHelper.SetErrorProvider(errProvider, txtSrCustomDragonProfileFolderPath, UICommonStrings.ERROR_SR_CUSTOM_DRAGON_PROFILE_FOLDER_PATH_IS_INVALID);
                return false;
            }
            else
            {
                CommonErrorHelper.ClearErrorProvider(errProvider, txtSrCustomDragonProfileFolderPath);
            }
            
            if (_srViewModel.IsCustomDragonProfilePathEnabled && DirectoryHelper.directoryExistsWithTimeout(customProfilePath) == false)
            {
                Trace.Log($"CustomDragonProfileFolderPath does not exist!");
                CommonErrorHelper.SetErrorProvider(warningProvider, txtSrCustomDragonProfileFolderPath, UICommonStrings.WARNING_SR_CUSTOM_DRAGON_PROFILE_FOLDER_PATH_IS_NOT_AVAILABLE);
                return false;
            }
            else
            {
                CommonErrorHelper.ClearErrorProvider(warningProvider, txtSrCustomDragonProfileFolderPath);
            }
            return true;
        }

        

        /// <summary>
        /// Returns the text box value when it is not blank, else the engine's default speaker
        /// directory. Any exception, for example from the Dragon wrapper, is logged and gives an
        /// empty string.
        /// </summary>
        private string GetStartingDirectoryForCustomDragonProfileFolderPath()
        {
            Trace.LogEnter("SettingsPanel", "GetStartingDirectoryForCustomDragonProfileFolderPath");
            try
            {
                var customDragonProfileFolderPathTextBoxValue = txtSrCustomDragonProfileFolderPath.Text;
                if (string.IsNullOrWhiteSpace(customDragonProfileFolderPathTextBoxValue) == false)
                {
                    return customDragonProfileFolderPathTextBoxValue;
                }

                return SingletonManager.DragonWrapper.DefaultSpeakerDirectoryFromEngine;
            }
            catch (System.Exception ex)
            {
                Trace.LogError(ex);
                return string.Empty;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Before a speech recognition page is activated, related pages are shown or hidden
        /// according to `DragonEnvironment.RecognitionType`. Node keys are the enum member names,
        /// which is why they are built with `ToString`. For example, with type Online, activating
        /// SR_EXTERNAL hides the recognition system and troubleshooting pages. With any other type
        /// it marks both to be shown, and that cancels the original activation.
        /// </summary>
        private void tree_BeforeActivate(object sender, CancelableNodeEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "tree_BeforeActivate");

            if (e.TreeNode != null)
            {
                SettingsPanel.TreeNodeKeysEnum n = TreeNodeKeysEnum.SR_RECOGNITION_SYSTEM;
                string srRecognitionSystemSysSettingsKey = n.ToString();
                n = SettingsPanel.TreeNodeKeysEnum.SR_EXTERNAL;
                string srExternalSysSettingsKey = n.ToString();
                n = SettingsPanel.TreeNodeKeysEnum.SR_OFFLINE;
                string srOfflineSettingsKey = n.ToString();
                n = SettingsPanel.TreeNodeKeysEnum.SR_TROUBLESHOOTING;
                string srTroubleshootingKey = n.ToString();
                n = SettingsPanel.TreeNodeKeysEnum.DPM_SR_SETTINGS;
                string dpmSrSettingsKey = n.ToString();
                n = SettingsPanel.TreeNodeKeysEnum.DPM_SR_OFFLINE;
                string dpmSrOfflineKey = n.ToString();
                n = SettingsPanel.TreeNodeKeysEnum.DPM_SR_EXTERNAL;
                string dpmSrExternalKey = n.ToString();

                List<UltraTreeNode> nodesToMakeVisible = new List<UltraTreeNode>();
                List<UltraTreeNode> nodesToMakeInvisible = new List<UltraTreeNode>();

                // Pairing one: the external SR page against the recognition system and
                // troubleshooting pages.
                if (e.TreeNode.Key == srExternalSysSettingsKey)
                {
                    if (SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Online)
                    {
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(srRecognitionSystemSysSettingsKey));
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(srTroubleshootingKey));
                    }
                    else
                    {
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(srRecognitionSystemSysSettingsKey));
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(srTroubleshootingKey));
                    }
                }
                else if (e.TreeNode.Key == srRecognitionSystemSysSettingsKey ||
                         e.TreeNode.Key == srTroubleshootingKey)
                {
                    if (SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Online ||
                        SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Hybrid)
                    {
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(srExternalSysSettingsKey));
                    }
                    else
                    {
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(srExternalSysSettingsKey));
                    }
                }

                // Pairing two: the offline SR page against the recognition system and
                // troubleshooting pages. Here Hybrid, not Online, hides them. Activating the
                // system or troubleshooting page can add to both lists, because this check and the
                // first pairing are independent.
                if (e.TreeNode.Key == srOfflineSettingsKey)
                {
                    if (SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Hybrid)
                    {
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(srRecognitionSystemSysSettingsKey));
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(srTroubleshootingKey));
                    }
                    else
                    {
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(srRecognitionSystemSysSettingsKey));
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(srTroubleshootingKey));
                    }
                }
                else if (e.TreeNode.Key == srRecognitionSystemSysSettingsKey ||
                         e.TreeNode.Key == srTroubleshootingKey)
                {
                    if (SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Online ||
                        SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Online)
                    {
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(srOfflineSettingsKey));
                    }
                    else
                    {
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(srOfflineSettingsKey));
                    }
                }

                // Pairings three and four repeat the scheme for the DPM pages. The DPM SR settings
                // page is paired once with the DPM offline page and once with the DPM external
                // page.
                if (e.TreeNode.Key == dpmSrOfflineKey)
                {
                    if (SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Hybrid)
                    {
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(dpmSrSettingsKey));
                    }
                    else
                    {
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(dpmSrSettingsKey));
                    }
                }
                else if (e.TreeNode.Key == dpmSrSettingsKey)
                {
                    if (SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Online ||
                        SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Online)
                    {
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(dpmSrOfflineKey));
                    }
                    else
                    {
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(dpmSrOfflineKey));
                    }
                }

                if (e.TreeNode.Key == dpmSrExternalKey)
                {
                    if (SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Online)
                    {
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(dpmSrSettingsKey));
                    }
                    else
                    {
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(dpmSrSettingsKey));
                    }
                }
                else if (e.TreeNode.Key == dpmSrSettingsKey)
                {
                    if (SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Online ||
                        SingletonManager.DragonEnvironment.RecognitionType == RecognitionType.Hybrid)
                    {
                        nodesToMakeInvisible.AddIfNotNull(tree.GetNodeByKey(dpmSrExternalKey));
                    }
                    else
                    {
                        nodesToMakeVisible.AddIfNotNull(tree.GetNodeByKey(dpmSrExternalKey));
                    }
                }

                // If anything has to be shown, the user's activation is cancelled. The nodes are
                // made visible and their indexes refreshed, and then the first node in the show
                // list becomes active instead of the node that was clicked. For example,
                // SR_EXTERNAL with a non-Online type activates the recognition system page.
                if (nodesToMakeVisible.Any())
                {
                    // If we are making visible list now, first we need to make visible any node along the parent chain
                    // including rootnode. Then go ahead with the activating
                    e.Cancel = true;
                    foreach (var uTreeNode in nodesToMakeVisible)
                    {
                        uTreeNode.Visible = true;
                    }
                    // Refresh visible indexes
                    tree.PerformAction(UltraTreeAction.RefreshVisibleIndexes, false, false);

                    tree.ActiveNode = nodesToMakeVisible[0];
                    tree.PerformAction(UltraTreeAction.RefreshVisibleIndexes, false, false);
                }

                // Hiding runs after any showing and whether or not the activation was cancelled.
                foreach (var uTreeNode in nodesToMakeInvisible)
                {
                    uTreeNode.Visible = false;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnChooseRecordingColor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnChooseRecordingColor_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnChooseRecordingColor_Click");
            // The dialog starts from the button's current background color, and the button itself
            // stores the chosen color.
            using (FrmColorDialog dialog = new FrmColorDialog(UICommonStrings.TitleChangeRecordingBackgroundColor))
            {
                dialog.Color = btnChooseRecordingColor.BackColor;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    btnChooseRecordingColor.BackColor = dialog.Color;
                    // Changing BackColor in code is reported explicitly, so the chosen color is
                    // treated as a changed setting like the other edited values.
                    OnSettingsChanged(btnChooseRecordingColor, EventArgs.Empty);
                }
            }
        }

        private void btnModifyDragonsUITracking_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnModifyDragonsUITracking_Click");
            ModifyDragonsUITracking();
        }

        /// <summary>
        /// Modifies the Dragons UI tracking.
        /// </summary>
        private void ModifyDragonsUITracking()
        {
            Trace.LogEnter("SettingsPanel", "ModifyDragonsUITracking");
            // An exit code of 0 means success. A cancelled elevation prompt is also counted as 0,
            // so it shows no error, while any other exception is mapped to int.MinValue.
            int exitCode = 0;
            try
            {
                // The wait cursor and the disabled button stop repeated clicks while the elevated
                // tool runs; both are restored in finally.
                Cursor.Current = Cursors.WaitCursor;
                btnModifyDragonsUITracking.Enabled = false;

                string currentLocation = Assembly.GetEntryAssembly().Location;
                // The switch flips the cached state: tracking on sends TurnOff, off sends TurnOn.
                // The arguments are the switch and the entry assembly's file name without
                // extension, and the tool is started in the entry assembly's folder.
                string commandLineSwitch = _isSrUITrackingTurnedOn ? "TurnOffDragonUITracking" : "TurnOnDragonUITracking";
                exitCode = ObjectFactory.GetInstance<ProcessHelper>().StartElevated("SpeechExecConfigurationTool.exe", Path.GetDirectoryName(currentLocation)
                                                                                , string.Format("{0} {1}", commandLineSwitch, Path.GetFileNameWithoutExtension(currentLocation))
                                                                                , 5000);

                // The cached flag is compared with the real state read after the tool finished. A
                // difference means the toggle took effect, and only then is the offline engine
                // unprepared.
                if (_isSrUITrackingTurnedOn != DragonUITrackingManager.IsUITrackingTurnedOnForAssembly(Path.GetFileNameWithoutExtension(currentLocation), (int)SingletonManager.DragonEnvironment.DragonMajorVersion))
                {
                    // We need to unprepare the offline recognition engine to let the Primary Server / Transcriber restart the online/dictation 
                    // recognition engine and in that way load the new setting.
                    // Running scenario:
                    // 1) PrimaryServer started offline recognition (because of configuration) and Dragon UI Tracking is turned off (that's why the executor was able to start)
                    // 2) User (with admin privileges) turns on Dragon AA
                    // 3) Online recognition engine is loaded, but Speech Exec does not realize this, because UI Tracking is still TurnOff
                    // 4) User sets Dragon AA to the required setting (On or Off), and exits Dragon.exe
                    // 5) UI Tracking is TurnedOn
                    // 6) Speech Exec recognizes that Dragon UI Tracking is turned on, so it wants to load Online/Dictation recognition
                    // 7) But online engine is already loaded, that's why Speech Exec must unload it first, and in that way let the Primary Server / Transcriber
                    //    reload the appropriate engine and Dragon should work as expected.
                            
                    SingletonManager.DragonWrapper.UnprepareOfflineRecognition();
                }
            }
            catch (UserCanceledElevationException)
            {
                exitCode = 0;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                exitCode = int.MinValue;
            }
            finally
            {
                // Any non-zero exit code from the tool, or an exception, puts the error icon
                // beside the button and shows a message box. A zero result clears the icon.
                if (exitCode == 0)
                {
                    errProvider.SetError(btnModifyDragonsUITracking, string.Empty);
                }
                else
                {
                    errProvider.SetError(btnModifyDragonsUITracking, UICommonStrings.ERROR_MESSAGE_COULD_NOT_CHANGE_DRAGONS_UI_TRACKING);
                    errProvider.SetIconAlignment(btnModifyDragonsUITracking, ErrorIconAlignment.MiddleRight);
                    errProvider.SetIconPadding(btnModifyDragonsUITracking, 10);
                    MessageBox.Show(UICommonStrings.ERROR_MESSAGE_COULD_NOT_CHANGE_DRAGONS_UI_TRACKING,
                                    global::SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }

                Cursor.Current = Cursors.Default;
                btnModifyDragonsUITracking.Enabled = true;
                // This runs in every path, so the UI tracking controls always reflect the state
                // after the attempt.
                UpdateSrUITrackingControls();
            }
        }

        /// <summary>
        /// Raises the promote local user event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnSrPromoteLocalUser_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrPromoteLocalUser_Click");
            // The export dialog starts from the view model's roaming path. The user list is
            // refreshed after it closes, whatever the result.
            using (FrmDragonProfileExport dragonProfileExport = new FrmDragonProfileExport())
            {
                dragonProfileExport.RoamingPath = _srViewModel.RoamingPath;
                dragonProfileExport.ShowDialog(this.ParentForm);
                _srViewModel.UpdateUserList();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDpmSRSynchronize control.
        /// </summary>
        /// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDpmSRSynchronize_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDpmSRSynchronize_Click");
            // Synchronization is raised only with a subscriber and a selected profile. The
            // selected item is cast to DragonUser, and only its name is passed on.
            if (SynchronizeDpm != null)
            {
                if (cmbDpmSRAvailableProfiles.SelectedItem != null)
                {
                    SynchronizeDpm(this, new StringEventArg(((DragonUser)cmbDpmSRAvailableProfiles.SelectedItem).Name));
                }
            }
        }

        private void btnSRFinishRecordingExportPathBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSRFinishRecordingExportPathBrowse_Click");
            // Same pattern as the other browse buttons: an empty result from the folder browser
            // keeps the existing export path.
            String path = BrowseForFolder(txtSRFinishRecordingExportPath.Text);
            if (!String.IsNullOrEmpty(path))
            {
                txtSRFinishRecordingExportPath.Text = path;
            }
        }

        private void btnSRFinishCorrectionExportPathBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSRFinishCorrectionExportPathBrowse_Click");
            // A cancelled or empty browse leaves the correction export path untouched.
            String path = BrowseForFolder(txtSRFinishCorrectionExportPath.Text);
            if (!String.IsNullOrEmpty(path))
            {
                txtSRFinishCorrectionExportPath.Text = path;
            }
        }

        private void btnSrTrainProfileExternal_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrTrainProfileExternal_Click");
            // An offline speaker backed by wave files is trained through the internal training
            // path. Any other offline speaker goes through `ShowDragonTraining` with the offline
            // speaker as its source.
            if (_srViewModel.SelectedDragonOfflineSpeaker.IsWaveFilesSource)
            {
                ShowInternalTraining();
            }
            else
            {
                ShowDragonTraining(_srViewModel.SelectedDragonOfflineSpeaker);
            }
        }
        #endregion
    }
}

/*
 * Raises settings-related events to host handlers and validates the panel's paths, folder names
 * and schedules before the settings are used. Each event helper checks for an attached handler,
 * builds the event arguments and invokes it. The dictation-property editors also let the handler
 * return new text for the text box. The validators return a result or list of failures, and most
 * also select the tree node and focus the control of each failure they find. When several checks
 * fail, a later selection replaces an earlier one, so the last failing page stays on screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Controls.SystemVariables;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.ViewModel;

using SpeechExec.Core.UI.WinForms.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public partial class SettingsPanel 
        : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        #region Public Methods

        #region User Events

        private void OnEditCreateFinishedSubfolderPropertiesIDs(UltraTextEditor idTextBox)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(OnEditCreateFinishedSubfolderPropertiesIDs));

            if (EditCreateFinishedSubfolderPropertiesIDs != null)
            {
                // The handler receives the current text box content. It can write a new ID string
                // into DictPropIDs or set Cancel; with no handler attached the text box is left
                // untouched.
                RequestDictationPropertiesEventArgs e = new RequestDictationPropertiesEventArgs(idTextBox.Text);
                EditCreateFinishedSubfolderPropertiesIDs(e);
                // The text is replaced only when the handler did not cancel, so cancelling keeps
                // whatever the user had typed.
                if (!e.Cancel)
                {
                    idTextBox.Text = e.DictPropIDs;
                }
            }
        }

        private void OnEditAutoReusedDictationPropertiesIDs(UltraTextEditor idTextBox)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(OnEditAutoReusedDictationPropertiesIDs));

            if (EditAutoReusedDictationPropertiesIDs != null)
            {
                // Same round trip as the finished-subfolder editor: the current IDs go out in the
                // event arguments and the returned DictPropIDs come back unless Cancel is set.
                RequestDictationPropertiesEventArgs e = new RequestDictationPropertiesEventArgs(idTextBox.Text);
                EditAutoReusedDictationPropertiesIDs(e);
                if (!e.Cancel)
                {
                    idTextBox.Text = e.DictPropIDs;
                }
            }
        }
        //
        //			OnEditPlayRecUserLabels
        //
        private void OnEditPlayRecUserLabels(UltraTextEditor idTextBox)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(OnEditPlayRecUserLabels));

            // Reuses RequestDictationPropertiesEventArgs for user labels, so the handler writes
            // the edited labels into DictPropIDs like the property-ID editors.
            if (EditPlayRecUserLabels != null)
            {
                RequestDictationPropertiesEventArgs e = new RequestDictationPropertiesEventArgs(idTextBox.Text);
                EditPlayRecUserLabels(e);
                if (!e.Cancel)
                {
                    idTextBox.Text = e.DictPropIDs;
                }
            }
        }

        /// <summary>
        /// Wraps the configuration type in event arguments and routes it through the virtual
        /// OnDPMRelatedConfiguration, so a derived panel overriding that method sees every DPM
        /// request.
        /// </summary>
        private void fireDPMRelatedConfigurationEvent(DPMRelatedConfigurationTypeEnum configType)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(fireDPMRelatedConfigurationEvent));

            OnDPMRelatedConfiguration(new DPMRelatedConfigurationEventArgs(configType));
        }

        protected virtual void OnDPMRelatedConfiguration(DPMRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(OnDPMRelatedConfiguration));

            // The null check means raising the event with no subscriber does nothing instead of
            // throwing NullReferenceException.
            if (DPMRelatedConfiguration != null)
            {
                DPMRelatedConfiguration(e);
            }
        }

        /// <summary>
        /// Unlike the DPM and SpeechMike paths there is no fire helper here, so callers build
        /// SpeechAirRelatedConfigurationEventArgs themselves.
        /// </summary>
        protected virtual void OnSpeechAirRelatedConfiguration(SpeechAirRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(OnSpeechAirRelatedConfiguration));

            if (SpeechAirRelatedConfiguration != null)
            {
                SpeechAirRelatedConfiguration(e);
            }
        }

        private int OnGetLanguageSettingsForPSAM()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(OnGetLanguageSettingsForPSAM));

            // Returns the handler's value. With no handler attached the result is 0, which callers
            // cannot tell apart from a handler that returned 0.
            if (GetLanguageSettingsForPSAM != null)
            {
                return GetLanguageSettingsForPSAM();
            }
            return 0;
        }

        protected void OnSpeechOneRelatedConfiguration(SpeechOneRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(OnSpeechOneRelatedConfiguration));

            // The null-conditional Invoke behaves like the explicit null checks in the sibling
            // methods, but this method is not virtual, so derived panels cannot override it.
            SpeechOneRelatedConfiguration?.Invoke(e);
        }

        private void fireSpeechMikeRelatedConfigurationEvent(SpeechMikeRelatedConfigurationTypeEnum configType)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(fireSpeechMikeRelatedConfigurationEvent));

            // Same pattern as the DPM helper: the enum value is wrapped and passed through the
            // virtual raiser.
            OnSpeechMikeRelatedConfiguration(new SpeechMikeRelatedConfigurationEventArgs(configType));
        }

        protected virtual void OnSpeechMikeRelatedConfiguration(SpeechMikeRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(OnSpeechMikeRelatedConfiguration));

            if (SpeechMikeRelatedConfiguration != null)
            {
                SpeechMikeRelatedConfiguration(e);
            }
        }
        #endregion

        public virtual ArrayList validateFolderSettings()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(validateFolderSettings));

            // Reads folders from the settings object for the current user role rather than from
            // the folder controls, and changes no UI. An empty or null folder array yields an
            // empty list.
            FolderItem[] folders = m_settObj.getFolderItems(UserRoleAsInt);
            ArrayList al = new ArrayList();

            if ((folders != null) && (folders.Length > 0))
            {
                foreach (FolderItem folder in folders)
                {
                    // An empty path is flagged without calling the helper. Other paths are checked
                    // against the variable editor's list, so paths built from system variables are
                    // accepted when those variables are known.
                    if (folder.Path == "" ||
                        !DirectoryHelper.validateUNCPath(folder.Path, variableEditor.VariableList.ToArray()))
                    {
                        // Each failure is a two-element string array holding display name then
                        // path; callers must cast ArrayList entries accordingly.
                        al.Add(new[] { folder.DisplayName, folder.Path });
                    }
                }
            }
            return al;
        }

        public bool ValidateAdaptationSchedules()
        {
            // Vocabulary extension is checked before acoustic adaptation and the method returns on
            // the first failure, so the acoustic schedule is only examined once the vocabulary
            // schedule passes. A null view model counts as valid.
            if (_vocabularyExtensionScheduleVM != null && _vocabularyExtensionScheduleVM.IsEnabledAndNoDaySelected)
            {
                selectTreeNode(TreeNodeKeysEnum.SR_DRAGON_ADAPTATION);
                // Focus moves to the day list of the schedule that failed, letting the user pick a
                // day directly.
                chklbSRVocExtScheduleDays.Focus();
                return false;
            }
            else if (_acousticAdaptationScheduleVM != null && _acousticAdaptationScheduleVM.IsEnabledAndNoDaySelected)
            {
                selectTreeNode(TreeNodeKeysEnum.SR_DRAGON_ADAPTATION);
                chklbSRAcousticAdaptScheduleDays.Focus();
                return false;
            }
            return true;
        }

        public KeyValuePair<string, string>[] ValidateNotTransferredFolderSettings()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ValidateNotTransferredFolderSettings));

            // Takes the folders from the folder controls, unlike validateFolderSettings, which
            // reads them from m_settObj.
            FolderItem[] folders = GetFoldersFromFolderControls();
            List<KeyValuePair<string, string>> _invalidFolderSettings = new List<KeyValuePair<string, string>>();

            if ((folders != null) && (folders.Length > 0))
            {
                foreach (FolderItem folder in folders)
                {
                    if (folder.Path == "" ||
                        !DirectoryHelper.validateUNCPath(folder.Path, variableEditor.VariableList.ToArray()))
                    {
                        // DPM and virtual folders are never reported from the folder list even
                        // with a bad path. The DPM path is checked separately below, and only when
                        // it is assigned manually.
                        if ((folder.Type != FolderType.DPM_FOLDER) && (folder.Type != FolderType.VIRTUAL_FOLDER))
                        {
                            // Each invalid folder is selected in the list and on the tree, so with
                            // several bad folders the last one ends up selected.
                            panFolderList.SelectFolder(folder);
                            selectTreeNode(TreeNodeKeysEnum.WL_FOLDERS);
                            // The value holds the raw path, a line break, then the resolved path
                            // in parentheses, so the message shows both the typed form and what it
                            // expands to.
                            _invalidFolderSettings.Add(
                                new KeyValuePair<string, string>(
                                    folder.DisplayName,
                                    folder.Path + Environment.NewLine + "(" + DirectoryHelper.resolvePath(folder.Path) + ")"));
                        }
                    }
                }
            }

            // The manual DPM path is checked only when the manual radio button is on, and it is
            // reported under FolderType.DPM_FOLDER.Text.
            if (radDPMAssignPathManual.Checked)
            {
                if (txtDPMManuallyAssignedPath.Text == "" ||
                    !DirectoryHelper.validateUNCPath(txtDPMManuallyAssignedPath.Text, variableEditor.VariableList.ToArray()))
                {
                    selectTreeNode(TreeNodeKeysEnum.DPM_PATH);
                    _invalidFolderSettings.Add(
                        new KeyValuePair<string, string>(FolderType.DPM_FOLDER.Text, txtDPMManuallyAssignedPath.Text));
                    txtDPMManuallyAssignedPath.Focus();
                }
            }

            // Applies only outside the Dictate and Transcribe app types, with notifications not
            // disabled and sound notification enabled. validateUNCPath is called here without the
            // variable list, unlike the folder checks above.
            if (!IsDictateAppType &&
                !IsTranscribeAppType &&
                !radNotifDisabled.Checked &&
                chkNotifSoundNotificationEnabled.Checked)
            {
                if (txtNotifSoundNotificationFileSpec.Text == "" ||
                    !DirectoryHelper.validateUNCPath(txtNotifSoundNotificationFileSpec.Text))

                {
                    selectTreeNode(TreeNodeKeysEnum.WL_NOTIFICATION);
                    _invalidFolderSettings.Add(
                        new KeyValuePair<string, string>(
                            StringHelper.RemoveAndCharactersFromString(chkNotifSoundNotificationEnabled.Text),
                            txtNotifSoundNotificationFileSpec.Text));
                    txtNotifSoundNotificationFileSpec.Focus();
                }
            }

            // The carousel image folder is checked only for non-author roles. The label text has
            // colons removed before it is used as the entry name.
            if (!IsDictateAppType &&
                !IsTranscribeAppType &&
                !IsAuthor &&
                (_carouselSettingsVM != null) &&
                _carouselSettingsVM.IsImagesFolderInvalid)
            {
                selectTreeNode(TreeNodeKeysEnum.WL_VISIBILITY);
                _invalidFolderSettings.Add(
                    new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(lblCarouselUserImages.Text.Replace(":", "")),
                        txtWLCarouselImagesFolder.Text));
                txtWLCarouselImagesFolder.Focus();
            }

            // The waiting-list path is checked only in Enterprise with the waiting list enabled.
            // An empty path fails before the UNC helper is called.
            if (Common.SystemSettings.AppType.I.IsEnterprise && chkWaitingListEnabled.Checked)
            {
                if (txtWaitingListPath.Text == "" ||
                    !DirectoryHelper.validateUNCPath(txtWaitingListPath.Text))
                {
                    selectTreeNode(TreeNodeKeysEnum.ENTERPRISE_WAITING_LIST);
                    _invalidFolderSettings.Add(
                        new KeyValuePair<string, string>(
                            StringHelper.RemoveAndCharactersFromString(chkWaitingListEnabled.Text),
                            txtWaitingListPath.Text));
                    txtWaitingListPath.Focus();
                }
            }

            // Requires template usage to be enabled on the rules view model and the error flag at
            // index 1 of the template list's HasError to be set. The reported value comes from the
            // template list view model, not from a text box.
            if (!IsDictateAppType &&
                !IsTranscribeAppType &&
                (_rulesTemplatesViewModel != null) &&
                _rulesTemplatesViewModel.IsTemplateUsageEnabled &&
                templateList.ViewModel.HasError[1])
            {
                selectTreeNode(TreeNodeKeysEnum.RULES_TEMPLATES);
                _invalidFolderSettings.Add(
                    new KeyValuePair<string, string>(
                        UICommonStrings.TEXT_DEFAULT_TEMPLATE_PATH,
                        templateList.ViewModel.DefaultTemplateFilePath));
                templateList.SetFocusToDefaultTemplateFilePath();
            }

            // The recording export path is checked only for authors outside Dictate.
            // IsUIInitialized prevents an unopened speech-recognition page from being flagged.
            if (IsAuthor &&
                !IsDictateAppType &&
                (_srViewModel != null) &&
                _srViewModel.IsUIInitialized &&
                _srViewModel.IsExportToFileOptionSelectedAndExportPathIsInvalid)
            {
                selectTreeNode(TreeNodeKeysEnum.SR_RECORDING_SETTINGS);
                _invalidFolderSettings.Add(
                    new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(lblSRFinishRecordingExportPath.Text),
                        _srViewModel.OnlineDictFinishExportPath));
                txtSRFinishRecordingExportPath.Focus();
            }

            // The correction export path is checked only for the Pro app type, again only after
            // the speech-recognition UI has been initialized.
            if (IsProAppType &&
                (_srViewModel != null) &&
                _srViewModel.IsUIInitialized &&
                _srViewModel.IsCorrectionExportToFileOptionSelectedAndExportPathIsInvalid)
            {
                selectTreeNode(TreeNodeKeysEnum.SR_CORRECTION_SETTINGS);
                _invalidFolderSettings.Add(
                    new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(lblSRFinishCorrectionExportPath.Text),
                        _srViewModel.CorrectionFinishExportPath));
                txtSRFinishCorrectionExportPath.Focus();
            }

            // The Enterprise recognition queue path applies to non-authors, and only while the
            // queue is enabled.
            if (!IsAuthor &&
                Common.SystemSettings.AppType.I.IsEnterprise &&
                (_srViewModel != null) &&
                _srViewModel.IsUIInitialized &&
                _srViewModel.IsQueueForEnterpriseEnabled &&
                !_srViewModel.IsQueueForEnterprisePathValid)
            {
                selectTreeNode(TreeNodeKeysEnum.SR_DRAGON_OFFLINE_REC);
                _invalidFolderSettings.Add(
                    new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(chkSrQueueEnabled.Text),
                        _srViewModel.QueueForEnterprisePath));
                txtSrQueuePath.Focus();
            }

            if (Common.SystemSettings.AppType.I.IsEnterprise && chkWlEnableCustomLogPath.Checked)
            {
                // No separate empty-string test here; whether an empty log path passes depends
                // entirely on validateUNCPath.
                if (!DirectoryHelper.validateUNCPath(txtWLCustomLogFolderPath.Text))
                {
                    selectTreeNode(TreeNodeKeysEnum.WL_ADVANCED);
                    _invalidFolderSettings.Add(
                        new KeyValuePair<string, string>(
                            StringHelper.RemoveAndCharactersFromString(chkWlEnableCustomLogPath.Text),
                            txtWLCustomLogFolderPath.Text));
                    txtWLCustomLogFolderPath.Focus();
                }
            }

            if (Common.SystemSettings.AppType.I.IsEnterprise &&
                _interoperabilitySettingsVM != null &&
                _interoperabilitySettingsVM.IsDataExchangeEnabledAndPathIsInvalid)
            {
                selectTreeNode(TreeNodeKeysEnum.ENTERPRISE_INTEROPERABILITY);
                _invalidFolderSettings.Add(
                    new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(chkEnableDataExchangeFileCreation.Text),
                        txtDataExchangeFileCreationPath.Text));
                txtDataExchangeFileCreationPath.Focus();
            }

            if (Common.SystemSettings.AppType.I.IsEnterprise &&
                _extensibilitySettingsVM != null &&
                _extensibilitySettingsVM.IsExtensionEnabledAndPathIsInvalid)
            {
                selectTreeNode(TreeNodeKeysEnum.ENTERPRISE_PLUGINS);
                _invalidFolderSettings.Add(
                    new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(chkExtensionEnabled.Text),
                        txtExtensionPath.Text));
                txtExtensionPath.Focus();
            }

            // Validates a service URL rather than a path, with no app-type condition. Any result
            // other than Valid, including every failure kind, adds an entry.
            if (chkEntAutoImportDictPropsFromSEEDB.Checked
                && (DirectoryHelper.ValidateServiceUrl(txtEntMasterDataServiceAddress.Text) != ServiceUrlValidationResult.Valid))
            {
                selectTreeNode(TreeNodeKeysEnum.ENTERPRISE_INTEROPERABILITY);
                _invalidFolderSettings.Add(
                    new KeyValuePair<string, string>(
                        StringHelper.RemoveAndCharactersFromString(chkEntAutoImportDictPropsFromSEEDB.Text),
                        txtEntMasterDataServiceAddress.Text));
                txtEntMasterDataServiceAddress.Focus();
            }

            // The archive document folder check neither selects a tree node nor sets focus; it
            // only adds an entry labelled with the group box text.
            if (IsProAppType && chkArchiveCopyAttachedDocumentsToFolder.Checked)
            {
                string externalAttachedDocumentFolderPath = txtArchiveExternalDocumentFolderPath.Text;
                if (externalAttachedDocumentFolderPath.Length == 0 ||
                    !DirectoryHelper.validateUNCPath(externalAttachedDocumentFolderPath))
                {
                    _invalidFolderSettings.Add(
                        new KeyValuePair<string, string>(
                            StringHelper.RemoveAndCharactersFromString(grbWLArchiveSettings.Text),
                            externalAttachedDocumentFolderPath));
                }
            }            
            // Each external page reports its own invalid folders. A null result is skipped, and
            // the page's node is selected only when it returned at least one entry.
            _tabPagesMapping.ForEach(kvp =>
            {
                var errorSettings = kvp.Value.ValidateFolderSettings();
                if (errorSettings != null)
                {
                    _invalidFolderSettings.AddRange(errorSettings);
                    if (errorSettings.Count() > 0)
                    {
                        selectTreeNode(kvp.Key);
                    }
                }
                return;
            });
            
            // An empty array means every check passed. Entries appear in the order the checks run,
            // with external pages last.
            return _invalidFolderSettings.ToArray();
        }

        public bool ValidateExternalPageSettings()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ValidateExternalPageSettings));

            // Pages are checked in the dictionary's enumeration order, and the first failing page
            // stops the loop and becomes the selected node.
            foreach (KeyValuePair<string, SettingsPanelPageBase> kvp in _tabPagesMapping)
            {
                if (!kvp.Value.ValidateSettings())
                {
                    selectTreeNode(kvp.Key);
                    return false;
                }
            }

            return true;
        }

        public bool ValidateFolderNames()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(ValidateFolderNames));

            // Uses the folder controls, matching ValidateNotTransferredFolderSettings, so names
            // typed into the list are what get checked.
            FolderItem[] folders = GetFoldersFromFolderControls();

            if ((folders != null) && (folders.Length > 0))
            {
                foreach (FolderItem folder in folders)
                {
                    // Null, empty and whitespace-only names all fail. The first such folder is
                    // selected in the list and the method returns at once.
                    if (string.IsNullOrWhiteSpace(folder.DisplayName))
                    {
                        panFolderList.SelectFolder(folder);
                        selectTreeNode(TreeNodeKeysEnum.WL_FOLDERS);
                        return false;
                    }
                }
            }

            return true;
        }

        public virtual void selectTreeNode(TreeNodeKeysEnum nodeKey)
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(selectTreeNode));

            // The base method looks nodes up by string key, so each TreeNodeKeysEnum member name
            // must match the key of its tree node.
            base.selectTreeNode(nodeKey.ToString());
        }

        public void resetAdminDefaultableControls()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(resetAdminDefaultableControls));

            //reset SSHR UI defaults
            resetAdminDefaultableSettings();
            // Cleared between the settings reset and setAdminDefaultableControls, so that call
            // starts from an empty m_hshVMSettIdControlAssignments rather than the previous
            // assignments.
            m_hshVMSettIdControlAssignments.Clear();
            setAdminDefaultableControls();
        }

        #endregion Public Methods
    }
}

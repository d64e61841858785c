/*
 * Handles the settings panel's events for speech-recognition profile work, worklist cache
 * maintenance, folder browsing, extension checks and enterprise server addresses. DPM source
 * creation and training go through _srViewModel and modal forms. Creating a Dragon profile
 * disables its button and subscribes DragonWrapper_DialogClosed, which later re-enables the
 * button, unsubscribes and reloads the user list behind a progress form. Cache refresh opens an
 * FrmProgress whose SecondPaint starts a BackgroundWorker running StartCacheMaintenance; that
 * method collects folders with EnumerateFolders, clears, refreshes and saves the worklist cache,
 * and closes the dialog through Invoke. The link-label handlers jump to other pages of the
 * settings tree through selectTreeNode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.EventHandling;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.Recognition;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using SpExec.Common.Profiles;
using SpExec.Core.UI.Resources;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.Common.Interfaces;
using Strings = SpExec.Core.UI.Resources.Strings;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// option dialog
    /// </summary>
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        #region Methods

        #region Methods for Manually Speech Recognition

        /// <summary>
        /// Refuses to start when the topic language is unsupported or DPM is disconnected, showing
        /// an error in either case. Otherwise it builds a DragonProfile from the selected user,
        /// topic, online and offline speaker source IDs and roaming path, then opens the modal
        /// training intro with it. btnSrCreateDpmSource_Click calls it when the user chooses to
        /// train now.
        /// </summary>
        private void ShowInternalTraining()
        {
            Trace.LogEnter("SettingsPanel", "ShowInternalTraining");

            // The language check comes before the DPM check, so its message is shown even when no
            // device is connected.
            if (!_srViewModel.IsTopicLanguageSupportedForInternalTraining)
            {
                MessageBox.Show(FindForm(), UICommonStrings.ERROR_INTERNAL_TRAINING_NOT_SUPPORTED_FOR_YOUR_LANGUAGE,
                                Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (IsDpmConnected)
            {
                // Local profiles pass an empty roaming path; only roaming-profile use passes
                // RoamingPath.
                var dragonProfile = new DragonProfile(
                                                _srViewModel.SelectedDragonUser.Name, _srViewModel.SelectedDragonTopic.Name,
                                                _srViewModel.SelectedDragonSpeaker.DictationSourceId, _srViewModel.SelectedDragonOfflineSpeaker.DictationSourceId,
                                                _srViewModel.IsLocalProfilesUsed ? string.Empty : _srViewModel.RoamingPath);

                // The using block disposes the form after ShowDialog returns, because closing a
                // modal form does not dispose it.
                using (var frm = new FrmDpmDragonTrainingIntro(new SrInternalSourceTrainingVM(DpmConnectionStatus, dragonProfile, WorklistFunctionality)))
                {
                    frm.ShowDialog(ParentForm);
                }
            }
            else
            {
                MessageBox.Show(FindForm(), UICommonStrings.ERROR_TRAINING_OFFLINE_SOURCE_DPM_NOT_CONNECTED, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Raised first by btnSrCreateDpmSource_Click with an EventArg&lt;bool&gt;. A subscriber
        /// that sets Value to true takes over the action, and the panel's own source creation is
        /// skipped.
        /// </summary>
        public event EventHandler CreateSourceForDpm;

        /// <summary>
        /// Gets called when CreateSourceForDpm button gets clicked
        /// </summary>
        private void btnSrCreateDpmSource_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrCreateDpmSource_Click");

            // Try to send event to see if a subscriber might want to handle this
            var args = new Core.EventHandling.EventArg<bool>();
            // With no subscriber, or when no subscriber sets Value, the panel creates the
            // wave-files source itself.
            if (CreateSourceForDpm != null)
            {
                CreateSourceForDpm.Invoke(sender, args);

                if (args.Value) { return; } // Action handled by subscriber, return now
            }
            // Read before the try block so that both catch blocks can put the user name into their
            // error text.
            var selectedUserName = _srViewModel.SelectedDragonUser.Name;
            // The saved cursor is restored in finally, so a failure during creation still removes
            // the wait cursor.
            var tempCursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Both calls use the same user name, so the source created here is the one added
                // to that user's offline speakers.
                _srViewModel.CreateWaveFilesDictationSource(selectedUserName);
                _srViewModel.AddWaveFilesSourceToOfflineSpeakers(selectedUserName);

                // Trigger refresh of combobox items
                cmbSrDragonOfflineSpeaker.Update();

                // Button 0 returns btnClickTrainingNow and is preselected; button 1 returns
                // btnClickTrainingLater. Only the "now" result starts ShowInternalTraining.
                // Choosing later or cancelling just closes the box.
                using (var frmMessageBox = new FrmAdvancedMessageBox())
                {
                    frmMessageBox.Title = UICommonStrings.SR_TRAIN_DRAGON_PROFILE_DIALOG_TITLE;
                    frmMessageBox.Message = UICommonStrings.SR_TRAIN_DRAGON_PROFILE_DIALOG_QUESTION;
                    frmMessageBox.Icon = SystemIcons.Question;
                    frmMessageBox.IsCancelable = true;
                    frmMessageBox.NeedAdminPrivileges = false;

                    frmMessageBox.SetButtonOptions(0, UICommonStrings.TEXT_TRAIN_PROFILE_NOW, UICommonStrings.TEXT_TRAIN_PROFILE_NOW_DESCRIPTION, ButtonPressed.btnClickTrainingNow);
                    frmMessageBox.SetButtonOptions(1, UICommonStrings.TEXT_TRAIN_PROFILE_LATER, UICommonStrings.TEXT_TRAIN_PROFILE_LATER_DESCRIPTION, ButtonPressed.btnClickTrainingLater);
                    frmMessageBox.SelectButton(0);

                    // Ask the user if he quickly wants to train it, if so start the training
                    if (frmMessageBox.ShowDialog(ParentForm) == ButtonPressed.btnClickTrainingNow)
                    {
                        ShowInternalTraining();
                    }
                }
            }
            catch (SpeechExecLocalizedException ex)
            {
                // A localized exception brings its own LocalizedMessage, which is appended after a
                // blank line under the generic create-source error.
                Trace.LogError(ex);
                string errorMssage = string.Format(UICommonStrings.ERROR_SR_CREATE_SOURCE_FOR_DPM, selectedUserName) + Environment.NewLine + Environment.NewLine + ex.LocalizedMessage;
                MessageBox.Show(this, errorMssage, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception ex)
            {
                // Any other exception gets the fixed text for an inaccessible, corrupted or
                // permission-denied profile, because no localized message is available.
                Trace.LogError(ex);
                string errorMssage = string.Format(UICommonStrings.ERROR_SR_CREATE_SOURCE_FOR_DPM, selectedUserName) + Environment.NewLine + Environment.NewLine +
                                                                                                    RecognitionErrorStrings.ERROR_DRAGON_PROFILE_NOT_ACCESSBLE_CORRUPTED_OR_NO_PERMISSION;
                MessageBox.Show(this, errorMssage, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = tempCursor;
            }
        }

        #endregion

        /// <summary>
        /// Call the access to the proxy settings to UseDefaultProxySettings
        /// </summary>
        private void btnUpdUseDefaultProxySettings_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnUpdUseDefaultProxySettings_Click");
            // Delegates entirely to the proxy view model; the panel itself changes nothing here.
            _proxySettingsVM.UseDefaultProxySettings();
        }

        /// <summary>
        /// Prevent cut of long names in comboboxes on dropdown
        /// </summary>
        private void DragonProfileComboBox_DropDown(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "DragonProfileComboBox_DropDown");
            // One handler serves several combo boxes. The sender decides which item type each
            // entry is cast to before its Name is read.
            var senderComboBox = sender as ComboBox;
            // Do not error if list is empty
            if (senderComboBox.Items != null && senderComboBox.Items.Count > 0)
            {
                // The panel's Graphics is used for measuring, with the combo box's own font, so
                // the widths match the text as drawn in the list.
                var ChartGraphics = CreateGraphics();

                // Set the highest width as initial value
                float Width = senderComboBox.Width;
                // For a combo box not named below, StringSize stays zero, so its drop-down keeps
                // the control's width.
                SizeF StringSize = new SizeF(0, 0);

                // Go through every item in the list
                try
                {
                    // The width starts at the control width and only grows. For example, a
                    // 150-pixel box with names measuring 120 and 210 gets DropDownWidth 210, while
                    // names of 90 only leave it at 150.
                    foreach (var el in senderComboBox.Items)
                    {
                        // Get the width of the string currently in question
                        if (senderComboBox == cmbSrDragonSpeaker || senderComboBox == cmbSrDragonOfflineSpeaker)
                        {
                            StringSize = ChartGraphics.MeasureString((el as DictationSource).Name, senderComboBox.Font);
                        }
                        else if (senderComboBox == cmbSrDragonUserName || senderComboBox == cmbDpmSRAvailableProfiles)
                        {
                            StringSize = ChartGraphics.MeasureString((el as DragonUser).Name, senderComboBox.Font);
                        }
                        else if (senderComboBox == cmbSrDragonTopic)
                        {
                            StringSize = ChartGraphics.MeasureString((el as DragonTopic).Name, senderComboBox.Font);
                        }

                        // Change the width where the string is wider than the control
                        if (StringSize.Width > Width) Width = StringSize.Width;
                    }
                }
                catch (Exception exception)
                {
                    // A failed cast or a null name stops the loop at that item. The widest size
                    // found so far is still applied below.
                    Trace.LogError(exception);
                }
                // Update the width if something changed.
                senderComboBox.DropDownWidth = (int)Width;
            }
        }

        /// <summary>
        /// When the warning flag is on, an information box is shown first. Checking its checkbox
        /// clears the flag in the view model and stores it under SR_ShowCreateDragonProfileWarning,
        /// so the box is not shown again. Creation itself is handed to the Dragon wrapper, and
        /// DragonWrapper_DialogClosed finishes the job.
        /// </summary>
        private void btnSRCreateDragonProfile_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSRCreateDragonProfile_Click");

            if (_srViewModel.IsDisplayingWarningBeforeCreateDragonProfile)
            {
                using (var frCreateProfileMessage = new FrmMessageWithDisableChk())
                {
                    frCreateProfileMessage.Icon = SystemIcons.Information;
                    frCreateProfileMessage.Text = UICommonStrings.TITLE_CREATING_DRAGON_PROFILE;
                    frCreateProfileMessage.Message = UICommonStrings.MESSAGE_BEFORE_CREATING_DRAGON_PROFILE;
                    frCreateProfileMessage.MessageBoxButtons = MessageBoxButtons.OK;

                    frCreateProfileMessage.ShowDialog(FindForm());

                    if (frCreateProfileMessage.CheckBoxChecked)
                    {
                        _srViewModel.IsDisplayingWarningBeforeCreateDragonProfile = false;
                        setSettingFromValue(_srViewModel.IsDisplayingWarningBeforeCreateDragonProfile, SettingIDs.SR_ShowCreateDragonProfileWarning);
                    }
                }
            }

            // The button stays disabled until DialogClosed reports RecognitionState.None, so a
            // second creation cannot start while the first is still in progress.
            btnSRCreateDragonProfile.Enabled = false;
            // A handler is added on every click and removed by the handler itself once it sees
            // None, so a finished creation leaves no handler behind.
            SingletonManager.DragonWrapper.DialogClosed += DragonWrapper_DialogClosed;
            SingletonManager.DragonWrapper.CreateDragonProfile(FindForm() as SpExec.Core.UI.IWindow);
        }

        private void DragonWrapper_DialogClosed(global::SpeechExec.Recognition.Common.Enums.RecognitionState state)
        {
            Trace.LogEnter("SettingsPanel", "DragonWrapper_DialogClosed");
            // Any other state is ignored and the subscription stays, so the handler keeps waiting
            // for None.
            if (state == global::SpeechExec.Recognition.Common.Enums.RecognitionState.None)
            {
                btnSRCreateDragonProfile.Enabled = true;
                try
                {
                    // Unsubscribing here makes the refresh below run once per finished creation.
                    SingletonManager.DragonWrapper.DialogClosed -= DragonWrapper_DialogClosed;
                }
                catch { }
                using (var frmProgress = new FrmInitSREngine())
                {
                    var dialog = FindForm();
                    frmProgress.FormText = dialog.Text;
                    frmProgress.LabelText = UICommonStrings.MESSAGE_UPDATEING_DRAGON_PROFILES;
                    // The work runs on SecondPaint, so the progress form is already visible. The
                    // profile cache is cleared before UpdateUserList so the list is read again
                    // rather than served from the cache. The finally block closes the form even if
                    // the refresh throws, which ends ShowDialog.
                    frmProgress.SecondPaint += (s, e) =>
                                               {
                                                   try
                                                   {
                                                       SingletonManager.DragonProfileManager.ClearProfileCache();
                                                       _srViewModel.UpdateUserList();
                                                   }
                                                   finally
                                                   {
                                                       frmProgress.Close();
                                                   }
                                               };
                    frmProgress.ShowDialog(dialog);
                }
            }
        }

        /// <summary>
        /// workflow settings - browse for carousel images folder
        /// </summary>
        private void btnWLBrowseCarouselImages_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnWLBrowseCarouselImages_Click");

            // BrowseForFolder opens at the current text. An empty result leaves the text
            // unchanged.
            string selectedPath = BrowseForFolder(txtWLCarouselImagesFolder.Text);
            if (!string.IsNullOrEmpty(selectedPath))
            {
                txtWLCarouselImagesFolder.Text = selectedPath;
            }
        }

        private void btnSrQueueForEnterpriseBrowsePath_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrQueueForEnterpriseBrowsePath_Click");

            string selectedPath = BrowseForFolder(txtSrQueuePath.Text);
            if (!string.IsNullOrEmpty(selectedPath))
            {
                txtSrQueuePath.Text = selectedPath;
                // Only a path picked in the dialog is validated here; text typed directly is not
                // checked by this handler.
                ValidateQueueForEnterprisePath();
            }
        }

        private void lnklblSrCorrectionTransAppLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "lnklblSrCorrectionTransAppLink_LinkClicked");
            // Opens the transcription page of the tree and puts focus on its first
            // external-application group.
            selectTreeNode(TreeNodeKeysEnum.DICT_OPEN_TRANSCRIPTION);
            grpBehExtApp1.Focus();
        }

        /// <summary>
        /// Carries out all steps necessary to completely refresh the selected caches.
        /// </summary>
        private void btnWLRefreshCache_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnWLRefreshCache_Click");

            // Maintenance is refused while worklist folders are still loading, because it clears
            // and rebuilds the same cache those loads use.
            if (!WorklistFunctionality.IsAllFolderLoaded)
            {
                MessageBox.Show(
                                ParentForm,
                                UICommonStrings.MESSAGE_CACHE_MAINTENANCE_NOT_POSSIBLE_WHILE_FOLDERS_ARE_LOADING,
                                UICommonStrings.TEXT_CACHE_MAINTENANCE_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

            using (var frm = new FrmProgress())
            {
                frm.HelpID = 134;
                frm.Text = UICommonStrings.TEXT_CACHE_MAINTENANCE_TITLE;
                frm.IsProgressVisible = true;
                frm.IsCancelVisible = true;
                // The worker starts on SecondPaint, so the dialog is already on screen. The form
                // is passed as the worker argument so that StartCacheMaintenance can update and
                // close it. The finished message appears only when args.Cancelled is false, that
                // is, when DoWork did not set Cancel.
                frm.SecondPaint += (se, ea) =>
                {
                    var worker = new BackgroundWorker();
                    worker.DoWork += StartCacheMaintenance;
                    worker.RunWorkerCompleted += (s, args) =>
                    {
                        if (!args.Cancelled)
                        {
                            MessageBox.Show(
                                            ParentForm,
                                            UICommonStrings.TEXT_CACHE_MAINTENANCE_FINISHED,
                                            UICommonStrings.TEXT_CACHE_MAINTENANCE_FINISHED_TITLE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        }
                    };
                    worker.RunWorkerAsync(frm);
                };
                // ShowDialog blocks until StartCacheMaintenance closes the form or the user closes
                // it; the worker may keep running after the dialog is gone.
                frm.ShowDialog(ParentForm);
            }
        }

        /// <summary>
        /// Enumerates the sub folders of the passed folder.
        /// </summary>
        /// <param name="folder">Root folder for enumeration.</param>
        /// <param name="includeSubfolder">True if enumeration should be recursive.</param>
        /// <returns>String array of folders.</returns>
        private string[] EnumerateFolders(string folder, bool includeSubfolder)
        {
            Trace.LogEnter("SettingsPanel", "EnumerateFolders");
            // Returns the folder itself first, then every reachable subfolder depth-first when
            // includeSubfolder is true. For example, root R holding A, with A holding B, yields R,
            // R\A, R\A\B. A null or empty folder yields an empty array. A folder whose subfolders
            // cannot be listed contributes only itself, because the exception is swallowed.
            var result = new List<string>();
            if (!string.IsNullOrEmpty(folder))
            {
                result.Add(folder);
                if (includeSubfolder)
                {
                    try
                    {
                        foreach (var dir in Directory.GetDirectories(folder))
                        {
                            result.AddRange(EnumerateFolders(dir, includeSubfolder));
                        }
                    }
                    catch { }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Starts the cache maintenance. Will be called by the operations dialog after pressing the corresponding button.
        /// </summary>
        /// <param name="sender">Object calling this method.</param>
        /// <param name="args">Additional arguments.</param>
        private void StartCacheMaintenance(object sender, DoWorkEventArgs args)
        {
            Trace.LogEnter("SettingsPanel", "StartCacheMaintenance");

            // The argument is the FrmProgress passed to RunWorkerAsync. With any other argument
            // the method does nothing.
            FrmProgress frm = args.Argument as FrmProgress;
            if (frm != null)
            {
                // The cancel button sets args.Cancel. Both loops below check it before each step,
                // and RunWorkerCompleted then reports Cancelled, which skips the finished message.
                // After a cancel, the cache is still cleared and saved.
                frm.CancelButtonClicked += (s, e) =>
                {
                    frm.ProgressText = UICommonStrings.TEXT_CANCELING;
                    args.Cancel = true;
                };

                FolderItem[] configFolders = panFolderList.Folders;
                var row = new List<string>();
                foreach (FolderItem folder in configFolders)
                {
                    if (args.Cancel)
                        break;

                    // Each configured path is resolved first. Each folder contributes itself, plus
                    // its whole subtree when ShowSubfolderContents is set.
                    row.AddRange(EnumerateFolders(DirectoryHelper.resolvePath(folder.Path), folder.ShowSubfolderContents));
                }

                // The cache is cleared after the list is built and before any refresh, so the
                // refreshed folders fill an empty cache.
                WorklistFunctionality.ClearCache();

                int fileCountInProgress = row.Count;
                float progress = 0;
                foreach (string folder in row)
                {
                    if (args.Cancel)
                        break;

                    // The percentage is computed before the current folder is processed, and
                    // progress++ increments after use. With 4 folders the values are 0, 25, 50 and
                    // 75, so 100 is never shown. The division is in float, so it does not truncate
                    // to 0, and an empty list never reaches this line.
                    int progressValue = (int)((progress++ / fileCountInProgress) * 100);
                    // A dialog closed by its title bar's X is gone; the maintenance goes on without it.
                    if (frm.IsHandleCreated)
                    {
                        // Invoke moves the update onto the UI thread, because this code runs on
                        // the worker thread. It waits until the update has run.
                        frm.Invoke((MethodInvoker)(() =>
                        {
                            frm.ProgressValue = progressValue;
                            frm.ProgressText = string.Format(UICommonStrings.TEXT_CACHE_MAINTAIN_FOLDER, folder);
                        }));
                    }
                    WorklistFunctionality.RefreshCacheForDirectory(folder);
                }

                // Runs after the loop, also when the loop stopped because of a cancel.
                WorklistFunctionality.SaveCache();

                // The worker closes the progress dialog itself, which ends the modal ShowDialog
                // call in the click handler, unless Cancel has closed it already.
                if (frm.IsHandleCreated)
                    frm.Invoke((MethodInvoker)(() => frm.Close()));
            }
        }

        private void chkSRAdaptAllRoamingProfile_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "chkSRAdaptAllRoamingProfile_CheckedChanged");
            // Warns only after the UI is initialized, so loading stored settings does not raise
            // the message. It also warns only when the box is visible and has just been checked.
            if (_srViewModel.IsUIInitialized && chkSRAdaptAllRoamingProfile.Visible && chkSRAdaptAllRoamingProfile.Checked)
            {
                // The resource text contains <br> and <b> markup: <br> becomes a newline and the
                // bold tags are removed, because MessageBox shows plain text.
                MessageBox.Show(
                                ParentForm,
                                UICommonStrings.INFO_SR_ADAPTATION_OF_ALL_ROAMING_PROFILE.Replace("<br>", Environment.NewLine).Replace("<b>", "").Replace("</b>", ""),
                                UICommonStrings.TEXT_ADAPTATION_WARNING,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        private void lnkLblDecrDocumentDuringArchive_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the archive/purge page and focuses the decrypt-when-archiving checkbox there.
            selectTreeNode(TreeNodeKeysEnum.WL_ARCHIVE_PURGE);
            chkDecryptEncryptedDocWhenArchiving.Focus();
        }

        private void btnEntLicServerDefaultPort_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnEntLicServerDefaultPort_Click");
            // Resets the port to the DefaultEnterpriseLicenseServerPort constant. The
            // address-changed handler then rebuilds the combined address text if it is wired to
            // the port control.
            nupdEntLicServerPort.Value = DefaultEnterpriseLicenseServerPort;
        }

        private void btnEntServerDefaultPort_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnEntServerDefaultPort_Click");
            nupdEntServerPort.Value = DefaultEnterpriseBackendServerPort;
        }

        private void btnWLLogFolderPathBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnWLLogFolderPathBrowse_Click");

            // The extra text is passed to the folder dialog as a reminder that the log folder must
            // be writable.
            string selectedPath = BrowseForFolder(txtWLCustomLogFolderPath.Text, UICommonStrings.INFO_MAKE_SURE_YOU_HAVE_WRITE_ACCESS_TO_LOG_FOLDER);

            if (!string.IsNullOrEmpty(selectedPath))
            {
                txtWLCustomLogFolderPath.Text = selectedPath;
            }
        }

        private void CustomLogFolderPathSettingChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "CustomLogFolderPathSettingChanged");

            // The invalid marker shows only when a custom path is enabled and validateUNCPath
            // rejects the text. Clearing the checkbox hides the marker whatever the text is.
            picWLCustomLogFolderPathInvalid.Visible = chkWlEnableCustomLogPath.Checked && !DirectoryHelper.validateUNCPath(txtWLCustomLogFolderPath.Text);
        }

        private void btnDataExchangeFileCreationPathBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDataExchangeFileCreationPathBrowse_Click");

            _interoperabilitySettingsVM.BrowseForDataExchangeFolder(ParentForm);
        }

        private void btnExtensionPathBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnExtensionPathBrowse_Click");

            // Extensions are checked only when browsing reports a newly chosen folder.
            if (_extensibilitySettingsVM.BrowseForExtensionFolder(ParentForm))
            {
                CheckExtensions();
            }
        }

        private void btnExtensionTestPath_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnExtensionTestPath_Click");
            CheckExtensions();
        }

        /// <summary>
        /// Does nothing without a CheckExtensionsRequested subscriber. The subscriber returns the
        /// number of valid DLLs in the configured and resolved folder, and the displayed properties
        /// are refreshed afterwards. For non-authors, the custom panel takes
        /// _emisTranscriptionModeControl's height only when exactly one DLL is valid; with 0 or 2
        /// it collapses to height 0.
        /// </summary>
        private void CheckExtensions()
        {
            Trace.LogEnter("SettingsPanel", "CheckExtensions");
            // The delegate is copied to a local so that it cannot become null between the check
            // and the call.
            var handler = CheckExtensionsRequested;
            if (handler != null)
            {
                var countOfCorrectDlls = handler(new CheckExtensionsEventArgs(_extensibilitySettingsVM.ExtensionFolderPath,
                    _extensibilitySettingsVM.ExtensionFolderPathResolved, ParentForm));

                SetDisplayedPropertiesForExtension();
                if (!IsAuthor)
                {
                    panExtensionCustomControl.Height = countOfCorrectDlls == 1 ? _emisTranscriptionModeControl.Height : 0;
                }
            }
        }
        /// <summary>
        /// Asks ExtensionEnabled with the resolved path, showing a wait cursor that finally resets
        /// to Default rather than to the previous cursor. A non-empty answer turns on PR user
        /// labels and fills their IDs text. A null or empty answer leaves both controls unchanged.
        /// </summary>
        private void SetDisplayedPropertiesForExtension()
        {
            Trace.LogEnter("SettingsPanel", "SetDisplayedPropertiesForExtension");
            if (ExtensionEnabled != null)
            {
                string customProperties = null;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    customProperties = this.ExtensionEnabled(txtExtensionPathResolved.Text);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
                if (!string.IsNullOrEmpty(customProperties))
                {
                    //pre-select PR UserLabesIds
                    chkPRUserLabelsEnabled.Checked = true;
                    //set displayed properties text and  selected settings with customized options
                    txtPRUserLabelsIDs.Text = string.Format(customProperties);
                }
            }
        }

        private void txtBehExtApp1CommandLine_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+Down opens the same property menu as the editor button.
            if (e.Alt && e.KeyCode == System.Windows.Forms.Keys.Down)
            {
                ShowDictPropCommandLineContextMenu();
            }
        }

        private void txtBehExtApp1CommandLine_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "txtBehExtApp1CommandLine_EditorButtonClick");
            ShowDictPropCommandLineContextMenu();
        }

        private void ShowDictPropCommandLineContextMenu()
        {
            // The menu is built once, on first use, and reused afterwards. It stays unbuilt, and
            // nothing is shown, while _selectableDictPropsForCommandLine is null.
            if (_contextMenuCommandLineProperties == null && _selectableDictPropsForCommandLine != null)
            {
                var _sortedDict = new SortedDictionary<string, string>();

                _contextMenuCommandLineProperties = new ContextMenuStrip();

                _selectableDictPropsForCommandLine.ForEach(propId =>
                {
                    // The display name is the Name of the first visible property whose UniqueID
                    // matches. When none matches, the property ID itself is shown.
                    var name = propId;
                    foreach (VisPropCheckItem visPropCheckItem in m_visDictProperties)
                    {
                        if (visPropCheckItem.UniqueID == propId)
                        {
                            name = visPropCheckItem.Name;
                            break;
                        }
                    }
                    // A fresh GUID is appended to each key so that two properties with the same
                    // display name do not overwrite each other. The SortedDictionary still orders
                    // items alphabetically by name.
                    _sortedDict[name + Guid.NewGuid().ToString()] = propId;
                });

                // Every GUID string has the same length, so this length cuts the suffix off each
                // key again.
                var guidLength = Guid.NewGuid().ToString().Length;

                _sortedDict.Keys.ForEach(displayNamewithGuid =>
                {
                    var displayName = displayNamewithGuid.Substring(0, displayNamewithGuid.Length - guidLength);
                    // Names longer than 35 characters are shown as their first 32 characters plus
                    // "...", 35 characters in all. For example, a 40-character name is shortened
                    // and keeps its full text as a tooltip.
                    string short_displayName = displayName.Length > 35 ? displayName.Substring(0, 32) + "..." : null;

                    // The item's Name holds the property ID, which the click handler inserts into
                    // the command line.
                    var item = new ToolStripMenuItem(short_displayName ?? displayName, null, null, _sortedDict[displayNamewithGuid]);
                    if (short_displayName != null)
                    {
                        item.ToolTipText = displayName;
                    }
                    _contextMenuCommandLineProperties.Items.Add(item);
                });

                _customControls.Add(_contextMenuCommandLineProperties);
                _contextMenuCommandLineProperties.ItemClicked += _contextMenuCommandLineProperties_ItemClicked;

                // Caps the menu at 300 by 650 pixels, so a long list does not grow past that
                // height.
                _contextMenuCommandLineProperties.MaximumSize = new System.Drawing.Size(300, 650);
            }

            if (_contextMenuCommandLineProperties != null)
            {
                // Opens at the textbox's bottom-right corner, converted to screen coordinates.
                _contextMenuCommandLineProperties.Show(txtBehExtApp1CommandLine.PointToScreen(
                             new System.Drawing.Point(txtBehExtApp1CommandLine.Width, txtBehExtApp1CommandLine.Height)));
            }
        }


        private void _contextMenuCommandLineProperties_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Replaces the current selection, or inserts at the caret, the ID wrapped in percent
            // signs. For example, an item named Author inserts %Author%.
            txtBehExtApp1CommandLine.SelectedText = "%" + e.ClickedItem.Name + "%";
        }

        /// <summary>
        /// Searches author profiles in order, compares names exactly and case-sensitively, and
        /// returns the first match's password. With no match it returns an empty string, so callers
        /// cannot tell a missing profile from an empty password.
        /// </summary>
        public string GetAuthorProfilePassword(string authorProfileName)
        {
            Trace.LogEnter("SettingsPanel", "GetAuthorProfilePassword", "{0}", authorProfileName);
            foreach (AuthorProfile authorProfile in profAuthor.Profiles)
            {
                if (authorProfile.AuthorName == authorProfileName)
                    return authorProfile.Password;
            }
            return string.Empty;
        }

        private void EnterpriseLicenseSettingChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "EnterpriseLicenseSettingChanged");
            // Mirrors the address and port into the old-style field as "host:port". For example,
            // srv with port 27000 gives "srv:27000". An empty address clears the field whatever
            // the port is.
            if (string.IsNullOrEmpty(txtEntLicServerAddress.Text))
            {
                txtEntLicServerAddressOld.Text = "";
            }
            else
            {
                txtEntLicServerAddressOld.Text = txtEntLicServerAddress.Text + ":" + nupdEntLicServerPort.Value;
            }
        }

        private void BackEndServerSettingChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "BackEndServerSettingChanged");
            // Same mirroring as the license server: "host:port" from the address and port, or an
            // empty field when no address is set.
            if (string.IsNullOrEmpty(txtEntServerAddress.Text))
            {
                txtEntServerAddressOld.Text = "";
            }
            else
            {
                txtEntServerAddressOld.Text = txtEntServerAddress.Text + ":" + nupdEntServerPort.Value;
            }
        }

        private void lnkLblWLStartupFolders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "lnkLblWLStartupFolders_LinkClicked");
            // Opens the worklist startup page of the settings tree.
            selectTreeNode(TreeNodeKeysEnum.WL_STARTUP);
        }

        #endregion
    }
}

/*
 * Handles the system configuration form's closing sequence and the settings controls for displayed
 * user names, the enterprise license server, Active Directory group and user creation, and the
 * SpeechMagic servers. Most handlers send a change to EMSystemManagementCenter.I, show a wait
 * cursor while it runs, and report failures through ErrorHelper. Closing runs a fixed chain of
 * save steps. A Cancel in the pending EMS user-list prompt keeps the form open, while errors in
 * the later steps are only reported. Creating AD groups and users runs on a BackgroundWorker
 * behind a modal progress form, and the results come back through variables the worker's lambdas
 * share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserMobileDeviceManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Worklist.SR.SpeechMagic;
using SpExec.Enterprise.ADSync;
using SpExec.Enterprise.ADSync.Common;
using SpExec.Enterprise.ConfigurationRoot.Storage;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal partial class FrmSysConfMain : FrmBase
    {
        /// <summary>
        /// Runs before the checkbox changes state, so the value to store is the inverse of the
        /// current Checked value. If the store throws, e.Cancel keeps the checkbox in its old state
        /// so it still matches the stored setting. If the store returns false, the change is not
        /// cancelled, but the related UI is not refreshed.
        /// </summary>
        private void chkUseDisplayedUserName_BeforeCheckStateChanged(object sender, CancelEventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(chkUseDisplayedUserName_BeforeCheckStateChanged));

            try
            {
                Cursor = Cursors.WaitCursor;
                if (EMSystemManagementCenter.I.SetUseDisplayedUserNames(!chkUseDisplayedUserName.Checked))
                {
                    UpdateUseDisplayedUserNamesRelatedUI();
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                Trace.LogError(ex);
                ErrorHelper.ShowDetailedErrorMessage(this, EMStrings.MESSAGE_CAPTION, string.Format(EMStrings.ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS, EMStrings.MESSAGE_CAPTION), ErrorHelper.GetErrorMessage(ex));
                // Called after the error is shown, with the exception passed in, so the helper can
                // decide from it whether the whole form must close.
                CloseSystemConfigCenterIfNecessary(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
 
        }
        /// <summary>
        /// Saves pending settings in a fixed order before the form closes. Only the EMS user-list
        /// step can keep the form open. Every later step has its own try/catch, so one failure is
        /// reported and the remaining steps still run.
        /// </summary>
        private void FrmSysConfMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(FrmSysConfMain_FormClosing));
            Cursor = Cursors.WaitCursor;
            try
            {
                try
                {
                    // False means the user chose Cancel, or the chosen save left changes pending.
                    // Returning here skips every later step, and the outer finally still restores
                    // the cursor.
                    if (!SaveEMSSettingsIfNeeded())
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (_speechLiveServicePanelVM != null)
                    {
                        // Blocks until the SpeechLive panel's save task ends, so any exception it
                        // throws reaches the catch below before closing continues.
                        _speechLiveServicePanelVM.SaveChangesInTask().Wait();
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    // A failure here is reported with a note that some settings will not be saved.
                    // The form is not kept open; closing goes on to the next steps.
                    ErrorHelper.ShowDetailedErrorMessage(this, EMStrings.MESSAGE_CAPTION, string.Format(EMStrings.ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS, EMStrings.MESSAGE_CAPTION) + Environment.NewLine + Environment.NewLine + EMStrings.ERROR_SOME_SETTINGS_WILL_NOT_BE_SAVED, ErrorHelper.GetErrorMessage(ex));
                }

                try
                {
                    // Rewrites the assignments file from the current user list, so it must run
                    // before Deinitialize while EMSystemManagementCenter.I is still in use.
                    UpdateUserMobileDeviceAssignments();
                }
                catch (Exception ex)
                {
                    // An access-denied error may arrive directly or wrapped as the inner
                    // exception. Either way, the message includes the path of the assignments
                    // file.
                    if (ex is UnauthorizedAccessException || ex.InnerException is UnauthorizedAccessException)
                    {
                         ErrorHelper.ShowError(this, CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED + "\n" + ConfigurationManager.Instance.UserMobileDeviceAssignmentsPath);
                    }
                    else
                    {
                        ErrorHelper.ShowAndLogErrorMessage(this, ex);
                    }
                }
                try
                {
                    EMSystemManagementCenter.I.SaveUserDisplayedNamesForPendingFoldersIfNeeded();
                }
                catch (Exception ex)
                {
                    ErrorHelper.ShowAndLogErrorMessage(this, ex);
                }
                // Deinitialize runs last, after every step that reads EMSystemManagementCenter.I.
                // It is skipped when the center was never initialized.
                try
                {
                    if (EMSystemManagementCenter.IsInitialized)
                    {
                        Deinitialize();
                    }
                }
                catch (Exception ex)
                {
                    ErrorHelper.ShowAndLogErrorMessage(this, ex);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true when closing may go on. It pushes the EMS settings first, then asks about
        /// pending user-list changes only if the view model still needs saving. Trace: No returns
        /// true without saving; Cancel returns false; Yes saves and returns true only if nothing is
        /// still pending afterwards. An exception while saving is shown and also returns false.
        /// </summary>
        private bool SaveEMSSettingsIfNeeded()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(SaveEMSSettingsIfNeeded));
            EMSystemManagementCenter.I.SetEMSSettings();
            if (_emsSettingsVM.SavingNeeded)
            {
                bool saveCustomizedUserList = false;
                DialogResult dr =
                    MessageBox.Show(this,
                                    EMStrings.INFO_PENDING_EMS_USER_LIST_CHANGES,
                                    EMStrings.MESSAGE_CAPTION,
                                    MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    saveCustomizedUserList = true;
                }
                else if (dr == DialogResult.Cancel)
                {
                    return false;
                }
                try
                {
                    if (saveCustomizedUserList)
                    {
                        _emsSettingsVM.SavePendingUserListChanges();
                        // The save can finish without clearing every pending change. Any change
                        // still pending keeps the form open, so it is not silently dropped.
                        if (_emsSettingsVM.SavingNeeded)
                        {
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorHelper.ShowAndLogErrorMessage(this, ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the user-to-mobile-device assignments file so it holds only entries for users
        /// still in UserDataList. Each entry kept is parsed from its stored XML fragment, and its
        /// root element is appended under a new UserToMobileDeviceAssignment root. The root is
        /// attached to the document only after the loop, because each LoadXml call replaces the
        /// document's content. Example: with stored entries for users A, B and C and current users
        /// A and C, the written file holds the A and C fragments. User names are compared with the
        /// case-insensitivity flag set.
        /// </summary>
        private void UpdateUserMobileDeviceAssignments()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(UpdateUserMobileDeviceAssignments));
            UserMobileDeviceHelper helper = new UserMobileDeviceHelper();
            UserMobileDeviceMapping[] mappings = helper.ReadUserMobileDeviceAssignmentsFile();
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRoot = xmlDoc.CreateElement("", "UserToMobileDeviceAssignment", "");
            foreach (UserMobileDeviceMapping mapping in mappings)
            {
                // The mapping to remove is not added to the new mapping file
                if (!EMSystemManagementCenter.I.UserDataList.Any(x => StringHelper.compare(x.UserName, mapping.UserName, true))) continue;
                xmlDoc.LoadXml(mapping.UserXmlContent);
                xmlRoot.AppendChild(xmlDoc.DocumentElement);
            }
            xmlDoc.AppendChild(xmlRoot);
            helper.WriteUserMobileDeviceAssignmentsFile(xmlDoc);
        }
        /// <summary>
        /// Builds AD group and user items from the application's groups and users, lets the user
        /// edit them in FrmCreateADMemberships, then creates them in AD on a background worker
        /// while a marquee progress form is shown. The AD root is checked before the dialog opens
        /// and again after it closes, just before anything is created.
        /// </summary>
        private void CreateGroupsAndUsersInAD()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(CreateGroupsAndUsersInAD));

            try
            {
                Cursor = Cursors.WaitCursor;
                ADFunctionality adf = ObjectFactory.GetInstance<ADFunctionality>();

                if (!adf.IsSEEADRootValidForSEERootCreation())
                {
                    ErrorHelper.ShowDetailedErrorMessage(this,
                                                    EMStrings.MESSAGE_CAPTION,
                                                    EMStrings.ERROR_OPERATION_REQUIRES_SE_RELATED_GROUPS_IN_AD,
                                                    string.Format(EMStrings.ERROR_OPERATION_REQUIRES_SE_RELATED_GROUPS_IN_AD_DETAILS, ADFunctionality.AdminRoot, ADFunctionality.AuthorsRoot, ADFunctionality.TranscriptionistsRoot),
                                                    18);
                    return;
                }
                List<GroupItem> groups = EMSystemManagementCenter.I.GetGroupItems();
                List<UserInformation> users = EMSystemManagementCenter.I.GetUserInformationList();
                int defaultGroupID = EMSystemManagementCenter.I.GetIDOfDefaultGroup();
                ADGroupsAndUsersCreator adGroupUserCreator = new ADGroupsAndUsersCreator(defaultGroupID);
                List<ADGroupItem> adGroupItems = adGroupUserCreator.GetListOfGroupsAndUsers(groups, users);

                // Items for the default group are not counted. Example: if every item returned
                // belongs to the default group, the count stays 0 and the user is told there is
                // nothing to create.
                int numberOfGroupAndUsersToCreate = 0;
                foreach (ADGroupItem adGroupItem in adGroupItems)
                {
                    if (adGroupItem.GroupItem.ID != defaultGroupID)
                    {
                        numberOfGroupAndUsersToCreate++;
                    }
                }

                if (numberOfGroupAndUsersToCreate == 0)
                {
                    MessageBox.Show(this,
                      string.Format(EMStrings.MESSAGE_TEXT_NO_GROUPS_OR_USERS_TO_CREATE_IN_AD, GroupManager.DisplayNameOfDefaultGroup),
                      EMStrings.MESSAGE_CAPTION,
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Exclamation);
                    return;
                }

                adGroupUserCreator.IntegrateGroupsAndUsersList(adGroupItems);
                // The cursor is reset before the modal dialog so the user can work in it. The
                // finally block resets it again on every exit path.
                Cursor = Cursors.Default;
                using (FrmCreateADMemberships frmCreateADMemberships = new FrmCreateADMemberships(adGroupItems))
                {
                    if (frmCreateADMemberships.ShowDialog(this) != DialogResult.OK)
                        return;
                    // The dialog's edited list replaces the local one. The worker lambda below
                    // captures this variable, so it creates the edited items.
                    adGroupItems = frmCreateADMemberships.ADGroupItems;
                }

                if (!adf.IsSEEADRootValidForSEERootCreation())
                {
                    MessageBox.Show(this, EMStrings.ERROR_OPERATION_REQUIRES_SE_RELATED_GROUPS_IN_AD, EMStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                using(FrmProgress frmProgress = new FrmProgress())
                {
                    // These arrays are filled through out parameters on the worker thread and read
                    // in RunWorkerCompleted. They stay null if creation throws before assigning
                    // them.
                    string[] groupsFailedToCreate = null;
                    string[] usersFaildToCreate = null;
                    frmProgress.Text = EMStrings.CREATING_GROUPS_AND_USERS_IN_AD_TITLE;
                    frmProgress.ProgressText = EMStrings.CREATING_GROUPS_AND_USERS_IN_AD;
                    frmProgress.IsProgressTextVisible = true;
                    frmProgress.IsProgressVisible = true;
                    frmProgress.IsProgressMarquee = true;
                    frmProgress.IsCancelVisible = false;
                    // The worker starts from the progress form's SecondPaint event rather than
                    // before ShowDialog. Because of this it starts only once the modal form is
                    // being drawn, and it can close that form.
                    frmProgress.SecondPaint += (se,ea )=>
                    {
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += (s, args) =>
                        {
                            try
                            {
                                args.Result = adGroupUserCreator.CreateGroupsAndUsersInAD(adGroupItems, out groupsFailedToCreate, out usersFaildToCreate);
                            }
                            finally
                            {
                                // Closing in finally makes ShowDialog return even when creation
                                // throws. BeginInvoke marshals the Close call to the form's UI
                                // thread.
                                frmProgress.BeginInvoke(new Action(frmProgress.Close));
                            }
                        };
                        worker.RunWorkerCompleted += (s, args) =>
                        {
                            // A failure is either an exception or a false result. Args.Result is
                            // only read when Error is null, because reading it after an exception
                            // would throw.
                            if (args.Error != null || !(bool)args.Result)
                            {
                                string errorMessage = string.Empty;
                                if (args.Error != null)
                                {
                                    Trace.LogError(args.Error);
                                    // An access-denied exception becomes the admin-privileges
                                    // message; any other exception uses its own error text.
                                    errorMessage = args.Error is UnauthorizedAccessException ? EMStrings.ADMIN_PRIVILEGES_NECESSARY_FOR_OPERATION : ErrorHelper.GetErrorMessage(args.Error);
                                }
                                else
                                {
                                    // With no exception, the detail text lists each group and each
                                    // user that failed, one per line; either list may be missing
                                    // or empty.
                                    if (groupsFailedToCreate != null && groupsFailedToCreate.Length != 0)
                                    {
                                        errorMessage += string.Format(EMStrings.ERROR_AD_GROUPS_CANNOT_BE_CREATED, string.Join(Environment.NewLine, groupsFailedToCreate));
                                    }
                                    if (usersFaildToCreate != null && usersFaildToCreate.Length != 0)
                                    {
                                        errorMessage += string.Format(EMStrings.ERROR_AD_USERS_CANNOT_BE_CREATED, string.Join(Environment.NewLine, usersFaildToCreate));
                                    }
                                }
                                ErrorHelper.ShowDetailedErrorMessage(this, EMStrings.MESSAGE_CAPTION, EMStrings.ERROR_CREATING_GROUPS_AND_USERS_IN_AD_FAILED, errorMessage);
                            }
                            else
                            {
                                MessageBox.Show(this, EMStrings.CREATING_GROUPS_AND_USERS_IN_AD_SUCCEEDED, EMStrings.CREATING_GROUPS_AND_USERS_IN_AD_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        };
                        worker.RunWorkerAsync();
                    };
                    frmProgress.ShowDialog(this);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowError(this, EMStrings.ADMIN_PRIVILEGES_NECESSARY_FOR_OPERATION);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnClose_Click));

            Close();
        }

        /// <summary>
        /// Saves the license server address and port, then disables the save button until the
        /// fields differ again. On failure, if the form stays open, both fields are reset to the
        /// values stored in Settings.
        /// </summary>
        private void btnEntLicSettingsSave_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnEntLicSettingsSave_Click));

            try
            {
                Cursor = Cursors.WaitCursor;
                // The numeric control's Value is cast to int for the port.
                EMSystemManagementCenter.I.SetEnterpriseLicenseSettings(txtEntLicServerAddress.Text, (int)nupdEntLicServerPort.Value);
                btnEntLicSettingsSave.Enabled = false;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowDetailedErrorMessage(this,
                    EMStrings.MESSAGE_CAPTION,
                    string.Format(EMStrings.ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS, EMStrings.MESSAGE_CAPTION),
                    ErrorHelper.GetErrorMessage(ex));
                if (!CloseSystemConfigCenterIfNecessary(ex))
                {
                    txtEntLicServerAddress.Text = EMSystemManagementCenter.I.Settings.DefaultEnterpriseLicenseServerName;
                    nupdEntLicServerPort.Value = EMSystemManagementCenter.I.Settings.DefaultEnterpriseLicenseServerPort;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps the save button's right edge in line with the address text box's right edge when
        /// the button's width changes.
        /// </summary>
        private void btnEntLicSettingsSave_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnEntLicSettingsSave_SizeChanged));

            btnEntLicSettingsSave.Left = txtEntLicServerAddress.Right - btnEntLicSettingsSave.Width;
        }
        /// <summary>
        /// Enables saving only when a field differs from its stored value. Example: address
        /// unchanged and port changed from 8080 to 8081 enables the button; changing the port back
        /// disables it again.
        /// </summary>
        private void EnterpriseLicenseSettingChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(EnterpriseLicenseSettingChanged));
            btnEntLicSettingsSave.Enabled = (txtEntLicServerAddress.Text != EMSystemManagementCenter.I.Settings.DefaultEnterpriseLicenseServerName) ||
                ((int)nupdEntLicServerPort.Value != EMSystemManagementCenter.I.Settings.DefaultEnterpriseLicenseServerPort);
        }
        /// <summary>
        /// Cancels every collapse, so expanded tree nodes stay expanded.
        /// </summary>
        private void treeObject_BeforeCollapse(object sender, CancelableNodeEventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(treeObject_BeforeCollapse));

            e.Cancel = true;
        }

        /// <summary>
        /// Shared by the SpeechMagic server text boxes; the edited box comes from sender. The first
        /// block sets the error or warning icon for that box only. A blank value gets a warning,
        /// and invalid syntax gets an error. The button states set in that block are then
        /// recomputed from both fields together.
        /// </summary>
        private void SpeechMagicServerTextBoxValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(SpeechMagicServerTextBoxValueChanged));
            UltraTextEditor ultraTextEditor = sender as UltraTextEditor;
            if (ultraTextEditor != null)
            {
                var text = ultraTextEditor.Text;
                if (string.IsNullOrWhiteSpace(text))
                {
                    btnSpeechMagicConnectAndSync.Enabled = false;
                    btnSpeechMagicServerSave.Enabled = true;
                    this.errorProvider.SetError(ultraTextEditor, string.Empty);
                    this.warningProvider.SetError(ultraTextEditor, EMStrings.ErrorSpeechMagicServerNotSet);
                }
                else
                {
                    if (!EMSystemManagementCenter.I.Settings.IsServersSyntaxValid(text))
                    {
                        btnSpeechMagicConnectAndSync.Enabled = btnSpeechMagicServerSave.Enabled = false;
                        this.errorProvider.SetError(ultraTextEditor, EMStrings.ErrorSpeechMagicServerIsInvalid);
                        this.warningProvider.SetError(ultraTextEditor, string.Empty);
                    }
                    else
                    {
                        btnSpeechMagicConnectAndSync.Enabled = btnSpeechMagicServerSave.Enabled = true;
                        this.errorProvider.SetError(ultraTextEditor, string.Empty);
                        this.warningProvider.SetError(ultraTextEditor, string.Empty);
                    }
                }

                var dataSyncText = txtSpeechMagicDataSyncServers.Text;
                var remoteSMAPIText = txtSpeechMagicRemoteSMAPIServers.Text;

                // A field counts as valid only if it is not blank and its syntax passes the check.
                var dataSyncValid = !string.IsNullOrWhiteSpace(dataSyncText) && EMSystemManagementCenter.I.Settings.IsServersSyntaxValid(dataSyncText);
                var remoteSMAPIValid = !string.IsNullOrWhiteSpace(remoteSMAPIText) && EMSystemManagementCenter.I.Settings.IsServersSyntaxValid(remoteSMAPIText);

                // Connect-and-sync needs both server lists filled and valid.
                btnSpeechMagicConnectAndSync.Enabled = dataSyncValid && remoteSMAPIValid;
                // Save allows an empty field but not one that is filled and invalid. Example: a
                // data sync field that holds only spaces is neither empty nor valid, so saving is
                // disabled; a field that is truly empty with a valid remote SMAPI field enables
                // it.
                btnSpeechMagicServerSave.Enabled = (string.IsNullOrEmpty(dataSyncText) || dataSyncValid) && (string.IsNullOrEmpty(remoteSMAPIText) || remoteSMAPIValid);
            }
        }

        /// <summary>
        /// If the save button is enabled, the edited servers are saved first, and syncing goes on
        /// only if that save succeeds. If it is disabled, syncing uses the servers already stored.
        /// The server lists are read from Settings after the save, so they hold the saved values.
        /// </summary>
        private void btnSpeechMagicConnectAndSync_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnSpeechMagicConnectAndSync_Click));

            if (!btnSpeechMagicServerSave.Enabled || SaveSpeechMagicServerSettings())
            {
                using (StepProgress progress = new StepProgress())
                {
                    GetServersStatusArgs serversStatusArgs = new GetServersStatusArgs(
                        EMSystemManagementCenter.I.Settings.GetRemoteSMAPIServers(),
                        EMSystemManagementCenter.I.Settings.GetDataSynchronizationServers(),
                        progress as IStepProgressCallback);
                    progress.Text = UICommonStrings.ConnectAndSynchronizeSpeechMagicTitle;
                    progress.Description = UICommonStrings.ConnectAndSynchronizeSpeechMagicDescription;
                    // The functionality runs as a background task under the modal step progress
                    // form, which gets the progress object as its callback. Errors from the task
                    // are logged and the handler returns true to the progress form.
                    progress.ShowDialogWithBackgroundTask<GetServersStatusArgs>(FindForm(),
                        new Action<GetServersStatusArgs>((GetServersStatusArgs args) => { SpeechMagicFunctionalityController.I.ExecuteFunctionality(args); }),
                        serversStatusArgs,
                        (Exception exc) => { Trace.LogError("Error occured while connecting and synchronizing to SpeechMagic servers.", exc); return true; });
                }
            }
        }

        /// <summary>
        /// Keeps the save button's right edge in line with the data sync servers box's right edge.
        /// </summary>
        private void btnSpeechMagicServerSave_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnSpeechMagicServerSave_SizeChanged));

            btnSpeechMagicServerSave.Left = txtSpeechMagicDataSyncServers.Right - btnSpeechMagicServerSave.Width;
        }

        private void btnSpeechMagicServerSave_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(btnSpeechMagicServerSave_Click));
            // The success result is not used here; it matters only to the connect-and-sync path.
            SaveSpeechMagicServerSettings();
        }
    }
}

/*
 * Event handlers and helpers for the task manager main form, covering its settings pages (SMTP
 * delivery, notification recipients, dictation property configuration file, log files, license
 * server), the task list grid and the about box. Settings are read from and written to m_settings.
 * Most settings edits only mark the matching apply button with a warning through warningProvider,
 * and nothing is saved until that button is clicked. Grid handlers map grid rows to task rows with
 * GetTSKRow and to tasks through m_tasks, and route keys to the same toolbar and button actions
 * the menus use. The license request runs on a worker thread and reports back through the shared
 * m_licenseRequestResult object, which the UI thread polls.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

using System.Windows.Forms;

using System.Drawing;

using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;

using NCCStrings = ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings; // Non COM Component strings
using UICommonStrings = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings;

using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Forms;

using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    #region FrmTaskManMain
    public partial class FrmTaskManMain : FrmBase
    {
        #region private methods

        #region receive/write data
        /// <summary>
        /// Opens the SMTP settings dialog on the stored SMTP profile and saves changes only when
        /// the dialog returns OK. If reading the settings throws, the error is only logged and the
        /// dialog still opens, with a null profile.
        /// </summary>
        private void btnConfigureEmailSending_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "btnConfigureEmailSending_Click");
            DeliverySettings deliverySettings = null;
            DeliveryProfile smtpProfile = null;

            try
            {
                deliverySettings = m_settings.GetDeliverySettings();

                if (deliverySettings != null)
                {
                    // smtpProfile stays null when no delivery settings were returned, or when no
                    // profile of the SMTP type exists.
                    smtpProfile = deliverySettings.GetProfileByType(DeliveryProfileType.EmailSmtp);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            using (FrmSMTPSettings frmSmtpDefaults = new FrmSMTPSettings(smtpProfile, _serverCapabilities))
            {
                // Kept as the value read before the dialog opens so the save step below can tell
                // whether the user changed it.
                string notificationRecipients = null;

                if (_serverCapabilities.IsNotificationRecipientsSupported)
                {
                    notificationRecipients = m_settings.GetNotificationRecipientList();

                    frmSmtpDefaults.NotificationRecipientList = notificationRecipients;
                }

                // The dialog raises TestSMTPProfile when the user asks for a test, and
                // OnTestSMTPProfile runs the test through m_settings while the dialog stays open.
                frmSmtpDefaults.TestSMTPProfile += new FrmSMTPSettings.TestSMTPProfileEventHandler(OnTestSMTPProfile);

                if (frmSmtpDefaults.ShowDialog(this) == DialogResult.OK)
                {
                    // deliverySettings is null here if reading failed above; the profile is then
                    // not saved.
                    if (deliverySettings != null)
                    {
                        deliverySettings.ReplaceByType(frmSmtpDefaults.Profile);

                        m_settings.SetDeliverySettings(deliverySettings);
                    }

                    if (_serverCapabilities.IsNotificationRecipientsSupported)
                    {
                        string newNotificationRecipients = frmSmtpDefaults.NotificationRecipientList;
                        // The comparison ignores case, so a list that differs only in letter case
                        // (for example "a@x" against "A@X") is not written back.
                        if (String.Compare(notificationRecipients, newNotificationRecipients, true) != 0)
                        {
                            m_settings.SetNotificationRecipientList(newNotificationRecipients);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the SMTP dialog's test request. TestDeliveryProfile returns an error text,
        /// and a null or empty text counts as success.
        /// </summary>
        private void OnTestSMTPProfile(SmtpProfile profile)
        {
            Trace.LogEnter("FrmTaskManMain", "OnTestSMTPProfile");

            string errorString = this.m_settings.TestDeliveryProfile(profile);
            if (String.IsNullOrEmpty(errorString))
            {
                MessageBox.Show(UICommonStrings.DELIVERY_SMTP_SETTINGS_TEST_SUCCESSFUL, UICommonStrings.DELIVERY_SMTP_SETTINGS_TEST, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The error text can be long, so it goes into the read-only text box of a warning
                // list dialog rather than a message box. The dialog uses this form's icon.
                FrmWarningList frmWarning = new FrmWarningList();
                frmWarning.Text = UICommonStrings.DELIVERY_SMTP_SETTINGS_TEST_RESULTS;
                frmWarning.textWarnings.ReadOnly = true;
                frmWarning.textWarnings.Text = errorString;
                frmWarning.Icon = this.Icon;
                frmWarning.ShowDialog();
            }
        }
        #endregion

        #region Task list grid

        #region Grid drawing
        /// <summary>
        /// Runs for each grid row as it is initialized, and again when a row is reinitialized. It
        /// restores selection, greys out disabled tasks and sets the state tooltip.
        /// </summary>
        private void griTaskList_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "griTaskList_InitializeRow");

            DSROUTING.TSKRow taskRow = GetTSKRow(e.Row);

            if (taskRow != null)
            {
                // m_selectedRowTaskIDs holds the task IDs whose rows should come back selected.
                // Each ID is removed once used, so a later reinitialization of the same row does
                // not select it again.
                if (this.m_selectedRowTaskIDs.Contains(taskRow.TSK_ID))
                {
                    e.Row.Selected = true;

                    this.m_selectedRowTaskIDs.Remove(taskRow.TSK_ID);
                }

                if (!taskRow.TSK_ENABLED)
                {
                    e.Row.Appearance.ForeColor = SystemColors.GrayText;
                }
                else
                {
                    // ResetForeColor is needed because a task that is enabled again would
                    // otherwise keep the grey colour from an earlier initialization.
                    e.Row.Appearance.ResetForeColor();
                }
            }

            // The state cell's tooltip is set here regardless of whether a task row was found. The
            // cast assumes the cell value holds a TaskState.
            Infragistics.Win.UltraWinGrid.UltraGridCell cell = e.Row.Cells[m_dsTasks.TSK.TSK_STATEColumn.ColumnName];
            if (cell != null && cell.Value != null)
            {
                // set tooltip dynamically to reflect translations also
                cell.ToolTipText = RouterAdminHelper.GetEnumValueText(typeof(TaskState), (TaskState)cell.Value);

            }
        }
        #endregion

        /// <summary>
        /// Editing only happens when exactly one row is selected. A double click with several rows
        /// or none selected does nothing.
        /// </summary>
        private void griTaskList_ValidDoubleClick(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "griTaskList_ValidDoubleClick");

            if (this.griTaskList.Selected.Rows.Count != 1)
            { return; }

            DSROUTING.TSKRow taskRow = GetTSKRow(this.griTaskList.Selected.Rows[0]);

            if (taskRow != null)
            {
                // The task is looked up in m_tasks by the row's TSK_ID, so the row and the task
                // collection must use the same key.
                ITask task = m_tasks[taskRow.TSK_ID];
                EditTask(task);
            }

        }

        /// <summary>
        /// Each selection change refreshes both the detail panel and the enabled state of the edit
        /// and delete buttons.
        /// </summary>
        private void griTaskList_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "griTaskList_AfterSelectChange");
            UpdateSelectedTaskDetails();
            UpdateTaskEditingButtonStates();
        }

        /// <summary>
        /// Handle the case when the list or rows changes due to row deletion 
        /// while some of the selected rows are synthetic. A synthetic row
        /// has an index of -1.
        /// </summary>
        private void UpdateTaskEditingButtonStates()
        {
            Trace.LogEnter("FrmTaskManMain", "UpdateTaskEditingButtonStates");

            // Starts from the raw selection count and subtracts synthetic rows. For example, 3
            // selected rows of which 1 is synthetic give 2, so edit is disabled and delete is
            // enabled.
            int selectedRowsCount = this.griTaskList.Selected.Rows.Count;

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.griTaskList.Selected.Rows)
            {
                /*
                 * GridRowExtended.Index = -1 indicates that the row is SYNTHETIC
                 * */
                if (row.Index < 0)
                {
                    selectedRowsCount--;
                }
            }


            // Edit needs exactly one real row, while delete accepts one or more. With zero real
            // rows both buttons are disabled.
            if (selectedRowsCount == 1)
            {
                this.btnEditTask.Enabled = true;

                this.btnDeleteTask.Enabled = true;
            }
            else if (selectedRowsCount > 0)
            {
                this.btnEditTask.Enabled = false;

                this.btnDeleteTask.Enabled = true;
            }
            else
            {
                this.btnEditTask.Enabled = false;

                this.btnDeleteTask.Enabled = false;
            }

        }

        /// <summary>
        /// Maps keys to the same actions as the toolbar and buttons. Each branch marks the key
        /// handled and returns, so one key press triggers at most one action.
        /// </summary>
        private void griTaskList_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "griTaskList_KeyDown");

            // Edit tasks
            if (e.KeyCode == Keys.Return)
            {
                // Return goes through TM_ToolClick with the edit tool, so the toolbar's edit path
                // is reused instead of calling EditTask directly.
                Infragistics.Win.UltraWinToolbars.ToolBase toolEditTask = this.TM.Tools[MNU_TASK_EDIT];
                TM_ToolClick(null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(toolEditTask, null));
                e.Handled = true;
                return;
            }

            // Delete tasks
            if (e.KeyCode == Keys.Delete)
            {
                btnDeleteTask_Click(null, EventArgs.Empty);
                e.Handled = true;
                return;
            }

            // Create task
            if (e.KeyCode == Keys.Insert)
            {
                btnCreateTask_Click(null, EventArgs.Empty);
                e.Handled = true;
                return;
            }

            // Copy task
            if (e.KeyCode == Keys.C)
            {
                Infragistics.Win.UltraWinToolbars.ToolBase toolCopyTask = TM.Tools[MNU_TASK_COPY];
                TM_ToolClick(null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(toolCopyTask, null));
                e.Handled = true;
                return;
            }

            // Move Task Up in Order
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Up)
            {
                Infragistics.Win.UltraWinToolbars.ToolBase toolTaskMoveUp = TM.Tools[MNU_TASK_MOVEUP];
                TM_ToolClick(null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(toolTaskMoveUp, null));
                e.Handled = true;
                return;
            }

            // Move Task Down in Order
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Down)
            {
                Infragistics.Win.UltraWinToolbars.ToolBase toolTaskMoveDown = TM.Tools[MNU_TASK_MOVEDOWN];
                TM_ToolClick(null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(toolTaskMoveDown, null));
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Replaces the grid's own delete behaviour with a custom confirmation and per-task
        /// deletion.
        /// </summary>
        private void griTaskList_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "griTaskList_BeforeRowsDeleted");

            // Suppresses the grid's built-in prompt, because FrmAskDeleteTask asks instead and
            // also offers to cancel running tasks.
            e.DisplayPromptMsg = false;

            using (FrmAskDeleteTask frmAskDeleteTask = new FrmAskDeleteTask(NCCStrings.QuestionDeleteTasks, NCCStrings.CaptionDeleteTasks))
            {
                //Cancel deletion by the control
                e.Cancel = true;

                // When the user declines, the method returns before the try block, so the finally
                // block does not run. _tasksSelectedForDelete and the grid selection then stay as
                // they were.
                if (frmAskDeleteTask.ShowDialog(this) != DialogResult.Yes)
                {
                    return;
                }

                //Handle the deletion by ourselves
                try
                {
                    // The tasks to delete come from _tasksSelectedForDelete, not from the grid
                    // rows in the event arguments. If the list is null or empty, nothing is
                    // deleted.
                    if (this._tasksSelectedForDelete != null && this._tasksSelectedForDelete.Count > 0)
                    {
                        foreach (ITask task in this._tasksSelectedForDelete)
                        {
                            if (task != null)
                            {
                                // Each task is deleted on its own, so an exception for one task is
                                // logged and the remaining tasks are still processed.
                                try
                                {
                                    DeleteTask(task, frmAskDeleteTask.CancelRunningTasks);
                                }
                                catch (Exception ex)
                                {
                                    Trace.LogError(ex);
                                }
                            }
                        }

                        ClearDetailsInfo();
                    }
                }
                finally
                {
                    // The pending delete list is always cleared after an answered prompt, so a
                    // later delete cannot act on stale tasks.
                    this._tasksSelectedForDelete = null;
                    GridHelper.clearSelection(this.griTaskList);//Call to clear task selection after deletion other wise its confusing the user while he selects and deselects the task.
                }

            }
        }


        //Used to refresh the tooltip of the state cell when the state changed and the UI is updated
        //(When the state change, the task is not recreated, only its state is updated.)
        private void griTaskList_AfterRowUpdate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "griTaskList_AfterRowUpdate");

            // Uses the same tooltip logic as griTaskList_InitializeRow, because a state change
            // updates the row without reinitializing it.
            Infragistics.Win.UltraWinGrid.UltraGridCell cell = e.Row.Cells[m_dsTasks.TSK.TSK_STATEColumn.ColumnName];
            if (cell != null && cell.Value != null)
            {
                cell.ToolTipText = RouterAdminHelper.GetEnumValueText(typeof(TaskState), (TaskState)cell.Value);
            }
        }
        #endregion

        #region Log Settings

        // DictationProperty configuration file gets activated
        private void btnApplyDictPropCfgFile_Click(object sender, EventArgs e)
        {
            // Saves the dictation property configuration path from the text box. The flags further
            // down are set only when that save succeeds.
            Trace.LogEnter("FrmTaskManMain", "btnApplyDictPropCfgFile_Click");

            try
            {
                // The button stays disabled while the save runs so that it cannot be started
                // twice. The finally block enables it again in all cases.
                this.btnApplyDictPropCfgFile.Enabled = false;

                m_settings.SetDictationPropertiesConfigurationPath(this.txtDictPropConfigFile.Text);

                errProvider.SetError(this.txtDictPropConfigFile, String.Empty);

                UpdateGroupsStateUI();

                // Both flags are set only after SetDictationPropertiesConfigurationPath returns. A
                // failed save therefore leaves them as they were.
                m_applyingNewDictPropXml = true;

                TaskConditionHelper.NewDictPropConfigFileApplied = true;
            }
            catch (Exception ex)
            {
                // On failure the error is shown, attached to the text box and the configuration
                // group is opened, so the user can see which field failed.
                RouterAdminHelper.ShowError(this, ex);
                errProvider.SetError(this.txtDictPropConfigFile, RouterAdminHelper.GetErrorMessage(ex));
                ShowGroup(this.chkbtnConfig, true);
            }
            finally
            {
                this.btnApplyDictPropCfgFile.Enabled = true;
            }
        }


        private void btnBrowseDictPropCfgFile_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "btnBrowseDictPropCfgFile_Click");

            // Only puts the chosen path into the text box. Nothing is saved until the apply button
            // is clicked.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = ValdeZa.SpeechExec.Common.Resources.CommonStrings.FILE_FILTER_XML_FILES;

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtDictPropConfigFile.Text = openFileDialog.FileName;
                }
            }
        }

        private void txtDictPropConfigFile_TextChanged(object sender, EventArgs e)
        {
            // Any change of the path, whether typed or chosen by browsing, enables the apply
            // button and flags it with a pending-changes warning.
            Trace.LogEnter("FrmTaskManMain", "txtDictPropConfigFile_TextChanged");

            // the user has changed the file path
            // -> enable the apply button
            btnApplyDictPropCfgFile.Enabled = true;

            // -> reset the warning provider
            warningProvider.SetError(this.btnApplyDictPropCfgFile, String.Empty);

            // -> and show a warning that the setting has to be applied
            warningProvider.SetError(this.btnApplyDictPropCfgFile, NCCStrings.WarningSettingsNeedToBeApplied);
        }

        #region UI stuff
        private void chkCreateLogFilesEnabled_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "chkCreateLogFilesEnabled_CheckedChanged");

            // CheckLogSettings runs first so the log controls reflect the new checkbox state
            // before the apply button is flagged.
            CheckLogSettings();

            warningProvider.SetError(this.btnApplyLogSettings, String.Empty);
            warningProvider.SetError(this.btnApplyLogSettings, NCCStrings.WarningSettingsNeedToBeApplied);
        }

        private void txtLogFileBaseFolder_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "txtLogFileBaseFolder_TextChanged");

            CheckLogSettings();

            warningProvider.SetError(this.btnApplyLogSettings, String.Empty);
            warningProvider.SetError(this.btnApplyLogSettings, NCCStrings.WarningSettingsNeedToBeApplied);
        }

        /// <summary>
        /// A trailing backslash is added to the chosen folder so the stored base folder always ends
        /// with a separator.
        /// </summary>
        private void btnBrowseForLogFileBaseFolder_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "btnBrowseForLogFileBaseFolder_Click");

            using (global::SpeechExec.Core.UI.WinForms.Dialogs.FolderSelectDialog fileDialog = global::SpeechExec.Core.UI.WinForms.Dialogs.FolderDialogHelper.getFolderBrowserdialog())
            {
                if (fileDialog.ShowDialog(this))
                {
                    this.txtLogFileBaseFolder.Text = DirectoryHelper.addMissingBackslash(fileDialog.SelectedPath);
                }
            }
        }

        private void btnApplyLogSettings_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "btnApplyLogSettings_Click");

            try
            {
                // Builds a fresh LogSettings object. The directory is filled only when file
                // logging is checked, and otherwise keeps whatever value LogSettings starts with.
                LogSettings newSettings = new LogSettings();
                newSettings.FileLoggingEnabled = this.chkCreateLogFilesEnabled.Checked;

                if (this.chkCreateLogFilesEnabled.Checked)
                {
                    newSettings.FileLogDirectoryPath = this.txtLogFileBaseFolder.Text;
                }

                // A success message is shown only after SetLogSettings returns, and any exception
                // is reported instead.
                m_settings.SetLogSettings(newSettings);

                RouterAdminHelper.ShowInfo(this, NCCStrings.MessageLogSettingsSaved, NCCStrings.ApplicationName);
            }
            catch (Exception ex)
            {
                RouterAdminHelper.ShowError(this, ex);
            }
        }
        #endregion

        #endregion

        #region Email Settings
        private void chkEnableDelivery_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "chkEnableDelivery_CheckedChanged");

            // Saved immediately on every toggle, with no apply step. CheckedChanged also fires
            // when the Checked value is changed from code.
            m_settings.SetEmailWarningEnabled(this.chkEnableDelivery.Checked);
        }
        #endregion

        #region License Server Config
        private void btnDefaultLicenseServerPort_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "btnDefaultLicenseServerPort_Click");

            // Only fills the port text box with this fixed value. The license settings are not
            // applied until the apply button is clicked.
            this.txtLicenseServerPort.Text = 13667.ToString();
        }


        /// <summary>
        /// Runs on the worker thread started by btnApplyLicenseConfig_Click and never throws.
        /// Success or the exception is recorded in m_licenseRequestResult instead.
        /// </summary>
        private void RequestLicenseThread()
        {
            Trace.LogEnter("FrmTaskManMain", "RequestLicenseThread");

            try
            {
                // A port that is not numeric or out of int range makes Convert.ToInt32 throw, and
                // that exception is stored as the request failure.
                int port = Convert.ToInt32(this.txtLicenseServerPort.Text);

                this.RouterLicensing.SetLicenseServer(this.txtLicenseServerName.Text, port);

                this.m_licenseRequestResult.IsRequestSucceeded = true;
            }
            catch (Exception e)
            {
                this.m_licenseRequestResult.IsRequestSucceeded = false;
                this.m_licenseRequestResult.ExceptionDuringRequest = e;
            }
            finally
            {
                // IsRequestFinished is set last, in finally, because the UI thread's wait loop
                // exits as soon as it becomes true and then reads the other fields.
                this.m_licenseRequestResult.IsRequestFinished = true;
            }
        }

        private void btnApplyLicenseConfig_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "btnApplyLicenseConfig_Click");

            try
            {
                //Clear the license request result
                lock (this.m_licenseRequestLock)
                {
                    // A new result object is created for each apply, so flags from an earlier
                    // request cannot end the wait loop early.
                    this.m_licenseRequestResult = new LicenseRequestResult();
                }

                this.picApplyingLicenseSettings.Visible = true;

                this.btnApplyLicenseConfig.Enabled = false;

                errProvider.SetError(this.btnApplyLicenseConfig, String.Empty);

                System.Threading.Thread licenseRequestHelperThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.RequestLicenseThread));

                licenseRequestHelperThread.Start();

                // The UI thread polls every 100 ms, and DoEvents keeps the form painting and
                // responding, for example showing the busy picture, while the worker runs.
                while (!this.m_licenseRequestResult.IsRequestFinished)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                if (!this.m_licenseRequestResult.IsRequestSucceeded)
                {
                    // Rethrowing the stored exception sends a failed request through the same
                    // catch block as local errors.
                    throw this.m_licenseRequestResult.ExceptionDuringRequest;
                }

                // On success the busy picture and the disabled apply button are left as they are,
                // and the method only sets CanUIBeUpdated.
                this.m_licenseRequestResult.CanUIBeUpdated = true;
            }
            catch (Exception ex)
            {
                RouterAdminHelper.ShowError(this, ex);

                errProvider.SetError(this.btnApplyLicenseConfig, RouterAdminHelper.GetErrorMessage(ex));
                // On failure the dictation property, delivery and date/time groups are disabled,
                // the configuration group is opened, and the busy picture and apply button are
                // reset.
                EnableDictPropCfgSetting(false);

                grpDeliverySettings.Enabled = grpSysSettDefaultDateTimeFormatting.Enabled = false;
                ShowGroup(this.chkbtnConfig, true);

                this.picApplyingLicenseSettings.Visible = false;
                this.btnApplyLicenseConfig.Enabled = true;

                lock (this.m_licenseRequestLock)
                {
                    // The result is set to null under the lock once a failure has been handled.
                    this.m_licenseRequestResult = null;
                }
            }
        }

        private void licenseServerTextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskManMain", "licenseServerTextChanged");

            int dummy;

            bool isPortParseable = int.TryParse(this.txtLicenseServerPort.Text, out dummy);

            // Apply is enabled only when both the name and the port are non-empty and the port
            // parses as an int. For example, a port of "abc" or "99999999999" keeps the button
            // disabled.
            this.btnApplyLicenseConfig.Enabled =
                !String.IsNullOrEmpty(this.txtLicenseServerName.Text) &&
                !String.IsNullOrEmpty(this.txtLicenseServerPort.Text)
                & isPortParseable;

            // The warning is cleared first, then set again only when the input is valid, together
            // with clearing any earlier error on the button.
            warningProvider.SetError(this.btnApplyLicenseConfig, String.Empty);

            if (this.btnApplyLicenseConfig.Enabled)
            {
                warningProvider.SetError(this.btnApplyLicenseConfig, NCCStrings.WarningSettingsNeedToBeApplied);
                errProvider.SetError(this.btnApplyLicenseConfig, String.Empty);
            }
        }
        #endregion

        #region Form Methods

        /// <summary>
        /// Returns null when the form is null or when no label with that name exists anywhere in
        /// its control tree.
        /// </summary>
        private System.Windows.Forms.Label findLabelOnAboutBoxForm(FrmAboutBoxBase aboutBoxForm, string sLabelNameToFind)
        {
            Trace.LogEnter("FrmTaskManMain", "findLabelOnAboutBoxForm", "{0}", sLabelNameToFind);
            System.Windows.Forms.Label outLabel = null;

            if (aboutBoxForm != null)
            {
                System.Windows.Forms.Control.ControlCollection controls = aboutBoxForm.Controls;

                outLabel = findLabelInControlCollection(controls, sLabelNameToFind);
            }

            return outLabel;
        }


        /// <summary>
        /// Depth-first search in control order, where each control is tested before its children.
        /// The first label whose Name matches exactly is returned.
        /// </summary>
        private System.Windows.Forms.Label findLabelInControlCollection(System.Windows.Forms.Control.ControlCollection controls, string sLabelNameToFind)
        {
            Trace.LogEnter("FrmTaskManMain", "findLabelInControlCollection", "{0}", sLabelNameToFind);

            System.Windows.Forms.Label outLabel = null;

            try
            {
                if (controls != null)
                {
                    System.Windows.Forms.Label controlLabel = null;

                    foreach (System.Windows.Forms.Control controlItem in controls)
                    {
                        controlLabel = controlItem as System.Windows.Forms.Label;

                        if (controlLabel != null && controlLabel.Name == sLabelNameToFind)
                        {
                            outLabel = controlLabel;
                            break;
                        }

                        // The recursion returns null when a subtree has no match, and the loop
                        // then moves on to the next sibling.
                        if (controlItem.Controls != null)
                        {
                            //subcontrols are available, so search in subcontrols
                            outLabel = findLabelInControlCollection(controlItem.Controls, sLabelNameToFind);

                            if (outLabel != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch
            { }

            return outLabel;
        }


        private void ShowAboutBox()
        {
            Trace.LogEnter("FrmTaskManMain", "ShowAboutBox");

            using (FrmAboutBoxBase aboutBoxForm = new FrmAboutBoxBase())
            {
                aboutBoxForm.Icon = this.Icon;
                // The about box title and its product name are both taken from this form's
                // caption.
                aboutBoxForm.Text = aboutBoxForm.GALNENIAProdName = this.Text;
                aboutBoxForm.Picture = Resources.AboutBoxImage;
                aboutBoxForm.SupportedOperatingSystems = ValdeZa.SpeechExec.Common.Resources.CommonStrings.SUPPORTED_OPERATING_SYSTEMS_ENTERPRISE;

                aboutBoxForm.ShowDialog(this);
            }
        }
        #endregion

        #endregion

        #region Private Properties

        /// <summary>
        /// Returns the task popup menu from the toolbar manager, or null when the tool under
        /// MNU_TASK is not a PopupMenuTool.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.PopupMenuTool toolTask
        {
            get
            {
                return this.TM.Tools[MNU_TASK] as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
            }
        }

        /// <summary>
        /// Looks up the button tool registered under the MNU_FILE_BACKUP key. The as-cast gives
        /// null for any other tool type.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.ButtonTool MNU_FILE_EXPORT_TASKS
        {
            get
            {
                return this.TM.Tools[MNU_FILE_BACKUP] as Infragistics.Win.UltraWinToolbars.ButtonTool;
            }
        }

        /// <summary>
        /// Looks up the button tool registered under the MNU_FILE_RESTORE key, and returns null
        /// when that tool is not a ButtonTool.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.ButtonTool MNU_FILE_IMPORT_TASKS
        {
            get
            {
                return this.TM.Tools[MNU_FILE_RESTORE] as Infragistics.Win.UltraWinToolbars.ButtonTool;
            }
        }

        #endregion
    }
    #endregion


}

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;
    using System.Security.Principal;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using global::SpeechExec.Core.UI.Wpf;

    using global::SpeechExec.Core.UI.WinForms;
    using global::SpeechExec.Core.UI.WinForms.Contracts;

    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinToolbars;

    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Core.Communication.Remoting;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Exceptions;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Settings;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;
    using ValdeZa.SpeechExec.Internal;
    using ValdeZa.SpeechExec.UICommon.Controls;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.UICommon.UIHelper;
    using ValdeZa.SpeechExec.UICommon.UIHelper.Relations;




    /// <summary>
    /// Main form of WorkflowManager client which controls and manages all the application
    /// </summary>
    public partial class FrmTaskManMain : FrmBase
    {
        #region methods

        #region Private

        /// <summary>
        /// Initialize layout settings of the main control UltraGrid
        /// The main UltraGrid bound with RoutertaskMan dataset
        /// </summary>
        internal void InitializeLayout()
        {
            Trace.LogEnter("FrmTaskManMain", "InitializeLayout");

            // One column and one row scroll region: the grid cannot be split into several
            // scrolling panes.
            this.griTaskList.DisplayLayout.MaxColScrollRegions = 1;
            this.griTaskList.DisplayLayout.MaxRowScrollRegions = 1;

            // appearance of each row
            this.griTaskList.DisplayLayout.Override.RowAppearance = RouterAdminHelper.GridRowAppearance;

            // set activation for the cells and their alignment
            this.griTaskList.DisplayLayout.Override.RowSelectorWidth = 25;
            // A click selects the whole row, which drives the task menu state by selected row
            // count.
            this.griTaskList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;

            // Bands are keyed by the dataset table name, so the band name must match the TSK
            // table.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in this.griTaskList.DisplayLayout.Bands[m_dsTasks.TSK.TableName].Columns)
            {
                // ActivateOnly lets cells be focused but not edited, since the grid is only a view
                // of server tasks.
                column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;

                // numeric value should be aligned to the right
                if (column.DataType.Name.ToLower().StartsWith("int"))
                {
                    column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                }
            }

            // set the value list for date columns
            Infragistics.Win.ValueList list = new ValueList();
            // DateTime.MinValue marks a time that was never set; the value list shows it as "-"
            // instead of 01.01.0001.
            list.ValueListItems.Add(DateTime.MinValue, "-");
            this.griTaskList.DisplayLayout.Bands[m_dsTasks.TSK.TableName].Columns[m_dsTasks.TSK.TSK_NEXT_SCHEDULE_TIMEColumn.ColumnName].ValueList = list;
            this.griTaskList.DisplayLayout.Bands[m_dsTasks.TSK.TableName].Columns[m_dsTasks.TSK.TSK_LAST_EXECUTION_TIMEColumn.ColumnName].ValueList = list;

            // set the value list for the state column, insert icons for each state
            list = new ValueList();
            // Every TaskState shown needs an item here. A state without one is shown without an
            // icon.
            ValueListItem item = new ValueListItem(TaskState.Queued);
            item.Appearance.Image = Properties.Resources.TaskStateQueued;
            list.ValueListItems.Add(item);
            item = new ValueListItem(TaskState.Running);
            item.Appearance.Image = Properties.Resources.TaskStateRunning;
            list.ValueListItems.Add(item);
            item = new ValueListItem(TaskState.RunningAndPendingForDeletion);
            item.Appearance.Image = Properties.Resources.TaskStateRunningAndPendingForDeletion;
            list.ValueListItems.Add(item);
            item = new ValueListItem(TaskState.Stopped);
            item.Appearance.Image = Properties.Resources.TaskStateStopped;
            list.ValueListItems.Add(item);
            item = new ValueListItem(TaskState.Stopping);
            item.Appearance.Image = Properties.Resources.TaskStateStopping;
            list.ValueListItems.Add(item);
            // DataValueAndPicture shows the state value next to its icon.
            list.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;
            this.griTaskList.DisplayLayout.Bands[m_dsTasks.TSK.TableName].Columns[m_dsTasks.TSK.TSK_STATEColumn.ColumnName].ValueList = list;
            this.griTaskList.DisplayLayout.Bands[m_dsTasks.TSK.TableName].Columns[m_dsTasks.TSK.TSK_STATEColumn.ColumnName].CellAppearance.ImageHAlign = HAlign.Center;

            // set the value list for the action type column, insert icons for action type 
            list = new ValueList();
            item = new ValueListItem(RouterStrings.ActionType_EmailWarningShort);
            item.Appearance.Image = Properties.Resources.TaskTypeEmailWarning;
            item.DisplayText = item.DataValue.ToString();  // looks like an Infragistics bug. You need to set DisplayText in order to force picture to be displayed. Otherwise the picture will not be shown
            list.ValueListItems.Add(item);
            list.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
            this.griTaskList.DisplayLayout.Bands[m_dsTasks.TSK.TableName].Columns[m_dsTasks.TSK.TSK_ACTIONColumn.ColumnName].ValueList = list;
            this.griTaskList.DisplayLayout.Bands[m_dsTasks.TSK.TableName].Columns[m_dsTasks.TSK.TSK_ACTIONColumn.ColumnName].CellAppearance.ImageHAlign = HAlign.Left;

            // set  database column captions. The main grid is always bound to a database
            RouterAdminHelper.SetGridDBColumnCaptions(this.griTaskList, RouterStrings.ResourceManager);

            this.errProvider.SetIconAlignment(this.txtLogFileBaseFolder, ErrorIconAlignment.MiddleLeft);
            this.infoProvider.SetIconAlignment(this.grpSysConfDictPropCfgFile, ErrorIconAlignment.TopLeft);
            this.warningProvider.SetIconAlignment(this.btnApplyLogSettings, ErrorIconAlignment.MiddleLeft);
            this.warningProvider.SetIconAlignment(this.txtLicenseServerName, ErrorIconAlignment.MiddleRight);

            // default size of the warning and info images is 32 x 32. To have them clearer I resize that to 16 x 16
            Bitmap iconBitmap = this.warningProvider.Icon.ToBitmap();
            // Scales the default 32 x 32 image down to 16 x 16, e.g. to fit a single text row.
            iconBitmap = new Bitmap(iconBitmap, 16, 16);
            this.warningProvider.Icon = Icon.FromHandle(iconBitmap.GetHicon());

            iconBitmap = this.infoProvider.Icon.ToBitmap();
            iconBitmap = new Bitmap(iconBitmap, 16, 16);
            this.infoProvider.Icon = Icon.FromHandle(iconBitmap.GetHicon());     

            // db logging has been removed for now, so we need to place Apply log settings button up
            // and delete the db logging controls
            this.btnApplyLogSettings.Top -= this.grpLogToDB.Bottom - this.grpLogToFiles.Bottom;
            this.grpLogToDB.Visible = false;             

            this._controlAccessHelper = new ControlAccessHelper();
            // Each check watch enables its listed controls only while the checkbox is checked.
            this._controlAccessHelper.WorkingStyle = SettingsWorkingStyleEnum.USER;

            this._controlAccessHelper.AddCheckWatch(chkWriteDBLogEnabled, panDBLogSettings);
            this._controlAccessHelper.AddCheckWatch(chkCreateLogFilesEnabled, new Control[] { txtLogFileBaseFolder, btnBrowseForLogFileBaseFolder });

            // The e-mail configure button follows both the Enabled and the Checked state of the
            // delivery checkbox.
            this._controlAccessHelper.AddWatch(WatchType.EnabledChanged, chkEnableDelivery, new Control[] { btnConfigureEmailSending }, new string[] { "Enabled" });
            this._controlAccessHelper.AddWatch(WatchType.CheckedChanged, chkEnableDelivery, new Control[] { btnConfigureEmailSending }, new string[] { "Checked" });

            // add ultra texteditor contol to have auto enable/disable functionality on valudation state change.
            // Enable the button only when all of the associated texteditors are valid
            BindUltraTextEditorToUltraButtonHelper.I.Bind(
            new UltraTextEditor[] { this.txtLicenseServerName, this.txtLicenseServerPort },
            this.btnApplyLicenseConfig);

            BindUltraTextEditorToUltraButtonHelper.I.Bind(
                this.txtDictPropConfigFile,
                this.btnApplyDictPropCfgFile);

            BindUltraTextEditorToUltraButtonHelper.I.Bind(
            this.txtLogFileBaseFolder,
            this.btnApplyLogSettings);

            // Keys are the section check buttons. ShowGroup and the hide/disable helpers look
            // sections up only through this map, and adding a key twice throws.
            this._dictMainGroupBoxes.Add(chkbtnConfig, new CheckButtonGroupBoxPair(chkbtnConfig, grpSysConfig));
            this._dictMainGroupBoxes.Add(chkbtnTasks, new CheckButtonGroupBoxPair(chkbtnTasks, grpTasks));
            this._dictMainGroupBoxes.Add(chkbtnLogConfig, new CheckButtonGroupBoxPair(chkbtnLogConfig, grpLogging));
        }

        #region LicenseSettings

        /// <summary>
        /// Gets a IWorkflowLicensing that respects offline licensing 
        /// </summary>
        internal IWorkflowLicensing RouterLicensing
        {
            // Prefer the licensing object from the connect dialog, which can reflect offline
            // licensing; fall back to the one from the settings object when none was supplied.
            get { return this.m_licensing ?? this.m_settings.Licensing; }
        }

        #endregion LicenseSettings        

        /// <summary>
        /// Connects to WorkflowManager service
        /// </summary>
        private void ConnectServer()
        {
            Trace.LogEnter("FrmTaskManMain", "ConnectServer");
            // An existing manager means we are already connected, so the connect dialog is shown
            // only while no connection exists.
            if (this.m_manager != null)
            {
                return;
            }

            if (this.m_connectServer.ShowDialog(this) == DialogResult.OK)
            {
                // reset version
                this.m_lastSettingsVersion = -1;
                this.m_lastTasklistVersion = -1;
                this._Connected = true;
                this.m_manager = this.m_connectServer.RouterManager;
                // get the settings
                this.m_settings = this.m_connectServer.RouterSettings;
                this.m_licensing = this.m_connectServer.RouterLicensing;

                try
                {                    
                    // The version query goes to the remote server and may throw. Any failure falls
                    // back to default capabilities rather than aborting the connect.
                    Version version = this.m_manager.Version;
                    this._serverCapabilities = new RouterServerCapabilities(version);
                }
                catch
                {
                    this._serverCapabilities = new RouterServerCapabilities();
                }

                // On connect to remote server create RemoteContextData object and set the culture code of the machine
                // running workfow manager client and donot clear the existing session data
                RemotingContextData.SetSessionData(new RemotingContextData(CultureInfoManager.CurrentSpeechExecCultureInfo.TwoLetterISOLanguageName));
            }

            // Reached when the dialog was cancelled or returned without a manager or settings.
            // Without both, the form cannot work, so it closes.
            if (this.m_manager == null || this.m_settings == null)
            {
                this._Connected = false;
                this.Close();
            }
        }

        /// <summary>
        /// Displays help
        /// </summary>
        private static void DisplayHelp()
        {
            Trace.LogEnter("FrmTaskManMain", "DisplayHelp");
            Helper.Help.I.Show(HelpId.Welcome);
        }

        /// <summary>
        /// Sets UI license settings values from server and enable/disable config form respectively
        /// </summary>
        private void UpdateLicenseSettings()
        {
            Trace.LogEnter("FrmTaskManMain", "UpdateLicenseSettings");
            Properties.Settings.Default.WorkflowServerAddress = this.m_connectServer.ServerAddress;
            Properties.Settings.Default.WorkflowServerPort = this.m_connectServer.ServerPort;

            this.lblConnectedTo.Text = string.Format(RouterStrings.InfoConnectedToServer, this.m_connectServer.ServerAddress);

            // check if other categories were updated remotely
            if (this.chkbtnConfig.Checked == false && this.m_firstServerRequest == false)
            {
                // Addresses are compared case-insensitively and ports as text, so "Host" and
                // "host" do not count as a remote change.
                if (this.txtLicenseServerName.Text.ToLower() != this.RouterLicensing.LicenseSettings.ServerAddress.ToLower() ||
                    this.txtLicenseServerPort.Text != this.RouterLicensing.LicenseSettings.ServerPort.ToString())
                {
                    // Blinking flags a change made on the server while the user is looking at
                    // another section. It is skipped on the first request, when the fields have
                    // not been filled yet.
                    this.chkbtnConfig.Blinking = true;
                }
            }

            try
            {
                this.txtLicenseServerName.Text = this.RouterLicensing.LicenseSettings.ServerAddress;
                this.txtLicenseServerPort.Text = this.RouterLicensing.LicenseSettings.ServerPort.ToString();
                this.warningProvider.SetError(this.btnApplyLicenseConfig, string.Empty);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            // Without a license, the config section is forced open, all other sections are
            // disabled and the method returns early. The dictation property and log refreshes
            // below then never run unlicensed.
            if (!this.RouterLicensing.IsLicenseAcquired)
            {
                this.warningProvider.SetError(this.txtLicenseServerName, string.Empty);
                this.errProvider.SetError(
                    this.btnApplyLicenseConfig,
                    !string.IsNullOrEmpty(this.RouterLicensing.LicenseSettings.ErrorMessage) ? this.RouterLicensing.LicenseSettings.ErrorMessage : RouterStrings.ErrorNoLicenseServer);

                this.EnableDictPropCfgSetting(false);
                this.grpSysSettDefaultDateTimeFormatting.Enabled = this.grpDeliverySettings.Enabled = false;
                this.ShowGroup(this.chkbtnConfig, true);
                return;
            }

            // when update server settings make settings configured online within config section available for edit
            if (this._serverCapabilities.IsOfflineLicenseSupported)
            {
                // The offline-license warning is only set when the server version supports offline
                // licensing. On older servers, any existing warning is left as it is.
                this.warningProvider.SetError(this.txtLicenseServerName, this.RouterLicensing.IsOfflineLicense ? RouterStrings.WarningOfflineLicenseUsed : string.Empty);
            }

            this.errProvider.SetError(this.btnApplyLicenseConfig, string.Empty);
            this.EnableDictPropCfgSetting(true);
            this.grpSysSettDefaultDateTimeFormatting.Enabled = this.grpDeliverySettings.Enabled = true;

            // Only refresh these sections after a settings version has been received. Right after
            // connecting, -1 keeps them untouched.
            if (this.m_lastSettingsVersion != -1)
            {
                this.UpdateDictPropConfigSettingUI();
                this.UpdateLogSettingsUI();
            }
        }

        #region Logging
        /// <summary>
        /// Update the logging UI according to the current server setting. logging
        /// </summary>
        private void UpdateLogSettingsUI()
        {
            Trace.LogEnter("FrmTaskManMain", "UpdateLogSettingsUI");
            try
            {
                // Log settings can only be read from a licensed server, so an unlicensed state
                // leaves the UI unchanged.
                if (!this.RouterLicensing.IsLicenseAcquired)
                {
                    return;
                }

                LogSettings settings = this.m_settings.GetLogSettings();

                // check if other categories were updated remotely
                if (this.chkbtnLogConfig.Checked == false && this.m_firstServerRequest == false)
                {
                    // && binds tighter than ||, so a folder difference counts only when the server
                    // actually returns a path. A null server path with an unchanged flag does not
                    // blink.
                    if (this.chkCreateLogFilesEnabled.Checked != settings.FileLoggingEnabled ||
                        this.txtLogFileBaseFolder.Text != settings.FileLogDirectoryPath && settings.FileLogDirectoryPath != null)
                    {
                        this.chkbtnLogConfig.Blinking = true;
                    }
                }

                this.chkCreateLogFilesEnabled.Checked = settings.FileLoggingEnabled;
                // A null path from the server clears the text box.
                this.txtLogFileBaseFolder.Text = settings.FileLogDirectoryPath;
                this.warningProvider.SetError(this.btnApplyLogSettings, string.Empty);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }
        #endregion Logging

        #region Email config
        /// <summary>
        /// Update UI to new server settings
        /// </summary>
        private void UpdateEmailSettingsUI()
        {
            Trace.LogEnter("FrmTaskManMain", "UpdateEmailSettingsUI");
            try
            {
                if (!this.RouterLicensing.IsLicenseAcquired)
                {
                    return;
                }

                // Skipped without a license, like the other server setting reads.
                this.chkEnableDelivery.Checked = this.m_settings.GetEmailWarningEnabled();
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }
        #endregion

        #region DictPropCfgFile
        /// <summary>
        /// Downloads dictationpropertyconfiguration xml from server to local settings directory upon connect
        /// </summary>
        private void DownloadDictPropConfigXMLFromServer()
        {
            Trace.LogEnter("FrmTaskManMain", "DownloadDictPropConfigXMLFromServer");

            // Read once before the retry loop, so retries only repeat the local write, not the
            // server call.
            byte[] xmlBytes = this.m_settings.GetDictationPropertiesConfiguration();

            // make sure we have write access.
            int attemps = 0;
            while (true)
            {
                try
                {
                    if (!Directory.Exists(AppSettings.SettingsDirectory))
                    {
                        Directory.CreateDirectory(AppSettings.SettingsDirectory);
                    }

                    // FileMode.Create truncates an existing file, so a shorter new XML leaves no
                    // stale tail behind.
                    FileStream xml = new FileStream(AppSettings.DictPropConfigXmlPath, FileMode.Create);
                    xml.Write(xmlBytes, 0, xmlBytes.Length);
                    xml.Close();
                }
                catch (Exception e)
                {
                    attemps++;
                    if (attemps < 10)
                    {
                        // sleep while the other process writes stuff
                        Thread.Sleep(200);
                    }
                    else
                    {
                        throw new InvalidDictPropXmlException(string.Format(RouterStrings.ErrorCouldntSaveDictPropXml, AppSettings.SettingsDirectory), e);
                    }

                    // try again
                    continue;
                }

                // if we get he xml from server just fine - break out
                break;
            }
        }

        /// <summary>
        /// Sets the UI according to the server setting of set dictation properties command
        /// </summary>
        /// <returns>true if the setting is accepted by the server, false if not</returns>
        private bool UpdateDictPropConfigSettingUI()
        {
            Trace.LogEnter("FrmTaskManMain", "UpdateDictPropConfigSettingUI");

            try
            {
                string currentPath = this.m_settings.DictationPropertyConfigurationSettings.DictationPropertyConfigurationFilePath;

                // Blink only for a real remote change: the config section is closed, both paths
                // are non-empty and they differ. An empty local field (first fill) or an empty
                // server path does not blink.
                if (this.chkbtnConfig.Checked == false &&
                        !string.IsNullOrEmpty(this.txtDictPropConfigFile.Text) &&
                        this.txtDictPropConfigFile.Text != currentPath &&
                        !string.IsNullOrEmpty(currentPath))
                {
                    this.chkbtnConfig.Blinking = true;
                }

                this.txtDictPropConfigFile.Text = currentPath ?? string.Empty;

                // A server-side error message is routed through the catch below so it ends up on
                // the error icon of the path field.
                if (this.m_settings.DictationPropertyConfigurationSettings.ErrorMessage != null && !string.IsNullOrEmpty(this.m_settings.DictationPropertyConfigurationSettings.ErrorMessage))
                {
                    throw new Exception(this.m_settings.DictationPropertyConfigurationSettings.ErrorMessage);
                }

                if (string.IsNullOrEmpty(this.txtDictPropConfigFile.Text))
                {
                    // An empty message makes the catch fall back to ErrorNoDictPropConfigFile. An
                    // empty path counts as not configured.
                    throw new Exception(string.Empty);
                }

                // The confirmation appears only when this refresh follows an apply by the user,
                // not on routine polling.
                if (this.m_applyingNewDictPropXml)
                {
                    RouterAdminHelper.ShowInfo(this, RouterStrings.MessageDictPropConfigFileSaved, RouterStrings.ApplicationName);
                }

                this.warningProvider.SetError(this.btnApplyDictPropCfgFile, string.Empty);
                this.errProvider.SetError(this.txtDictPropConfigFile, string.Empty);

                // refresh local xml copy
                this.DownloadDictPropConfigXMLFromServer();
                // notify that the dict prop xml has been changed
                TaskConditionHelper.NewDictPropConfigFileApplied = true;
                return true;
            }
            catch (Exception ex)
            {
                this.errProvider.SetError(this.txtDictPropConfigFile, string.IsNullOrEmpty(RouterAdminHelper.GetErrorMessage(ex)) ? RouterStrings.ErrorNoDictPropConfigFile : RouterAdminHelper.GetErrorMessage(ex));
                // On error, the config section is forced open with the others disabled. Blinking
                // is turned off because the section is already visible.
                this.ShowGroup(this.chkbtnConfig, true);
                this.chkbtnConfig.Blinking = false;
            }
            finally
            {
                // The apply flag is cleared on every path, so the saved message shows at most once
                // per apply.
                this.m_applyingNewDictPropXml = false;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Set up and remove dynamic menu items
        /// </summary>
        /// <param name="showShowMenuItem">Show sartup wizard</param>
        private void SetupTrayIconContextMenu(bool showShowMenuItem)
        {
            Trace.LogEnter("FrmTaskManMain", "SetupTrayIconContextMenu", "{0}", showShowMenuItem);

            // Contains guards keep the Show item from being removed twice or added twice.
            if (!showShowMenuItem)
            {
                if (this.ctxTray.Items.Contains(this.MNU_TRAY_SHOW))
                {
                    this.ctxTray.Items.Remove(this.MNU_TRAY_SHOW);
                }
            }
            else
            {
                if (!this.ctxTray.Items.Contains(this.MNU_TRAY_SHOW))
                {
                    // Index 0 keeps Show as the first entry of the tray menu.
                    this.ctxTray.Items.Insert(0, this.MNU_TRAY_SHOW);
                }
            }
        }

        /// <summary>
        /// Clear details info section
        /// </summary>
        private void ClearDetailsInfo()
        {
            Trace.LogEnter("FrmTaskManMain", "ClearDetailsInfo");
            this.lbCriteria.Items.Clear();
            this.lbSourceFolders.Items.Clear();
            this.txtTaskComments.Clear();
            this.txtAction.Clear();
        }

        /// <summary>
        /// 'hiding' other groups and displaying the one
        /// </summary>
        /// <param name="newCheckBox">a checkbox to be checked</param>
        private void ShowGroup(CheckBox newCheckBox)
        {
            Trace.LogEnter("FrmTaskManMain", "ShowGroup");
            this.ShowGroup(newCheckBox, false);
        }

        /// <summary>
        /// hiding other groups and displaying the one
        /// </summary>
        /// <param name="newCheckBox">a checkbox to be checked</param>
        /// <param name="disableOtherGroups">if true other groups are actually disabled, not hidden</param>
        private void ShowGroup(CheckBox newCheckBox, bool disableOtherGroups)
        {
            Trace.LogEnter("FrmTaskManMain", "ShowGroup", "{0}", disableOtherGroups);            

            // Checking the button does not hide the others by itself; that is done below.
            newCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            // The indexer throws if the checkbox was not registered in InitializeLayout. Only the
            // config, tasks and log buttons are registered.
            this._dictMainGroupBoxes[newCheckBox].m_grp.Show();

            if (newCheckBox.Equals(this.chkbtnTasks))
            {
                this.HelpID = (int)HelpId.Tasklist;
            }
            else if (newCheckBox.Equals(this.chkbtnConfig))
            {
                this.HelpID = (int)HelpId.Configuration;
            }
            else if (newCheckBox.Equals(this.chkbtnLogConfig))
            {
                this.HelpID = (int)HelpId.LogConfiguration;
            }
            else
            {
                this.HelpID = (int)HelpId.Welcome;
            }
            
            if (disableOtherGroups)
            {
                this.DisableOtherGroups(newCheckBox);
            }
            else
            {
                this.HideOtherGroups(newCheckBox);
            }
        }

        /// <summary>
        /// Uncheck the other groups
        /// </summary>
        /// <param name="newCheckBox">a checkbox to stay checked</param>
        private void HideOtherGroups(CheckBox newCheckBox)
        {
            Trace.LogEnter("FrmTaskManMain", "HideOtherGroups");

            foreach (CheckButtonGroupBoxPair item in this._dictMainGroupBoxes.Values)
            {
                // Reference comparison: every registered pair except the chosen one is unchecked
                // and hidden.
                if (item.m_chk != newCheckBox)
                {
                    item.m_chk.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    item.m_grp.Hide();
                }

                // Set inside the loop, but the value does not depend on the item. The task toolbar
                // shows only when the tasks section is the chosen one.
                this.toolTask.SharedProps.Visible = newCheckBox == this.chkbtnTasks;
            }
        }

        /// <summary>
        /// uncheck the other groups and disable them
        /// </summary>
        /// <param name="newCheckBox">a checkbox to stay checked</param>
        private void DisableOtherGroups(CheckBox newCheckBox)
        {
            Trace.LogEnter("FrmTaskManMain", "DisableOtherGroups");

            foreach (CheckButtonGroupBoxPair item in this._dictMainGroupBoxes.Values)
            {
                if (item.m_chk != newCheckBox)
                {
                    item.m_chk.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    item.m_grp.Hide();

                    // disable the controls
                    item.m_chk.Enabled = false;
                }
            }

            // Task execution, delivery, date format and import/export stay usable only when the
            // tasks section itself is the forced one.
            if (newCheckBox != this.chkbtnTasks)
            {
                this.btnStartStopExecution.Enabled = false;
                this.SetDeliveryGroupEnabledState(false);
                this.SetDefaultDateTimeFormatGroupEnabledState(false);
                this.toolTask.SharedProps.Visible = false;
                this.MNU_FILE_EXPORT_TASKS.SharedProps.Enabled = false;
                this.MNU_FILE_IMPORT_TASKS.SharedProps.Enabled = false;
            }
        }

        /// <summary>
        /// Disable other groups if error icon is placed else re shows them
        /// </summary>
        private void UpdateGroupsStateUI()
        {
            Trace.LogEnter("FrmTaskManMain", "UpdateGroupsStateUI");

            // Don't enable the tasks as long as there are errors displayed
            if (!string.IsNullOrEmpty(this.errProvider.GetError(this.btnApplyLicenseConfig)) || !string.IsNullOrEmpty(this.errProvider.GetError(this.txtDictPropConfigFile)))
            {
                this.ShowGroup(this.chkbtnConfig, true);
            }
            else
            {
                foreach (CheckButtonGroupBoxPair item in this._dictMainGroupBoxes.Values)
                {
                    item.m_chk.Enabled = true;
                }

                this.EnableDictPropCfgSetting(true);
                this.SetDeliveryGroupEnabledState(true);
                this.SetDefaultDateTimeFormatGroupEnabledState(true);
                this.btnStartStopExecution.Enabled = true;

                this.toolTask.SharedProps.Visible = true;
                this.MNU_FILE_EXPORT_TASKS.SharedProps.Enabled = true;
                this.MNU_FILE_IMPORT_TASKS.SharedProps.Enabled = true;
            }
        }

        /// <summary>
        /// Update the UI to the latest server settings
        /// </summary>
        private void UpdateUI()
        {
            Trace.LogEnter("FrmTaskManMain", "UpdateUI");
            // A remote call to the server; the executor state drives the button text and the
            // dictation property lock below.
            bool executing = this.m_manager.IsExecutorRunning;

            this.picExecuting.Visible = false;

            this.btnStartStopExecution.Text = executing ? RouterStrings.StopExecution : RouterStrings.StartExecution;
            // The | keeps the button enabled while the executor runs, so execution can still be
            // stopped when the tasks section is disabled.
            this.btnStartStopExecution.Enabled = this.chkbtnTasks.Enabled | executing;

            this.SetDefaultDateTimeFormatGroupEnabledState(this.chkbtnTasks.Enabled);
            this.SetDeliveryGroupEnabledState(this.chkbtnTasks.Enabled);

            // The task toolbar needs the tasks section both enabled and currently shown.
            this.toolTask.SharedProps.Visible = this.chkbtnTasks.Enabled && this.chkbtnTasks.Checked;

            // Acts only on a mismatch. A running executor with the group enabled disables it and
            // shows the info icon; a stopped executor with the group disabled re-enables it.
            // Otherwise nothing changes.
            if (executing == this.grpSysConfDictPropCfgFile.Enabled)
            {
                this.infoProvider.SetError(this.grpSysConfDictPropCfgFile, executing ? RouterStrings.ErroDictPropXmlCannotBeSentWhileServerIsRunning : string.Empty);
                this.EnableDictPropCfgSetting(!executing);
            }

            // Reselect previously selected row
            this.SetActiveSelectedRow();
        }

        /// <summary>
        /// Set tasks menu items state
        /// </summary>
        private void UpdateTaskMenuItemsState()
        {
            Trace.LogEnter("FrmTaskManMain", "UpdateTaskMenuItemsState");
            int iSelectedCount = this.griTaskList.Selected.Rows.Count;

            // Edit, copy and move work on exactly one task; delete works on any number above zero.
            bool oneSelected = iSelectedCount == 1;
            bool oneOrMoreSelected = iSelectedCount > 0;

            // Form tool strip
            this.TM.Tools[MNU_TASK_EDIT].SharedProps.Enabled = oneSelected;
            this.TM.Tools[MNU_TASK_COPY].SharedProps.Enabled = oneSelected;
            this.TM.Tools[MNU_TASK_DELETE].SharedProps.Enabled = oneOrMoreSelected;
            this.TM.Tools[MNU_TASK_MOVEUP].SharedProps.Enabled = oneSelected;
            this.TM.Tools[MNU_TASK_MOVEDOWN].SharedProps.Enabled = oneSelected;

            // Enable is offered when any selected task is disabled and Disable when any is
            // enabled, so a mixed selection offers both.
            this.TM.Tools[MNU_TASK_ENABLE].SharedProps.Enabled = this.DisabledTasksSelected();
            this.TM.Tools[MNU_TASK_DISABLE].SharedProps.Enabled = this.EnabledTasksSelected();
        }

        /// <summary>
        /// Get whether or not there's any enabled task selected 
        /// </summary>
        /// <returns>true if there's any enabled task selected, false otherwise</returns>
        private bool EnabledTasksSelected()
        {
            Trace.LogEnter("FrmTaskManMain", "EnabledTasksSelected");

            List<ITask> enabled = this.GetSelectedTasksWithState(true);

            // A null list is treated like an empty one.
            return enabled != null && enabled.Count > 0;
        }

        /// <summary>
        /// Get whether or not there's any disabled task selected
        /// </summary>
        /// <returns>true if there's any disabled task selected, false otherwise</returns>
        private bool DisabledTasksSelected()
        {
            Trace.LogEnter("FrmTaskManMain", "DisabledTasksSelected");

            List<ITask> disabled = this.GetSelectedTasksWithState(false);

            return disabled != null && disabled.Count > 0;
        }

        #endregion Private

        #endregion methods
    }
}

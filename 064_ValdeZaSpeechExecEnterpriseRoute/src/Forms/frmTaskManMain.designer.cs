using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Windows;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
	public partial class FrmTaskManMain : FrmBase
	{
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.FrmTaskManMain));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TSK", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_ENABLED");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_RUNNING");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_ORDER");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_COMMENTS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_CRITERIA_TEXT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_SOURCE_FOLDERS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_ACTION");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_SCHEDULE_TEXT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_NEXT_SCHEDULE_TIME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_LAST_EXECUTION_TIME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TSK_STATE");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            this.grpTasks = new Infragistics.Win.Misc.UltraGroupBox();
            this.griTaskList = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.m_dsTasks = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets.DSROUTING();
            this.lblTasklistContextMenuHint = new Infragistics.Win.Misc.UltraLabel();
            this.btnDeleteTask = new Infragistics.Win.Misc.UltraButton();
            this.btnEditTask = new Infragistics.Win.Misc.UltraButton();
            this.btnCreateTask = new Infragistics.Win.Misc.UltraButton();
            this.grpTaskDetails = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbSourceFolders = new System.Windows.Forms.ListBox();
            this.lblTaskSourceFolders = new Infragistics.Win.Misc.UltraLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbCriteria = new System.Windows.Forms.ListBox();
            this.lblTaskCriteria = new Infragistics.Win.Misc.UltraLabel();
            this.txtAction = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblTaskAction = new Infragistics.Win.Misc.UltraLabel();
            this.txtTaskComments = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblTaskComments = new Infragistics.Win.Misc.UltraLabel();
            this.grpSysConfig = new Infragistics.Win.Misc.UltraGroupBox();
            this.grpSysSettDefaultDateTimeFormatting = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnShowHelpForConfigureDefaultDateTimeFormatting = new Infragistics.Win.Misc.UltraButton();
            this.lblConfigureDefaultDateTimeFormattingExplanation = new Infragistics.Win.Misc.UltraLabel();
            this.btnConfigureDefaultDateTimeFormatting = new Infragistics.Win.Misc.UltraButton();
            this.grpDeliverySettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnConfigureEmailSending = new Infragistics.Win.Misc.UltraButton();
            this.chkEnableDelivery = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.grpLicenseConfig = new Infragistics.Win.Misc.UltraGroupBox();
            this.picApplyingLicenseSettings = new System.Windows.Forms.PictureBox();
            this.btnDefaultLicenseServerPort = new Infragistics.Win.Misc.UltraButton();
            this.txtLicenseServerPort = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblLicenseServerPort = new Infragistics.Win.Misc.UltraLabel();
            this.btnApplyLicenseConfig = new Infragistics.Win.Misc.UltraButton();
            this.txtLicenseServerName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblLicenseServerName = new Infragistics.Win.Misc.UltraLabel();
            this.grpSysConfDictPropCfgFile = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnApplyDictPropCfgFile = new Infragistics.Win.Misc.UltraButton();
            this.btnBrowseDictPropCfgFile = new Infragistics.Win.Misc.UltraButton();
            this.txtDictPropConfigFile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblExplanationDictPropCfgFile = new Infragistics.Win.Misc.UltraLabel();
            this.lblDictPropCfgFilePath = new Infragistics.Win.Misc.UltraLabel();
            this.grpLogging = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnApplyLogSettings = new Infragistics.Win.Misc.UltraButton();
            this.grpLogToFiles = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnBrowseForLogFileBaseFolder = new Infragistics.Win.Misc.UltraButton();
            this.chkCreateLogFilesEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblLogFileBaseFolder = new Infragistics.Win.Misc.UltraLabel();
            this.txtLogFileBaseFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.grpLogToDB = new Infragistics.Win.Misc.UltraGroupBox();
            this.panDBLogSettings = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblDBLogAuthenticationValue = new Infragistics.Win.Misc.UltraLabel();
            this.lblDBLogDBNameValue = new Infragistics.Win.Misc.UltraLabel();
            this.lblDBLogServerAddressValue = new Infragistics.Win.Misc.UltraLabel();
            this.btnDBLogConfigureDB = new Infragistics.Win.Misc.UltraButton();
            this.lblDBLogAuthentication = new Infragistics.Win.Misc.UltraLabel();
            this.lblDBLogDBName = new Infragistics.Win.Misc.UltraLabel();
            this.lblDBLogServerAddress = new Infragistics.Win.Misc.UltraLabel();
            this.lblDBLogDBConnection = new Infragistics.Win.Misc.UltraLabel();
            this.sepDBLogDBConnSeparator = new Infragistics.Win.Misc.UltraLabel();
            this.lblDBLogWhatToLog = new Infragistics.Win.Misc.UltraLabel();
            this.sepWhatToLogSep = new Infragistics.Win.Misc.UltraLabel();
            this.chkDBLogErrors = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDBLogAllActions = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkWriteDBLogEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.grpStartStop = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblConnectedTo = new Infragistics.Win.Misc.UltraLabel();
            this.picExecuting = new System.Windows.Forms.PictureBox();
            this.btnStartStopExecution = new Infragistics.Win.Misc.UltraButton();
            this.lblStartStopExplanation = new Infragistics.Win.Misc.UltraLabel();
            this.timerPoll = new System.Windows.Forms.Timer(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.ctxTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MNU_TRAY_SHOW = new System.Windows.Forms.ToolStripMenuItem();
            this.MNU_TRAY_CLOSE = new System.Windows.Forms.ToolStripMenuItem();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.startTimer = new System.Windows.Forms.Timer(this.components);
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.FrmBase_Fill_Panel = new System.Windows.Forms.Panel();
            this.chkbtnTasks = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.BlinkingCheckBox();
            this.chkbtnLogConfig = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.BlinkingCheckBox();
            this.chkbtnConfig = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.BlinkingCheckBox();
            this._FrmBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.TM = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FrmBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.grpTasks)).BeginInit();
            this.grpTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griTaskList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dsTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTaskDetails)).BeginInit();
            this.grpTaskDetails.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSysConfig)).BeginInit();
            this.grpSysConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSysSettDefaultDateTimeFormatting)).BeginInit();
            this.grpSysSettDefaultDateTimeFormatting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDeliverySettings)).BeginInit();
            this.grpDeliverySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableDelivery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLicenseConfig)).BeginInit();
            this.grpLicenseConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picApplyingLicenseSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSysConfDictPropCfgFile)).BeginInit();
            this.grpSysConfDictPropCfgFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDictPropConfigFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogging)).BeginInit();
            this.grpLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogToFiles)).BeginInit();
            this.grpLogToFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateLogFilesEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogFileBaseFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogToDB)).BeginInit();
            this.grpLogToDB.SuspendLayout();
            this.panDBLogSettings.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDBLogErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDBLogAllActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWriteDBLogEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStartStop)).BeginInit();
            this.grpStartStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picExecuting)).BeginInit();
            this.ctxTray.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            this.FrmBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TM)).BeginInit();
            this.SuspendLayout();
            // 
            // grpTasks
            // 
            resources.ApplyResources(this.grpTasks, "grpTasks");
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.grpTasks.Appearance = appearance;
            this.grpTasks.Controls.Add(this.griTaskList);
            this.grpTasks.Controls.Add(this.lblTasklistContextMenuHint);
            this.grpTasks.Controls.Add(this.btnDeleteTask);
            this.grpTasks.Controls.Add(this.btnEditTask);
            this.grpTasks.Controls.Add(this.btnCreateTask);
            this.grpTasks.Controls.Add(this.grpTaskDetails);
            this.grpTasks.Name = "grpTasks";
            this.grpTasks.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // griTaskList
            // 
            resources.ApplyResources(this.griTaskList, "griTaskList");
            this.griTaskList.AutoApplySorting = true;
            this.TM.SetContextMenuUltra(this.griTaskList, MNU_TASK);
            this.griTaskList.DataMember = "TSK";
            this.griTaskList.DataSource = this.m_dsTasks;
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.Width = 50;
            ultraGridColumn2.Header.VisiblePosition = 3;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.Header.VisiblePosition = 4;
            ultraGridColumn3.Width = 50;
            ultraGridColumn4.Header.VisiblePosition = 5;
            ultraGridColumn4.Width = 100;
            ultraGridColumn5.Header.VisiblePosition = 6;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn6.Header.VisiblePosition = 7;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn7.Header.VisiblePosition = 8;
            ultraGridColumn8.Header.VisiblePosition = 9;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn9.Header.VisiblePosition = 10;
            ultraGridColumn9.Width = 140;
            ultraGridColumn10.Header.VisiblePosition = 11;
            ultraGridColumn10.Width = 140;
            ultraGridColumn11.Header.VisiblePosition = 0;
            ultraGridColumn11.Width = 50;
            ultraGridColumn12.Header.VisiblePosition = 2;
            ultraGridColumn12.Width = 50;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12});
            this.griTaskList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance44.BorderColor = System.Drawing.SystemColors.Control;
            this.griTaskList.DisplayLayout.Override.RowAppearance = appearance44;
            this.griTaskList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.griTaskList.GridLinesVisible = true;
            this.griTaskList.Name = "griTaskList";
            this.griTaskList.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.griTaskList.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.griTaskList_InitializeRow);
            this.griTaskList.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.griTaskList_AfterRowUpdate);
            this.griTaskList.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griTaskList_AfterSelectChange);
            this.griTaskList.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.griTaskList_BeforeRowsDeleted);
            this.griTaskList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.griTaskList_KeyDown);
            // 
            // m_dsTasks
            // 
            this.m_dsTasks.DataSetName = "DSROUTING";
            this.m_dsTasks.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblTasklistContextMenuHint
            // 
            resources.ApplyResources(this.lblTasklistContextMenuHint, "lblTasklistContextMenuHint");
            appearance33.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance33, "appearance1");
            appearance33.ForceApplyResources = "";
            this.lblTasklistContextMenuHint.Appearance = appearance33;
            this.lblTasklistContextMenuHint.BackColorInternal = System.Drawing.SystemColors.Window;
            this.lblTasklistContextMenuHint.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.lblTasklistContextMenuHint.Name = "lblTasklistContextMenuHint";
            // 
            // btnDeleteTask
            // 
            resources.ApplyResources(this.btnDeleteTask, "btnDeleteTask");
            this.btnDeleteTask.Name = "btnDeleteTask";
            this.btnDeleteTask.Click += new System.EventHandler(this.btnDeleteTask_Click);
            // 
            // btnEditTask
            // 
            resources.ApplyResources(this.btnEditTask, "btnEditTask");
            this.btnEditTask.Name = "btnEditTask";
            this.btnEditTask.Click += new System.EventHandler(this.btnEditTask_Click);
            // 
            // btnCreateTask
            // 
            resources.ApplyResources(this.btnCreateTask, "btnCreateTask");
            this.btnCreateTask.Name = "btnCreateTask";
            this.btnCreateTask.Click += new System.EventHandler(this.btnCreateTask_Click);
            // 
            // grpTaskDetails
            // 
            resources.ApplyResources(this.grpTaskDetails, "grpTaskDetails");
            appearance37.BackColor = System.Drawing.Color.Transparent;
            this.grpTaskDetails.Appearance = appearance37;
            this.grpTaskDetails.Controls.Add(this.tableLayoutPanel1);
            this.grpTaskDetails.Controls.Add(this.txtAction);
            this.grpTaskDetails.Controls.Add(this.lblTaskAction);
            this.grpTaskDetails.Controls.Add(this.txtTaskComments);
            this.grpTaskDetails.Controls.Add(this.lblTaskComments);
            this.grpTaskDetails.Name = "grpTaskDetails";
            this.grpTaskDetails.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.lbSourceFolders);
            this.panel2.Controls.Add(this.lblTaskSourceFolders);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lbSourceFolders
            // 
            resources.ApplyResources(this.lbSourceFolders, "lbSourceFolders");
            this.lbSourceFolders.Name = "lbSourceFolders";
            // 
            // lblTaskSourceFolders
            // 
            resources.ApplyResources(this.lblTaskSourceFolders, "lblTaskSourceFolders");
            this.lblTaskSourceFolders.Name = "lblTaskSourceFolders";
            this.lblTaskSourceFolders.StyleLibraryName = "SEE_EM";
            this.lblTaskSourceFolders.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lbCriteria);
            this.panel1.Controls.Add(this.lblTaskCriteria);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lbCriteria
            // 
            resources.ApplyResources(this.lbCriteria, "lbCriteria");
            this.lbCriteria.Name = "lbCriteria";
            // 
            // lblTaskCriteria
            // 
            resources.ApplyResources(this.lblTaskCriteria, "lblTaskCriteria");
            this.lblTaskCriteria.Name = "lblTaskCriteria";
            this.lblTaskCriteria.StyleLibraryName = "SEE_EM";
            this.lblTaskCriteria.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // txtAction
            // 
            resources.ApplyResources(this.txtAction, "txtAction");
            appearance45.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtAction.Appearance = appearance45;
            this.txtAction.Name = "txtAction";
            this.txtAction.ReadOnly = true;
            // 
            // lblTaskAction
            // 
            resources.ApplyResources(this.lblTaskAction, "lblTaskAction");
            this.lblTaskAction.Name = "lblTaskAction";
            this.lblTaskAction.StyleLibraryName = "SEE_EM";
            this.lblTaskAction.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // txtTaskComments
            // 
            resources.ApplyResources(this.txtTaskComments, "txtTaskComments");
            appearance46.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtTaskComments.Appearance = appearance46;
            this.txtTaskComments.Name = "txtTaskComments";
            this.txtTaskComments.ReadOnly = true;
            // 
            // lblTaskComments
            // 
            appearance47.BackColor = System.Drawing.Color.Transparent;
            this.lblTaskComments.Appearance = appearance47;
            resources.ApplyResources(this.lblTaskComments, "lblTaskComments");
            this.lblTaskComments.Name = "lblTaskComments";
            this.lblTaskComments.StyleLibraryName = "SEE_EM";
            this.lblTaskComments.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // grpSysConfig
            // 
            resources.ApplyResources(this.grpSysConfig, "grpSysConfig");
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.grpSysConfig.Appearance = appearance25;
            this.grpSysConfig.Controls.Add(this.grpSysSettDefaultDateTimeFormatting);
            this.grpSysConfig.Controls.Add(this.grpDeliverySettings);
            this.grpSysConfig.Controls.Add(this.grpLicenseConfig);
            this.grpSysConfig.Controls.Add(this.grpSysConfDictPropCfgFile);
            this.grpSysConfig.Name = "grpSysConfig";
            this.grpSysConfig.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // grpSysSettDefaultDateTimeFormatting
            // 
            resources.ApplyResources(this.grpSysSettDefaultDateTimeFormatting, "grpSysSettDefaultDateTimeFormatting");
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.grpSysSettDefaultDateTimeFormatting.Appearance = appearance26;
            this.grpSysSettDefaultDateTimeFormatting.Controls.Add(this.btnShowHelpForConfigureDefaultDateTimeFormatting);
            this.grpSysSettDefaultDateTimeFormatting.Controls.Add(this.lblConfigureDefaultDateTimeFormattingExplanation);
            this.grpSysSettDefaultDateTimeFormatting.Controls.Add(this.btnConfigureDefaultDateTimeFormatting);
            this.grpSysSettDefaultDateTimeFormatting.Name = "grpSysSettDefaultDateTimeFormatting";
            this.grpSysSettDefaultDateTimeFormatting.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnShowHelpForConfigureDefaultDateTimeFormatting
            // 
            resources.ApplyResources(this.btnShowHelpForConfigureDefaultDateTimeFormatting, "btnShowHelpForConfigureDefaultDateTimeFormatting");
            this.btnShowHelpForConfigureDefaultDateTimeFormatting.Name = "btnShowHelpForConfigureDefaultDateTimeFormatting";
            this.btnShowHelpForConfigureDefaultDateTimeFormatting.ShowFocusRect = false;
            this.btnShowHelpForConfigureDefaultDateTimeFormatting.ShowOutline = false;
            this.btnShowHelpForConfigureDefaultDateTimeFormatting.TabStop = false;
            this.btnShowHelpForConfigureDefaultDateTimeFormatting.Click += new System.EventHandler(this.btnShowHelpForConfigureDefaultDateTimeFormatting_Click);
            // 
            // lblConfigureDefaultDateTimeFormattingExplanation
            // 
            resources.ApplyResources(this.lblConfigureDefaultDateTimeFormattingExplanation, "lblConfigureDefaultDateTimeFormattingExplanation");
            this.lblConfigureDefaultDateTimeFormattingExplanation.Name = "lblConfigureDefaultDateTimeFormattingExplanation";
            this.lblConfigureDefaultDateTimeFormattingExplanation.StyleLibraryName = "SEE_EM";
            this.lblConfigureDefaultDateTimeFormattingExplanation.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // btnConfigureDefaultDateTimeFormatting
            // 
            resources.ApplyResources(this.btnConfigureDefaultDateTimeFormatting, "btnConfigureDefaultDateTimeFormatting");
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.btnConfigureDefaultDateTimeFormatting.Appearance = appearance27;
            this.btnConfigureDefaultDateTimeFormatting.Name = "btnConfigureDefaultDateTimeFormatting";
            this.btnConfigureDefaultDateTimeFormatting.Click += new System.EventHandler(this.btnConfigureDefaultDateTimeFormatting_Click);
            // 
            // grpDeliverySettings
            // 
            resources.ApplyResources(this.grpDeliverySettings, "grpDeliverySettings");
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.grpDeliverySettings.Appearance = appearance28;
            this.grpDeliverySettings.Controls.Add(this.btnConfigureEmailSending);
            this.grpDeliverySettings.Controls.Add(this.chkEnableDelivery);
            this.grpDeliverySettings.Name = "grpDeliverySettings";
            this.grpDeliverySettings.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnConfigureEmailSending
            // 
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.btnConfigureEmailSending.Appearance = appearance29;
            resources.ApplyResources(this.btnConfigureEmailSending, "btnConfigureEmailSending");
            this.btnConfigureEmailSending.Name = "btnConfigureEmailSending";
            this.btnConfigureEmailSending.Click += new System.EventHandler(this.btnConfigureEmailSending_Click);
            // 
            // chkEnableDelivery
            // 
            this.chkEnableDelivery.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableDelivery.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkEnableDelivery, "chkEnableDelivery");
            this.chkEnableDelivery.Name = "chkEnableDelivery";
            this.chkEnableDelivery.UseMnemonics = true;
            this.chkEnableDelivery.CheckedChanged += new System.EventHandler(this.chkEnableDelivery_CheckedChanged);
            // 
            // grpLicenseConfig
            // 
            resources.ApplyResources(this.grpLicenseConfig, "grpLicenseConfig");
            appearance30.BackColor = System.Drawing.Color.Transparent;
            this.grpLicenseConfig.Appearance = appearance30;
            this.grpLicenseConfig.Controls.Add(this.picApplyingLicenseSettings);
            this.grpLicenseConfig.Controls.Add(this.btnDefaultLicenseServerPort);
            this.grpLicenseConfig.Controls.Add(this.txtLicenseServerPort);
            this.grpLicenseConfig.Controls.Add(this.lblLicenseServerPort);
            this.grpLicenseConfig.Controls.Add(this.btnApplyLicenseConfig);
            this.grpLicenseConfig.Controls.Add(this.txtLicenseServerName);
            this.grpLicenseConfig.Controls.Add(this.lblLicenseServerName);
            this.grpLicenseConfig.Name = "grpLicenseConfig";
            this.grpLicenseConfig.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // picApplyingLicenseSettings
            // 
            this.picApplyingLicenseSettings.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picApplyingLicenseSettings, "picApplyingLicenseSettings");
            this.picApplyingLicenseSettings.Image = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Resources.LoadingSmall;
            this.picApplyingLicenseSettings.Name = "picApplyingLicenseSettings";
            this.picApplyingLicenseSettings.TabStop = false;
            // 
            // btnDefaultLicenseServerPort
            // 
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.btnDefaultLicenseServerPort.Appearance = appearance31;
            resources.ApplyResources(this.btnDefaultLicenseServerPort, "btnDefaultLicenseServerPort");
            this.btnDefaultLicenseServerPort.Name = "btnDefaultLicenseServerPort";
            this.btnDefaultLicenseServerPort.Click += new System.EventHandler(this.btnDefaultLicenseServerPort_Click);
            // 
            // txtLicenseServerPort
            // 
            resources.ApplyResources(this.txtLicenseServerPort, "txtLicenseServerPort");
            this.txtLicenseServerPort.Name = "txtLicenseServerPort";
            this.txtLicenseServerPort.TextChanged += new System.EventHandler(this.licenseServerTextChanged);
            // 
            // lblLicenseServerPort
            // 
            resources.ApplyResources(this.lblLicenseServerPort, "lblLicenseServerPort");
            this.lblLicenseServerPort.Name = "lblLicenseServerPort";
            this.lblLicenseServerPort.StyleLibraryName = "SEE_EM";
            this.lblLicenseServerPort.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // btnApplyLicenseConfig
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.btnApplyLicenseConfig.Appearance = appearance11;
            resources.ApplyResources(this.btnApplyLicenseConfig, "btnApplyLicenseConfig");
            this.btnApplyLicenseConfig.Name = "btnApplyLicenseConfig";
            this.btnApplyLicenseConfig.Click += new System.EventHandler(this.btnApplyLicenseConfig_Click);
            // 
            // txtLicenseServerName
            // 
            resources.ApplyResources(this.txtLicenseServerName, "txtLicenseServerName");
            this.txtLicenseServerName.Name = "txtLicenseServerName";
            this.txtLicenseServerName.TextChanged += new System.EventHandler(this.licenseServerTextChanged);
            // 
            // lblLicenseServerName
            // 
            resources.ApplyResources(this.lblLicenseServerName, "lblLicenseServerName");
            this.lblLicenseServerName.Name = "lblLicenseServerName";
            this.lblLicenseServerName.StyleLibraryName = "SEE_EM";
            this.lblLicenseServerName.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // grpSysConfDictPropCfgFile
            // 
            resources.ApplyResources(this.grpSysConfDictPropCfgFile, "grpSysConfDictPropCfgFile");
            appearance32.BackColor = System.Drawing.Color.Transparent;
            this.grpSysConfDictPropCfgFile.Appearance = appearance32;
            this.grpSysConfDictPropCfgFile.Controls.Add(this.btnApplyDictPropCfgFile);
            this.grpSysConfDictPropCfgFile.Controls.Add(this.btnBrowseDictPropCfgFile);
            this.grpSysConfDictPropCfgFile.Controls.Add(this.txtDictPropConfigFile);
            this.grpSysConfDictPropCfgFile.Controls.Add(this.lblExplanationDictPropCfgFile);
            this.grpSysConfDictPropCfgFile.Controls.Add(this.lblDictPropCfgFilePath);
            this.grpSysConfDictPropCfgFile.Name = "grpSysConfDictPropCfgFile";
            this.grpSysConfDictPropCfgFile.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnApplyDictPropCfgFile
            // 
            resources.ApplyResources(this.btnApplyDictPropCfgFile, "btnApplyDictPropCfgFile");
            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.btnApplyDictPropCfgFile.Appearance = appearance34;
            this.btnApplyDictPropCfgFile.Name = "btnApplyDictPropCfgFile";
            this.btnApplyDictPropCfgFile.Click += new System.EventHandler(this.btnApplyDictPropCfgFile_Click);
            // 
            // btnBrowseDictPropCfgFile
            // 
            resources.ApplyResources(this.btnBrowseDictPropCfgFile, "btnBrowseDictPropCfgFile");
            appearance35.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowseDictPropCfgFile.Appearance = appearance35;
            this.btnBrowseDictPropCfgFile.Name = "btnBrowseDictPropCfgFile";
            this.btnBrowseDictPropCfgFile.Click += new System.EventHandler(this.btnBrowseDictPropCfgFile_Click);
            // 
            // txtDictPropConfigFile
            // 
            resources.ApplyResources(this.txtDictPropConfigFile, "txtDictPropConfigFile");
            this.txtDictPropConfigFile.Name = "txtDictPropConfigFile";
            this.txtDictPropConfigFile.TextChanged += new System.EventHandler(this.txtDictPropConfigFile_TextChanged);
            // 
            // lblExplanationDictPropCfgFile
            // 
            resources.ApplyResources(this.lblExplanationDictPropCfgFile, "lblExplanationDictPropCfgFile");
            this.lblExplanationDictPropCfgFile.Name = "lblExplanationDictPropCfgFile";
            this.lblExplanationDictPropCfgFile.StyleLibraryName = "SEE_EM";
            this.lblExplanationDictPropCfgFile.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // lblDictPropCfgFilePath
            // 
            resources.ApplyResources(this.lblDictPropCfgFilePath, "lblDictPropCfgFilePath");
            this.lblDictPropCfgFilePath.Name = "lblDictPropCfgFilePath";
            this.lblDictPropCfgFilePath.StyleLibraryName = "SEE_EM";
            this.lblDictPropCfgFilePath.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // grpLogging
            // 
            resources.ApplyResources(this.grpLogging, "grpLogging");
            appearance36.BackColor = System.Drawing.Color.Transparent;
            this.grpLogging.Appearance = appearance36;
            this.grpLogging.Controls.Add(this.btnApplyLogSettings);
            this.grpLogging.Controls.Add(this.grpLogToFiles);
            this.grpLogging.Controls.Add(this.grpLogToDB);
            this.grpLogging.Name = "grpLogging";
            this.grpLogging.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnApplyLogSettings
            // 
            resources.ApplyResources(this.btnApplyLogSettings, "btnApplyLogSettings");
            appearance48.BackColor = System.Drawing.Color.Transparent;
            this.btnApplyLogSettings.Appearance = appearance48;
            this.btnApplyLogSettings.Name = "btnApplyLogSettings";
            this.btnApplyLogSettings.Click += new System.EventHandler(this.btnApplyLogSettings_Click);
            // 
            // grpLogToFiles
            // 
            resources.ApplyResources(this.grpLogToFiles, "grpLogToFiles");
            appearance49.BackColor = System.Drawing.Color.Transparent;
            this.grpLogToFiles.Appearance = appearance49;
            this.grpLogToFiles.Controls.Add(this.btnBrowseForLogFileBaseFolder);
            this.grpLogToFiles.Controls.Add(this.chkCreateLogFilesEnabled);
            this.grpLogToFiles.Controls.Add(this.lblLogFileBaseFolder);
            this.grpLogToFiles.Controls.Add(this.txtLogFileBaseFolder);
            this.grpLogToFiles.Name = "grpLogToFiles";
            this.grpLogToFiles.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnBrowseForLogFileBaseFolder
            // 
            resources.ApplyResources(this.btnBrowseForLogFileBaseFolder, "btnBrowseForLogFileBaseFolder");
            appearance50.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowseForLogFileBaseFolder.Appearance = appearance50;
            this.btnBrowseForLogFileBaseFolder.Name = "btnBrowseForLogFileBaseFolder";
            this.btnBrowseForLogFileBaseFolder.Click += new System.EventHandler(this.btnBrowseForLogFileBaseFolder_Click);
            // 
            // chkCreateLogFilesEnabled
            // 
            this.chkCreateLogFilesEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkCreateLogFilesEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkCreateLogFilesEnabled, "chkCreateLogFilesEnabled");
            this.chkCreateLogFilesEnabled.Name = "chkCreateLogFilesEnabled";
            this.chkCreateLogFilesEnabled.UseMnemonics = true;
            this.chkCreateLogFilesEnabled.CheckedChanged += new System.EventHandler(this.chkCreateLogFilesEnabled_CheckedChanged);
            // 
            // lblLogFileBaseFolder
            // 
            resources.ApplyResources(this.lblLogFileBaseFolder, "lblLogFileBaseFolder");
            this.lblLogFileBaseFolder.Name = "lblLogFileBaseFolder";
            this.lblLogFileBaseFolder.StyleLibraryName = "SEE_EM";
            this.lblLogFileBaseFolder.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // txtLogFileBaseFolder
            // 
            resources.ApplyResources(this.txtLogFileBaseFolder, "txtLogFileBaseFolder");
            this.txtLogFileBaseFolder.Name = "txtLogFileBaseFolder";
            this.txtLogFileBaseFolder.TextChanged += new System.EventHandler(this.txtLogFileBaseFolder_TextChanged);
            // 
            // grpLogToDB
            // 
            resources.ApplyResources(this.grpLogToDB, "grpLogToDB");
            appearance38.BackColor = System.Drawing.Color.Transparent;
            this.grpLogToDB.Appearance = appearance38;
            this.grpLogToDB.Controls.Add(this.panDBLogSettings);
            this.grpLogToDB.Controls.Add(this.chkWriteDBLogEnabled);
            this.grpLogToDB.Name = "grpLogToDB";
            this.grpLogToDB.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // panDBLogSettings
            // 
            resources.ApplyResources(this.panDBLogSettings, "panDBLogSettings");
            this.panDBLogSettings.Controls.Add(this.panel3);
            this.panDBLogSettings.Controls.Add(this.lblDBLogDBConnection);
            this.panDBLogSettings.Controls.Add(this.sepDBLogDBConnSeparator);
            this.panDBLogSettings.Controls.Add(this.lblDBLogWhatToLog);
            this.panDBLogSettings.Controls.Add(this.sepWhatToLogSep);
            this.panDBLogSettings.Controls.Add(this.chkDBLogErrors);
            this.panDBLogSettings.Controls.Add(this.chkDBLogAllActions);
            this.panDBLogSettings.Name = "panDBLogSettings";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.lblDBLogAuthenticationValue);
            this.panel3.Controls.Add(this.lblDBLogDBNameValue);
            this.panel3.Controls.Add(this.lblDBLogServerAddressValue);
            this.panel3.Controls.Add(this.btnDBLogConfigureDB);
            this.panel3.Controls.Add(this.lblDBLogAuthentication);
            this.panel3.Controls.Add(this.lblDBLogDBName);
            this.panel3.Controls.Add(this.lblDBLogServerAddress);
            this.panel3.Name = "panel3";
            // 
            // lblDBLogAuthenticationValue
            // 
            resources.ApplyResources(this.lblDBLogAuthenticationValue, "lblDBLogAuthenticationValue");
            this.lblDBLogAuthenticationValue.BackColorInternal = System.Drawing.SystemColors.Window;
            this.lblDBLogAuthenticationValue.Name = "lblDBLogAuthenticationValue";
            this.lblDBLogAuthenticationValue.StyleLibraryName = "SEE_EM";
            this.lblDBLogAuthenticationValue.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // lblDBLogDBNameValue
            // 
            resources.ApplyResources(this.lblDBLogDBNameValue, "lblDBLogDBNameValue");
            this.lblDBLogDBNameValue.BackColorInternal = System.Drawing.SystemColors.Window;
            this.lblDBLogDBNameValue.Name = "lblDBLogDBNameValue";
            this.lblDBLogDBNameValue.StyleLibraryName = "SEE_EM";
            this.lblDBLogDBNameValue.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // lblDBLogServerAddressValue
            // 
            resources.ApplyResources(this.lblDBLogServerAddressValue, "lblDBLogServerAddressValue");
            this.lblDBLogServerAddressValue.BackColorInternal = System.Drawing.SystemColors.Window;
            this.lblDBLogServerAddressValue.Name = "lblDBLogServerAddressValue";
            this.lblDBLogServerAddressValue.StyleLibraryName = "SEE_EM";
            this.lblDBLogServerAddressValue.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // btnDBLogConfigureDB
            // 
            appearance39.BackColor = System.Drawing.Color.Transparent;
            this.btnDBLogConfigureDB.Appearance = appearance39;
            resources.ApplyResources(this.btnDBLogConfigureDB, "btnDBLogConfigureDB");
            this.btnDBLogConfigureDB.Name = "btnDBLogConfigureDB";
            // 
            // lblDBLogAuthentication
            // 
            resources.ApplyResources(this.lblDBLogAuthentication, "lblDBLogAuthentication");
            this.lblDBLogAuthentication.Name = "lblDBLogAuthentication";
            this.lblDBLogAuthentication.StyleLibraryName = "SEE_EM";
            this.lblDBLogAuthentication.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // lblDBLogDBName
            // 
            resources.ApplyResources(this.lblDBLogDBName, "lblDBLogDBName");
            this.lblDBLogDBName.Name = "lblDBLogDBName";
            this.lblDBLogDBName.StyleLibraryName = "SEE_EM";
            this.lblDBLogDBName.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // lblDBLogServerAddress
            // 
            resources.ApplyResources(this.lblDBLogServerAddress, "lblDBLogServerAddress");
            this.lblDBLogServerAddress.Name = "lblDBLogServerAddress";
            this.lblDBLogServerAddress.StyleLibraryName = "SEE_EM";
            this.lblDBLogServerAddress.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // lblDBLogDBConnection
            // 
            resources.ApplyResources(this.lblDBLogDBConnection, "lblDBLogDBConnection");
            this.lblDBLogDBConnection.Name = "lblDBLogDBConnection";
            this.lblDBLogDBConnection.StyleLibraryName = "SEE_EM";
            this.lblDBLogDBConnection.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // sepDBLogDBConnSeparator
            // 
            resources.ApplyResources(this.sepDBLogDBConnSeparator, "sepDBLogDBConnSeparator");
            this.sepDBLogDBConnSeparator.Name = "sepDBLogDBConnSeparator";
            // 
            // lblDBLogWhatToLog
            // 
            resources.ApplyResources(this.lblDBLogWhatToLog, "lblDBLogWhatToLog");
            this.lblDBLogWhatToLog.Name = "lblDBLogWhatToLog";
            this.lblDBLogWhatToLog.StyleLibraryName = "SEE_EM";
            this.lblDBLogWhatToLog.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // sepWhatToLogSep
            // 
            resources.ApplyResources(this.sepWhatToLogSep, "sepWhatToLogSep");
            this.sepWhatToLogSep.Name = "sepWhatToLogSep";
            // 
            // chkDBLogErrors
            // 
            resources.ApplyResources(this.chkDBLogErrors, "chkDBLogErrors");
            this.chkDBLogErrors.BackColor = System.Drawing.Color.Transparent;
            this.chkDBLogErrors.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDBLogErrors.Name = "chkDBLogErrors";
            // 
            // chkDBLogAllActions
            // 
            resources.ApplyResources(this.chkDBLogAllActions, "chkDBLogAllActions");
            this.chkDBLogAllActions.BackColor = System.Drawing.Color.Transparent;
            this.chkDBLogAllActions.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDBLogAllActions.Name = "chkDBLogAllActions";
            // 
            // chkWriteDBLogEnabled
            // 
            resources.ApplyResources(this.chkWriteDBLogEnabled, "chkWriteDBLogEnabled");
            this.chkWriteDBLogEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkWriteDBLogEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkWriteDBLogEnabled.Name = "chkWriteDBLogEnabled";
            // 
            // grpStartStop
            // 
            resources.ApplyResources(this.grpStartStop, "grpStartStop");
            appearance40.BackColor = System.Drawing.Color.Transparent;
            this.grpStartStop.Appearance = appearance40;
            this.grpStartStop.Controls.Add(this.lblConnectedTo);
            this.grpStartStop.Controls.Add(this.picExecuting);
            this.grpStartStop.Controls.Add(this.btnStartStopExecution);
            this.grpStartStop.Controls.Add(this.lblStartStopExplanation);
            this.grpStartStop.Name = "grpStartStop";
            this.grpStartStop.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblConnectedTo
            // 
            resources.ApplyResources(this.lblConnectedTo, "lblConnectedTo");
            resources.ApplyResources(appearance41, "appearance4");
            appearance41.ForceApplyResources = "";
            this.lblConnectedTo.Appearance = appearance41;
            this.lblConnectedTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConnectedTo.Name = "lblConnectedTo";
            this.lblConnectedTo.StyleLibraryName = "SEE_EM";
            this.lblConnectedTo.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // picExecuting
            // 
            resources.ApplyResources(this.picExecuting, "picExecuting");
            this.picExecuting.BackColor = System.Drawing.Color.Transparent;
            this.picExecuting.Image = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Resources.LoadingSmall;
            this.picExecuting.Name = "picExecuting";
            this.picExecuting.TabStop = false;
            // 
            // btnStartStopExecution
            // 
            resources.ApplyResources(this.btnStartStopExecution, "btnStartStopExecution");
            appearance42.BackColor = System.Drawing.Color.Transparent;
            this.btnStartStopExecution.Appearance = appearance42;
            this.btnStartStopExecution.Name = "btnStartStopExecution";
            this.btnStartStopExecution.Click += new System.EventHandler(this.btnStartStopExecution_Click);
            // 
            // lblStartStopExplanation
            // 
            resources.ApplyResources(this.lblStartStopExplanation, "lblStartStopExplanation");
            resources.ApplyResources(appearance43, "appearance33");
            appearance43.ForceApplyResources = "";
            this.lblStartStopExplanation.Appearance = appearance43;
            this.lblStartStopExplanation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStartStopExplanation.Name = "lblStartStopExplanation";
            this.lblStartStopExplanation.StyleLibraryName = "SEE_EM";
            this.lblStartStopExplanation.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // timerPoll
            // 
            this.timerPoll.Interval = 1000;
            this.timerPoll.Tick += new System.EventHandler(this.timerPollTick);
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.ctxTray;
            resources.ApplyResources(this.trayIcon, "trayIcon");
            this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
            // 
            // ctxTray
            // 
            this.ctxTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MNU_TRAY_SHOW,
            this.MNU_TRAY_CLOSE});
            this.ctxTray.Name = "ctxTray";
            this.ctxTray.ShowImageMargin = false;
            resources.ApplyResources(this.ctxTray, "ctxTray");
            // 
            // MNU_TRAY_SHOW
            // 
            this.MNU_TRAY_SHOW.Name = "MNU_TRAY_SHOW";
            resources.ApplyResources(this.MNU_TRAY_SHOW, "MNU_TRAY_SHOW");
            this.MNU_TRAY_SHOW.Click += new System.EventHandler(this.TrayMenuItemClicked);
            // 
            // MNU_TRAY_CLOSE
            // 
            this.MNU_TRAY_CLOSE.Name = "MNU_TRAY_CLOSE";
            resources.ApplyResources(this.MNU_TRAY_CLOSE, "MNU_TRAY_CLOSE");
            this.MNU_TRAY_CLOSE.Click += new System.EventHandler(this.TrayMenuItemClicked);
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // startTimer
            // 
            this.startTimer.Tick += new System.EventHandler(this.startTimer_Tick);
            // 
            // infoProvider
            // 
            this.infoProvider.ContainerControl = this;
            resources.ApplyResources(this.infoProvider, "infoProvider");
            // 
            // FrmBase_Fill_Panel
            // 
            this.FrmBase_Fill_Panel.Controls.Add(this.grpTasks);
            this.FrmBase_Fill_Panel.Controls.Add(this.grpSysConfig);
            this.FrmBase_Fill_Panel.Controls.Add(this.grpStartStop);
            this.FrmBase_Fill_Panel.Controls.Add(this.chkbtnTasks);
            this.FrmBase_Fill_Panel.Controls.Add(this.chkbtnLogConfig);
            this.FrmBase_Fill_Panel.Controls.Add(this.chkbtnConfig);
            this.FrmBase_Fill_Panel.Controls.Add(this.grpLogging);
            this.FrmBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.FrmBase_Fill_Panel, "FrmBase_Fill_Panel");
            this.FrmBase_Fill_Panel.Name = "FrmBase_Fill_Panel";
            // 
            // chkbtnTasks
            // 
            resources.ApplyResources(this.chkbtnTasks, "chkbtnTasks");
            this.chkbtnTasks.AutoCheck = false;
            this.chkbtnTasks.BackColor = System.Drawing.Color.Transparent;
            this.chkbtnTasks.BlinkingColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.chkbtnTasks.Image = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Resources.TasksIcon;
            this.chkbtnTasks.Name = "chkbtnTasks";
            this.chkbtnTasks.UseVisualStyleBackColor = false;
            this.chkbtnTasks.Click += new System.EventHandler(this.rootCheckButtons_Click);
            // 
            // chkbtnLogConfig
            // 
            resources.ApplyResources(this.chkbtnLogConfig, "chkbtnLogConfig");
            this.chkbtnLogConfig.AutoCheck = false;
            this.chkbtnLogConfig.BackColor = System.Drawing.Color.Transparent;
            this.chkbtnLogConfig.BlinkingColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.chkbtnLogConfig.Image = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Resources.LoggingIcon;
            this.chkbtnLogConfig.Name = "chkbtnLogConfig";
            this.chkbtnLogConfig.UseVisualStyleBackColor = false;
            this.chkbtnLogConfig.Click += new System.EventHandler(this.rootCheckButtons_Click);
            // 
            // chkbtnConfig
            // 
            resources.ApplyResources(this.chkbtnConfig, "chkbtnConfig");
            this.chkbtnConfig.AutoCheck = false;
            this.chkbtnConfig.BackColor = System.Drawing.Color.Transparent;
            this.chkbtnConfig.BlinkingColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.chkbtnConfig.Image = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Resources.ConfigIcon;
            this.chkbtnConfig.Name = "chkbtnConfig";
            this.chkbtnConfig.UseVisualStyleBackColor = false;
            this.chkbtnConfig.Click += new System.EventHandler(this.rootCheckButtons_Click);
            // 
            // _FrmBase_Toolbars_Dock_Area_Left
            // 
            this._FrmBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.White;
            this._FrmBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FrmBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Left, "_FrmBase_Toolbars_Dock_Area_Left");
            this._FrmBase_Toolbars_Dock_Area_Left.Name = "_FrmBase_Toolbars_Dock_Area_Left";
            this._FrmBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.TM;
            // 
            // TM
            // 
            this.TM.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            this.TM.DesignerFlags = 1;
            this.TM.DockWithinContainer = this;
            this.TM.DockWithinContainerBaseType = typeof(ValdeZa.SpeechExec.UICommon.Forms.FrmBase);
            this.TM.ShowFullMenusDelay = 500;
            this.TM.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.TM_BeforeToolDropdown);
            this.TM.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TM_ToolClick);
            // 
            // _FrmBase_Toolbars_Dock_Area_Right
            // 
            this._FrmBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.White;
            this._FrmBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FrmBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Right, "_FrmBase_Toolbars_Dock_Area_Right");
            this._FrmBase_Toolbars_Dock_Area_Right.Name = "_FrmBase_Toolbars_Dock_Area_Right";
            this._FrmBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Top
            // 
            this._FrmBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.White;
            this._FrmBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FrmBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Top, "_FrmBase_Toolbars_Dock_Area_Top");
            this._FrmBase_Toolbars_Dock_Area_Top.Name = "_FrmBase_Toolbars_Dock_Area_Top";
            this._FrmBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Bottom
            // 
            this._FrmBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._FrmBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FrmBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Bottom, "_FrmBase_Toolbars_Dock_Area_Bottom");
            this._FrmBase_Toolbars_Dock_Area_Bottom.Name = "_FrmBase_Toolbars_Dock_Area_Bottom";
            this._FrmBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TM;
            // 
            // FrmTaskManMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.FrmBase_Fill_Panel);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Bottom);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "FrmTaskManMain";
            this.ShowInTaskbar = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTaskManMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmTaskManMain_Load);
            this.VisibleChanged += new System.EventHandler(this.FrmTaskManMain_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmTaskManMain_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.grpTasks)).EndInit();
            this.grpTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griTaskList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dsTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTaskDetails)).EndInit();
            this.grpTaskDetails.ResumeLayout(false);
            this.grpTaskDetails.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSysConfig)).EndInit();
            this.grpSysConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSysSettDefaultDateTimeFormatting)).EndInit();
            this.grpSysSettDefaultDateTimeFormatting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDeliverySettings)).EndInit();
            this.grpDeliverySettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableDelivery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLicenseConfig)).EndInit();
            this.grpLicenseConfig.ResumeLayout(false);
            this.grpLicenseConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picApplyingLicenseSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSysConfDictPropCfgFile)).EndInit();
            this.grpSysConfDictPropCfgFile.ResumeLayout(false);
            this.grpSysConfDictPropCfgFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDictPropConfigFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogging)).EndInit();
            this.grpLogging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpLogToFiles)).EndInit();
            this.grpLogToFiles.ResumeLayout(false);
            this.grpLogToFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateLogFilesEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogFileBaseFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogToDB)).EndInit();
            this.grpLogToDB.ResumeLayout(false);
            this.panDBLogSettings.ResumeLayout(false);
            this.panDBLogSettings.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDBLogErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDBLogAllActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWriteDBLogEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStartStop)).EndInit();
            this.grpStartStop.ResumeLayout(false);
            this.grpStartStop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picExecuting)).EndInit();
            this.ctxTray.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            this.FrmBase_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TM)).EndInit();
            this.ResumeLayout(false);

        }
	}
}

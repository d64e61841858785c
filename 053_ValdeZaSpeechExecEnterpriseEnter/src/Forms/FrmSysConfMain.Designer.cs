using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmSysConfMain
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSysConfMain));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override ultraTreeOverride1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override ultraTreeOverride2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpAssignedUsersAuthors = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.griUsersOfGroup = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.tpAssignedUsersTrans = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpAssignedUsersAll = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpAssignedUsersAD = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpDictProps = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panGroupDictPropSettings = new System.Windows.Forms.Panel();
            this.lblGroupSpecificPropertyValues = new Infragistics.Win.Misc.UltraLabel();
            this.btnShowGroupSpecDictProps = new Infragistics.Win.Misc.UltraButton();
            this.lblGroupSpecPropertyValuesExplanation = new System.Windows.Forms.Label();
            this.panSystemDictPropSettings = new System.Windows.Forms.Panel();
            this.lblDictationPropertyDefinitions = new Infragistics.Win.Misc.UltraLabel();
            this.btnShowDictPropConfig = new Infragistics.Win.Misc.UltraButton();
            this.lblDictPropConfigExplanation = new System.Windows.Forms.Label();
            this.tpLogin = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnShowLoginSettings = new Infragistics.Win.Misc.UltraButton();
            this.lblLoginSecurityLevelValue = new Infragistics.Win.Misc.UltraLabel();
            this.lblLoginSecurityLevel = new System.Windows.Forms.Label();
            this.lblLoginTypeValue = new Infragistics.Win.Misc.UltraLabel();
            this.lblLoginType = new System.Windows.Forms.Label();
            this.lblCurrentLoginSettings = new Infragistics.Win.Misc.UltraLabel();
            this.tpRelationships = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblUserRelWarning = new Infragistics.Win.Misc.UltraLabel();
            this.btnEditRelationships = new Infragistics.Win.Misc.UltraButton();
            this.lblRelationshipsExplanation = new System.Windows.Forms.Label();
            this.lblRelationships = new Infragistics.Win.Misc.UltraLabel();
            this.tpGroupsAndUsers = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panEMSSettings = new Infragistics.Win.Misc.UltraPanel();
            this.ehMobileService = new System.Windows.Forms.Integration.ElementHost();
            this.lblEMSSettings = new Infragistics.Win.Misc.UltraLabel();
            this.spUsers = new ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.SearchPanel();
            this.spGroups = new ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.SearchPanel();
            this.btnCopyGroup = new System.Windows.Forms.Button();
            this.btnDeleteGroup = new System.Windows.Forms.Button();
            this.btnNewGroup = new System.Windows.Forms.Button();
            this.btnRenameGroup = new System.Windows.Forms.Button();
            this.btnCopyUsers = new System.Windows.Forms.Button();
            this.grpGroups = new Infragistics.Win.Misc.UltraGroupBox();
            this.griGroups = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.tabAssignedUsers = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage5 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabSharedControlsPage6 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnEditUser = new System.Windows.Forms.Button();
            this.btnMoveUsers = new System.Windows.Forms.Button();
            this.btnDeleteUsers = new System.Windows.Forms.Button();
            this.btnCreateUsers = new System.Windows.Forms.Button();
            this.lblAssignedUsers = new System.Windows.Forms.Label();
            this.btnEditGroupDefaults = new System.Windows.Forms.Button();
            this.lblGroups = new Infragistics.Win.Misc.UltraLabel();
            this.tpSystemSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panUseDisplayedUserNameSettings = new System.Windows.Forms.Panel();
            this.cmbPendingFolderDisplayedUserNameModes = new System.Windows.Forms.ComboBox();
            this.lblPendingFolderDisplayedUserNamesExplanation = new System.Windows.Forms.Label();
            this.chkUseDisplayedUserName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblUseDisplayedUserNameExplanation = new System.Windows.Forms.Label();
            this.lblUseDisplayedUserNameHeader = new Infragistics.Win.Misc.UltraLabel();
            this.panOperatingModeSettings = new System.Windows.Forms.Panel();
            this.lblOperatingModeHeader = new Infragistics.Win.Misc.UltraLabel();
            this.btnSwitchToExpertMode = new Infragistics.Win.Misc.UltraButton();
            this.panOperatingMode = new System.Windows.Forms.Panel();
            this.lblCurrentOperatingModeValue = new Infragistics.Win.Misc.UltraLabel();
            this.lblCurrentOperatingMode = new Infragistics.Win.Misc.UltraLabel();
            this.lblOperatingModeText = new Infragistics.Win.Misc.UltraLabel();
            this.panADSyncSettings = new System.Windows.Forms.Panel();
            this.lblAllowADSynchronizationHeader = new Infragistics.Win.Misc.UltraLabel();
            this.lblAllowADSynchronizationExplanation = new System.Windows.Forms.Label();
            this.panADSync = new System.Windows.Forms.Panel();
            this.lblCurrentADSyncAllowedStateValue = new Infragistics.Win.Misc.UltraLabel();
            this.lblCurrentADSyncAllowedState = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.btnAllowADSynchronization = new Infragistics.Win.Misc.UltraButton();
            this.panDefaultGroupSettings = new System.Windows.Forms.Panel();
            this.btnEntLicSettingsSave = new Infragistics.Win.Misc.UltraButton();
            this.nupdEntLicServerPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtEntLicServerAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblEntLicServerExplanation = new System.Windows.Forms.Label();
            this.lblDefaultGroupSettingsHeader = new Infragistics.Win.Misc.UltraLabel();
            this.txtBrowseDefaultSECentralDictRootPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblDefaultSECentralDictRootPathExplanation = new System.Windows.Forms.Label();
            this.btnBrowseDefaultSECentralDictRootPath = new Infragistics.Win.Misc.UltraButton();
            this.lblEntLicServerAddress = new System.Windows.Forms.Label();
            this.lblEntLicServerPort = new System.Windows.Forms.Label();
            this.tpSpeechMagicSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSpeechMagicCreateSpeechExecUsers = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSpeechMagicServerSave = new Infragistics.Win.Misc.UltraButton();
            this.lblSpeechMagicRemoteSMAPIServers = new System.Windows.Forms.Label();
            this.btnSpeechMagicConnectAndSync = new Infragistics.Win.Misc.UltraButton();
            this.txtSpeechMagicDataSyncServers = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSpeechMagicServerSettings = new Infragistics.Win.Misc.UltraLabel();
            this.txtSpeechMagicRemoteSMAPIServers = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSpeechMagicServerSettingsDescription = new System.Windows.Forms.Label();
            this.lblSpeechMagicDataSyncServers = new System.Windows.Forms.Label();
            this.tpUserMobileDeviceAssignments = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lnklblMobileDeviceAssignmentExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecLinkLabel();
            this.btnRefreshMobilDeviceInfos = new Infragistics.Win.Misc.UltraButton();
            this.btnEditMobileDeviceAssignments = new Infragistics.Win.Misc.UltraButton();
            this.lblUserMobileDeviceAssignments = new Infragistics.Win.Misc.UltraLabel();
            this.tpSpeechLiveService = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ehSpeechLiveService = new System.Windows.Forms.Integration.ElementHost();
            this.lblSpeechLiveServiceWarning = new System.Windows.Forms.Label();
            this.lblSpeechLiveServiceTitle = new Infragistics.Win.Misc.UltraLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grpTree = new Infragistics.Win.Misc.UltraGroupBox();
            this.treeObject = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTree();
            this.TAB = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnClose = new System.Windows.Forms.Button();
            this.ctxMenuChooseUserCreationType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxMenuCreateNewUser = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenuCreateNewUsersFromADGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tpAssignedUsersAuthors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griUsersOfGroup)).BeginInit();
            this.tpDictProps.SuspendLayout();
            this.panGroupDictPropSettings.SuspendLayout();
            this.panSystemDictPropSettings.SuspendLayout();
            this.tpLogin.SuspendLayout();
            this.tpRelationships.SuspendLayout();
            this.tpGroupsAndUsers.SuspendLayout();
            this.panEMSSettings.ClientArea.SuspendLayout();
            this.panEMSSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGroups)).BeginInit();
            this.grpGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAssignedUsers)).BeginInit();
            this.tabAssignedUsers.SuspendLayout();
            this.ultraTabSharedControlsPage5.SuspendLayout();
            this.tpSystemSettings.SuspendLayout();
            this.panUseDisplayedUserNameSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDisplayedUserName)).BeginInit();
            this.panOperatingModeSettings.SuspendLayout();
            this.panOperatingMode.SuspendLayout();
            this.panADSyncSettings.SuspendLayout();
            this.panADSync.SuspendLayout();
            this.panDefaultGroupSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdEntLicServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntLicServerAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBrowseDefaultSECentralDictRootPath)).BeginInit();
            this.tpSpeechMagicSettings.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeechMagicDataSyncServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeechMagicRemoteSMAPIServers)).BeginInit();
            this.tpUserMobileDeviceAssignments.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tpSpeechLiveService.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpTree)).BeginInit();
            this.grpTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TAB)).BeginInit();
            this.TAB.SuspendLayout();
            this.ctxMenuChooseUserCreationType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tpAssignedUsersAuthors
            // 
            this.tpAssignedUsersAuthors.Controls.Add(this.griUsersOfGroup);
            resources.ApplyResources(this.tpAssignedUsersAuthors, "tpAssignedUsersAuthors");
            this.tpAssignedUsersAuthors.Name = "tpAssignedUsersAuthors";
            // 
            // griUsersOfGroup
            // 
            this.griUsersOfGroup.AllowDrop = true;
            this.griUsersOfGroup.AutoApplySorting = true;
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.griUsersOfGroup.DisplayLayout.Override.RowAppearance = appearance1;
            resources.ApplyResources(this.griUsersOfGroup, "griUsersOfGroup");
            this.griUsersOfGroup.GridLinesVisible = true;
            this.griUsersOfGroup.Name = "griUsersOfGroup";
            this.griUsersOfGroup.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griUsersOfGroup_AfterSelectChange);
            this.griUsersOfGroup.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.griUsersOfGroup_SelectionDrag);
            this.griUsersOfGroup.DoubleClick += new System.EventHandler(this.griUsersOfGroup_DoubleClick);
            this.griUsersOfGroup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.griUsersOfGroup_KeyUp);
            this.griUsersOfGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.griUsersOfGroup_MouseUp);
            // 
            // tpAssignedUsersTrans
            // 
            resources.ApplyResources(this.tpAssignedUsersTrans, "tpAssignedUsersTrans");
            this.tpAssignedUsersTrans.Name = "tpAssignedUsersTrans";
            // 
            // tpAssignedUsersAll
            // 
            resources.ApplyResources(this.tpAssignedUsersAll, "tpAssignedUsersAll");
            this.tpAssignedUsersAll.Name = "tpAssignedUsersAll";
            // 
            // tpAssignedUsersAD
            // 
            resources.ApplyResources(this.tpAssignedUsersAD, "tpAssignedUsersAD");
            this.tpAssignedUsersAD.Name = "tpAssignedUsersAD";
            // 
            // tpDictProps
            // 
            this.tpDictProps.Controls.Add(this.panGroupDictPropSettings);
            this.tpDictProps.Controls.Add(this.panSystemDictPropSettings);
            resources.ApplyResources(this.tpDictProps, "tpDictProps");
            this.tpDictProps.Name = "tpDictProps";
            //
            // panGroupDictPropSettings
            //
            this.panGroupDictPropSettings.Controls.Add(this.lblGroupSpecificPropertyValues);
            this.panGroupDictPropSettings.Controls.Add(this.btnShowGroupSpecDictProps);
            this.panGroupDictPropSettings.Controls.Add(this.lblGroupSpecPropertyValuesExplanation);
            resources.ApplyResources(this.panGroupDictPropSettings, "panGroupDictPropSettings");
            this.panGroupDictPropSettings.Name = "panGroupDictPropSettings";
            //
            // lblGroupSpecificPropertyValues
            //
            resources.ApplyResources(this.lblGroupSpecificPropertyValues, "lblGroupSpecificPropertyValues");
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.lblGroupSpecificPropertyValues.Appearance = appearance4;
            this.lblGroupSpecificPropertyValues.Name = "lblGroupSpecificPropertyValues";
            this.lblGroupSpecificPropertyValues.StyleLibraryName = "SEE_EM";
            this.lblGroupSpecificPropertyValues.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // btnShowGroupSpecDictProps
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "|FontData";
            this.btnShowGroupSpecDictProps.Appearance = appearance5;
            resources.ApplyResources(this.btnShowGroupSpecDictProps, "btnShowGroupSpecDictProps");
            this.btnShowGroupSpecDictProps.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnShowGroupSpecDictProps.Name = "btnShowGroupSpecDictProps";
            this.btnShowGroupSpecDictProps.ShowOutline = false;
            this.btnShowGroupSpecDictProps.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnShowGroupSpecDictProps.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnShowGroupSpecDictProps.Click += new System.EventHandler(this.btnShowGroupSpecDictProps_Click);
            //
            // lblGroupSpecPropertyValuesExplanation
            //
            resources.ApplyResources(this.lblGroupSpecPropertyValuesExplanation, "lblGroupSpecPropertyValuesExplanation");
            this.lblGroupSpecPropertyValuesExplanation.Name = "lblGroupSpecPropertyValuesExplanation";
            // 
            // panSystemDictPropSettings
            // 
            this.panSystemDictPropSettings.Controls.Add(this.lblDictationPropertyDefinitions);
            this.panSystemDictPropSettings.Controls.Add(this.btnShowDictPropConfig);
            this.panSystemDictPropSettings.Controls.Add(this.lblDictPropConfigExplanation);
            resources.ApplyResources(this.panSystemDictPropSettings, "panSystemDictPropSettings");
            this.panSystemDictPropSettings.Name = "panSystemDictPropSettings";

            // 
            // lblDictationPropertyDefinitions
            // 
            resources.ApplyResources(this.lblDictationPropertyDefinitions, "lblDictationPropertyDefinitions");
            this.lblDictationPropertyDefinitions.Name = "lblDictationPropertyDefinitions";
            this.lblDictationPropertyDefinitions.StyleLibraryName = "SEE_EM";
            this.lblDictationPropertyDefinitions.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // btnShowDictPropConfig
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance6, "appearance6");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "|FontData";
            this.btnShowDictPropConfig.Appearance = appearance6;
            resources.ApplyResources(this.btnShowDictPropConfig, "btnShowDictPropConfig");
            this.btnShowDictPropConfig.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnShowDictPropConfig.Name = "btnShowDictPropConfig";
            this.btnShowDictPropConfig.ShowOutline = false;
            this.btnShowDictPropConfig.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnShowDictPropConfig.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnShowDictPropConfig.Click += new System.EventHandler(this.btnShowDictPropConfig_Click);
            // 
            // lblDictPropConfigExplanation
            // 
            resources.ApplyResources(this.lblDictPropConfigExplanation, "lblDictPropConfigExplanation");
            this.lblDictPropConfigExplanation.Name = "lblDictPropConfigExplanation";
            // 
            // tpLogin
            // 
            this.tpLogin.Controls.Add(this.btnShowLoginSettings);
            this.tpLogin.Controls.Add(this.lblLoginSecurityLevelValue);
            this.tpLogin.Controls.Add(this.lblLoginSecurityLevel);
            this.tpLogin.Controls.Add(this.lblLoginTypeValue);
            this.tpLogin.Controls.Add(this.lblLoginType);
            this.tpLogin.Controls.Add(this.lblCurrentLoginSettings);
            resources.ApplyResources(this.tpLogin, "tpLogin");
            this.tpLogin.Name = "tpLogin";
            // 
            // btnShowLoginSettings
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance27, "appearance27");
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            appearance27.ForceApplyResources = "|FontData";
            this.btnShowLoginSettings.Appearance = appearance27;
            resources.ApplyResources(this.btnShowLoginSettings, "btnShowLoginSettings");
            this.btnShowLoginSettings.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnShowLoginSettings.Name = "btnShowLoginSettings";
            this.btnShowLoginSettings.ShowOutline = false;
            this.btnShowLoginSettings.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnShowLoginSettings.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnShowLoginSettings.Click += new System.EventHandler(this.btnShowLoginSettings_Click);
            // 
            // lblLoginSecurityLevelValue
            // 
            resources.ApplyResources(this.lblLoginSecurityLevelValue, "lblLoginSecurityLevelValue");
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            appearance8.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.lblLoginSecurityLevelValue.Appearance = appearance8;
            this.lblLoginSecurityLevelValue.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblLoginSecurityLevelValue.Name = "lblLoginSecurityLevelValue";
            // 
            // lblLoginSecurityLevel
            // 
            resources.ApplyResources(this.lblLoginSecurityLevel, "lblLoginSecurityLevel");
            this.lblLoginSecurityLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginSecurityLevel.Name = "lblLoginSecurityLevel";
            // 
            // lblLoginTypeValue
            // 
            resources.ApplyResources(this.lblLoginTypeValue, "lblLoginTypeValue");
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            appearance9.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.lblLoginTypeValue.Appearance = appearance9;
            this.lblLoginTypeValue.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblLoginTypeValue.Name = "lblLoginTypeValue";
            // 
            // lblLoginType
            // 
            resources.ApplyResources(this.lblLoginType, "lblLoginType");
            this.lblLoginType.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginType.Name = "lblLoginType";
            // 
            // lblCurrentLoginSettings
            //            
            resources.ApplyResources(this.lblCurrentLoginSettings, "lblCurrentLoginSettings");
            this.lblCurrentLoginSettings.Name = "lblCurrentLoginSettings";
            this.lblCurrentLoginSettings.StyleLibraryName = "SEE_EM";
            this.lblCurrentLoginSettings.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // tpRelationships
            // 
            this.tpRelationships.Controls.Add(this.lblUserRelWarning);
            this.tpRelationships.Controls.Add(this.btnEditRelationships);
            this.tpRelationships.Controls.Add(this.lblRelationshipsExplanation);
            this.tpRelationships.Controls.Add(this.lblRelationships);
            resources.ApplyResources(this.tpRelationships, "tpRelationships");
            this.tpRelationships.Name = "tpRelationships";
            // 
            // lblUserRelWarning
            // 
            resources.ApplyResources(this.lblUserRelWarning, "lblUserRelWarning");
            appearance10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.lblUserRelWarning.Appearance = appearance10;
            this.lblUserRelWarning.Name = "lblUserRelWarning";
            // 
            // btnEditRelationships
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance11, "appearance11");
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            appearance11.ForceApplyResources = "|FontData";
            this.btnEditRelationships.Appearance = appearance11;
            resources.ApplyResources(this.btnEditRelationships, "btnEditRelationships");
            this.btnEditRelationships.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnEditRelationships.Name = "btnEditRelationships";
            this.btnEditRelationships.ShowOutline = false;
            this.btnEditRelationships.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnEditRelationships.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnEditRelationships.Click += new System.EventHandler(this.btnEditRelationships_Click);
            // 
            // lblRelationshipsExplanation
            // 
            resources.ApplyResources(this.lblRelationshipsExplanation, "lblRelationshipsExplanation");
            this.lblRelationshipsExplanation.Name = "lblRelationshipsExplanation";
            // 
            // lblRelationships
            // 
            resources.ApplyResources(this.lblRelationships, "lblRelationships");
            this.lblRelationships.Name = "lblRelationships";
            this.lblRelationships.StyleLibraryName = "SEE_EM";
            this.lblRelationships.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // tpGroupsAndUsers
            // 
            this.tpGroupsAndUsers.Controls.Add(this.panEMSSettings);
            this.tpGroupsAndUsers.Controls.Add(this.spUsers);
            this.tpGroupsAndUsers.Controls.Add(this.spGroups);
            this.tpGroupsAndUsers.Controls.Add(this.btnCopyGroup);
            this.tpGroupsAndUsers.Controls.Add(this.btnDeleteGroup);
            this.tpGroupsAndUsers.Controls.Add(this.btnNewGroup);
            this.tpGroupsAndUsers.Controls.Add(this.btnRenameGroup);
            this.tpGroupsAndUsers.Controls.Add(this.btnCopyUsers);
            this.tpGroupsAndUsers.Controls.Add(this.grpGroups);
            this.tpGroupsAndUsers.Controls.Add(this.tabAssignedUsers);
            this.tpGroupsAndUsers.Controls.Add(this.btnEditUser);
            this.tpGroupsAndUsers.Controls.Add(this.btnMoveUsers);
            this.tpGroupsAndUsers.Controls.Add(this.btnDeleteUsers);
            this.tpGroupsAndUsers.Controls.Add(this.btnCreateUsers);
            this.tpGroupsAndUsers.Controls.Add(this.lblAssignedUsers);
            this.tpGroupsAndUsers.Controls.Add(this.btnEditGroupDefaults);
            this.tpGroupsAndUsers.Controls.Add(this.lblGroups);
            resources.ApplyResources(this.tpGroupsAndUsers, "tpGroupsAndUsers");
            this.tpGroupsAndUsers.Name = "tpGroupsAndUsers";
            // 
            // panEMSSettings
            // 
            resources.ApplyResources(this.panEMSSettings, "panEMSSettings");
            // 
            // panEMSSettings.ClientArea
            // 
            this.panEMSSettings.ClientArea.Controls.Add(this.ehMobileService);
            this.panEMSSettings.ClientArea.Controls.Add(this.lblEMSSettings);
            this.panEMSSettings.Name = "panEMSSettings";
            // 
            // ehMobileService
            // 
            resources.ApplyResources(this.ehMobileService, "ehMobileService");
            this.ehMobileService.Name = "ehMobileService";
            this.ehMobileService.Child = null;
            // 
            // lblEMSSettings
            // 
            resources.ApplyResources(this.lblEMSSettings, "lblEMSSettings");
            this.lblEMSSettings.Name = "lblEMSSettings";
            this.lblEMSSettings.StyleLibraryName = "SEE_EM";
            this.lblEMSSettings.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // spUsers
            // 
            resources.ApplyResources(this.spUsers, "spUsers");
            this.spUsers.Name = "spUsers";
            this.spUsers.WaterMarkText = null;
            // 
            // spGroups
            // 
            resources.ApplyResources(this.spGroups, "spGroups");
            this.spGroups.Name = "spGroups";
            this.spGroups.WaterMarkText = null;
            // 
            // btnCopyGroup
            // 
            resources.ApplyResources(this.btnCopyGroup, "btnCopyGroup");
            this.btnCopyGroup.Name = "btnCopyGroup";
            this.btnCopyGroup.UseVisualStyleBackColor = true;
            this.btnCopyGroup.Click += new System.EventHandler(this.btnCopyGroup_Click);
            // 
            // btnDeleteGroup
            // 
            resources.ApplyResources(this.btnDeleteGroup, "btnDeleteGroup");
            this.btnDeleteGroup.Name = "btnDeleteGroup";
            this.btnDeleteGroup.UseVisualStyleBackColor = true;
            this.btnDeleteGroup.Click += new System.EventHandler(this.btnDeleteGroup_Click);
            // 
            // btnNewGroup
            // 
            resources.ApplyResources(this.btnNewGroup, "btnNewGroup");
            this.btnNewGroup.Name = "btnNewGroup";
            this.btnNewGroup.UseVisualStyleBackColor = true;
            this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
            // 
            // btnRenameGroup
            // 
            resources.ApplyResources(this.btnRenameGroup, "btnRenameGroup");
            this.btnRenameGroup.Name = "btnRenameGroup";
            this.btnRenameGroup.UseVisualStyleBackColor = true;
            this.btnRenameGroup.Click += new System.EventHandler(this.btnRenameGroup_Click);
            // 
            // btnCopyUsers
            // 
            resources.ApplyResources(this.btnCopyUsers, "btnCopyUsers");
            this.btnCopyUsers.Name = "btnCopyUsers";
            this.btnCopyUsers.UseVisualStyleBackColor = true;
            this.btnCopyUsers.Click += new System.EventHandler(this.btnCopyUsers_Click);
            // 
            // grpGroups
            // 
            resources.ApplyResources(this.grpGroups, "grpGroups");
            this.grpGroups.Controls.Add(this.griGroups);
            this.grpGroups.Name = "grpGroups";
            this.grpGroups.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XPCommandArea;
            // 
            // griGroups
            // 
            this.griGroups.AllowDrop = true;
            resources.ApplyResources(this.griGroups, "griGroups");
            this.griGroups.AutoApplySorting = true;
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.griGroups.DisplayLayout.Override.RowAppearance = appearance14;
            this.griGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.griGroups.GridLinesVisible = true;
            this.griGroups.Name = "griGroups";
            this.griGroups.ValidDoubleClick += new System.EventHandler(this.griGroups_DoubleClick);
            this.griGroups.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.griGroups_InitializeRow);
            this.griGroups.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griGroups_AfterSelectChange);
            this.griGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.griGroups_DragDrop);
            this.griGroups.DragOver += new System.Windows.Forms.DragEventHandler(this.griGroups_DragOver);
            this.griGroups.KeyUp += new System.Windows.Forms.KeyEventHandler(this.griGroups_KeyUp);
            this.griGroups.MouseUp += new System.Windows.Forms.MouseEventHandler(this.griGroups_MouseUp);
            // 
            // tabAssignedUsers
            // 
            resources.ApplyResources(this.tabAssignedUsers, "tabAssignedUsers");
            this.tabAssignedUsers.Controls.Add(this.ultraTabSharedControlsPage5);
            this.tabAssignedUsers.Controls.Add(this.ultraTabSharedControlsPage6);
            this.tabAssignedUsers.Controls.Add(this.tpAssignedUsersAll);
            this.tabAssignedUsers.Controls.Add(this.tpAssignedUsersAuthors);
            this.tabAssignedUsers.Controls.Add(this.tpAssignedUsersTrans);
            this.tabAssignedUsers.Controls.Add(this.tpAssignedUsersAD);
            this.tabAssignedUsers.Name = "tabAssignedUsers";
            this.tabAssignedUsers.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.griUsersOfGroup});
            this.tabAssignedUsers.SharedControlsPage = this.ultraTabSharedControlsPage5;
            appearance15.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance15, "appearance15");
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            appearance15.ForceApplyResources = "FontData|";
            this.tabAssignedUsers.TabHeaderAreaAppearance = appearance15;
            ultraTab1.Key = "AUTH";
            ultraTab1.TabPage = this.tpAssignedUsersAuthors;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "TRANS";
            ultraTab2.TabPage = this.tpAssignedUsersTrans;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "ALL";
            ultraTab3.TabPage = this.tpAssignedUsersAll;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab9.Key = "AD";
            ultraTab9.TabPage = this.tpAssignedUsersAD;
            resources.ApplyResources(ultraTab9, "ultraTab9");
            ultraTab9.ForceApplyResources = "";
            this.tabAssignedUsers.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab9});
            this.tabAssignedUsers.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.tabAssignedUsers.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.tabAssignedUsers.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            this.tabAssignedUsers.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabAssignedUsers_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage5
            // 
            this.ultraTabSharedControlsPage5.Controls.Add(this.griUsersOfGroup);
            resources.ApplyResources(this.ultraTabSharedControlsPage5, "ultraTabSharedControlsPage5");
            this.ultraTabSharedControlsPage5.Name = "ultraTabSharedControlsPage5";
            // 
            // ultraTabSharedControlsPage6
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage6, "ultraTabSharedControlsPage6");
            this.ultraTabSharedControlsPage6.Name = "ultraTabSharedControlsPage6";
            // 
            // btnEditUser
            // 
            resources.ApplyResources(this.btnEditUser, "btnEditUser");
            this.btnEditUser.Name = "btnEditUser";
            this.btnEditUser.UseVisualStyleBackColor = true;
            this.btnEditUser.Click += new System.EventHandler(this.btnEditUser_Click);
            // 
            // btnMoveUsers
            // 
            resources.ApplyResources(this.btnMoveUsers, "btnMoveUsers");
            this.btnMoveUsers.Name = "btnMoveUsers";
            this.btnMoveUsers.UseVisualStyleBackColor = true;
            this.btnMoveUsers.Click += new System.EventHandler(this.btnMoveUsers_Click);
            // 
            // btnDeleteUsers
            // 
            resources.ApplyResources(this.btnDeleteUsers, "btnDeleteUsers");
            this.btnDeleteUsers.Name = "btnDeleteUsers";
            this.btnDeleteUsers.UseVisualStyleBackColor = true;
            this.btnDeleteUsers.Click += new System.EventHandler(this.btnRemoveUsers_Click);
            // 
            // btnCreateUsers
            // 
            resources.ApplyResources(this.btnCreateUsers, "btnCreateUsers");
            this.btnCreateUsers.Name = "btnCreateUsers";
            this.btnCreateUsers.UseVisualStyleBackColor = true;
            this.btnCreateUsers.Click += new System.EventHandler(this.btnCreateUsers_Click);
            // 
            // lblAssignedUsers
            // 
            resources.ApplyResources(this.lblAssignedUsers, "lblAssignedUsers");
            this.lblAssignedUsers.Name = "lblAssignedUsers";
            // 
            // btnEditGroupDefaults
            // 
            resources.ApplyResources(this.btnEditGroupDefaults, "btnEditGroupDefaults");
            this.btnEditGroupDefaults.Name = "btnEditGroupDefaults";
            this.btnEditGroupDefaults.UseVisualStyleBackColor = true;
            this.btnEditGroupDefaults.Click += new System.EventHandler(this.btnEditGroupDefaults_Click);
            // 
            // lblGroups
            // 
            resources.ApplyResources(this.lblGroups, "lblGroups");
            this.lblGroups.Name = "lblGroups";
            this.lblGroups.StyleLibraryName = "SEE_EM";
            this.lblGroups.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // tpSystemSettings
            // 
            this.tpSystemSettings.Controls.Add(this.panUseDisplayedUserNameSettings);
            this.tpSystemSettings.Controls.Add(this.panOperatingModeSettings);
            this.tpSystemSettings.Controls.Add(this.panADSyncSettings);
            this.tpSystemSettings.Controls.Add(this.panDefaultGroupSettings);
            resources.ApplyResources(this.tpSystemSettings, "tpSystemSettings");
            this.tpSystemSettings.Name = "tpSystemSettings";
            //
            // panUseDisplayedUserNameSettings
            //
            this.panUseDisplayedUserNameSettings.Controls.Add(this.cmbPendingFolderDisplayedUserNameModes);
            this.panUseDisplayedUserNameSettings.Controls.Add(this.lblPendingFolderDisplayedUserNamesExplanation);
            this.panUseDisplayedUserNameSettings.Controls.Add(this.chkUseDisplayedUserName);
            this.panUseDisplayedUserNameSettings.Controls.Add(this.lblUseDisplayedUserNameExplanation);
            this.panUseDisplayedUserNameSettings.Controls.Add(this.lblUseDisplayedUserNameHeader);
            resources.ApplyResources(this.panUseDisplayedUserNameSettings, "panUseDisplayedUserNameSettings");
            this.panUseDisplayedUserNameSettings.Name = "panUseDisplayedUserNameSettings";
            // 
            // cmbPendingFolderDisplayedUserNameModes
            // 
            resources.ApplyResources(this.cmbPendingFolderDisplayedUserNameModes, "cmbPendingFolderDisplayedUserNameModes");
            this.cmbPendingFolderDisplayedUserNameModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPendingFolderDisplayedUserNameModes.FormattingEnabled = true;
            this.cmbPendingFolderDisplayedUserNameModes.Name = "cmbPendingFolderDisplayedUserNameModes";
            //
            // lblPendingFolderDisplayedUserNamesExplanation
            //
            resources.ApplyResources(this.lblPendingFolderDisplayedUserNamesExplanation, "lblPendingFolderDisplayedUserNamesExplanation");
            this.lblPendingFolderDisplayedUserNamesExplanation.Name = "lblPendingFolderDisplayedUserNamesExplanation";
            // 
            // chkUseDisplayedUserName
            // 
            resources.ApplyResources(this.chkUseDisplayedUserName, "chkUseDisplayedUserName");
            this.chkUseDisplayedUserName.Name = "chkUseDisplayedUserName";
            this.chkUseDisplayedUserName.UseMnemonics = true;
            this.chkUseDisplayedUserName.BeforeCheckStateChanged += new Infragistics.Win.CheckEditor.BeforeCheckStateChangedHandler(this.chkUseDisplayedUserName_BeforeCheckStateChanged);
            //
            // lblUseDisplayedUserNameExplanation
            //
            resources.ApplyResources(this.lblUseDisplayedUserNameExplanation, "lblUseDisplayedUserNameExplanation");
            this.lblUseDisplayedUserNameExplanation.Name = "lblUseDisplayedUserNameExplanation";
            //
            // lblUseDisplayedUserNameHeader
            //
            resources.ApplyResources(this.lblUseDisplayedUserNameHeader, "lblUseDisplayedUserNameHeader");
            this.lblUseDisplayedUserNameHeader.Name = "lblUseDisplayedUserNameHeader";
            this.lblUseDisplayedUserNameHeader.StyleLibraryName = "SEE_EM";
            this.lblUseDisplayedUserNameHeader.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // panOperatingModeSettings
            // 
            this.panOperatingModeSettings.Controls.Add(this.lblOperatingModeHeader);
            this.panOperatingModeSettings.Controls.Add(this.btnSwitchToExpertMode);
            this.panOperatingModeSettings.Controls.Add(this.panOperatingMode);
            resources.ApplyResources(this.panOperatingModeSettings, "panOperatingModeSettings");
            this.panOperatingModeSettings.Name = "panOperatingModeSettings";
            // 
            // lblOperatingModeHeader
            // 
            resources.ApplyResources(this.lblOperatingModeHeader, "lblOperatingModeHeader");
            this.lblOperatingModeHeader.Name = "lblOperatingModeHeader";
            this.lblOperatingModeHeader.StyleLibraryName = "SEE_EM";
            this.lblOperatingModeHeader.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // btnSwitchToExpertMode
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance16, "appearance16");
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            appearance16.ForceApplyResources = "|FontData";
            this.btnSwitchToExpertMode.Appearance = appearance16;
            resources.ApplyResources(this.btnSwitchToExpertMode, "btnSwitchToExpertMode");
            this.btnSwitchToExpertMode.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnSwitchToExpertMode.Name = "btnSwitchToExpertMode";
            this.btnSwitchToExpertMode.ShowOutline = false;
            this.btnSwitchToExpertMode.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnSwitchToExpertMode.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnSwitchToExpertMode.Click += new System.EventHandler(this.btnSwitchToExpertMode_Click);
            // 
            // panOperatingMode
            // 
            resources.ApplyResources(this.panOperatingMode, "panOperatingMode");
            this.panOperatingMode.Controls.Add(this.lblCurrentOperatingModeValue);
            this.panOperatingMode.Controls.Add(this.lblCurrentOperatingMode);
            this.panOperatingMode.Controls.Add(this.lblOperatingModeText);
            this.panOperatingMode.Name = "panOperatingMode";
            // 
            // lblCurrentOperatingModeValue
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.lblCurrentOperatingModeValue.Appearance = appearance17;
            resources.ApplyResources(this.lblCurrentOperatingModeValue, "lblCurrentOperatingModeValue");
            this.lblCurrentOperatingModeValue.Name = "lblCurrentOperatingModeValue";
            // 
            // lblCurrentOperatingMode
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            this.lblCurrentOperatingMode.Appearance = appearance18;
            resources.ApplyResources(this.lblCurrentOperatingMode, "lblCurrentOperatingMode");
            this.lblCurrentOperatingMode.Name = "lblCurrentOperatingMode";
            // 
            // lblOperatingModeText
            // 
            resources.ApplyResources(this.lblOperatingModeText, "lblOperatingModeText");
            this.lblOperatingModeText.Name = "lblOperatingModeText";
            // 
            // panADSyncSettings
            // 
            this.panADSyncSettings.Controls.Add(this.lblAllowADSynchronizationHeader);
            this.panADSyncSettings.Controls.Add(this.lblAllowADSynchronizationExplanation);
            this.panADSyncSettings.Controls.Add(this.panADSync);
            this.panADSyncSettings.Controls.Add(this.btnAllowADSynchronization);
            resources.ApplyResources(this.panADSyncSettings, "panADSyncSettings");
            this.panADSyncSettings.Name = "panADSyncSettings";
            // 
            // lblAllowADSynchronizationHeader
            // 
            resources.ApplyResources(this.lblAllowADSynchronizationHeader, "lblAllowADSynchronizationHeader");
            this.lblAllowADSynchronizationHeader.Name = "lblAllowADSynchronizationHeader";
            this.lblAllowADSynchronizationHeader.StyleLibraryName = "SEE_EM";
            this.lblAllowADSynchronizationHeader.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // lblAllowADSynchronizationExplanation
            // 
            resources.ApplyResources(this.lblAllowADSynchronizationExplanation, "lblAllowADSynchronizationExplanation");
            this.lblAllowADSynchronizationExplanation.Name = "lblAllowADSynchronizationExplanation";
            // 
            // panADSync
            // 
            resources.ApplyResources(this.panADSync, "panADSync");
            this.panADSync.Controls.Add(this.lblCurrentADSyncAllowedStateValue);
            this.panADSync.Controls.Add(this.lblCurrentADSyncAllowedState);
            this.panADSync.Controls.Add(this.ultraLabel3);
            this.panADSync.Name = "panADSync";
            // 
            // lblCurrentADSyncAllowedStateValue
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.lblCurrentADSyncAllowedStateValue.Appearance = appearance19;
            resources.ApplyResources(this.lblCurrentADSyncAllowedStateValue, "lblCurrentADSyncAllowedStateValue");
            this.lblCurrentADSyncAllowedStateValue.Name = "lblCurrentADSyncAllowedStateValue";
            // 
            // lblCurrentADSyncAllowedState
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.lblCurrentADSyncAllowedState.Appearance = appearance20;
            resources.ApplyResources(this.lblCurrentADSyncAllowedState, "lblCurrentADSyncAllowedState");
            this.lblCurrentADSyncAllowedState.Name = "lblCurrentADSyncAllowedState";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // btnAllowADSynchronization
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance21, "appearance21");
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            appearance21.ForceApplyResources = "|FontData";
            this.btnAllowADSynchronization.Appearance = appearance21;
            resources.ApplyResources(this.btnAllowADSynchronization, "btnAllowADSynchronization");
            this.btnAllowADSynchronization.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnAllowADSynchronization.Name = "btnAllowADSynchronization";
            this.btnAllowADSynchronization.ShowOutline = false;
            this.btnAllowADSynchronization.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnAllowADSynchronization.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnAllowADSynchronization.Click += new System.EventHandler(this.btnAllowADSynchronization_Click);
            // 
            // panDefaultGroupSettings
            // 
            this.panDefaultGroupSettings.Controls.Add(this.btnEntLicSettingsSave);
            this.panDefaultGroupSettings.Controls.Add(this.nupdEntLicServerPort);
            this.panDefaultGroupSettings.Controls.Add(this.txtEntLicServerAddress);
            this.panDefaultGroupSettings.Controls.Add(this.lblEntLicServerExplanation);
            this.panDefaultGroupSettings.Controls.Add(this.lblDefaultGroupSettingsHeader);
            this.panDefaultGroupSettings.Controls.Add(this.txtBrowseDefaultSECentralDictRootPath);
            this.panDefaultGroupSettings.Controls.Add(this.lblDefaultSECentralDictRootPathExplanation);
            this.panDefaultGroupSettings.Controls.Add(this.btnBrowseDefaultSECentralDictRootPath);
            this.panDefaultGroupSettings.Controls.Add(this.lblEntLicServerAddress);
            this.panDefaultGroupSettings.Controls.Add(this.lblEntLicServerPort);
            resources.ApplyResources(this.panDefaultGroupSettings, "panDefaultGroupSettings");
            this.panDefaultGroupSettings.Name = "panDefaultGroupSettings";
            // 
            // btnEntLicSettingsSave
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.btnEntLicSettingsSave.Appearance = appearance2;
            resources.ApplyResources(this.btnEntLicSettingsSave, "btnEntLicSettingsSave");
            this.btnEntLicSettingsSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnEntLicSettingsSave.Name = "btnEntLicSettingsSave";
            this.btnEntLicSettingsSave.ShowOutline = false;
            this.btnEntLicSettingsSave.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnEntLicSettingsSave.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnEntLicSettingsSave.SizeChanged += new System.EventHandler(this.btnEntLicSettingsSave_SizeChanged);
            this.btnEntLicSettingsSave.Click += new System.EventHandler(this.btnEntLicSettingsSave_Click);
            // 
            // nupdEntLicServerPort
            // 
            appearance28.BackColor = System.Drawing.Color.Transparent;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance28, "appearance28");
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            appearance28.ForceApplyResources = "FontData|";
            this.nupdEntLicServerPort.Appearance = appearance28;
            this.nupdEntLicServerPort.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.nupdEntLicServerPort, "nupdEntLicServerPort");
            this.nupdEntLicServerPort.MaskInput = "nnnnn";
            this.nupdEntLicServerPort.MaxValue = 65535;
            this.nupdEntLicServerPort.MinValue = 1;
            this.nupdEntLicServerPort.Name = "nupdEntLicServerPort";
            this.nupdEntLicServerPort.PromptChar = ' ';
            this.nupdEntLicServerPort.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
            this.nupdEntLicServerPort.ValueChanged += new System.EventHandler(this.EnterpriseLicenseSettingChanged);
            // 
            // txtEntLicServerAddress
            // 
            resources.ApplyResources(this.txtEntLicServerAddress, "txtEntLicServerAddress");
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance35, "appearance35");
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            appearance35.ForceApplyResources = "|FontData";
            this.txtEntLicServerAddress.Appearance = appearance35;
            this.txtEntLicServerAddress.BackColor = System.Drawing.Color.Transparent;
            this.txtEntLicServerAddress.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtEntLicServerAddress.Name = "txtEntLicServerAddress";
            this.txtEntLicServerAddress.TextChanged += new System.EventHandler(this.EnterpriseLicenseSettingChanged);
            //
            // lblEntLicServerExplanation
            //
            resources.ApplyResources(this.lblEntLicServerExplanation, "lblEntLicServerExplanation");
            this.lblEntLicServerExplanation.Name = "lblEntLicServerExplanation";
            // 
            // lblDefaultGroupSettingsHeader
            // 
            resources.ApplyResources(this.lblDefaultGroupSettingsHeader, "lblDefaultGroupSettingsHeader");
            this.lblDefaultGroupSettingsHeader.Name = "lblDefaultGroupSettingsHeader";
            this.lblDefaultGroupSettingsHeader.StyleLibraryName = "SEE_EM";
            this.lblDefaultGroupSettingsHeader.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // txtBrowseDefaultSECentralDictRootPath
            // 
            resources.ApplyResources(this.txtBrowseDefaultSECentralDictRootPath, "txtBrowseDefaultSECentralDictRootPath");
            appearance29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance29.TextTrimming = Infragistics.Win.TextTrimming.PathEllipsis;
            resources.ApplyResources(appearance29, "appearance29");
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            appearance29.ForceApplyResources = "|FontData";
            this.txtBrowseDefaultSECentralDictRootPath.Appearance = appearance29;
            this.txtBrowseDefaultSECentralDictRootPath.BackColor = System.Drawing.Color.Transparent;
            this.txtBrowseDefaultSECentralDictRootPath.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtBrowseDefaultSECentralDictRootPath.Name = "txtBrowseDefaultSECentralDictRootPath";
            this.txtBrowseDefaultSECentralDictRootPath.ReadOnly = true;
            // 
            // lblDefaultSECentralDictRootPathExplanation
            // 
            resources.ApplyResources(this.lblDefaultSECentralDictRootPathExplanation, "lblDefaultSECentralDictRootPathExplanation");
            this.lblDefaultSECentralDictRootPathExplanation.Name = "lblDefaultSECentralDictRootPathExplanation";
            // 
            // btnBrowseDefaultSECentralDictRootPath
            // 
            resources.ApplyResources(this.btnBrowseDefaultSECentralDictRootPath, "btnBrowseDefaultSECentralDictRootPath");
            appearance30.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.browse_for_folder_normal_20x20;
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            this.btnBrowseDefaultSECentralDictRootPath.Appearance = appearance30;
            this.btnBrowseDefaultSECentralDictRootPath.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            appearance31.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.browse_for_folder_hottrack_20x20;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.btnBrowseDefaultSECentralDictRootPath.HotTrackAppearance = appearance31;
            this.btnBrowseDefaultSECentralDictRootPath.ImageSize = new System.Drawing.Size(20, 20);
            this.btnBrowseDefaultSECentralDictRootPath.Name = "btnBrowseDefaultSECentralDictRootPath";
            this.btnBrowseDefaultSECentralDictRootPath.ShowFocusRect = false;
            this.btnBrowseDefaultSECentralDictRootPath.ShowOutline = false;
            this.btnBrowseDefaultSECentralDictRootPath.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowseDefaultSECentralDictRootPath.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowseDefaultSECentralDictRootPath.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnBrowseDefaultSECentralDictRootPath.Click += new System.EventHandler(this.btnBrowseDefaultSECentralDictRootPath_Click);
            // 
            // lblEntLicServerAddress
            // 
            resources.ApplyResources(this.lblEntLicServerAddress, "lblEntLicServerAddress");
            this.lblEntLicServerAddress.Name = "lblEntLicServerAddress";
            // 
            // lblEntLicServerPort
            // 
            resources.ApplyResources(this.lblEntLicServerPort, "lblEntLicServerPort");
            this.lblEntLicServerPort.Name = "lblEntLicServerPort";
            // 
            // tpSpeechMagicSettings
            // 
            this.tpSpeechMagicSettings.Controls.Add(this.panel2);
            this.tpSpeechMagicSettings.Controls.Add(this.panel1);
            resources.ApplyResources(this.tpSpeechMagicSettings, "tpSpeechMagicSettings");
            this.tpSpeechMagicSettings.Name = "tpSpeechMagicSettings";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSpeechMagicCreateSpeechExecUsers);
            this.panel2.Controls.Add(this.ultraLabel1);
            this.panel2.Controls.Add(this.label2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnSpeechMagicCreateSpeechExecUsers
            // 
            appearance32.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance32, "appearance32");
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            appearance32.ForceApplyResources = "FontData|";
            this.btnSpeechMagicCreateSpeechExecUsers.Appearance = appearance32;
            resources.ApplyResources(this.btnSpeechMagicCreateSpeechExecUsers, "btnSpeechMagicCreateSpeechExecUsers");
            this.btnSpeechMagicCreateSpeechExecUsers.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnSpeechMagicCreateSpeechExecUsers.Name = "btnSpeechMagicCreateSpeechExecUsers";
            this.btnSpeechMagicCreateSpeechExecUsers.ShowOutline = false;
            this.btnSpeechMagicCreateSpeechExecUsers.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnSpeechMagicCreateSpeechExecUsers.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnSpeechMagicCreateSpeechExecUsers.Click += new System.EventHandler(this.btnSpeechMagicCreateSpeechExecUsers_Click);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.StyleLibraryName = "SEE_EM";
            this.ultraLabel1.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSpeechMagicServerSave);
            this.panel1.Controls.Add(this.lblSpeechMagicRemoteSMAPIServers);
            this.panel1.Controls.Add(this.btnSpeechMagicConnectAndSync);
            this.panel1.Controls.Add(this.txtSpeechMagicDataSyncServers);
            this.panel1.Controls.Add(this.lblSpeechMagicServerSettings);
            this.panel1.Controls.Add(this.txtSpeechMagicRemoteSMAPIServers);
            this.panel1.Controls.Add(this.lblSpeechMagicServerSettingsDescription);
            this.panel1.Controls.Add(this.lblSpeechMagicDataSyncServers);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnSpeechMagicServerSave
            // 
            resources.ApplyResources(this.btnSpeechMagicServerSave, "btnSpeechMagicServerSave");
            appearance45.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance45, "appearance45");
            resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
            appearance45.ForceApplyResources = "FontData|";
            this.btnSpeechMagicServerSave.Appearance = appearance45;
            this.btnSpeechMagicServerSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnSpeechMagicServerSave.Name = "btnSpeechMagicServerSave";
            this.btnSpeechMagicServerSave.ShowOutline = false;
            this.btnSpeechMagicServerSave.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnSpeechMagicServerSave.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnSpeechMagicServerSave.SizeChanged += new System.EventHandler(this.btnSpeechMagicServerSave_SizeChanged);
            this.btnSpeechMagicServerSave.Click += new System.EventHandler(this.btnSpeechMagicServerSave_Click);
            // 
            // lblSpeechMagicRemoteSMAPIServers
            // 
            resources.ApplyResources(this.lblSpeechMagicRemoteSMAPIServers, "lblSpeechMagicRemoteSMAPIServers");
            this.lblSpeechMagicRemoteSMAPIServers.Name = "lblSpeechMagicRemoteSMAPIServers";
            // 
            // btnSpeechMagicConnectAndSync
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance22, "appearance22");
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            appearance22.ForceApplyResources = "FontData|";
            this.btnSpeechMagicConnectAndSync.Appearance = appearance22;
            resources.ApplyResources(this.btnSpeechMagicConnectAndSync, "btnSpeechMagicConnectAndSync");
            this.btnSpeechMagicConnectAndSync.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnSpeechMagicConnectAndSync.Name = "btnSpeechMagicConnectAndSync";
            this.btnSpeechMagicConnectAndSync.ShowOutline = false;
            this.btnSpeechMagicConnectAndSync.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnSpeechMagicConnectAndSync.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnSpeechMagicConnectAndSync.Click += new System.EventHandler(this.btnSpeechMagicConnectAndSync_Click);
            // 
            // txtSpeechMagicDataSyncServers
            // 
            this.txtSpeechMagicDataSyncServers.AcceptsReturn = true;
            this.txtSpeechMagicDataSyncServers.AlwaysInEditMode = true;
            resources.ApplyResources(this.txtSpeechMagicDataSyncServers, "txtSpeechMagicDataSyncServers");
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "|FontData";
            this.txtSpeechMagicDataSyncServers.Appearance = appearance3;
            this.txtSpeechMagicDataSyncServers.BackColor = System.Drawing.Color.Transparent;
            this.txtSpeechMagicDataSyncServers.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtSpeechMagicDataSyncServers.Name = "txtSpeechMagicDataSyncServers";
            this.txtSpeechMagicDataSyncServers.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.txtSpeechMagicDataSyncServers.ValueChanged += new System.EventHandler(this.SpeechMagicServerTextBoxValueChanged);
            // 
            // lblSpeechMagicServerSettings
            // 
            resources.ApplyResources(this.lblSpeechMagicServerSettings, "lblSpeechMagicServerSettings");
            this.lblSpeechMagicServerSettings.Name = "lblSpeechMagicServerSettings";
            this.lblSpeechMagicServerSettings.StyleLibraryName = "SEE_EM";
            this.lblSpeechMagicServerSettings.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // txtSpeechMagicRemoteSMAPIServers
            // 
            this.txtSpeechMagicRemoteSMAPIServers.AcceptsReturn = true;
            this.txtSpeechMagicRemoteSMAPIServers.AlwaysInEditMode = true;
            resources.ApplyResources(this.txtSpeechMagicRemoteSMAPIServers, "txtSpeechMagicRemoteSMAPIServers");
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance23.TextTrimming = Infragistics.Win.TextTrimming.PathEllipsis;
            resources.ApplyResources(appearance23, "appearance23");
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            appearance23.ForceApplyResources = "|FontData";
            this.txtSpeechMagicRemoteSMAPIServers.Appearance = appearance23;
            this.txtSpeechMagicRemoteSMAPIServers.BackColor = System.Drawing.Color.Transparent;
            this.txtSpeechMagicRemoteSMAPIServers.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtSpeechMagicRemoteSMAPIServers.Name = "txtSpeechMagicRemoteSMAPIServers";
            this.txtSpeechMagicRemoteSMAPIServers.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.txtSpeechMagicRemoteSMAPIServers.ValueChanged += new System.EventHandler(this.SpeechMagicServerTextBoxValueChanged);
            // 
            // lblSpeechMagicServerSettingsDescription
            // 
            resources.ApplyResources(this.lblSpeechMagicServerSettingsDescription, "lblSpeechMagicServerSettingsDescription");
            this.lblSpeechMagicServerSettingsDescription.Name = "lblSpeechMagicServerSettingsDescription";
            // 
            // lblSpeechMagicDataSyncServers
            // 
            resources.ApplyResources(this.lblSpeechMagicDataSyncServers, "lblSpeechMagicDataSyncServers");
            this.lblSpeechMagicDataSyncServers.Name = "lblSpeechMagicDataSyncServers";
            // 
            // tpUserMobileDeviceAssignments
            // 
            this.tpUserMobileDeviceAssignments.Controls.Add(this.panel3);
            resources.ApplyResources(this.tpUserMobileDeviceAssignments, "tpUserMobileDeviceAssignments");
            this.tpUserMobileDeviceAssignments.Name = "tpUserMobileDeviceAssignments";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lnklblMobileDeviceAssignmentExplanation);
            this.panel3.Controls.Add(this.btnRefreshMobilDeviceInfos);
            this.panel3.Controls.Add(this.btnEditMobileDeviceAssignments);
            this.panel3.Controls.Add(this.lblUserMobileDeviceAssignments);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lnklblMobileDeviceAssignmentExplanation
            // 
            resources.ApplyResources(this.lnklblMobileDeviceAssignmentExplanation, "lnklblMobileDeviceAssignmentExplanation");
            this.lnklblMobileDeviceAssignmentExplanation.BackColor = System.Drawing.Color.Transparent;
            this.lnklblMobileDeviceAssignmentExplanation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lnklblMobileDeviceAssignmentExplanation.Name = "lnklblMobileDeviceAssignmentExplanation";
            this.lnklblMobileDeviceAssignmentExplanation.TabStop = true;
            this.lnklblMobileDeviceAssignmentExplanation.UseCompatibleTextRendering = true;
            this.lnklblMobileDeviceAssignmentExplanation.UseLinkAreaTags = true;
            this.lnklblMobileDeviceAssignmentExplanation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblMobileDeviceAssignmentExplanation_LinkClicked);
            // 
            // btnRefreshMobilDeviceInfos
            // 
            appearance33.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance33, "appearance33");
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            appearance33.ForceApplyResources = "FontData|";
            this.btnRefreshMobilDeviceInfos.Appearance = appearance33;
            resources.ApplyResources(this.btnRefreshMobilDeviceInfos, "btnRefreshMobilDeviceInfos");
            this.btnRefreshMobilDeviceInfos.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnRefreshMobilDeviceInfos.Name = "btnRefreshMobilDeviceInfos";
            this.btnRefreshMobilDeviceInfos.ShowOutline = false;
            this.btnRefreshMobilDeviceInfos.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnRefreshMobilDeviceInfos.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnRefreshMobilDeviceInfos.Click += new System.EventHandler(this.btnRefreshMobilDeviceInfos_Click);
            // 
            // btnEditMobileDeviceAssignments
            // 
            appearance36.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance36, "appearance36");
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            appearance36.ForceApplyResources = "FontData|";
            this.btnEditMobileDeviceAssignments.Appearance = appearance36;
            resources.ApplyResources(this.btnEditMobileDeviceAssignments, "btnEditMobileDeviceAssignments");
            this.btnEditMobileDeviceAssignments.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnEditMobileDeviceAssignments.Name = "btnEditMobileDeviceAssignments";
            this.btnEditMobileDeviceAssignments.ShowOutline = false;
            this.btnEditMobileDeviceAssignments.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnEditMobileDeviceAssignments.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnEditMobileDeviceAssignments.Click += new System.EventHandler(this.btnEditMobileDeviceAssignments_Click);
            // 
            // lblUserMobileDeviceAssignments
            // 
            resources.ApplyResources(this.lblUserMobileDeviceAssignments, "lblUserMobileDeviceAssignments");
            this.lblUserMobileDeviceAssignments.Name = "lblUserMobileDeviceAssignments";
            this.lblUserMobileDeviceAssignments.StyleLibraryName = "SEE_EM";
            this.lblUserMobileDeviceAssignments.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // tpSpeechLiveService
            // 
            this.tpSpeechLiveService.Controls.Add(this.panel4);
            resources.ApplyResources(this.tpSpeechLiveService, "tpSpeechLiveService");
            this.tpSpeechLiveService.Name = "tpSpeechLiveService";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.ehSpeechLiveService);
            this.panel4.Controls.Add(this.lblSpeechLiveServiceWarning);
            this.panel4.Controls.Add(this.lblSpeechLiveServiceTitle);
            this.panel4.Name = "panel4";
            // 
            // ehSpeechLiveService
            // 
            resources.ApplyResources(this.ehSpeechLiveService, "ehSpeechLiveService");
            this.ehSpeechLiveService.Name = "ehSpeechLiveService";
            this.ehSpeechLiveService.Child = null;
            // 
            // lblSpeechLiveServiceWarning
            // 
            resources.ApplyResources(this.lblSpeechLiveServiceWarning, "lblSpeechLiveServiceWarning");
            this.lblSpeechLiveServiceWarning.ForeColor = System.Drawing.Color.Red;
            this.lblSpeechLiveServiceWarning.Name = "lblSpeechLiveServiceWarning";
            // 
            // lblSpeechLiveServiceTitle
            // 
            resources.ApplyResources(this.lblSpeechLiveServiceTitle, "lblSpeechLiveServiceTitle");
            this.lblSpeechLiveServiceTitle.Name = "lblSpeechLiveServiceTitle";
            this.lblSpeechLiveServiceTitle.StyleLibraryName = "SEE_EM";
            this.lblSpeechLiveServiceTitle.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grpTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.TAB);
            this.splitContainer1.TabStop = false;
            // 
            // grpTree
            // 
            this.grpTree.Controls.Add(this.treeObject);
            resources.ApplyResources(this.grpTree, "grpTree");
            this.grpTree.Name = "grpTree";
            this.grpTree.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XPCommandArea;
            // 
            // treeObject
            // 
            resources.ApplyResources(this.treeObject, "treeObject");
            appearance25.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance25, "appearance25");
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            appearance25.ForceApplyResources = "FontData|";
            this.treeObject.Appearance = appearance25;
            this.treeObject.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.treeObject.HideSelection = false;
            this.treeObject.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.treeObject.LeftImagesSize = new System.Drawing.Size(32, 32);
            this.treeObject.Name = "treeObject";
            this.treeObject.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.treeObject.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            appearance26.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString");
            appearance26.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "";
            ultraTreeOverride1.NodeAppearance = appearance26;
            this.treeObject.NodeLevelOverrides.Add(ultraTreeOverride1);
            this.treeObject.NodeLevelOverrides.Add(ultraTreeOverride2);
            resources.ApplyResources(ultraTreeNode1, "ultraTreeNode1");
            ultraTreeNode1.ForceApplyResources = "";
            this.treeObject.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode1});
            this.treeObject.ShowRootLines = false;
            this.treeObject.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeObject_AfterSelect);
            this.treeObject.BeforeCollapse += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.treeObject_BeforeCollapse);
            // 
            // TAB
            // 
            this.TAB.Controls.Add(this.ultraTabSharedControlsPage1);
            this.TAB.Controls.Add(this.ultraTabSharedControlsPage2);
            this.TAB.Controls.Add(this.tpDictProps);
            this.TAB.Controls.Add(this.tpLogin);
            this.TAB.Controls.Add(this.tpRelationships);
            this.TAB.Controls.Add(this.tpGroupsAndUsers);
            this.TAB.Controls.Add(this.tpSystemSettings);
            this.TAB.Controls.Add(this.tpSpeechMagicSettings);
            this.TAB.Controls.Add(this.tpUserMobileDeviceAssignments);
            this.TAB.Controls.Add(this.tpSpeechLiveService);
            resources.ApplyResources(this.TAB, "TAB");
            this.TAB.Name = "TAB";
            this.TAB.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.TAB.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.HotTrackFlat;
            ultraTab4.TabPage = this.tpDictProps;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.TabPage = this.tpLogin;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.TabPage = this.tpRelationships;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab7.TabPage = this.tpGroupsAndUsers;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            ultraTab8.TabPage = this.tpSystemSettings;
            resources.ApplyResources(ultraTab8, "ultraTab8");
            ultraTab8.ForceApplyResources = "";
            ultraTab10.TabPage = this.tpSpeechMagicSettings;
            resources.ApplyResources(ultraTab10, "ultraTab10");
            ultraTab10.ForceApplyResources = "";
            ultraTab11.TabPage = this.tpUserMobileDeviceAssignments;
            resources.ApplyResources(ultraTab11, "ultraTab11");
            ultraTab11.ForceApplyResources = "";
            ultraTab12.TabPage = this.tpSpeechLiveService;
            resources.ApplyResources(ultraTab12, "ultraTab12");
            ultraTab12.ForceApplyResources = "";
            this.TAB.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab10,
            ultraTab11,
            ultraTab12});
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ultraTabSharedControlsPage2
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage2, "ultraTabSharedControlsPage2");
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ctxMenuChooseUserCreationType
            // 
            this.ctxMenuChooseUserCreationType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxMenuCreateNewUser,
            this.ctxMenuCreateNewUsersFromADGroups});
            this.ctxMenuChooseUserCreationType.Name = "contextMenuStrip1";
            resources.ApplyResources(this.ctxMenuChooseUserCreationType, "ctxMenuChooseUserCreationType");
            // 
            // ctxMenuCreateNewUser
            // 
            this.ctxMenuCreateNewUser.Name = "ctxMenuCreateNewUser";
            resources.ApplyResources(this.ctxMenuCreateNewUser, "ctxMenuCreateNewUser");
            this.ctxMenuCreateNewUser.Click += new System.EventHandler(this.ctxMenuCreateNewUser_Click);
            // 
            // ctxMenuCreateNewUsersFromADGroups
            // 
            this.ctxMenuCreateNewUsersFromADGroups.Name = "ctxMenuCreateNewUsersFromADGroups";
            resources.ApplyResources(this.ctxMenuCreateNewUsersFromADGroups, "ctxMenuCreateNewUsersFromADGroups");
            this.ctxMenuCreateNewUsersFromADGroups.Click += new System.EventHandler(this.ctxMenuCreateNewUsersFromADGroups_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // warningProvider
            // 
            this.warningProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // FrmSysConfMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = true;
            this.Name = "FrmSysConfMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSysConfMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmSysConfMain_Load);
            this.tpAssignedUsersAuthors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griUsersOfGroup)).EndInit();
            this.tpDictProps.ResumeLayout(false);
            this.panGroupDictPropSettings.ResumeLayout(false);
            this.panGroupDictPropSettings.PerformLayout();
            this.panSystemDictPropSettings.ResumeLayout(false);
            this.panSystemDictPropSettings.PerformLayout();
            this.tpLogin.ResumeLayout(false);
            this.tpLogin.PerformLayout();
            this.tpRelationships.ResumeLayout(false);
            this.tpRelationships.PerformLayout();
            this.tpGroupsAndUsers.ResumeLayout(false);
            this.tpGroupsAndUsers.PerformLayout();
            this.panEMSSettings.ClientArea.ResumeLayout(false);
            this.panEMSSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpGroups)).EndInit();
            this.grpGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAssignedUsers)).EndInit();
            this.tabAssignedUsers.ResumeLayout(false);
            this.ultraTabSharedControlsPage5.ResumeLayout(false);
            this.tpSystemSettings.ResumeLayout(false);            
            this.panUseDisplayedUserNameSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDisplayedUserName)).EndInit();
            this.panOperatingModeSettings.ResumeLayout(false);
            this.panOperatingModeSettings.PerformLayout();
            this.panOperatingMode.ResumeLayout(false);
            this.panOperatingMode.PerformLayout();
            this.panADSyncSettings.ResumeLayout(false);
            this.panADSyncSettings.PerformLayout();
            this.panADSync.ResumeLayout(false);
            this.panADSync.PerformLayout();
            this.panDefaultGroupSettings.ResumeLayout(false);
            this.panDefaultGroupSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdEntLicServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntLicServerAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBrowseDefaultSECentralDictRootPath)).EndInit();
            this.tpSpeechMagicSettings.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeechMagicDataSyncServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeechMagicRemoteSMAPIServers)).EndInit();
            this.tpUserMobileDeviceAssignments.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tpSpeechLiveService.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpTree)).EndInit();
            this.grpTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TAB)).EndInit();
            this.TAB.ResumeLayout(false);
            this.ctxMenuChooseUserCreationType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

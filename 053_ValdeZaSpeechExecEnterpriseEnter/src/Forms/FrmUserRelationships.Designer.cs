using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    ///     Form which modifies user transcription rights
    /// </summary>
    internal partial class FrmUserRelationships : FrmBase
    {
        /// <summary>
        /// Layout is suspended until every control is configured; tab keys reuse the TABKEY
        /// constants elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUserRelationships));
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TRANS", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn chkTransLinked = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_LINKED");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_USER_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_DISPLAYEDNAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_GROUP_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_GROUP_ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_LINKED_BY_GROUP");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(394);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(220);
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TRANS_GROUPS", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_GROUPS_ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn chkTransGroupsLinked = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_GROUPS_LINKED");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TRANS_GROUPS_NAME");
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAuthors = new Infragistics.Win.Misc.UltraGroupBox();
            this.grpAuthorFolderTree = new Infragistics.Win.Misc.UltraGroupBox();
            this.grpResolvedPathExplanationArea = new Infragistics.Win.Misc.UltraGroupBox();
            this.uftResolvedPathExplanationArea = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.grpLogicalPathExplanationArea = new Infragistics.Win.Misc.UltraGroupBox();
            this.uftLogicalPathExplanationArea = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.lblResolvedPathValue = new Infragistics.Win.Misc.UltraLabel();
            this.lblSelectedFolderPathsHeader = new Infragistics.Win.Misc.UltraLabel();
            this.lblResolvedPathHeader = new Infragistics.Win.Misc.UltraLabel();
            this.treeAuthors = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTree();
            this.lblLogicalPathHeader = new Infragistics.Win.Misc.UltraLabel();
            this.btnBrowseNewFolderPath = new Infragistics.Win.Misc.UltraButton();
            this.pictActiveFolderTypeIcon = new System.Windows.Forms.PictureBox();
            this.txtLogicalPathValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tabAuthorFolders = new Infragistics.Win.UltraWinTabControl.UltraTabStripControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.lblFolderTypesText = new Infragistics.Win.Misc.UltraLabel();
            this.lblFolderTypesTabControlLabel = new Infragistics.Win.Misc.UltraLabel();
            this.lblAuthorAreaExplanation = new Infragistics.Win.Misc.UltraLabel();
            this.grpTrans = new Infragistics.Win.Misc.UltraGroupBox();
            this.panTranPerson = new System.Windows.Forms.Panel();
            this.btnUnLinkTranPerson = new Infragistics.Win.Misc.UltraButton();
            this.griIndividualTrans = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.btnLinkTranPerson = new Infragistics.Win.Misc.UltraButton();
            this.chkShowAllTransPersons = new System.Windows.Forms.CheckBox();
            this.lblTranPerson = new Infragistics.Win.Misc.UltraLabel();
            this.panTranGroups = new System.Windows.Forms.Panel();
            this.btnUnLinkTranGroup = new Infragistics.Win.Misc.UltraButton();
            this.btnLinkTranGroup = new Infragistics.Win.Misc.UltraButton();
            this.griTransGroups = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.lblTransPanelsSeparator = new Infragistics.Win.Misc.UltraLabel();
            this.lblTranGroups = new Infragistics.Win.Misc.UltraLabel();
            this.dSRELTRANS = new ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets.DSRELTRANS();
            this.btnExport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grpAuthors)).BeginInit();
            this.grpAuthors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAuthorFolderTree)).BeginInit();
            this.grpAuthorFolderTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpResolvedPathExplanationArea)).BeginInit();
            this.grpResolvedPathExplanationArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogicalPathExplanationArea)).BeginInit();
            this.grpLogicalPathExplanationArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeAuthors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictActiveFolderTypeIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogicalPathValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAuthorFolders)).BeginInit();
            this.tabAuthorFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpTrans)).BeginInit();
            this.grpTrans.SuspendLayout();
            this.panTranPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griIndividualTrans)).BeginInit();
            this.panTranGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griTransGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSRELTRANS)).BeginInit();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpAuthors
            // 
            resources.ApplyResources(this.grpAuthors, "grpAuthors");
            this.grpAuthors.Controls.Add(this.grpAuthorFolderTree);
            this.grpAuthors.Controls.Add(this.tabAuthorFolders);
            this.grpAuthors.Controls.Add(this.lblFolderTypesText);
            this.grpAuthors.Controls.Add(this.lblFolderTypesTabControlLabel);
            this.grpAuthors.Controls.Add(this.lblAuthorAreaExplanation);
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "FontData";
            this.grpAuthors.HeaderAppearance = appearance6;
            this.grpAuthors.Name = "grpAuthors";
            this.grpAuthors.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Rounded3D;
            // 
            // grpAuthorFolderTree
            // 
            resources.ApplyResources(this.grpAuthorFolderTree, "grpAuthorFolderTree");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.grpAuthorFolderTree.Appearance = appearance2;
            this.grpAuthorFolderTree.Controls.Add(this.grpResolvedPathExplanationArea);
            this.grpAuthorFolderTree.Controls.Add(this.grpLogicalPathExplanationArea);
            this.grpAuthorFolderTree.Controls.Add(this.lblResolvedPathValue);
            this.grpAuthorFolderTree.Controls.Add(this.lblSelectedFolderPathsHeader);
            this.grpAuthorFolderTree.Controls.Add(this.lblResolvedPathHeader);
            this.grpAuthorFolderTree.Controls.Add(this.treeAuthors);
            this.grpAuthorFolderTree.Controls.Add(this.lblLogicalPathHeader);
            this.grpAuthorFolderTree.Controls.Add(this.btnBrowseNewFolderPath);
            this.grpAuthorFolderTree.Controls.Add(this.pictActiveFolderTypeIcon);
            this.grpAuthorFolderTree.Controls.Add(this.txtLogicalPathValue);
            this.grpAuthorFolderTree.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
            this.grpAuthorFolderTree.Name = "grpAuthorFolderTree";
            this.grpAuthorFolderTree.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Rounded3D;
            // 
            // grpResolvedPathExplanationArea
            // 
            resources.ApplyResources(this.grpResolvedPathExplanationArea, "grpResolvedPathExplanationArea");
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.grpResolvedPathExplanationArea.Appearance = appearance23;
            this.grpResolvedPathExplanationArea.Controls.Add(this.uftResolvedPathExplanationArea);
            this.grpResolvedPathExplanationArea.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
            this.grpResolvedPathExplanationArea.Name = "grpResolvedPathExplanationArea";
            this.grpResolvedPathExplanationArea.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Rounded3D;
            // 
            // uftResolvedPathExplanationArea
            // 
            resources.ApplyResources(this.uftResolvedPathExplanationArea, "uftResolvedPathExplanationArea");
            this.uftResolvedPathExplanationArea.Name = "uftResolvedPathExplanationArea";
            this.uftResolvedPathExplanationArea.ReadOnly = true;
            this.uftResolvedPathExplanationArea.StyleLibraryName = "SEE_EM";
            this.uftResolvedPathExplanationArea.StyleSetName = "SEE_DISABLED_FORMATTEDTEXT_AS_LABEL";
            this.uftResolvedPathExplanationArea.TabStop = false;
            // 
            // grpLogicalPathExplanationArea
            // 
            resources.ApplyResources(this.grpLogicalPathExplanationArea, "grpLogicalPathExplanationArea");
            appearance24.BackColor = System.Drawing.Color.Transparent;
            this.grpLogicalPathExplanationArea.Appearance = appearance24;
            this.grpLogicalPathExplanationArea.Controls.Add(this.uftLogicalPathExplanationArea);
            this.grpLogicalPathExplanationArea.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
            this.grpLogicalPathExplanationArea.Name = "grpLogicalPathExplanationArea";
            this.grpLogicalPathExplanationArea.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Rounded3D;
            // 
            // uftLogicalPathExplanationArea
            // 
            resources.ApplyResources(this.uftLogicalPathExplanationArea, "uftLogicalPathExplanationArea");
            this.uftLogicalPathExplanationArea.Name = "uftLogicalPathExplanationArea";
            this.uftLogicalPathExplanationArea.ReadOnly = true;
            this.uftLogicalPathExplanationArea.StyleLibraryName = "SEE_EM";
            this.uftLogicalPathExplanationArea.StyleSetName = "SEE_DISABLED_FORMATTEDTEXT_AS_LABEL";
            this.uftLogicalPathExplanationArea.TabStop = false;
            // 
            // lblResolvedPathValue
            // 
            resources.ApplyResources(this.lblResolvedPathValue, "lblResolvedPathValue");
            appearance26.BackColor = System.Drawing.Color.Transparent;
            appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            resources.ApplyResources(appearance26, "appearance23");
            appearance26.ForceApplyResources = "";
            this.lblResolvedPathValue.Appearance = appearance26;
            this.lblResolvedPathValue.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.lblResolvedPathValue.Name = "lblResolvedPathValue";
            // 
            // lblSelectedFolderPathsHeader
            // 
            resources.ApplyResources(this.lblSelectedFolderPathsHeader, "lblSelectedFolderPathsHeader");
            this.lblSelectedFolderPathsHeader.Name = "lblSelectedFolderPathsHeader";
            this.lblSelectedFolderPathsHeader.StyleLibraryName = "SEE_EM";
            this.lblSelectedFolderPathsHeader.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // lblResolvedPathHeader
            // 
            resources.ApplyResources(this.lblResolvedPathHeader, "lblResolvedPathHeader");
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.lblResolvedPathHeader.Appearance = appearance29;
            this.lblResolvedPathHeader.Name = "lblResolvedPathHeader";
            // 
            // treeAuthors
            // 
            resources.ApplyResources(this.treeAuthors, "treeAuthors");
            this.treeAuthors.HideSelection = false;
            this.treeAuthors.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.treeAuthors.Name = "treeAuthors";
            this.treeAuthors.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            _override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.treeAuthors.Override = _override2;
            this.treeAuthors.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeAuthors_AfterSelect);
            this.treeAuthors.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.treeAuthors_MouseEnterElement);
            this.treeAuthors.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.treeAuthors_MouseLeaveElement);
            this.treeAuthors.Leave += new System.EventHandler(this.treeAuthors_MouseLeave);
            this.treeAuthors.MouseLeave += new System.EventHandler(this.treeAuthors_MouseLeave);
            this.treeAuthors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeAuthors_MouseUp);
            // 
            // lblLogicalPathHeader
            // 
            resources.ApplyResources(this.lblLogicalPathHeader, "lblLogicalPathHeader");
            appearance36.BackColor = System.Drawing.Color.Transparent;
            this.lblLogicalPathHeader.Appearance = appearance36;
            this.lblLogicalPathHeader.Name = "lblLogicalPathHeader";
            // 
            // btnBrowseNewFolderPath
            // 
            resources.ApplyResources(this.btnBrowseNewFolderPath, "btnBrowseNewFolderPath");
            appearance37.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.browse_for_folder_normal_20x20;
            this.btnBrowseNewFolderPath.Appearance = appearance37;
            this.btnBrowseNewFolderPath.ButtonStyle = Infragistics.Win.UIElementButtonStyle.BorderlessImage;
            appearance30.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.browse_for_folder_hottrack_20x20;
            this.btnBrowseNewFolderPath.HotTrackAppearance = appearance30;
            this.btnBrowseNewFolderPath.ImageSize = new System.Drawing.Size(20, 20);
            this.btnBrowseNewFolderPath.Name = "btnBrowseNewFolderPath";
            this.btnBrowseNewFolderPath.ShowFocusRect = false;
            this.btnBrowseNewFolderPath.ShowOutline = false;
            this.btnBrowseNewFolderPath.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowseNewFolderPath.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowseNewFolderPath.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnBrowseNewFolderPath.Click += new System.EventHandler(this.btnBrowseNewFolderPath_Click);
            // 
            // pictActiveFolderTypeIcon
            // 
            resources.ApplyResources(this.pictActiveFolderTypeIcon, "pictActiveFolderTypeIcon");
            this.pictActiveFolderTypeIcon.Name = "pictActiveFolderTypeIcon";
            this.pictActiveFolderTypeIcon.TabStop = false;
            // 
            // txtLogicalPathValue
            // 
            resources.ApplyResources(this.txtLogicalPathValue, "txtLogicalPathValue");
            appearance31.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance31.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            resources.ApplyResources(appearance31, "appearance30");
            appearance31.ForceApplyResources = "";
            this.txtLogicalPathValue.Appearance = appearance31;
            this.txtLogicalPathValue.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtLogicalPathValue.Name = "txtLogicalPathValue";
            this.txtLogicalPathValue.ReadOnly = true;
            // 
            // tabAuthorFolders
            // 
            resources.ApplyResources(this.tabAuthorFolders, "tabAuthorFolders");
            appearance34.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            resources.ApplyResources(appearance34.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance34, "appearance1");
            appearance34.ForceApplyResources = "FontData|";
            this.tabAuthorFolders.Appearance = appearance34;
            this.tabAuthorFolders.Controls.Add(this.ultraTabSharedControlsPage1);
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            resources.ApplyResources(appearance35, "appearance35");
            appearance35.ForceApplyResources = "FontData|";
            this.tabAuthorFolders.HotTrackAppearance = appearance35;
            this.tabAuthorFolders.Name = "tabAuthorFolders";
            this.tabAuthorFolders.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabAuthorFolders.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
            this.tabAuthorFolders.TabPadding = new System.Drawing.Size(5, 5);
            appearance27.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.folder_finish;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            ultraTab5.ActiveAppearance = appearance27;
            appearance3.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.folder_finish;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            ultraTab5.Appearance = appearance3;
            ultraTab5.Key = TABKEY_FINISHED;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            appearance33.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.folder_blue;
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            ultraTab6.ActiveAppearance = appearance33;
            appearance4.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.folder_blue;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            ultraTab6.Appearance = appearance4;
            ultraTab6.Key = TABKEY_CONFIDENTIAL;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            appearance32.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.folder_blue;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            ultraTab7.ActiveAppearance = appearance32;
            appearance5.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.folder_blue;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            ultraTab7.Appearance = appearance5;
            ultraTab7.Key = TABKEY_MYTRANS;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            this.tabAuthorFolders.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab6,
            ultraTab7});
            this.tabAuthorFolders.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            this.tabAuthorFolders.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabAuthorFolders_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // lblFolderTypesText
            // 
            resources.ApplyResources(this.lblFolderTypesText, "lblFolderTypesText");
            this.lblFolderTypesText.Name = "lblFolderTypesText";
            this.lblFolderTypesText.StyleLibraryName = "SEE_EM";
            this.lblFolderTypesText.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // lblFolderTypesTabControlLabel
            // 
            resources.ApplyResources(this.lblFolderTypesTabControlLabel, "lblFolderTypesTabControlLabel");
            this.lblFolderTypesTabControlLabel.Name = "lblFolderTypesTabControlLabel";
            this.lblFolderTypesTabControlLabel.StyleLibraryName = "SEE_EM";
            this.lblFolderTypesTabControlLabel.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // lblAuthorAreaExplanation
            // 
            resources.ApplyResources(this.lblAuthorAreaExplanation, "lblAuthorAreaExplanation");
            appearance55.BackColor = System.Drawing.Color.Transparent;
            this.lblAuthorAreaExplanation.Appearance = appearance55;
            this.lblAuthorAreaExplanation.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.lblAuthorAreaExplanation.Name = "lblAuthorAreaExplanation";
            // 
            // grpTrans
            // 
            resources.ApplyResources(this.grpTrans, "grpTrans");
            this.grpTrans.Controls.Add(this.panTranPerson);
            this.grpTrans.Controls.Add(this.panTranGroups);
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "FontData";
            this.grpTrans.HeaderAppearance = appearance7;
            this.grpTrans.Name = "grpTrans";
            this.grpTrans.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Rounded3D;
            this.grpTrans.EnabledChanged += new System.EventHandler(this.grpTrans_EnabledChanged);
            // 
            // panTranPerson
            // 
            this.panTranPerson.BackColor = System.Drawing.Color.Transparent;
            this.panTranPerson.Controls.Add(this.btnUnLinkTranPerson);
            this.panTranPerson.Controls.Add(this.griIndividualTrans);
            this.panTranPerson.Controls.Add(this.btnLinkTranPerson);
            this.panTranPerson.Controls.Add(this.chkShowAllTransPersons);
            this.panTranPerson.Controls.Add(this.lblTranPerson);
            resources.ApplyResources(this.panTranPerson, "panTranPerson");
            this.panTranPerson.Name = "panTranPerson";
            // 
            // btnUnLinkTranPerson
            // 
            resources.ApplyResources(this.btnUnLinkTranPerson, "btnUnLinkTranPerson");
            appearance57.BackColor = System.Drawing.Color.Transparent;
            appearance57.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.unlink;
            this.btnUnLinkTranPerson.Appearance = appearance57;
            this.btnUnLinkTranPerson.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnUnLinkTranPerson.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance58.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.unlink;
            this.btnUnLinkTranPerson.HotTrackAppearance = appearance58;
            this.btnUnLinkTranPerson.Name = "btnUnLinkTranPerson";
            this.btnUnLinkTranPerson.ShowOutline = false;
            this.btnUnLinkTranPerson.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnUnLinkTranPerson.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnUnLinkTranPerson.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnUnLinkTranPerson.Click += new System.EventHandler(this.btnUnLinkTranPerson_Click);
            // 
            // griIndividualTrans
            // 
            resources.ApplyResources(this.griIndividualTrans, "griIndividualTrans");
            this.griIndividualTrans.AutoApplySorting = true;
            this.griIndividualTrans.DataMember = null;
            chkTransLinked.Header.Caption = resources.GetString("resource.Caption");
            chkTransLinked.Header.VisiblePosition = 0;
            chkTransLinked.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            ultraGridColumn2.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn2.Header.VisiblePosition = 1;
            resources.ApplyResources(ultraGridColumn9.Header, "ultraGridColumn9.Header");
            ultraGridColumn9.Header.VisiblePosition = 2;
            ultraGridColumn9.ForceApplyResources = "Header";
            ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption2");
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn1.Header.VisiblePosition = 4;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn4.Header.VisiblePosition = 5;
            ultraGridColumn4.Hidden = true;
            ultraGridBand2.Columns.AddRange(new object[] {
            chkTransLinked,
            ultraGridColumn2,
            ultraGridColumn9,
            ultraGridColumn3,
            ultraGridColumn1,
            ultraGridColumn4});
            this.griIndividualTrans.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.griIndividualTrans.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griIndividualTrans.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.griIndividualTrans.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.griIndividualTrans.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            appearance51.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance51.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance51.BorderColor = System.Drawing.SystemColors.Window;
            this.griIndividualTrans.DisplayLayout.GroupByBox.Appearance = appearance51;
            appearance52.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griIndividualTrans.DisplayLayout.GroupByBox.BandLabelAppearance = appearance52;
            this.griIndividualTrans.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance53.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance53.BackColor2 = System.Drawing.SystemColors.Control;
            appearance53.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance53.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griIndividualTrans.DisplayLayout.GroupByBox.PromptAppearance = appearance53;
            this.griIndividualTrans.DisplayLayout.MaxColScrollRegions = 1;
            this.griIndividualTrans.DisplayLayout.MaxRowScrollRegions = 1;
            appearance54.BackColor = System.Drawing.SystemColors.Window;
            appearance54.ForeColor = System.Drawing.SystemColors.ControlText;
            this.griIndividualTrans.DisplayLayout.Override.ActiveCellAppearance = appearance54;
            appearance56.BackColor = System.Drawing.SystemColors.Highlight;
            appearance56.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.griIndividualTrans.DisplayLayout.Override.ActiveRowAppearance = appearance56;
            this.griIndividualTrans.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance59.BackColor = System.Drawing.SystemColors.Window;
            this.griIndividualTrans.DisplayLayout.Override.CardAreaAppearance = appearance59;
            appearance60.BorderColor = System.Drawing.Color.Silver;
            appearance60.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.griIndividualTrans.DisplayLayout.Override.CellAppearance = appearance60;
            this.griIndividualTrans.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.griIndividualTrans.DisplayLayout.Override.CellPadding = 0;
            appearance61.BackColor = System.Drawing.SystemColors.Control;
            appearance61.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance61.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance61.BorderColor = System.Drawing.SystemColors.Window;
            this.griIndividualTrans.DisplayLayout.Override.GroupByRowAppearance = appearance61;
            resources.ApplyResources(appearance62, "appearance55");
            appearance62.ForceApplyResources = "";
            this.griIndividualTrans.DisplayLayout.Override.HeaderAppearance = appearance62;
            this.griIndividualTrans.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.griIndividualTrans.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance63.BackColor = System.Drawing.SystemColors.Window;
            appearance63.BorderColor = System.Drawing.SystemColors.Control;
            this.griIndividualTrans.DisplayLayout.Override.RowAppearance = appearance63;
            this.griIndividualTrans.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance64.BackColor = System.Drawing.SystemColors.ControlLight;
            this.griIndividualTrans.DisplayLayout.Override.TemplateAddRowAppearance = appearance64;
            this.griIndividualTrans.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griIndividualTrans.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griIndividualTrans.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.griIndividualTrans.GridLinesVisible = true;
            this.griIndividualTrans.Name = "griIndividualTrans";
            this.griIndividualTrans.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.griIndividualTrans.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griIndividualTrans_AfterSelectChange);
            this.griIndividualTrans.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.griIndividualTrans_BeforeSelectChange);
            this.griIndividualTrans.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.griIndividualTrans_ClickCell);
            this.griIndividualTrans.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.griIndividualTrans_MouseEnterElement);
            this.griIndividualTrans.Leave += new System.EventHandler(this.griIndividualTrans_MouseLeave);
            this.griIndividualTrans.MouseLeave += new System.EventHandler(this.griIndividualTrans_MouseLeave);
            this.griIndividualTrans.MouseUp += new System.Windows.Forms.MouseEventHandler(this.griIndividualTrans_MouseUp);
            // 
            // btnLinkTranPerson
            // 
            resources.ApplyResources(this.btnLinkTranPerson, "btnLinkTranPerson");
            appearance65.BackColor = System.Drawing.Color.Transparent;
            appearance65.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.link_new;
            this.btnLinkTranPerson.Appearance = appearance65;
            this.btnLinkTranPerson.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnLinkTranPerson.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance66.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.link_new;
            this.btnLinkTranPerson.HotTrackAppearance = appearance66;
            this.btnLinkTranPerson.Name = "btnLinkTranPerson";
            this.btnLinkTranPerson.ShowOutline = false;
            this.btnLinkTranPerson.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnLinkTranPerson.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnLinkTranPerson.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnLinkTranPerson.Click += new System.EventHandler(this.btnLinkTranPerson_Click);
            // 
            // chkShowAllTransPersons
            // 
            resources.ApplyResources(this.chkShowAllTransPersons, "chkShowAllTransPersons");
            this.chkShowAllTransPersons.Name = "chkShowAllTransPersons";
            this.chkShowAllTransPersons.UseVisualStyleBackColor = true;
            this.chkShowAllTransPersons.CheckedChanged += new System.EventHandler(this.chkShowAllTransPersons_CheckedChanged);
            // 
            // lblTranPerson
            // 
            resources.ApplyResources(this.lblTranPerson, "lblTranPerson");
            this.lblTranPerson.Name = "lblTranPerson";
            this.lblTranPerson.StyleLibraryName = "SEE_EM";
            this.lblTranPerson.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // panTranGroups
            // 
            this.panTranGroups.BackColor = System.Drawing.Color.Transparent;
            this.panTranGroups.Controls.Add(this.btnUnLinkTranGroup);
            this.panTranGroups.Controls.Add(this.btnLinkTranGroup);
            this.panTranGroups.Controls.Add(this.griTransGroups);
            this.panTranGroups.Controls.Add(this.lblTransPanelsSeparator);
            this.panTranGroups.Controls.Add(this.lblTranGroups);
            resources.ApplyResources(this.panTranGroups, "panTranGroups");
            this.panTranGroups.Name = "panTranGroups";
            // 
            // btnUnLinkTranGroup
            // 
            resources.ApplyResources(this.btnUnLinkTranGroup, "btnUnLinkTranGroup");
            appearance78.BackColor = System.Drawing.Color.Transparent;
            appearance78.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.unlink;
            this.btnUnLinkTranGroup.Appearance = appearance78;
            this.btnUnLinkTranGroup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnUnLinkTranGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance79.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.unlink;
            this.btnUnLinkTranGroup.HotTrackAppearance = appearance79;
            this.btnUnLinkTranGroup.Name = "btnUnLinkTranGroup";
            this.btnUnLinkTranGroup.ShowOutline = false;
            this.btnUnLinkTranGroup.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnUnLinkTranGroup.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnUnLinkTranGroup.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnUnLinkTranGroup.Click += new System.EventHandler(this.btnUnLinkTranGroup_Click);
            // 
            // btnLinkTranGroup
            // 
            resources.ApplyResources(this.btnLinkTranGroup, "btnLinkTranGroup");
            appearance80.BackColor = System.Drawing.Color.Transparent;
            appearance80.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.link_new;
            this.btnLinkTranGroup.Appearance = appearance80;
            this.btnLinkTranGroup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnLinkTranGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance81.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.link_new;
            this.btnLinkTranGroup.HotTrackAppearance = appearance81;
            this.btnLinkTranGroup.Name = "btnLinkTranGroup";
            this.btnLinkTranGroup.ShowOutline = false;
            this.btnLinkTranGroup.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnLinkTranGroup.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnLinkTranGroup.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnLinkTranGroup.Click += new System.EventHandler(this.btnLinkTranGroup_Click);
            // 
            // griTransGroups
            // 
            resources.ApplyResources(this.griTransGroups, "griTransGroups");
            this.griTransGroups.AutoApplySorting = true;
            ultraGridColumn5.Header.Caption = resources.GetString("resource.Caption3");
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn5.Hidden = true;
            chkTransGroupsLinked.Header.Caption = resources.GetString("resource.Caption4");
            chkTransGroupsLinked.Header.VisiblePosition = 1;
            chkTransGroupsLinked.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            ultraGridColumn6.Header.Caption = resources.GetString("resource.Caption5");
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn5,
            chkTransGroupsLinked,
            ultraGridColumn6});
            this.griTransGroups.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.griTransGroups.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griTransGroups.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance67.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance67.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance67.BorderColor = System.Drawing.SystemColors.Window;
            this.griTransGroups.DisplayLayout.GroupByBox.Appearance = appearance67;
            appearance68.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griTransGroups.DisplayLayout.GroupByBox.BandLabelAppearance = appearance68;
            this.griTransGroups.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance69.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance69.BackColor2 = System.Drawing.SystemColors.Control;
            appearance69.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance69.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griTransGroups.DisplayLayout.GroupByBox.PromptAppearance = appearance69;
            this.griTransGroups.DisplayLayout.MaxColScrollRegions = 1;
            this.griTransGroups.DisplayLayout.MaxRowScrollRegions = 1;
            appearance70.BackColor = System.Drawing.SystemColors.Window;
            appearance70.ForeColor = System.Drawing.SystemColors.ControlText;
            this.griTransGroups.DisplayLayout.Override.ActiveCellAppearance = appearance70;
            appearance71.BackColor = System.Drawing.SystemColors.Highlight;
            appearance71.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.griTransGroups.DisplayLayout.Override.ActiveRowAppearance = appearance71;
            this.griTransGroups.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance72.BackColor = System.Drawing.SystemColors.Window;
            this.griTransGroups.DisplayLayout.Override.CardAreaAppearance = appearance72;
            appearance73.BorderColor = System.Drawing.Color.Silver;
            appearance73.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.griTransGroups.DisplayLayout.Override.CellAppearance = appearance73;
            this.griTransGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.griTransGroups.DisplayLayout.Override.CellPadding = 0;
            appearance74.BackColor = System.Drawing.SystemColors.Control;
            appearance74.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance74.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance74.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance74.BorderColor = System.Drawing.SystemColors.Window;
            this.griTransGroups.DisplayLayout.Override.GroupByRowAppearance = appearance74;
            resources.ApplyResources(appearance75, "appearance44");
            appearance75.ForceApplyResources = "";
            this.griTransGroups.DisplayLayout.Override.HeaderAppearance = appearance75;
            this.griTransGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.griTransGroups.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance76.BackColor = System.Drawing.SystemColors.Window;
            appearance76.BorderColor = System.Drawing.SystemColors.Control;
            this.griTransGroups.DisplayLayout.Override.RowAppearance = appearance76;
            this.griTransGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance77.BackColor = System.Drawing.SystemColors.ControlLight;
            this.griTransGroups.DisplayLayout.Override.TemplateAddRowAppearance = appearance77;
            this.griTransGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griTransGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griTransGroups.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.griTransGroups.GridLinesVisible = true;
            this.griTransGroups.Name = "griTransGroups";
            this.griTransGroups.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.griTransGroups.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griTransGroups_AfterSelectChange);
            this.griTransGroups.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.griTransGroups_BeforeSelectChange);
            this.griTransGroups.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.griTransGroups_ClickCell);
            this.griTransGroups.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.griTransGroups_MouseEnterElement);
            this.griTransGroups.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.griTransGroups_MouseLeaveElement);
            this.griTransGroups.MouseUp += new System.Windows.Forms.MouseEventHandler(this.griTransGroups_MouseUp);
            // 
            // lblTransPanelsSeparator
            // 
            resources.ApplyResources(this.lblTransPanelsSeparator, "lblTransPanelsSeparator");
            this.lblTransPanelsSeparator.Name = "lblTransPanelsSeparator";
            this.lblTransPanelsSeparator.StyleLibraryName = "SEE_EM";
            this.lblTransPanelsSeparator.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // lblTranGroups
            // 
            resources.ApplyResources(this.lblTranGroups, "lblTranGroups");
            this.lblTranGroups.Name = "lblTranGroups";
            this.lblTranGroups.StyleLibraryName = "SEE_EM";
            this.lblTranGroups.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // dSRELTRANS
            // 
            this.dSRELTRANS.DataSetName = "DSRELTRANS";
            this.dSRELTRANS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // FrmUserRelationships
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.grpTrans);
            this.Controls.Add(this.grpAuthors);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "FrmUserRelationships";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUserRelationships_FormClosing);
            this.Load += new System.EventHandler(this.FrmUserRelationships_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpAuthors)).EndInit();
            this.grpAuthors.ResumeLayout(false);
            this.grpAuthors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAuthorFolderTree)).EndInit();
            this.grpAuthorFolderTree.ResumeLayout(false);
            this.grpAuthorFolderTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpResolvedPathExplanationArea)).EndInit();
            this.grpResolvedPathExplanationArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpLogicalPathExplanationArea)).EndInit();
            this.grpLogicalPathExplanationArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeAuthors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictActiveFolderTypeIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogicalPathValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAuthorFolders)).EndInit();
            this.tabAuthorFolders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpTrans)).EndInit();
            this.grpTrans.ResumeLayout(false);
            this.panTranPerson.ResumeLayout(false);
            this.panTranPerson.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griIndividualTrans)).EndInit();
            this.panTranGroups.ResumeLayout(false);
            this.panTranGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griTransGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSRELTRANS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

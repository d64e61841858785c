namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmCreateUsersFromSpeechMagic
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCreateUsersFromSpeechMagic));
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpWelcome = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grpWelcome = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblWarningRepositoryWillBeLocked = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.panQueryingUsers = new System.Windows.Forms.Panel();
            this.activityIndicatorQueryUsers = new Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator();
            this.lblQueryingSpeechMagicUsers = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.panGroupName = new System.Windows.Forms.Panel();
            this.lblIntroTextGroupName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblIntroText2 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.cbGroupName = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.lblIntroText1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblTitle = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpSelectUsers = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grpChanges = new Infragistics.Win.Misc.UltraGroupBox();
            this.panSelectUsersControls = new System.Windows.Forms.Panel();
            this.lblSelectSpeechMagicUsersDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnChangeDefaultContext = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButtonCommonStyle();
            this.btnSelectAllForImporting = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButtonCommonStyle();
            this.lblSpeechMagicUsers = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.gridSpeechMagicUsers = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.panSavingChanges = new System.Windows.Forms.Panel();
            this.progressBarCreateUsers = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.lblSavingChanges = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpResult = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grpResult = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblFailed = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblNoSpeechMagicUser = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSuccess = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panMainFrame = new System.Windows.Forms.Panel();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpShared = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tpWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpWelcome)).BeginInit();
            this.grpWelcome.SuspendLayout();
            this.panQueryingUsers.SuspendLayout();
            this.panGroupName.SuspendLayout();
            this.tpSelectUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpChanges)).BeginInit();
            this.grpChanges.SuspendLayout();
            this.panSelectUsersControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSpeechMagicUsers)).BeginInit();
            this.panSavingChanges.SuspendLayout();
            this.tpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpResult)).BeginInit();
            this.grpResult.SuspendLayout();
            this.panMainFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpWelcome
            // 
            this.tpWelcome.Controls.Add(this.grpWelcome);
            resources.ApplyResources(this.tpWelcome, "tpWelcome");
            this.tpWelcome.Name = "tpWelcome";
            // 
            // grpWelcome
            // 
            this.grpWelcome.Controls.Add(this.lblWarningRepositoryWillBeLocked);
            this.grpWelcome.Controls.Add(this.panQueryingUsers);
            this.grpWelcome.Controls.Add(this.panGroupName);
            this.grpWelcome.Controls.Add(this.lblIntroText1);
            this.grpWelcome.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.grpWelcome, "grpWelcome");
            this.grpWelcome.Name = "grpWelcome";
            this.grpWelcome.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblWarningRepositoryWillBeLocked
            // 
            appearance40.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance40.FontData, "appearance40.FontData");
            resources.ApplyResources(appearance40, "appearance40");
            appearance40.ForceApplyResources = "FontData|";
            this.lblWarningRepositoryWillBeLocked.Appearance = appearance40;
            resources.ApplyResources(this.lblWarningRepositoryWillBeLocked, "lblWarningRepositoryWillBeLocked");
            this.lblWarningRepositoryWillBeLocked.Name = "lblWarningRepositoryWillBeLocked";
            this.lblWarningRepositoryWillBeLocked.Padding = new System.Drawing.Size(6, 0);
            this.lblWarningRepositoryWillBeLocked.StyleLibraryName = "NEWSTYLESET";
            this.lblWarningRepositoryWillBeLocked.StyleSetName = "ULTRALABEL";
            // 
            // panQueryingUsers
            // 
            this.panQueryingUsers.BackColor = System.Drawing.Color.Transparent;
            this.panQueryingUsers.Controls.Add(this.activityIndicatorQueryUsers);
            this.panQueryingUsers.Controls.Add(this.lblQueryingSpeechMagicUsers);
            resources.ApplyResources(this.panQueryingUsers, "panQueryingUsers");
            this.panQueryingUsers.Name = "panQueryingUsers";
            // 
            // activityIndicatorQueryUsers
            // 
            this.activityIndicatorQueryUsers.AnimationEnabled = true;
            this.activityIndicatorQueryUsers.CausesValidation = true;
            resources.ApplyResources(this.activityIndicatorQueryUsers, "activityIndicatorQueryUsers");
            this.activityIndicatorQueryUsers.Name = "activityIndicatorQueryUsers";
            this.activityIndicatorQueryUsers.TabStop = true;
            this.activityIndicatorQueryUsers.ViewStyle = Infragistics.Win.UltraActivityIndicator.ActivityIndicatorViewStyle.Aero;
            // 
            // lblQueryingSpeechMagicUsers
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.lblQueryingSpeechMagicUsers.Appearance = appearance2;
            resources.ApplyResources(this.lblQueryingSpeechMagicUsers, "lblQueryingSpeechMagicUsers");
            this.lblQueryingSpeechMagicUsers.Name = "lblQueryingSpeechMagicUsers";
            this.lblQueryingSpeechMagicUsers.StyleLibraryName = "NEWSTYLESET";
            this.lblQueryingSpeechMagicUsers.StyleSetName = "ULTRALABEL";
            // 
            // panGroupName
            // 
            this.panGroupName.BackColor = System.Drawing.Color.Transparent;
            this.panGroupName.Controls.Add(this.lblIntroTextGroupName);
            this.panGroupName.Controls.Add(this.lblIntroText2);
            this.panGroupName.Controls.Add(this.cbGroupName);
            resources.ApplyResources(this.panGroupName, "panGroupName");
            this.panGroupName.Name = "panGroupName";
            // 
            // lblIntroTextGroupName
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.lblIntroTextGroupName.Appearance = appearance1;
            resources.ApplyResources(this.lblIntroTextGroupName, "lblIntroTextGroupName");
            this.lblIntroTextGroupName.Name = "lblIntroTextGroupName";
            this.lblIntroTextGroupName.StyleLibraryName = "NEWSTYLESET";
            this.lblIntroTextGroupName.StyleSetName = "ULTRALABEL";
            // 
            // lblIntroText2
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.lblIntroText2.Appearance = appearance3;
            resources.ApplyResources(this.lblIntroText2, "lblIntroText2");
            this.lblIntroText2.Name = "lblIntroText2";
            this.lblIntroText2.StyleLibraryName = "NEWSTYLESET";
            this.lblIntroText2.StyleSetName = "ULTRALABEL";
            // 
            // cbGroupName
            // 
            this.cbGroupName.BackColor = System.Drawing.Color.White;
            this.cbGroupName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroupName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cbGroupName.FormattingEnabled = true;
            resources.ApplyResources(this.cbGroupName, "cbGroupName");
            this.cbGroupName.Name = "cbGroupName";
            // 
            // lblIntroText1
            // 
            appearance49.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
            resources.ApplyResources(appearance49, "appearance49");
            appearance49.ForceApplyResources = "FontData|";
            this.lblIntroText1.Appearance = appearance49;
            resources.ApplyResources(this.lblIntroText1, "lblIntroText1");
            this.lblIntroText1.Name = "lblIntroText1";
            this.lblIntroText1.Padding = new System.Drawing.Size(6, 0);
            this.lblIntroText1.StyleLibraryName = "NEWSTYLESET";
            this.lblIntroText1.StyleSetName = "ULTRALABEL";
            // 
            // lblTitle
            // 
            appearance50.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance50.FontData, "appearance50.FontData");
            resources.ApplyResources(appearance50, "appearance50");
            appearance50.ForceApplyResources = "FontData|";
            this.lblTitle.Appearance = appearance50;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Drawing.Size(6, 6);
            this.lblTitle.StyleLibraryName = "NEWSTYLESET";
            this.lblTitle.StyleSetName = "ULTRALABEL";
            // 
            // tpSelectUsers
            // 
            this.tpSelectUsers.Controls.Add(this.grpChanges);
            resources.ApplyResources(this.tpSelectUsers, "tpSelectUsers");
            this.tpSelectUsers.Name = "tpSelectUsers";
            this.tpSelectUsers.VisibleChanged += new System.EventHandler(this.tpSelectUsers_VisibleChanged);
            // 
            // grpChanges
            // 
            this.grpChanges.Controls.Add(this.panSelectUsersControls);
            this.grpChanges.Controls.Add(this.lblSpeechMagicUsers);
            this.grpChanges.Controls.Add(this.gridSpeechMagicUsers);
            this.grpChanges.Controls.Add(this.panSavingChanges);
            resources.ApplyResources(this.grpChanges, "grpChanges");
            this.grpChanges.Name = "grpChanges";
            this.grpChanges.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // panSelectUsersControls
            // 
            resources.ApplyResources(this.panSelectUsersControls, "panSelectUsersControls");
            this.panSelectUsersControls.BackColor = System.Drawing.Color.Transparent;
            this.panSelectUsersControls.Controls.Add(this.lblSelectSpeechMagicUsersDescription);
            this.panSelectUsersControls.Controls.Add(this.btnChangeDefaultContext);
            this.panSelectUsersControls.Controls.Add(this.btnSelectAllForImporting);
            this.panSelectUsersControls.Name = "panSelectUsersControls";
            // 
            // lblSelectSpeechMagicUsersDescription
            // 
            resources.ApplyResources(this.lblSelectSpeechMagicUsersDescription, "lblSelectSpeechMagicUsersDescription");
            appearance4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.lblSelectSpeechMagicUsersDescription.Appearance = appearance4;
            this.lblSelectSpeechMagicUsersDescription.Name = "lblSelectSpeechMagicUsersDescription";
            this.lblSelectSpeechMagicUsersDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblSelectSpeechMagicUsersDescription.StyleSetName = "ULTRALABEL";
            // 
            // btnChangeDefaultContext
            // 
            resources.ApplyResources(this.btnChangeDefaultContext, "btnChangeDefaultContext");
            this.btnChangeDefaultContext.Name = "btnChangeDefaultContext";
            this.btnChangeDefaultContext.StyleLibraryName = "NEWSTYLESET";
            this.btnChangeDefaultContext.StyleSetName = "ULTRABUTTON";
            this.btnChangeDefaultContext.SizeChanged += new System.EventHandler(this.UserSelectionButtonSizeChanged);
            this.btnChangeDefaultContext.Click += new System.EventHandler(this.btnChangeDefaultContext_Click);
            // 
            // btnSelectAllForImporting
            // 
            resources.ApplyResources(this.btnSelectAllForImporting, "btnSelectAllForImporting");
            this.btnSelectAllForImporting.Name = "btnSelectAllForImporting";
            this.btnSelectAllForImporting.StyleLibraryName = "NEWSTYLESET";
            this.btnSelectAllForImporting.StyleSetName = "ULTRABUTTON";
            this.btnSelectAllForImporting.SizeChanged += new System.EventHandler(this.UserSelectionButtonSizeChanged);
            this.btnSelectAllForImporting.Click += new System.EventHandler(this.btnSelectAllForImporting_Click);
            // 
            // lblSpeechMagicUsers
            // 
            resources.ApplyResources(this.lblSpeechMagicUsers, "lblSpeechMagicUsers");
            appearance48.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
            resources.ApplyResources(appearance48, "appearance48");
            appearance48.ForceApplyResources = "FontData|";
            this.lblSpeechMagicUsers.Appearance = appearance48;
            this.lblSpeechMagicUsers.Name = "lblSpeechMagicUsers";
            this.lblSpeechMagicUsers.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechMagicUsers.StyleSetName = "ULTRALABEL";
            // 
            // gridSpeechMagicUsers
            // 
            resources.ApplyResources(this.gridSpeechMagicUsers, "gridSpeechMagicUsers");
            this.gridSpeechMagicUsers.AutoApplySorting = true;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Appearance = appearance26;
            this.gridSpeechMagicUsers.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridSpeechMagicUsers.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.GroupByBox.Appearance = appearance27;
            appearance29.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.GroupByBox.BandLabelAppearance = appearance29;
            this.gridSpeechMagicUsers.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.gridSpeechMagicUsers.DisplayLayout.MaxColScrollRegions = 1;
            this.gridSpeechMagicUsers.DisplayLayout.MaxRowScrollRegions = 1;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Override.ActiveCellAppearance = appearance32;
            appearance36.BackColor = System.Drawing.SystemColors.Highlight;
            appearance36.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            resources.ApplyResources(appearance36, "appearance36");
            appearance36.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Override.ActiveRowAppearance = appearance36;
            this.gridSpeechMagicUsers.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            resources.ApplyResources(appearance46, "appearance46");
            appearance46.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Override.CardAreaAppearance = appearance46;
            appearance33.BorderColor = System.Drawing.Color.Silver;
            appearance33.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Override.CellAppearance = appearance33;
            this.gridSpeechMagicUsers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridSpeechMagicUsers.DisplayLayout.Override.CellPadding = 0;
            appearance31.BackColor = System.Drawing.SystemColors.Control;
            appearance31.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance31.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance31.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Override.GroupByRowAppearance = appearance31;
            resources.ApplyResources(appearance30, "appearance30");
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            appearance30.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Override.HeaderAppearance = appearance30;
            this.gridSpeechMagicUsers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridSpeechMagicUsers.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
            resources.ApplyResources(appearance37, "appearance37");
            appearance37.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Override.RowAppearance = appearance37;
            this.gridSpeechMagicUsers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance34.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            resources.ApplyResources(appearance34, "appearance34");
            appearance34.ForceApplyResources = "FontData|";
            this.gridSpeechMagicUsers.DisplayLayout.Override.TemplateAddRowAppearance = appearance34;
            this.gridSpeechMagicUsers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridSpeechMagicUsers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridSpeechMagicUsers.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridSpeechMagicUsers.GridLinesVisible = true;
            this.gridSpeechMagicUsers.Name = "gridSpeechMagicUsers";
            this.gridSpeechMagicUsers.LeftMouseDown += new System.Windows.Forms.MouseEventHandler(this.gridSpeechMagicUsers_LeftMouseDown);
            this.gridSpeechMagicUsers.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridSpeechMagicUsers_InitializeRow);
            this.gridSpeechMagicUsers.AfterRowActivate += new System.EventHandler(this.gridSpeechMagicUsers_AfterRowActivate);
            this.gridSpeechMagicUsers.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridSpeechMagicUsers_AfterSelectChange);
            this.gridSpeechMagicUsers.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.gridSpeechMagicUsers_BeforeSelectChange);
            this.gridSpeechMagicUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridSpeechMagicUsers_KeyDown);
            // 
            // panSavingChanges
            // 
            resources.ApplyResources(this.panSavingChanges, "panSavingChanges");
            this.panSavingChanges.BackColor = System.Drawing.Color.Transparent;
            this.panSavingChanges.Controls.Add(this.progressBarCreateUsers);
            this.panSavingChanges.Controls.Add(this.lblSavingChanges);
            this.panSavingChanges.Name = "panSavingChanges";
            // 
            // progressBarCreateUsers
            // 
            resources.ApplyResources(this.progressBarCreateUsers, "progressBarCreateUsers");
            this.progressBarCreateUsers.Name = "progressBarCreateUsers";
            this.progressBarCreateUsers.TabStop = true;
            // 
            // lblSavingChanges
            // 
            resources.ApplyResources(this.lblSavingChanges, "lblSavingChanges");
            appearance5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.lblSavingChanges.Appearance = appearance5;
            this.lblSavingChanges.Name = "lblSavingChanges";
            this.lblSavingChanges.StyleLibraryName = "NEWSTYLESET";
            this.lblSavingChanges.StyleSetName = "ULTRALABEL";
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.grpResult);
            resources.ApplyResources(this.tpResult, "tpResult");
            this.tpResult.Name = "tpResult";
            // 
            // grpResult
            // 
            this.grpResult.ContentPadding.Top = 10;
            this.grpResult.Controls.Add(this.lblFailed);
            this.grpResult.Controls.Add(this.lblNoSpeechMagicUser);
            this.grpResult.Controls.Add(this.lblSuccess);
            resources.ApplyResources(this.grpResult, "grpResult");
            this.grpResult.Name = "grpResult";
            this.grpResult.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblFailed
            // 
            appearance42.BackColor = System.Drawing.Color.Transparent;
            appearance42.ImageVAlign = Infragistics.Win.VAlign.Top;
            resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
            resources.ApplyResources(appearance42, "appearance42");
            appearance42.ForceApplyResources = "FontData|";
            this.lblFailed.Appearance = appearance42;
            resources.ApplyResources(this.lblFailed, "lblFailed");
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Padding = new System.Drawing.Size(6, 6);
            this.lblFailed.StyleLibraryName = "NEWSTYLESET";
            this.lblFailed.StyleSetName = "ULTRALABEL";
            this.lblFailed.VisibleChanged += new System.EventHandler(this.lblFailed_VisibleChanged);
            // 
            // lblNoSpeechMagicUser
            // 
            appearance41.BackColor = System.Drawing.Color.Transparent;
            appearance41.ImageVAlign = Infragistics.Win.VAlign.Top;
            resources.ApplyResources(appearance41.FontData, "appearance41.FontData");
            resources.ApplyResources(appearance41, "appearance41");
            appearance41.ForceApplyResources = "FontData|";
            this.lblNoSpeechMagicUser.Appearance = appearance41;
            resources.ApplyResources(this.lblNoSpeechMagicUser, "lblNoSpeechMagicUser");
            this.lblNoSpeechMagicUser.Name = "lblNoSpeechMagicUser";
            this.lblNoSpeechMagicUser.Padding = new System.Drawing.Size(6, 6);
            this.lblNoSpeechMagicUser.StyleLibraryName = "NEWSTYLESET";
            this.lblNoSpeechMagicUser.StyleSetName = "ULTRALABEL";
            // 
            // lblSuccess
            // 
            appearance45.BackColor = System.Drawing.Color.Transparent;
            appearance45.ImageVAlign = Infragistics.Win.VAlign.Top;
            resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
            resources.ApplyResources(appearance45, "appearance45");
            appearance45.ForceApplyResources = "FontData|";
            this.lblSuccess.Appearance = appearance45;
            resources.ApplyResources(this.lblSuccess, "lblSuccess");
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Padding = new System.Drawing.Size(6, 6);
            this.lblSuccess.StyleLibraryName = "NEWSTYLESET";
            this.lblSuccess.StyleSetName = "ULTRALABEL";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panMainFrame
            // 
            resources.ApplyResources(this.panMainFrame, "panMainFrame");
            this.panMainFrame.Controls.Add(this.tabControl);
            this.panMainFrame.Name = "panMainFrame";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpShared);
            this.tabControl.Controls.Add(this.tpWelcome);
            this.tabControl.Controls.Add(this.tpSelectUsers);
            this.tabControl.Controls.Add(this.tpResult);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.tpShared;
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab1.Key = "Welcome";
            ultraTab1.TabPage = this.tpWelcome;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "SelectUsers";
            ultraTab2.TabPage = this.tpSelectUsers;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "Result";
            ultraTab3.TabPage = this.tpResult;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // tpShared
            // 
            resources.ApplyResources(this.tpShared, "tpShared");
            this.tpShared.Name = "tpShared";
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // FrmCreateUsersFromSpeechMagic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.panMainFrame);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.MaximizeBox = true;
            this.Name = "FrmCreateUsersFromSpeechMagic";
            this.tpWelcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWelcome)).EndInit();
            this.grpWelcome.ResumeLayout(false);
            this.panQueryingUsers.ResumeLayout(false);
            this.panGroupName.ResumeLayout(false);
            this.tpSelectUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpChanges)).EndInit();
            this.grpChanges.ResumeLayout(false);
            this.panSelectUsersControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSpeechMagicUsers)).EndInit();
            this.panSavingChanges.ResumeLayout(false);
            this.tpResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpResult)).EndInit();
            this.grpResult.ResumeLayout(false);
            this.panMainFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel panMainFrame;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tpShared;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpWelcome;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpSelectUsers;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpResult;
        private Infragistics.Win.Misc.UltraGroupBox grpWelcome;
        private Infragistics.Win.Misc.UltraGroupBox grpChanges;
        private Infragistics.Win.Misc.UltraGroupBox grpResult;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblSelectSpeechMagicUsersDescription;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblTitle;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblSuccess;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblFailed;
        private System.Windows.Forms.Panel panSavingChanges;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblSavingChanges;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblIntroText1;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblIntroText2;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblIntroTextGroupName;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle cbGroupName;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid gridSpeechMagicUsers;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblWarningRepositoryWillBeLocked;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblSpeechMagicUsers;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButtonCommonStyle btnChangeDefaultContext;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButtonCommonStyle btnSelectAllForImporting;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBarCreateUsers;
        private System.Windows.Forms.Panel panQueryingUsers;
        private Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator activityIndicatorQueryUsers;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblQueryingSpeechMagicUsers;
        private System.Windows.Forms.Panel panGroupName;
        private System.Windows.Forms.Panel panSelectUsersControls;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblNoSpeechMagicUser;
        private System.Windows.Forms.Button btnHelp;
    }
}

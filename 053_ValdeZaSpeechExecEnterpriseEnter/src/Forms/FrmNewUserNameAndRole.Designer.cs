namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmNewUserNameAndRole
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewUserNameAndRole));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.grpNewUserName = new Infragistics.Win.Misc.UltraGroupBox();
            this.panOptions = new System.Windows.Forms.Panel();
            this.grpOptions = new Infragistics.Win.Misc.UltraGroupBox();
            this.panUseDisplayedUserName = new System.Windows.Forms.Panel();
            this.picUseDisplayedUserNameInfo = new System.Windows.Forms.PictureBox();
            this.chkUseDisplayedUserName = new System.Windows.Forms.CheckBox();
            this.lblSpecifyRole = new System.Windows.Forms.Label();
            this.radAuthor = new System.Windows.Forms.RadioButton();
            this.radBoth = new System.Windows.Forms.RadioButton();
            this.radTranscriptionist = new System.Windows.Forms.RadioButton();
            this.panSearchUsersInAD = new System.Windows.Forms.Panel();
            this.lblADSearchExplanation = new System.Windows.Forms.Label();
            this.griFoundADUsers = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblSpacer2 = new System.Windows.Forms.Label();
            this.btnSearchOK = new Infragistics.Win.Misc.UltraButton();
            this.btnSearch = new Infragistics.Win.Misc.UltraButton();
            this.panUserNameAndSearchInADLink = new System.Windows.Forms.Panel();
            this.llSearchUsersInAD = new System.Windows.Forms.LinkLabel();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblSpacer1 = new System.Windows.Forms.Label();
            this.txtNewUserName = new System.Windows.Forms.TextBox();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.m_dsADUsers = new ValdeZa.SpeechExec.Worklist.Forms.Admin.DSADUSERLIST();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpNewUserName)).BeginInit();
            this.grpNewUserName.SuspendLayout();
            this.panOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).BeginInit();
            this.grpOptions.SuspendLayout();
            this.panUseDisplayedUserName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUseDisplayedUserNameInfo)).BeginInit();
            this.panSearchUsersInAD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griFoundADUsers)).BeginInit();
            this.panUserNameAndSearchInADLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dsADUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // grpNewUserName
            // 
            resources.ApplyResources(this.grpNewUserName, "grpNewUserName");
            this.grpNewUserName.Controls.Add(this.panOptions);
            this.grpNewUserName.Controls.Add(this.panSearchUsersInAD);
            this.grpNewUserName.Controls.Add(this.panUserNameAndSearchInADLink);
            this.grpNewUserName.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.grpNewUserName.Name = "grpNewUserName";
            this.grpNewUserName.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // panOptions
            // 
            this.panOptions.BackColor = System.Drawing.Color.Transparent;
            this.panOptions.Controls.Add(this.grpOptions);
            resources.ApplyResources(this.panOptions, "panOptions");
            this.panOptions.Name = "panOptions";
            // 
            // grpOptions
            // 
            resources.ApplyResources(this.grpOptions, "grpOptions");
            this.grpOptions.Controls.Add(this.panUseDisplayedUserName);
            this.grpOptions.Controls.Add(this.lblSpecifyRole);
            this.grpOptions.Controls.Add(this.radAuthor);
            this.grpOptions.Controls.Add(this.radBoth);
            this.grpOptions.Controls.Add(this.radTranscriptionist);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // panUseDisplayedUserName
            // 
            this.panUseDisplayedUserName.BackColor = System.Drawing.Color.Transparent;
            this.panUseDisplayedUserName.Controls.Add(this.picUseDisplayedUserNameInfo);
            this.panUseDisplayedUserName.Controls.Add(this.chkUseDisplayedUserName);
            resources.ApplyResources(this.panUseDisplayedUserName, "panUseDisplayedUserName");
            this.panUseDisplayedUserName.Name = "panUseDisplayedUserName";
            // 
            // picUseDisplayedUserNameInfo
            // 
            resources.ApplyResources(this.picUseDisplayedUserNameInfo, "picUseDisplayedUserNameInfo");
            this.picUseDisplayedUserNameInfo.Name = "picUseDisplayedUserNameInfo";
            this.picUseDisplayedUserNameInfo.TabStop = false;
            // 
            // chkUseDisplayedUserName
            // 
            resources.ApplyResources(this.chkUseDisplayedUserName, "chkUseDisplayedUserName");
            this.chkUseDisplayedUserName.Name = "chkUseDisplayedUserName";
            this.chkUseDisplayedUserName.UseVisualStyleBackColor = true;
            // 
            // lblSpecifyRole
            // 
            this.lblSpecifyRole.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSpecifyRole, "lblSpecifyRole");
            this.lblSpecifyRole.Name = "lblSpecifyRole";
            // 
            // radAuthor
            // 
            resources.ApplyResources(this.radAuthor, "radAuthor");
            this.radAuthor.BackColor = System.Drawing.Color.Transparent;
            this.radAuthor.Name = "radAuthor";
            this.radAuthor.TabStop = true;
            this.radAuthor.UseVisualStyleBackColor = false;
            // 
            // radBoth
            // 
            resources.ApplyResources(this.radBoth, "radBoth");
            this.radBoth.BackColor = System.Drawing.Color.Transparent;
            this.radBoth.Name = "radBoth";
            this.radBoth.TabStop = true;
            this.radBoth.UseVisualStyleBackColor = false;
            // 
            // radTranscriptionist
            // 
            resources.ApplyResources(this.radTranscriptionist, "radTranscriptionist");
            this.radTranscriptionist.BackColor = System.Drawing.Color.Transparent;
            this.radTranscriptionist.Name = "radTranscriptionist";
            this.radTranscriptionist.TabStop = true;
            this.radTranscriptionist.UseVisualStyleBackColor = false;
            // 
            // panSearchUsersInAD
            // 
            this.panSearchUsersInAD.BackColor = System.Drawing.Color.Transparent;
            this.panSearchUsersInAD.Controls.Add(this.lblADSearchExplanation);
            this.panSearchUsersInAD.Controls.Add(this.griFoundADUsers);
            this.panSearchUsersInAD.Controls.Add(this.txtSearch);
            this.panSearchUsersInAD.Controls.Add(this.lblSpacer2);
            this.panSearchUsersInAD.Controls.Add(this.btnSearchOK);
            this.panSearchUsersInAD.Controls.Add(this.btnSearch);
            resources.ApplyResources(this.panSearchUsersInAD, "panSearchUsersInAD");
            this.panSearchUsersInAD.Name = "panSearchUsersInAD";
            // 
            // lblADSearchExplanation
            // 
            resources.ApplyResources(this.lblADSearchExplanation, "lblADSearchExplanation");
            this.lblADSearchExplanation.Name = "lblADSearchExplanation";
            // 
            // griFoundADUsers
            // 
            resources.ApplyResources(this.griFoundADUsers, "griFoundADUsers");
            this.griFoundADUsers.AutoApplySorting = true;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Appearance = appearance1;
            this.griFoundADUsers.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.griFoundADUsers.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.griFoundADUsers.DisplayLayout.MaxColScrollRegions = 1;
            this.griFoundADUsers.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.griFoundADUsers.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.Word;
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Override.CellAppearance = appearance8;
            this.griFoundADUsers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.griFoundADUsers.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.griFoundADUsers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.griFoundADUsers.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Override.RowAppearance = appearance11;
            this.griFoundADUsers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "";
            this.griFoundADUsers.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.griFoundADUsers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griFoundADUsers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griFoundADUsers.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.griFoundADUsers.GridLinesVisible = true;
            this.griFoundADUsers.Name = "griFoundADUsers";
            this.griFoundADUsers.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griFoundADUsers_AfterSelectChange);
            this.griFoundADUsers.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.griFoundADUsers_BeforeRowsDeleted);
            this.griFoundADUsers.DoubleClick += new System.EventHandler(this.griFoundADUsers_DoubleClick);
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // lblSpacer2
            // 
            resources.ApplyResources(this.lblSpacer2, "lblSpacer2");
            this.lblSpacer2.BackColor = System.Drawing.Color.Transparent;
            this.lblSpacer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSpacer2.Name = "lblSpacer2";
            // 
            // btnSearchOK
            // 
            resources.ApplyResources(this.btnSearchOK, "btnSearchOK");
            appearance13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "";
            this.btnSearchOK.Appearance = appearance13;
            this.btnSearchOK.Name = "btnSearchOK";
            this.btnSearchOK.Click += new System.EventHandler(this.btnSearchOK_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            appearance14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "";
            this.btnSearch.Appearance = appearance14;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // panUserNameAndSearchInADLink
            // 
            this.panUserNameAndSearchInADLink.BackColor = System.Drawing.Color.Transparent;
            this.panUserNameAndSearchInADLink.Controls.Add(this.llSearchUsersInAD);
            this.panUserNameAndSearchInADLink.Controls.Add(this.lblUserName);
            this.panUserNameAndSearchInADLink.Controls.Add(this.lblSpacer1);
            this.panUserNameAndSearchInADLink.Controls.Add(this.txtNewUserName);
            resources.ApplyResources(this.panUserNameAndSearchInADLink, "panUserNameAndSearchInADLink");
            this.panUserNameAndSearchInADLink.Name = "panUserNameAndSearchInADLink";
            // 
            // llSearchUsersInAD
            // 
            resources.ApplyResources(this.llSearchUsersInAD, "llSearchUsersInAD");
            this.llSearchUsersInAD.BackColor = System.Drawing.Color.Transparent;
            this.llSearchUsersInAD.Name = "llSearchUsersInAD";
            this.llSearchUsersInAD.TabStop = true;
            this.llSearchUsersInAD.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSearchUsersInAD_LinkClicked);
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Name = "lblUserName";
            // 
            // lblSpacer1
            // 
            resources.ApplyResources(this.lblSpacer1, "lblSpacer1");
            this.lblSpacer1.BackColor = System.Drawing.Color.Transparent;
            this.lblSpacer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSpacer1.Name = "lblSpacer1";
            // 
            // txtNewUserName
            // 
            resources.ApplyResources(this.txtNewUserName, "txtNewUserName");
            this.txtNewUserName.Name = "txtNewUserName";
            this.txtNewUserName.TextChanged += new System.EventHandler(this.txtNewUserName_TextChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // m_dsADUsers
            // 
            this.m_dsADUsers.DataSetName = "DSADUSERLIST";
            this.m_dsADUsers.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // FrmNewUserNameAndRole
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpNewUserName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmNewUserNameAndRole";
            this.Shown += new System.EventHandler(this.FrmNewUserNameAndRole_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNewUserNameAndRole_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grpNewUserName)).EndInit();
            this.grpNewUserName.ResumeLayout(false);
            this.panOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).EndInit();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.panUseDisplayedUserName.ResumeLayout(false);
            this.panUseDisplayedUserName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUseDisplayedUserNameInfo)).EndInit();
            this.panSearchUsersInAD.ResumeLayout(false);
            this.panSearchUsersInAD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griFoundADUsers)).EndInit();
            this.panUserNameAndSearchInADLink.ResumeLayout(false);
            this.panUserNameAndSearchInADLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dsADUsers)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox grpNewUserName;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.RadioButton radBoth;
        private System.Windows.Forms.Label lblSpecifyRole;
        private System.Windows.Forms.RadioButton radTranscriptionist;
        private System.Windows.Forms.RadioButton radAuthor;
        private System.Windows.Forms.TextBox txtNewUserName;
        private System.Windows.Forms.LinkLabel llSearchUsersInAD;
        private Infragistics.Win.Misc.UltraButton btnSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private Infragistics.Win.Misc.UltraButton btnSearchOK;
        private System.Windows.Forms.Label lblSpacer2;
        private System.Windows.Forms.Label lblSpacer1;
        private System.Windows.Forms.Panel panSearchUsersInAD;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid griFoundADUsers;
        private ValdeZa.SpeechExec.Worklist.Forms.Admin.DSADUSERLIST m_dsADUsers;
        private System.Windows.Forms.Label lblADSearchExplanation;
        private System.Windows.Forms.Panel panUserNameAndSearchInADLink;
        private System.Windows.Forms.Panel panOptions;
        private System.Windows.Forms.CheckBox chkUseDisplayedUserName;
        private Infragistics.Win.Misc.UltraGroupBox grpOptions;
        private System.Windows.Forms.PictureBox picUseDisplayedUserNameInfo;
        private System.Windows.Forms.Panel panUseDisplayedUserName;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
    }
}

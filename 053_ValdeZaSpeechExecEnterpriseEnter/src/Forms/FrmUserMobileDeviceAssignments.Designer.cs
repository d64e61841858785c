namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmUserMobileDeviceAssignments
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUserMobileDeviceAssignments));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("UserMobileDevices", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("USER_LOGIN_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("USER_DISPLAYED_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MOBILE_DEVICE_ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("USER_XML_CONTENT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GROUP_ID");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            this.FrmBase_Fill_Panel = new System.Windows.Forms.Panel();
            this.gbMain = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnEditMobileDeviceAssignments = new System.Windows.Forms.Button();
            this.griAuthors = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.dSUserMobileDeviceAssignmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dSUserMobileDeviceAssignment = new ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets.DSUserMobileDeviceAssignment();
            this.lblAuthorsText = new Infragistics.Win.Misc.UltraLabel();
            this.lblDescriptionText = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.FrmBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbMain)).BeginInit();
            this.gbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griAuthors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSUserMobileDeviceAssignmentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSUserMobileDeviceAssignment)).BeginInit();
            this.SuspendLayout();
            // 
            // FrmBase_Fill_Panel
            // 
            this.FrmBase_Fill_Panel.BackColor = System.Drawing.Color.White;
            this.FrmBase_Fill_Panel.Controls.Add(this.gbMain);
            this.FrmBase_Fill_Panel.Controls.Add(this.lblDescriptionText);
            this.FrmBase_Fill_Panel.Controls.Add(this.btnOK);
            this.FrmBase_Fill_Panel.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.FrmBase_Fill_Panel, "FrmBase_Fill_Panel");
            this.FrmBase_Fill_Panel.Name = "FrmBase_Fill_Panel";
            // 
            // gbMain
            // 
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.Controls.Add(this.btnEditMobileDeviceAssignments);
            this.gbMain.Controls.Add(this.griAuthors);
            this.gbMain.Controls.Add(this.lblAuthorsText);
            this.gbMain.Name = "gbMain";
            this.gbMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnEditMobileDeviceAssignments
            // 
            resources.ApplyResources(this.btnEditMobileDeviceAssignments, "btnEditMobileDeviceAssignments");
            this.btnEditMobileDeviceAssignments.Name = "btnEditMobileDeviceAssignments";
            this.btnEditMobileDeviceAssignments.UseVisualStyleBackColor = true;
            this.btnEditMobileDeviceAssignments.Click += new System.EventHandler(this.btnEditMobileDeviceAssignments_Click);
            // 
            // griAuthors
            // 
            resources.ApplyResources(this.griAuthors, "griAuthors");
            this.griAuthors.AutoApplySorting = true;
            this.griAuthors.DataSource = this.dSUserMobileDeviceAssignmentBindingSource;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.griAuthors.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            this.griAuthors.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.griAuthors.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griAuthors.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.griAuthors.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griAuthors.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            this.griAuthors.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griAuthors.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.griAuthors.DisplayLayout.MaxColScrollRegions = 1;
            this.griAuthors.DisplayLayout.MaxRowScrollRegions = 1;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.griAuthors.DisplayLayout.Override.ActiveCellAppearance = appearance2;
            appearance3.BackColor = System.Drawing.SystemColors.Highlight;
            appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.griAuthors.DisplayLayout.Override.ActiveRowAppearance = appearance3;
            this.griAuthors.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            this.griAuthors.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.griAuthors.DisplayLayout.Override.CellAppearance = appearance5;
            this.griAuthors.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.griAuthors.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.griAuthors.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "";
            this.griAuthors.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.griAuthors.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.griAuthors.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            this.griAuthors.DisplayLayout.Override.RowAppearance = appearance11;
            this.griAuthors.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.griAuthors.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.griAuthors.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griAuthors.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griAuthors.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.griAuthors.GridLinesVisible = true;
            this.griAuthors.Name = "griAuthors";
            this.griAuthors.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.griAuthors.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griAuthors_AfterSelectChange);
            this.griAuthors.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.griAuthors_DoubleClickRow);
            // 
            // dSUserMobileDeviceAssignmentBindingSource
            // 
            this.dSUserMobileDeviceAssignmentBindingSource.DataSource = this.dSUserMobileDeviceAssignment;
            this.dSUserMobileDeviceAssignmentBindingSource.Position = 0;
            // 
            // dSUserMobileDeviceAssignment
            // 
            this.dSUserMobileDeviceAssignment.DataSetName = "DSUserMobileDeviceAssignment";
            this.dSUserMobileDeviceAssignment.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblAuthorsText
            // 
            resources.ApplyResources(this.lblAuthorsText, "lblAuthorsText");
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.lblAuthorsText.Appearance = appearance13;
            this.lblAuthorsText.Name = "lblAuthorsText";
            // 
            // lblDescriptionText
            // 
            resources.ApplyResources(this.lblDescriptionText, "lblDescriptionText");
            this.lblDescriptionText.Name = "lblDescriptionText";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmUserMobileDeviceAssignments
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.FrmBase_Fill_Panel);
            this.Name = "FrmUserMobileDeviceAssignments";
            this.FrmBase_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbMain)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griAuthors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSUserMobileDeviceAssignmentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSUserMobileDeviceAssignment)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel FrmBase_Fill_Panel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblDescriptionText;
        private Infragistics.Win.Misc.UltraGroupBox gbMain;
        private Infragistics.Win.Misc.UltraLabel lblAuthorsText;
        private UICommon.Controls.ExecUltraGrid griAuthors;
        private System.Windows.Forms.BindingSource dSUserMobileDeviceAssignmentBindingSource;
        private Datasets.DSUserMobileDeviceAssignment dSUserMobileDeviceAssignment;
        private System.Windows.Forms.Button btnEditMobileDeviceAssignments;
        
    }
}

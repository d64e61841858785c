namespace ValdeZa.SpeechExec.UICommon.Forms.ProgressForms
{
    partial class StepProgress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepProgress));
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("StepProgress", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("State");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Progress");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.griProgress = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this._ds = new ValdeZa.SpeechExec.UICommon.Forms.Data.DSData();
            this.btnCancel = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButtonCommonStyle();
            this.lblDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.grpProgress = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.griProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProgress)).BeginInit();
            this.grpProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // griProgress
            // 
            resources.ApplyResources(this.griProgress, "griProgress");
            this.griProgress.AutoApplySorting = false;
            this.griProgress.DataMember = "StepProgress";
            this.griProgress.DataSource = this._ds;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridBand1.GroupHeadersVisible = false;
            this.griProgress.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.griProgress.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.griProgress.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.griProgress.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griProgress.DisplayLayout.GroupByBox.Hidden = true;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.griProgress.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.griProgress.DisplayLayout.MaxColScrollRegions = 1;
            this.griProgress.DisplayLayout.MaxRowScrollRegions = 1;
            this.griProgress.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.griProgress.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.griProgress.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            this.griProgress.DisplayLayout.Override.CellAppearance = appearance32;
            this.griProgress.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            this.griProgress.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            resources.ApplyResources(appearance34, "appearance34");
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            appearance34.ForceApplyResources = "FontData|";
            this.griProgress.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.griProgress.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.griProgress.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.griProgress.DisplayLayout.Override.RowAppearance = appearance1;
            this.griProgress.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.griProgress.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griProgress.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griProgress.GridLinesVisible = true;
            this.griProgress.Name = "griProgress";
            this.griProgress.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.griProgress_InitializeRow);
            // 
            // _ds
            // 
            this._ds.DataSetName = "DSTest";
            this._ds.Locale = new System.Globalization.CultureInfo("en");
            this._ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleLibraryName = "NEWSTYLESET";
            this.btnCancel.StyleSetName = "ULTRABUTTON";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblDescription.StyleSetName = "ULTRALABEL";
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new System.EventHandler(this.RefreshInProgressTick);
            // 
            // grpProgress
            // 
            resources.ApplyResources(this.grpProgress, "grpProgress");
            this.grpProgress.Controls.Add(this.griProgress);
            this.grpProgress.Controls.Add(this.lblDescription);
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // StepProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpProgress);
            this.Controls.Add(this.btnCancel);
            this.Name = "StepProgress";
            this.Text = global::ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.DBCOL_NAME_FLDR_ID;
            ((System.ComponentModel.ISupportInitialize)(this.griProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProgress)).EndInit();
            this.grpProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid griProgress;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButtonCommonStyle btnCancel;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblDescription;
        private System.Windows.Forms.Timer timerRefresh;
        private Infragistics.Win.Misc.UltraGroupBox grpProgress;

        public static readonly System.Drawing.Color ColorCompleted = System.Drawing.Color.FromArgb(171, 247, 218);
        public static readonly System.Drawing.Color ColorInProgress = System.Drawing.Color.FromArgb(255, 255, 200);
        public static readonly System.Drawing.Color ColorFailed = System.Drawing.Color.FromArgb(245, 217, 217);
        public static readonly System.Drawing.Color ColorUserCanceled = System.Drawing.Color.Pink;

    }
}

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    partial class SrSpeechMagicAutotextPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ExecUltraGroupBoxCommonStyle grbAutotext;
        private ExecUltraGrid gridAutotexts;
        private Infragistics.Win.Misc.UltraButton btnCopy;
        private Infragistics.Win.Misc.UltraButton btnDelete;
        private Infragistics.Win.Misc.UltraButton btnEdit;
        private Infragistics.Win.Misc.UltraButton btnNew;
        private ExecUltraLabelCommonStyle lblExplanation;
        private System.Windows.Forms.ErrorProvider errProvider;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechMagicAutotextPage));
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
            this.grbAutotext = new ExecUltraGroupBoxCommonStyle();
            this.lblExplanation = new ExecUltraLabelCommonStyle();
            this.btnCopy = new Infragistics.Win.Misc.UltraButton();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.btnEdit = new Infragistics.Win.Misc.UltraButton();
            this.btnNew = new Infragistics.Win.Misc.UltraButton();
            this.gridAutotexts = new ExecUltraGrid();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grbAutotext)).BeginInit();
            this.grbAutotext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAutotexts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grbAutotext
            // 
            resources.ApplyResources(this.grbAutotext, "grbAutotext");
            this.grbAutotext.Controls.Add(this.lblExplanation);
            this.grbAutotext.Controls.Add(this.btnCopy);
            this.grbAutotext.Controls.Add(this.btnDelete);
            this.grbAutotext.Controls.Add(this.btnEdit);
            this.grbAutotext.Controls.Add(this.btnNew);
            this.grbAutotext.Controls.Add(this.gridAutotexts);
            this.grbAutotext.Name = "grbAutotext";
            this.grbAutotext.StyleLibraryName = "NEWSTYLESET";
            this.grbAutotext.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblExplanation.StyleSetName = "ULTRALABEL";
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.SizeChanged += new System.EventHandler(this.ButtonSizeChanged);
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.SizeChanged += new System.EventHandler(this.ButtonSizeChanged);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.SizeChanged += new System.EventHandler(this.ButtonSizeChanged);
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.SizeChanged += new System.EventHandler(this.ButtonSizeChanged);
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // gridAutotexts
            // 
            resources.ApplyResources(this.gridAutotexts, "gridAutotexts");
            this.gridAutotexts.AutoApplySorting = true;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Appearance = appearance26;
            this.gridAutotexts.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridAutotexts.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.GroupByBox.Appearance = appearance27;
            appearance29.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.GroupByBox.BandLabelAppearance = appearance29;
            this.gridAutotexts.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.gridAutotexts.DisplayLayout.MaxColScrollRegions = 1;
            this.gridAutotexts.DisplayLayout.MaxRowScrollRegions = 1;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Override.ActiveCellAppearance = appearance32;
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            resources.ApplyResources(appearance36, "appearance36");
            appearance36.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Override.ActiveRowAppearance = appearance36;
            this.gridAutotexts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            resources.ApplyResources(appearance46, "appearance46");
            appearance46.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Override.CardAreaAppearance = appearance46;
            appearance33.BorderColor = System.Drawing.Color.Silver;
            appearance33.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Override.CellAppearance = appearance33;
            this.gridAutotexts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridAutotexts.DisplayLayout.Override.CellPadding = 0;
            appearance31.BackColor = System.Drawing.SystemColors.Control;
            appearance31.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance31.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance31.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Override.GroupByRowAppearance = appearance31;
            resources.ApplyResources(appearance30, "appearance30");
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            appearance30.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Override.HeaderAppearance = appearance30;
            this.gridAutotexts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridAutotexts.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
            resources.ApplyResources(appearance37, "appearance37");
            appearance37.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Override.RowAppearance = appearance37;
            this.gridAutotexts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance34.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            resources.ApplyResources(appearance34, "appearance34");
            appearance34.ForceApplyResources = "FontData|";
            this.gridAutotexts.DisplayLayout.Override.TemplateAddRowAppearance = appearance34;
            this.gridAutotexts.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridAutotexts.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridAutotexts.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridAutotexts.GridLinesVisible = true;
            this.gridAutotexts.Name = "gridAutotexts";
            this.gridAutotexts.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridAutotexts_InitializeRow);
            this.gridAutotexts.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridAutotexts_AfterSelectChange);
            this.gridAutotexts.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.gridAutotexts_DoubleClickRow);
            this.gridAutotexts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridAutotexts_KeyDown);
            // 
            // errProvider
            // 
            this.errProvider.BlinkRate = 0;
            this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // SrSpeechMagicAutotextPage
            // 
            this.Controls.Add(this.grbAutotext);
            this.Name = "SrSpeechMagicAutotextPage";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.ComponentModel.ISupportInitialize)(this.grbAutotext)).EndInit();
            this.grbAutotext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAutotexts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

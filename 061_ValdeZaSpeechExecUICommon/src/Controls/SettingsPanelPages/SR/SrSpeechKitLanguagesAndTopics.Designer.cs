namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Common.Constants;
    using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
    using ValdeZa.SpeechExec.UICommon.UIHelper;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using ValdeZa.SpeechExec.UICommon.Exceptions.SR;

    internal partial class SrSpeechKitLanguagesAndTopics
    {
        private System.ComponentModel.IContainer components;
        private ExecUltraGroupBoxCommonStyle grpSKLanguageAndTopics;
        private ExecUltraLabelCommonStyle lblSKAvailableLanguageAndTopics;
        private ExecUltraLabelCommonStyle lblSKLanguageAndTopicsExplanation;
        private ExecUltraGrid griSKLanguageAndTopics;
        private Common.Data.DSSKLanguageAndTopics ds;
        private UltraButton btnSKLanguageAndTopicsRemove;
        private UltraButton btnSKLanguageAndTopicsEdit;
        private UltraButton btnSKLanguageAndTopicsAdd;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LanguageCodeIETF");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LanguageDisplayedName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TopicID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TopicName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsAllowed");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DefiningLevel");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("SKLanguageAndTopics", -1);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitLanguagesAndTopics));
            this.ds = new ValdeZa.SpeechExec.Common.Data.DSSKLanguageAndTopics();
            this.grpSKLanguageAndTopics = new ExecUltraGroupBoxCommonStyle();
            this.btnSKLanguageAndTopicsRemove = new Infragistics.Win.Misc.UltraButton();
            this.btnSKLanguageAndTopicsEdit = new Infragistics.Win.Misc.UltraButton();
            this.btnSKLanguageAndTopicsAdd = new Infragistics.Win.Misc.UltraButton();
            this.griSKLanguageAndTopics = new ExecUltraGrid();
            this.lblSKAvailableLanguageAndTopics = new ExecUltraLabelCommonStyle();
            this.lblSKLanguageAndTopicsExplanation = new ExecUltraLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSKLanguageAndTopics)).BeginInit();
            this.grpSKLanguageAndTopics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griSKLanguageAndTopics)).BeginInit();
            this.SuspendLayout();
            // 
            // ds
            // 
            this.ds.DataSetName = "DSSKLanguageAndTopics";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grpSKLanguageAndTopics
            // 
            resources.ApplyResources(this.grpSKLanguageAndTopics, "grpSKLanguageAndTopics");
            this.grpSKLanguageAndTopics.Controls.Add(this.btnSKLanguageAndTopicsRemove);
            this.grpSKLanguageAndTopics.Controls.Add(this.btnSKLanguageAndTopicsEdit);
            this.grpSKLanguageAndTopics.Controls.Add(this.btnSKLanguageAndTopicsAdd);
            this.grpSKLanguageAndTopics.Controls.Add(this.griSKLanguageAndTopics);
            this.grpSKLanguageAndTopics.Controls.Add(this.lblSKAvailableLanguageAndTopics);
            this.grpSKLanguageAndTopics.Controls.Add(this.lblSKLanguageAndTopicsExplanation);
            this.grpSKLanguageAndTopics.Name = "grpSKLanguageAndTopics";
            this.grpSKLanguageAndTopics.StyleLibraryName = "NEWSTYLESET";
            this.grpSKLanguageAndTopics.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnSKLanguageAndTopicsRemove
            // 
            resources.ApplyResources(this.btnSKLanguageAndTopicsRemove, "btnSKLanguageAndTopicsRemove");
            this.btnSKLanguageAndTopicsRemove.Name = "btnSKLanguageAndTopicsRemove";
            this.btnSKLanguageAndTopicsRemove.Click += new System.EventHandler(this.btnSKLanguageAndTopicsRemove_Click);
            // 
            // btnSKLanguageAndTopicsEdit
            // 
            resources.ApplyResources(this.btnSKLanguageAndTopicsEdit, "btnSKLanguageAndTopicsEdit");
            this.btnSKLanguageAndTopicsEdit.Name = "btnSKLanguageAndTopicsEdit";
            this.btnSKLanguageAndTopicsEdit.Click += new System.EventHandler(this.btnSKLanguageAndTopicsEdit_Click);
            // 
            // btnSKLanguageAndTopicsAdd
            // 
            resources.ApplyResources(this.btnSKLanguageAndTopicsAdd, "btnSKLanguageAndTopicsAdd");
            this.btnSKLanguageAndTopicsAdd.Name = "btnSKLanguageAndTopicsAdd";
            this.btnSKLanguageAndTopicsAdd.Click += new System.EventHandler(this.btnSKLanguageAndTopicsAdd_Click);
            // 
            // griSKLanguageAndTopics
            // 
            resources.ApplyResources(this.griSKLanguageAndTopics, "griSKLanguageAndTopics");
            this.griSKLanguageAndTopics.AutoApplySorting = true;
            this.griSKLanguageAndTopics.DataSource = this.ds.SKLanguageAndTopics;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Appearance = appearance9;
            this.griSKLanguageAndTopics.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 55;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 89;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 52;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 52;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Width = 38;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Width = 52;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Width = 52;
            ultraGridBand.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7});
            this.griSKLanguageAndTopics.DisplayLayout.BandsSerializer.Add(ultraGridBand);
            this.griSKLanguageAndTopics.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griSKLanguageAndTopics.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.griSKLanguageAndTopics.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.griSKLanguageAndTopics.DisplayLayout.MaxColScrollRegions = 1;
            this.griSKLanguageAndTopics.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.griSKLanguageAndTopics.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.griSKLanguageAndTopics.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.griSKLanguageAndTopics.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.griSKLanguageAndTopics.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.griSKLanguageAndTopics.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.griSKLanguageAndTopics.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.griSKLanguageAndTopics.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Override.CellAppearance = appearance32;
            this.griSKLanguageAndTopics.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.griSKLanguageAndTopics.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            resources.ApplyResources(appearance34, "appearance34");
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            appearance34.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.griSKLanguageAndTopics.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.griSKLanguageAndTopics.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            resources.ApplyResources(appearance35, "appearance35");
            appearance35.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Override.RowAppearance = appearance35;
            this.griSKLanguageAndTopics.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.griSKLanguageAndTopics.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            resources.ApplyResources(appearance36, "appearance36");
            appearance36.ForceApplyResources = "FontData|";
            this.griSKLanguageAndTopics.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.griSKLanguageAndTopics.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griSKLanguageAndTopics.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griSKLanguageAndTopics.GridLinesVisible = true;
            this.griSKLanguageAndTopics.Name = "griSKLanguageAndTopics";
            this.griSKLanguageAndTopics.StyleLibraryName = "NEWSTYLESET";
            this.griSKLanguageAndTopics.StyleSetName = "ULTRAGRID";
            this.griSKLanguageAndTopics.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griSKLanguageAndTopics_AfterSelectChange);
            this.griSKLanguageAndTopics.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.griSKLanguageAndTopics_DoubleClickRow);
            // 
            // lblSKAvailableLanguageAndTopics
            // 
            resources.ApplyResources(this.lblSKAvailableLanguageAndTopics, "lblSKAvailableLanguageAndTopics");
            this.lblSKAvailableLanguageAndTopics.Name = "lblSKAvailableLanguageAndTopics";
            this.lblSKAvailableLanguageAndTopics.StyleLibraryName = "NEWSTYLESET";
            this.lblSKAvailableLanguageAndTopics.StyleSetName = "ULTRALABEL";
            // 
            // lblSKLanguageAndTopicsExplanation
            // 
            resources.ApplyResources(this.lblSKLanguageAndTopicsExplanation, "lblSKLanguageAndTopicsExplanation");
            this.lblSKLanguageAndTopicsExplanation.Name = "lblSKLanguageAndTopicsExplanation";
            this.lblSKLanguageAndTopicsExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSKLanguageAndTopicsExplanation.StyleSetName = "ULTRALABEL";
            // 
            // SrSpeechKitLanguagesAndTopics
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSKLanguageAndTopics);
            this.Name = "SrSpeechKitLanguagesAndTopics";
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSKLanguageAndTopics)).EndInit();
            this.grpSKLanguageAndTopics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griSKLanguageAndTopics)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}

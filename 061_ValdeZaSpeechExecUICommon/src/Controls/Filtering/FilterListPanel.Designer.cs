namespace ValdeZa.SpeechExec.UICommon.Controls.Filtering
{
    using ValdeZa.SpeechExec.UICommon.Resources;
    using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;

    partial class FilterListPanel
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ExecUltraGroupBoxCommonStyle grpDefaultFilter;
        private ExecUltraLabelCommonStyle lblDefaultFilterCriteria;
        private ExecUltraTextEditorCommonStyle txtDefaultFilterCriteria;
        private ExecUltraLabelCommonStyle lblDefaultFilterName;
        private ExecUltraTextEditorCommonStyle txtDefaultFilterName;
        private ExecUltraGroupBoxCommonStyle grpFilters;
        private ExecUltraLabelCommonStyle lblFiltersHint;
        private ExecUltraTree treeFilters;
        private Infragistics.Win.Misc.UltraButton btnCreateFilter;
        private Infragistics.Win.Misc.UltraButton btnCopyFilter;
        private Infragistics.Win.Misc.UltraButton btnEditFilter;
        private Infragistics.Win.Misc.UltraButton btnDeleteFilter;
        private Infragistics.Win.Misc.UltraPanel panFilterButtons;
        private System.Windows.Forms.ToolTip ttFilterButtons;
        private Infragistics.Win.Misc.UltraButton btnSetAsDefaultFilter;
        private ExecUltraPanelAsFrame panTree;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterListPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.ttFilterButtons = new System.Windows.Forms.ToolTip(this.components);
            this.grpDefaultFilter = new ExecUltraGroupBoxCommonStyle();
            this.lblDefaultFilterCriteria = new ExecUltraLabelCommonStyle();
            this.txtDefaultFilterCriteria = new ExecUltraTextEditorCommonStyle();
            this.lblDefaultFilterName = new ExecUltraLabelCommonStyle();
            this.txtDefaultFilterName = new ExecUltraTextEditorCommonStyle();
            this.grpFilters = new ExecUltraGroupBoxCommonStyle();
            this.btnSetAsDefaultFilter = new Infragistics.Win.Misc.UltraButton();
            this.panFilterButtons = new Infragistics.Win.Misc.UltraPanel();
            this.btnCreateFilter = new Infragistics.Win.Misc.UltraButton();
            this.btnDeleteFilter = new Infragistics.Win.Misc.UltraButton();
            this.btnEditFilter = new Infragistics.Win.Misc.UltraButton();
            this.btnCopyFilter = new Infragistics.Win.Misc.UltraButton();
            this.lblFiltersHint = new ExecUltraLabelCommonStyle();
            this.panTree = new ExecUltraPanelAsFrame();
            this.treeFilters = new ExecUltraTree();
            ((System.ComponentModel.ISupportInitialize)(this.grpDefaultFilter)).BeginInit();
            this.grpDefaultFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultFilterCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultFilterName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilters)).BeginInit();
            this.grpFilters.SuspendLayout();
            this.panFilterButtons.ClientArea.SuspendLayout();
            this.panFilterButtons.SuspendLayout();
            this.panTree.ClientArea.SuspendLayout();
            this.panTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDefaultFilter
            // 
            resources.ApplyResources(this.grpDefaultFilter, "grpDefaultFilter");
            this.grpDefaultFilter.Controls.Add(this.lblDefaultFilterCriteria);
            this.grpDefaultFilter.Controls.Add(this.txtDefaultFilterCriteria);
            this.grpDefaultFilter.Controls.Add(this.lblDefaultFilterName);
            this.grpDefaultFilter.Controls.Add(this.txtDefaultFilterName);
            this.grpDefaultFilter.Name = "grpDefaultFilter";
            this.grpDefaultFilter.StyleLibraryName = "NEWSTYLESET";
            this.grpDefaultFilter.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblDefaultFilterCriteria
            // 
            resources.ApplyResources(this.lblDefaultFilterCriteria, "lblDefaultFilterCriteria");
            this.lblDefaultFilterCriteria.Name = "lblDefaultFilterCriteria";
            this.lblDefaultFilterCriteria.StyleLibraryName = "NEWSTYLESET";
            this.lblDefaultFilterCriteria.StyleSetName = "ULTRALABEL";
            // 
            // txtDefaultFilterCriteria
            // 
            resources.ApplyResources(this.txtDefaultFilterCriteria, "txtDefaultFilterCriteria");
            this.txtDefaultFilterCriteria.Name = "txtDefaultFilterCriteria";
            this.txtDefaultFilterCriteria.ReadOnly = true;
            this.txtDefaultFilterCriteria.StyleLibraryName = "NEWSTYLESET";
            this.txtDefaultFilterCriteria.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblDefaultFilterName
            // 
            resources.ApplyResources(this.lblDefaultFilterName, "lblDefaultFilterName");
            this.lblDefaultFilterName.Name = "lblDefaultFilterName";
            this.lblDefaultFilterName.StyleLibraryName = "NEWSTYLESET";
            this.lblDefaultFilterName.StyleSetName = "ULTRALABEL";
            // 
            // txtDefaultFilterName
            // 
            resources.ApplyResources(this.txtDefaultFilterName, "txtDefaultFilterName");
            this.txtDefaultFilterName.Name = "txtDefaultFilterName";
            this.txtDefaultFilterName.ReadOnly = true;
            this.txtDefaultFilterName.StyleLibraryName = "NEWSTYLESET";
            this.txtDefaultFilterName.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // grpFilters
            //
            resources.ApplyResources(this.grpFilters, "grpFilters");
            this.grpFilters.Controls.Add(this.btnSetAsDefaultFilter);
            this.grpFilters.Controls.Add(this.panFilterButtons);
            this.grpFilters.Controls.Add(this.lblFiltersHint);
            this.grpFilters.Controls.Add(this.panTree);
            this.grpFilters.Name = "grpFilters";
            this.grpFilters.StyleLibraryName = "NEWSTYLESET";
            this.grpFilters.StyleSetName = "ULTRAGRPBOX";
            //
            // btnSetAsDefaultFilter
            //       
            resources.ApplyResources(this.btnSetAsDefaultFilter, "btnSetAsDefaultFilter");
            this.btnSetAsDefaultFilter.Name = "btnSetAsDefaultFilter";
            this.btnSetAsDefaultFilter.Click += new System.EventHandler(this.btnSetAsDefaultFilter_Click);
            //
            // panFilterButtons
            // 
            resources.ApplyResources(this.panFilterButtons, "panFilterButtons");
            //
            // panFilterButtons.ClientArea
            // 
            this.panFilterButtons.ClientArea.Controls.Add(this.btnCreateFilter);
            this.panFilterButtons.ClientArea.Controls.Add(this.btnDeleteFilter);
            this.panFilterButtons.ClientArea.Controls.Add(this.btnEditFilter);
            this.panFilterButtons.ClientArea.Controls.Add(this.btnCopyFilter);
            this.panFilterButtons.Name = "panFilterButtons";
            // 
            // btnCreateFilter
            // 
            resources.ApplyResources(this.btnCreateFilter, "btnCreateFilter");
            appearance1.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.FilterButtonCreate;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.btnCreateFilter.Appearance = appearance1;
            this.btnCreateFilter.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnCreateFilter.Name = "btnCreateFilter";
            this.btnCreateFilter.ShowFocusRect = false;
            this.btnCreateFilter.ShowOutline = false;
            this.btnCreateFilter.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnCreateFilter.Click += new System.EventHandler(this.btnCreateFilter_Click);
            // 
            // btnDeleteFilter
            // 
            resources.ApplyResources(this.btnDeleteFilter, "btnDeleteFilter");
            appearance2.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.FilterButtonDelete;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.btnDeleteFilter.Appearance = appearance2;
            this.btnDeleteFilter.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnDeleteFilter.Name = "btnDeleteFilter";
            this.btnDeleteFilter.ShowFocusRect = false;
            this.btnDeleteFilter.ShowOutline = false;
            this.btnDeleteFilter.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnDeleteFilter.Click += new System.EventHandler(this.btnDeleteFilter_Click);
            // 
            // btnEditFilter
            // 
            resources.ApplyResources(this.btnEditFilter, "btnEditFilter");
            appearance3.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.FilterButtonEdit;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.btnEditFilter.Appearance = appearance3;
            this.btnEditFilter.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnEditFilter.Name = "btnEditFilter";
            this.btnEditFilter.ShowFocusRect = false;
            this.btnEditFilter.ShowOutline = false;
            this.btnEditFilter.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnEditFilter.Click += new System.EventHandler(this.btnEditFilter_Click);
            // 
            // btnCopyFilter
            // 
            resources.ApplyResources(this.btnCopyFilter, "btnCopyFilter");
            appearance4.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.FilterButtonCopy;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.btnCopyFilter.Appearance = appearance4;
            this.btnCopyFilter.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnCopyFilter.Name = "btnCopyFilter";
            this.btnCopyFilter.ShowFocusRect = false;
            this.btnCopyFilter.ShowOutline = false;
            this.btnCopyFilter.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnCopyFilter.Click += new System.EventHandler(this.btnCopyFilter_Click);
            // 
            // lblFiltersHint
            // 
            resources.ApplyResources(this.lblFiltersHint, "lblFiltersHint");
            this.lblFiltersHint.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.lblFiltersHint.Name = "lblFiltersHint";
            this.lblFiltersHint.StyleLibraryName = "NEWSTYLESET";
            this.lblFiltersHint.StyleSetName = "ULTRALABEL";
            //
            // panTree
            // 
            resources.ApplyResources(this.panTree, "panTree");
            this.panTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            //
            // panTree.ClientArea
            //
            this.panTree.ClientArea.Controls.Add(this.treeFilters);
            this.panTree.Name = "panTree";
            this.panTree.StyleLibraryName = "NEWSTYLESET";
            this.panTree.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // treeFilters
            // 
            resources.ApplyResources(this.treeFilters, "treeFilters");
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.treeFilters.Appearance = appearance5;
            this.treeFilters.HideSelection = false;
            this.treeFilters.Name = "treeFilters";
            this.treeFilters.StyleLibraryName = "NEWSTYLESET";
            this.treeFilters.StyleSetName = "ULTRATREE";
            this.treeFilters.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.treeFilters.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.treeFilters.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeFilters_AfterCollapse);
            this.treeFilters.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeFilters_AfterSelect);
            this.treeFilters.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeFilters_MouseClick);
            this.treeFilters.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeFilters_MouseDoubleClick);
            // 
            // FilterListPanel
            //       
            this.Controls.Add(this.grpDefaultFilter);
            this.Controls.Add(this.grpFilters);
            this.Name = "FilterListPanel";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.grpDefaultFilter)).EndInit();
            this.grpDefaultFilter.ResumeLayout(false);
            this.grpDefaultFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultFilterCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultFilterName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilters)).EndInit();
            this.grpFilters.ResumeLayout(false);
            this.panFilterButtons.ClientArea.ResumeLayout(false);
            this.panFilterButtons.ResumeLayout(false);
            this.panTree.ClientArea.ResumeLayout(false);
            this.panTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

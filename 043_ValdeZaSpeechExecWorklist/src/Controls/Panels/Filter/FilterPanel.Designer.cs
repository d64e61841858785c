namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
    partial class FilterPanel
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.ctxMenuFilters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.flowManager = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.panFilterCriteria = new System.Windows.Forms.Panel();
            this.btnAddCriteria = new Infragistics.Win.Misc.UltraButton();
            this.btnApplyFilter = new Infragistics.Win.Misc.UltraButton();
            this.btnSaveFilter = new Infragistics.Win.Misc.UltraButton();
            this.btnClearCriterias = new Infragistics.Win.Misc.UltraButton();
            this.panHeader = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblLogicalOperator = new Infragistics.Win.Misc.UltraLabel();
            this.lblDividerLine = new Infragistics.Win.Misc.UltraLabel();
            this.cbLogicalOperator = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cbFilter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.panLock = new System.Windows.Forms.Panel();
            this.pbLock = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.lblLockMain = new Infragistics.Win.Misc.UltraLabel();
            this.lblLockBottom = new Infragistics.Win.Misc.UltraLabel();
            this.lblLockTop = new Infragistics.Win.Misc.UltraLabel();
            this.panMain = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panButtons = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblButtonsPanelUpperLine = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.flowManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panHeader)).BeginInit();
            this.panHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLogicalOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).BeginInit();
            this.panLock.SuspendLayout();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panButtons)).BeginInit();
            this.panButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxMenuFilters
            // 
            resources.ApplyResources(this.ctxMenuFilters, "ctxMenuFilters");
            this.ctxMenuFilters.BackColor = System.Drawing.Color.White;
            this.ctxMenuFilters.MaximumSize = new System.Drawing.Size(0, 400);
            this.ctxMenuFilters.Name = "ctxMenuFilters";
            this.ctxMenuFilters.ShowImageMargin = false;
            this.ctxMenuFilters.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.ctxMenuFilters_Closing);
            this.ctxMenuFilters.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ctxMenuFilters_ItemClicked);
            // 
            // flowManager
            // 
            this.flowManager.ContainerControl = this.panFilterCriteria;
            this.flowManager.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.flowManager.VerticalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
            this.flowManager.VerticalGap = 0;
            // 
            // panFilterCriteria
            // 
            resources.ApplyResources(this.panFilterCriteria, "panFilterCriteria");
            this.panFilterCriteria.BackColor = System.Drawing.Color.White;
            this.panFilterCriteria.CausesValidation = false;
            this.panFilterCriteria.MinimumSize = new System.Drawing.Size(300, 30);
            this.panFilterCriteria.Name = "panFilterCriteria";
            this.panFilterCriteria.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.panFilterCriteria_MouseWheel);
            this.panFilterCriteria.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panFilterCriteria_Scroll);
            this.panFilterCriteria.ClientSizeChanged += new System.EventHandler(this.panFilterCriteria_ClientSizeChanged);
            this.panFilterCriteria.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panFilterCriteria_ControlAdded);
            this.panFilterCriteria.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.panFilterCriteria_ControlRemoved);
            // 
            // btnAddCriteria
            // 
            resources.ApplyResources(this.btnAddCriteria, "btnAddCriteria");
            appearance1.ForeColor = System.Drawing.Color.Transparent;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnAddCriteria.Appearance = appearance1;
            this.btnAddCriteria.Name = "btnAddCriteria";
            this.btnAddCriteria.Click += new System.EventHandler(this.btnAddCriteria_Click);
            // 
            // btnApplyFilter
            // 
            resources.ApplyResources(this.btnApplyFilter, "btnApplyFilter");
            appearance4.ForeColor = System.Drawing.Color.Transparent;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnApplyFilter.Appearance = appearance4;
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
            // 
            // btnSaveFilter
            // 
            resources.ApplyResources(this.btnSaveFilter, "btnSaveFilter");
            appearance5.ForeColor = System.Drawing.Color.Transparent;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnSaveFilter.Appearance = appearance5;
            this.btnSaveFilter.Name = "btnSaveFilter";
            this.btnSaveFilter.Click += new System.EventHandler(this.btnSaveFilter_Click);
            // 
            // btnClearCriterias
            // 
            resources.ApplyResources(this.btnClearCriterias, "btnClearCriterias");
            appearance6.ForeColor = System.Drawing.Color.Transparent;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnClearCriterias.Appearance = appearance6;
            this.btnClearCriterias.Name = "btnClearCriterias";
            this.btnClearCriterias.Click += new System.EventHandler(this.btnClearCriterias_Click);
            // 
            // panHeader
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.panHeader.Appearance = appearance2;
            this.panHeader.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.panHeader.Controls.Add(this.lblLogicalOperator);
            this.panHeader.Controls.Add(this.lblDividerLine);
            this.panHeader.Controls.Add(this.cbLogicalOperator);
            this.panHeader.Controls.Add(this.cbFilter);
            resources.ApplyResources(this.panHeader, "panHeader");
            this.panHeader.Name = "panHeader";
            // 
            // lblLogicalOperator
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.lblLogicalOperator.Appearance = appearance10;
            resources.ApplyResources(this.lblLogicalOperator, "lblLogicalOperator");
            this.lblLogicalOperator.Name = "lblLogicalOperator";
            this.lblLogicalOperator.StyleLibraryName = "NEWSTYLESET";
            this.lblLogicalOperator.StyleSetName = "ULTRALABEL";
            this.lblLogicalOperator.SizeChanged += new System.EventHandler(this.lblLogicalOperator_SizeChanged);
            // 
            // lblDividerLine
            // 
            resources.ApplyResources(this.lblDividerLine, "lblDividerLine");
            this.lblDividerLine.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblDividerLine.Name = "lblDividerLine";
            // 
            // cbLogicalOperator
            // 
            this.cbLogicalOperator.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cbLogicalOperator.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.cbLogicalOperator, "cbLogicalOperator");
            this.cbLogicalOperator.Name = "cbLogicalOperator";
            this.cbLogicalOperator.StyleLibraryName = "NEWSTYLESET";
            this.cbLogicalOperator.StyleSetName = "ULTRACOMBO";
            this.cbLogicalOperator.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cbLogicalOperator.SelectionChanged += new System.EventHandler(this.cbLogicalOperator_SelectionChanged);
            // 
            // cbFilter
            // 
            resources.ApplyResources(this.cbFilter, "cbFilter");
            appearance3.TextTrimming = Infragistics.Win.TextTrimming.Word;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.cbFilter.Appearance = appearance3;
            this.cbFilter.DisplayMember = "Name";
            this.cbFilter.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cbFilter.DropDownListWidth = 1;
            this.cbFilter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cbFilter.MaxDropDownItems = 1;
            this.cbFilter.MaxMRUItems = 0;
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Nullable = false;
            this.cbFilter.StyleLibraryName = "NEWSTYLESET";
            this.cbFilter.StyleSetName = "ULTRACOMBO";
            this.cbFilter.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cbFilter.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.cbFilter_BeforeDropDown);
            this.cbFilter.AfterCloseUp += new System.EventHandler(this.cbFilter_AfterCloseUp);
            // 
            // panLock
            // 
            this.panLock.BackColor = System.Drawing.Color.White;
            this.panLock.Controls.Add(this.pbLock);
            this.panLock.Controls.Add(this.lblLockMain);
            this.panLock.Controls.Add(this.lblLockBottom);
            this.panLock.Controls.Add(this.lblLockTop);
            resources.ApplyResources(this.panLock, "panLock");
            this.panLock.Name = "panLock";
            // 
            // pbLock
            // 
            this.pbLock.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pbLock, "pbLock");
            this.pbLock.Name = "pbLock";
            // 
            // lblLockMain
            // 
            this.lblLockMain.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblLockMain, "lblLockMain");
            this.lblLockMain.Name = "lblLockMain";
            // 
            // lblLockBottom
            // 
            this.lblLockBottom.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblLockBottom, "lblLockBottom");
            this.lblLockBottom.Name = "lblLockBottom";
            // 
            // lblLockTop
            // 
            this.lblLockTop.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblLockTop, "lblLockTop");
            this.lblLockTop.Name = "lblLockTop";
            // 
            // panMain
            // 
            resources.ApplyResources(this.panMain, "panMain");
            this.panMain.Controls.Add(this.panFilterCriteria);
            this.panMain.Controls.Add(this.panLock);
            this.panMain.Controls.Add(this.panHeader);
            this.panMain.Name = "panMain";
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 100;
            this.toolTip.ShowAlways = true;
            this.toolTip.StripAmpersands = true;
            // 
            // panButtons
            // 
            appearance8.BackColor = System.Drawing.Color.FromArgb(222, 238, 251);
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.panButtons.Appearance = appearance8;
            this.panButtons.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.panButtons.Controls.Add(this.lblButtonsPanelUpperLine);
            this.panButtons.Controls.Add(this.btnAddCriteria);
            this.panButtons.Controls.Add(this.btnApplyFilter);
            this.panButtons.Controls.Add(this.btnClearCriterias);
            this.panButtons.Controls.Add(this.btnSaveFilter);
            resources.ApplyResources(this.panButtons, "panButtons");
            this.panButtons.Name = "panButtons";
            // 
            // lblButtonsPanelUpperLine
            // 
            appearance9.BorderColor = System.Drawing.Color.FromArgb(75, 150, 204);
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.lblButtonsPanelUpperLine.Appearance = appearance9;
            this.lblButtonsPanelUpperLine.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblButtonsPanelUpperLine, "lblButtonsPanelUpperLine");
            this.lblButtonsPanelUpperLine.Name = "lblButtonsPanelUpperLine";
            this.lblButtonsPanelUpperLine.StyleLibraryName = "NEWSTYLESET";
            this.lblButtonsPanelUpperLine.StyleSetName = "ULTRALABEL";
            // 
            // FilterPanel
            // 
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panButtons);
            this.Name = "FilterPanel";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.ComponentModel.ISupportInitialize)(this.flowManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panHeader)).EndInit();
            this.panHeader.ResumeLayout(false);
            this.panHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLogicalOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).EndInit();
            this.panLock.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panButtons)).EndInit();
            this.panButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btnAddCriteria;
        private Infragistics.Win.Misc.UltraButton btnApplyFilter;
        private Infragistics.Win.Misc.UltraButton btnSaveFilter;
        private Infragistics.Win.Misc.UltraButton btnClearCriterias;
        private System.Windows.Forms.ContextMenuStrip ctxMenuFilters;
        private Infragistics.Win.Misc.UltraGroupBox panHeader;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbLogicalOperator;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbFilter;
        private Infragistics.Win.Misc.UltraLabel lblDividerLine;
        private Infragistics.Win.Misc.UltraLabel lblLogicalOperator;
        private System.Windows.Forms.Panel panLock;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox pbLock;
        private Infragistics.Win.Misc.UltraLabel lblLockMain;
        private Infragistics.Win.Misc.UltraLabel lblLockBottom;
        private Infragistics.Win.Misc.UltraLabel lblLockTop;
        private System.Windows.Forms.Panel panMain;
        private Infragistics.Win.Misc.UltraFlowLayoutManager flowManager;
        private System.Windows.Forms.Panel panFilterCriteria;
        private System.Windows.Forms.ToolTip toolTip;
        private Infragistics.Win.Misc.UltraGroupBox panButtons;
        private Infragistics.Win.Misc.UltraLabel lblButtonsPanelUpperLine;
    }
}

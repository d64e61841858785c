/*
 * Lays out the statistics window: menus and toolbar sent to one ToolClick handler, a dockable
 * saved-reports pane and a result grid, with text and fonts taken from resources.
 */
#region	Using

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using isl = Infragistics.Win.UltraWinToolbars;

using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Core.Communication;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties;
using ValdeZa.SpeechExec.UICommon.Exceptions;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.Enterprise.EMCommon;


#endregion

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    public partial class StatisticsFrm : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
    {
        #region Methods

        /// <summary>
        /// Layout is suspended and BeginInit called before any setting, so EndInit and ResumeLayout
        /// at the end apply everything at once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatisticsFrm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilterName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilterValue");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FilterName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FilterValue");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilterName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilterValue");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinToolbars.UltraToolbar menuStatistics = new Infragistics.Win.UltraWinToolbars.UltraToolbar("menuStatistics");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miStatistics = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miStatistics");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miFilters = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miFilters");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miAuthor = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miAuthor");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miTranscription = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miTranscription");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miOther = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miOther");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miDictations = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miDictations");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miDictationMethods = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miDictationMethods");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miView = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miView");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miHelp = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miHelp");
            Infragistics.Win.UltraWinToolbars.UltraToolbar tools = new Infragistics.Win.UltraWinToolbars.UltraToolbar("tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool miRefresh = new Infragistics.Win.UltraWinToolbars.ButtonTool("miRefresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool miExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("miExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool miShowChart = new Infragistics.Win.UltraWinToolbars.ButtonTool("miShowChart");
            Infragistics.Win.UltraWinToolbars.ButtonTool miVisibleProps = new Infragistics.Win.UltraWinToolbars.ButtonTool("miVisibleProps");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miRefresh");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miExport");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miShowChart");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miVisibleProps");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miStatistics");
            Infragistics.Win.UltraWinToolbars.ButtonTool miRefresh2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miRefresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool miExport2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool miShowChart2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miShowChart");
            Infragistics.Win.UltraWinToolbars.ButtonTool miVisibleProps2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miVisibleProps");
            Infragistics.Win.UltraWinToolbars.ButtonTool miConfiguration = new Infragistics.Win.UltraWinToolbars.ButtonTool("miConfiguration");
            Infragistics.Win.UltraWinToolbars.ButtonTool miExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("miExit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miFilters");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miAuthor");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miTranscription");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miOther");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miDictations");
            Infragistics.Win.UltraWinToolbars.ButtonTool miJob = new Infragistics.Win.UltraWinToolbars.ButtonTool("miJob");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miHelp");
            Infragistics.Win.UltraWinToolbars.ButtonTool miContents = new Infragistics.Win.UltraWinToolbars.ButtonTool("miContents");
            Infragistics.Win.UltraWinToolbars.ButtonTool miAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("miAbout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miContents");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miAbout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miConfiguration");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miExit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miView");
            Infragistics.Win.UltraWinToolbars.StateButtonTool miSavedReports = new Infragistics.Win.UltraWinToolbars.StateButtonTool("miSavedReports", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miTimeFormat = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miTimeFormat");
            Infragistics.Win.UltraWinToolbars.StateButtonTool miSavedReports2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("miSavedReports", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool miTimeFormat2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miTimeFormat");
            Infragistics.Win.UltraWinToolbars.StateButtonTool miDefaultTimeFormat = new Infragistics.Win.UltraWinToolbars.StateButtonTool("miDefaultTimeFormat", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool miSpecialTimeFormat = new Infragistics.Win.UltraWinToolbars.StateButtonTool("miSpecialTimeFormat", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("miDefaultTimeFormat", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("miSpecialTimeFormat", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool19 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miDictationMethods");
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("dadb54f0-e466-4ce3-b2b5-bb3bf0c84ef4"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("27906444-36a2-4f6a-8e69-9a72d29cb251"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("dadb54f0-e466-4ce3-b2b5-bb3bf0c84ef4"), -1);
            this.panSavedReports = new System.Windows.Forms.Panel();
            this.gridSavedReports = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.panSavedReportDetails = new System.Windows.Forms.Panel();
            this.lblSavedReportDetails = new Infragistics.Win.Misc.UltraLabel();
            this.lblDetailsborder = new System.Windows.Forms.Label();
            this.dataSourceSavedReportProperties = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.gridSavedReportProperties = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.griStatResult = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.dtDetailedJobStatistics = new System.Data.DataTable();
            this.grpStatFiltering = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnSaveAsReport = new Infragistics.Win.Misc.UltraButton();
            this.grpStatisticsSetting = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtStatName = new Infragistics.Win.Misc.UltraLabel();
            this.lblStatName = new Infragistics.Win.Misc.UltraLabel();
            this.grpStatisticsResult = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.mainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctxGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSeparatorRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmiViewDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiViewChart = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSeparatorExport = new System.Windows.Forms.ToolStripSeparator();
            this.cmiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSeparatorVisibleProperty = new System.Windows.Forms.ToolStripSeparator();
            this.cmiVisibleProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.sbDataBase = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.FrmBase_Fill_Panel = new System.Windows.Forms.Panel();
            this._FrmBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.TM = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FrmBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._FrmBaseUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._FrmBaseUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._FrmBaseUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._FrmBaseUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._FrmBaseAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.ctxMenuSavedReports = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuOpenSavedReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenAndRunSavedReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRenameSavedReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteSavedReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSavedReportSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuRefreshSavedReports = new System.Windows.Forms.ToolStripMenuItem();
            this.panSavedReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSavedReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceSavedReportProperties)).BeginInit();
            this.panSavedReportDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSavedReportProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.griStatResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDetailedJobStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStatFiltering)).BeginInit();
            this.grpStatFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpStatisticsSetting)).BeginInit();
            this.grpStatisticsSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpStatisticsResult)).BeginInit();
            this.grpStatisticsResult.SuspendLayout();
            this.ctxGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbDataBase)).BeginInit();
            this.FrmBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.ctxMenuSavedReports.SuspendLayout();
            this.SuspendLayout();
            // 
            // panSavedReports
            // 
            this.panSavedReports.Controls.Add(this.gridSavedReports);
            this.panSavedReports.Controls.Add(this.panSavedReportDetails);
            this.panSavedReports.Controls.Add(this.gridSavedReportProperties);
            resources.ApplyResources(this.panSavedReports, "panSavedReports");
            this.panSavedReports.Name = "panSavedReports";
            // 
            // gridSavedReports
            // 
            this.gridSavedReports.AutoApplySorting = true;
            this.gridSavedReports.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridSavedReports.DataSource = this.dataSourceSavedReportProperties;
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.gridSavedReports.DisplayLayout.Appearance = appearance1;
            this.gridSavedReports.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 71;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 106;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.gridSavedReports.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridSavedReports.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance7.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance7, "appearance7");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "|FontData";
            this.gridSavedReports.DisplayLayout.Override.RowAppearance = appearance7;
            this.gridSavedReports.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridSavedReports.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridSavedReports.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            resources.ApplyResources(appearance8, "appearance8");
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            appearance8.ForceApplyResources = "|FontData";
            this.gridSavedReports.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance8;
            resources.ApplyResources(this.gridSavedReports, "gridSavedReports");
            this.gridSavedReports.GridLinesVisible = true;
            this.gridSavedReports.Name = "gridSavedReports";
            this.gridSavedReports.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            this.gridSavedReports.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridSavedReports_AfterSelectChange);
            this.gridSavedReports.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.gridSavedReports_DoubleClickRow);
            this.gridSavedReports.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridSavedReports_KeyDown);
            this.gridSavedReports.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridSavedReports_MouseClick);
            // 
            // dataSourceSavedReportProperties
            // 
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.dataSourceSavedReportProperties.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            // 
            // panSavedReportDetails
            // 
            this.panSavedReportDetails.Controls.Add(this.lblSavedReportDetails);
            this.panSavedReportDetails.Controls.Add(this.lblDetailsborder);
            resources.ApplyResources(this.panSavedReportDetails, "panSavedReportDetails");
            this.panSavedReportDetails.Name = "panSavedReportDetails";
            // 
            // lblSavedReportDetails
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "|FontData";
            this.lblSavedReportDetails.Appearance = appearance2;
            resources.ApplyResources(this.lblSavedReportDetails, "lblSavedReportDetails");
            this.lblSavedReportDetails.Name = "lblSavedReportDetails";
            this.lblSavedReportDetails.StyleLibraryName = "SEE_EM";
            this.lblSavedReportDetails.StyleSetName = "SEE_EM_HEADER_LABELS";
            // 
            // lblDetailsborder
            // 
            this.lblDetailsborder.BackColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(this.lblDetailsborder, "lblDetailsborder");
            this.lblDetailsborder.Name = "lblDetailsborder";
            // 
            // gridSavedReportProperties
            // 
            this.gridSavedReportProperties.AutoApplySorting = true;
            this.gridSavedReportProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridSavedReportProperties.DataSource = this.dataSourceSavedReportProperties;
            appearance6.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance6, "appearance6");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "|FontData";
            this.gridSavedReportProperties.DisplayLayout.Appearance = appearance6;
            this.gridSavedReportProperties.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Width = 73;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Width = 104;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4});
            this.gridSavedReportProperties.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.gridSavedReportProperties.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance9.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance9, "appearance9");
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            appearance9.ForceApplyResources = "|FontData";
            this.gridSavedReportProperties.DisplayLayout.Override.RowAppearance = appearance9;
            this.gridSavedReportProperties.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridSavedReportProperties.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.gridSavedReportProperties.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            resources.ApplyResources(appearance10, "appearance10");
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            appearance10.ForceApplyResources = "|FontData";
            this.gridSavedReportProperties.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance10;
            resources.ApplyResources(this.gridSavedReportProperties, "gridSavedReportProperties");
            this.gridSavedReportProperties.GridLinesVisible = true;
            this.gridSavedReportProperties.Name = "gridSavedReportProperties";
            this.gridSavedReportProperties.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            this.gridSavedReportProperties.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridSavedReportProperties_InitializeRow);
            // 
            // griStatResult
            // 
            this.griStatResult.AutoApplySorting = true;
            this.griStatResult.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance21.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance21, "appearance21");
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            appearance21.ForceApplyResources = "|FontData";
            this.griStatResult.DisplayLayout.Appearance = appearance21;
            this.griStatResult.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.griStatResult.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance22.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance22, "appearance22");
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            appearance22.ForceApplyResources = "|FontData";
            this.griStatResult.DisplayLayout.Override.RowAppearance = appearance22;
            this.griStatResult.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            resources.ApplyResources(appearance23, "appearance23");
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            appearance23.ForceApplyResources = "|FontData";
            this.griStatResult.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance23;
            resources.ApplyResources(this.griStatResult, "griStatResult");
            this.griStatResult.GridLinesVisible = true;
            this.griStatResult.Name = "griStatResult";
            this.griStatResult.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            this.griStatResult.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.griStatResult_InitializeRow);
            this.griStatResult.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.griStatResult_BeforeEnterEditMode);
            this.griStatResult.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.griStatResult_BeforeRowsDeleted);
            this.griStatResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.griStatResult_MouseDown);
            // 
            // dtDetailedJobStatistics
            // 
            this.dtDetailedJobStatistics.TableName = "DetailedJobStatistics";
            // 
            // grpStatFiltering
            // 

            resources.ApplyResources(this.grpStatFiltering, "grpStatFiltering");
            appearance3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.grpStatFiltering.Appearance = appearance3;
            this.grpStatFiltering.Controls.Add(this.btnSaveAsReport);
            this.grpStatFiltering.Name = "grpStatFiltering";
            this.grpStatFiltering.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            this.grpStatFiltering.SizeChanged += new System.EventHandler(this.grpStatFiltering_SizeChanged);
            // 
            // btnSaveAsReport
            // 
            resources.ApplyResources(this.btnSaveAsReport, "btnSaveAsReport");
            this.btnSaveAsReport.Name = "btnSaveAsReport";
            this.btnSaveAsReport.Click += new System.EventHandler(this.btnSaveAsReport_Click);
            // 
            // grpStatisticsSetting
            // 
            resources.ApplyResources(this.grpStatisticsSetting, "grpStatisticsSetting");
            this.grpStatisticsSetting.Controls.Add(this.txtStatName);
            this.grpStatisticsSetting.Controls.Add(this.lblStatName);
            this.grpStatisticsSetting.Controls.Add(this.grpStatFiltering);
            this.grpStatisticsSetting.Name = "grpStatisticsSetting";
            this.grpStatisticsSetting.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // txtStatName
            // 
            resources.ApplyResources(this.txtStatName, "txtStatName");
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "|FontData";
            this.txtStatName.Appearance = appearance5;
            this.txtStatName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtStatName.Name = "txtStatName";
            // 
            // lblStatName
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "|FontData";
            this.lblStatName.Appearance = appearance4;
            resources.ApplyResources(this.lblStatName, "lblStatName");
            this.lblStatName.Name = "lblStatName";
            // 
            // grpStatisticsResult
            // 
            resources.ApplyResources(this.grpStatisticsResult, "grpStatisticsResult");
            this.grpStatisticsResult.Controls.Add(this.griStatResult);
            this.grpStatisticsResult.Name = "grpStatisticsResult";
            this.grpStatisticsResult.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ctxGrid
            // 
            this.ctxGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiExecute,
            this.cmiSeparatorRefresh,
            this.cmiViewDetails,
            this.cmiViewChart,
            this.cmiSeparatorExport,
            this.cmiExport,
            this.cmiSeparatorVisibleProperty,
            this.cmiVisibleProperty});
            this.ctxGrid.Name = "ctxGrid";
            resources.ApplyResources(this.ctxGrid, "ctxGrid");
            // 
            // cmiExecute
            // 
            this.cmiExecute.Image = Properties.Resources.execute;
            this.cmiExecute.Name = "cmiExecute";
            resources.ApplyResources(this.cmiExecute, "cmiExecute");
            this.cmiExecute.Click += new System.EventHandler(this.cmiRefresh_Click);
            // 
            // cmiSeparatorRefresh
            // 
            this.cmiSeparatorRefresh.Name = "cmiSeparatorRefresh";
            resources.ApplyResources(this.cmiSeparatorRefresh, "cmiSeparatorRefresh");
            // 
            // cmiViewDetails
            // 
            this.cmiViewDetails.Image = Properties.Resources.view_details;
            this.cmiViewDetails.Name = "cmiViewDetails";
            resources.ApplyResources(this.cmiViewDetails, "cmiViewDetails");
            this.cmiViewDetails.Click += new System.EventHandler(this.cmiViewDetails_Click);
            // 
            // cmiViewChart
            // 
            this.cmiViewChart.Image = Properties.Resources.chart_bars;
            this.cmiViewChart.Name = "cmiViewChart";
            resources.ApplyResources(this.cmiViewChart, "cmiViewChart");
            this.cmiViewChart.Click += new System.EventHandler(this.cmiViewChart_Click);
            // 
            // cmiSeparatorExport
            // 
            this.cmiSeparatorExport.Name = "cmiSeparatorExport";
            resources.ApplyResources(this.cmiSeparatorExport, "cmiSeparatorExport");
            // 
            // cmiExport
            // 
            this.cmiExport.Image = Properties.Resources.export;
            this.cmiExport.Name = "cmiExport";
            resources.ApplyResources(this.cmiExport, "cmiExport");
            this.cmiExport.Click += new System.EventHandler(this.cmiExport_Click);
            // 
            // cmiSeparatorVisibleProperty
            // 
            this.cmiSeparatorVisibleProperty.Name = "cmiSeparatorVisibleProperty";
            resources.ApplyResources(this.cmiSeparatorVisibleProperty, "cmiSeparatorVisibleProperty");
            // 
            // cmiVisibleProperty
            // 
            this.cmiVisibleProperty.Image = Properties.Resources.visible_property;
            this.cmiVisibleProperty.Name = "cmiVisibleProperty";
            resources.ApplyResources(this.cmiVisibleProperty, "cmiVisibleProperty");
            this.cmiVisibleProperty.Click += new System.EventHandler(this.cmiVisibleProperty_Click);
            // 
            // sbDataBase
            // 
            this.sbDataBase.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.sbDataBase, "sbDataBase");
            this.sbDataBase.Name = "sbDataBase";
            ultraStatusPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraStatusPanel1.Key = "sbPanelStatus";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel1.Width = 562;
            ultraStatusPanel2.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraStatusPanel2.Key = "sbPanelServer";
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            resources.ApplyResources(ultraStatusPanel2, "ultraStatusPanel2");
            ultraStatusPanel2.Width = 37;
            this.sbDataBase.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2});
            this.sbDataBase.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
            // 
            // FrmBase_Fill_Panel
            // 
            this.FrmBase_Fill_Panel.Controls.Add(this.grpStatisticsResult);
            this.FrmBase_Fill_Panel.Controls.Add(this.grpStatisticsSetting);
            this.FrmBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.FrmBase_Fill_Panel, "FrmBase_Fill_Panel");
            this.FrmBase_Fill_Panel.Name = "FrmBase_Fill_Panel";
            // 
            // _FrmBase_Toolbars_Dock_Area_Left
            // 
            this._FrmBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FrmBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Left, "_FrmBase_Toolbars_Dock_Area_Left");
            this._FrmBase_Toolbars_Dock_Area_Left.Name = "_FrmBase_Toolbars_Dock_Area_Left";
            this._FrmBase_Toolbars_Dock_Area_Left.StyleLibraryName = "SEE_EM";
            this._FrmBase_Toolbars_Dock_Area_Left.StyleSetName = "SEE_MAIN_MENU";
            this._FrmBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.TM;
            // 
            // TM
            // 
            this.TM.DesignerFlags = 1;
            this.TM.DockWithinContainer = this;
            this.TM.DockWithinContainerBaseType = typeof(ValdeZa.SpeechExec.UICommon.Forms.FrmBase);
            this.TM.ShowFullMenusDelay = 500;
            this.TM.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            this.TM.StyleLibraryName = "SEE_EM";
            this.TM.StyleSetName = "SEE_MAIN_MENU";
            menuStatistics.DockedColumn = 0;
            menuStatistics.DockedRow = 0;
            menuStatistics.IsMainMenuBar = true;
            menuStatistics.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            miStatistics,
            miFilters,
            miAuthor,
            miTranscription,
            miOther,
            miDictations,
            miDictationMethods,
            miView,
            miHelp});
            menuStatistics.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            resources.ApplyResources(menuStatistics, "ultraToolbar1");
            tools.DockedColumn = 0;
            tools.DockedRow = 1;
            tools.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            miRefresh,
            miExport,
            miShowChart,
            miVisibleProps});
            resources.ApplyResources(tools, "ultraToolbar2");
            this.TM.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            menuStatistics,
            tools});
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            appearance16.Image = Properties.Resources.execute;
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
            buttonTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            appearance17.Image = Properties.Resources.export;
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            appearance18.Image = Properties.Resources.chart_bars;
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
            buttonTool3.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            appearance19.Image = Properties.Resources.visible_property;
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool4.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool2.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            miShowChart2.InstanceProps.IsFirstInGroup = true;
            miVisibleProps2.InstanceProps.IsFirstInGroup = true;
            miExit.InstanceProps.IsFirstInGroup = true;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            miRefresh2,
            miExport2,
            miShowChart2,
            miVisibleProps2,
            miConfiguration,
            miExit});
            popupMenuTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool4.SharedPropsInternal, "popupMenuTool4.SharedPropsInternal");
            popupMenuTool4.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool6.SharedPropsInternal, "popupMenuTool6.SharedPropsInternal");
            popupMenuTool6.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool8.SharedPropsInternal, "popupMenuTool8.SharedPropsInternal");
            popupMenuTool8.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool10.SharedPropsInternal, "popupMenuTool10.SharedPropsInternal");
            popupMenuTool10.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool12.SharedPropsInternal, "popupMenuTool12.SharedPropsInternal");
            popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            miJob});
            popupMenuTool12.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool14.SharedPropsInternal, "popupMenuTool14.SharedPropsInternal");
            popupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            miContents,
            miAbout});
            popupMenuTool14.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool10.SharedPropsInternal, "buttonTool10.SharedPropsInternal");
            buttonTool10.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
            buttonTool13.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
            buttonTool14.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool17.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
            buttonTool17.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            buttonTool18.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool16.SharedPropsInternal, "popupMenuTool16.SharedPropsInternal");
            popupMenuTool16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            miSavedReports,
            miTimeFormat});
            popupMenuTool16.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(miSavedReports2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
            miSavedReports2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(miTimeFormat2.SharedPropsInternal, "popupMenuTool18.SharedPropsInternal");
            miTimeFormat2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            miDefaultTimeFormat,
            miSpecialTimeFormat});
            miTimeFormat2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool4.SharedPropsInternal, "stateButtonTool4.SharedPropsInternal");
            stateButtonTool4.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool6.SharedPropsInternal, "stateButtonTool6.SharedPropsInternal");
            stateButtonTool6.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool19.SharedPropsInternal, "popupMenuTool19.SharedPropsInternal");
            popupMenuTool19.ForceApplyResources = "SharedPropsInternal";
            this.TM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            popupMenuTool2,
            popupMenuTool4,
            popupMenuTool6,
            popupMenuTool8,
            popupMenuTool10,
            popupMenuTool12,
            popupMenuTool14,
            buttonTool10,
            buttonTool13,
            buttonTool14,
            buttonTool17,
            buttonTool18,
            popupMenuTool16,
            miSavedReports2,
            miTimeFormat2,
            stateButtonTool4,
            stateButtonTool6,
            popupMenuTool19});
            this.TM.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TM_ToolClick);
            // 
            // _FrmBase_Toolbars_Dock_Area_Right
            // 
            this._FrmBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FrmBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Right, "_FrmBase_Toolbars_Dock_Area_Right");
            this._FrmBase_Toolbars_Dock_Area_Right.Name = "_FrmBase_Toolbars_Dock_Area_Right";
            this._FrmBase_Toolbars_Dock_Area_Right.StyleLibraryName = "SEE_EM";
            this._FrmBase_Toolbars_Dock_Area_Right.StyleSetName = "SEE_MAIN_MENU";
            this._FrmBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Top
            // 
            this._FrmBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FrmBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Top, "_FrmBase_Toolbars_Dock_Area_Top");
            this._FrmBase_Toolbars_Dock_Area_Top.Name = "_FrmBase_Toolbars_Dock_Area_Top";
            this._FrmBase_Toolbars_Dock_Area_Top.StyleLibraryName = "SEE_EM";
            this._FrmBase_Toolbars_Dock_Area_Top.StyleSetName = "SEE_MAIN_MENU";
            this._FrmBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Bottom
            // 
            this._FrmBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FrmBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Bottom, "_FrmBase_Toolbars_Dock_Area_Bottom");
            this._FrmBase_Toolbars_Dock_Area_Bottom.Name = "_FrmBase_Toolbars_Dock_Area_Bottom";
            this._FrmBase_Toolbars_Dock_Area_Bottom.StyleLibraryName = "SEE_EM";
            this._FrmBase_Toolbars_Dock_Area_Bottom.StyleSetName = "SEE_MAIN_MENU";
            this._FrmBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TM;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockableControlPane1.Control = this.panSavedReports;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(563, -53, 200, 100);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(198, 433);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.SinglePane;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.dockManager.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2003;
            this.dockManager.BeforeDockChange += new Infragistics.Win.UltraWinDock.BeforeDockChangeEventHandler(this.dockManager_BeforeDockChange);
            this.dockManager.PaneDisplayed += new Infragistics.Win.UltraWinDock.PaneDisplayedEventHandler(this.dockManager_PaneDisplayed);
            this.dockManager.PaneHidden += new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(this.dockManager_PaneHidden);
            // 
            // _FrmBaseUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._FrmBaseUnpinnedTabAreaLeft, "_FrmBaseUnpinnedTabAreaLeft");
            this._FrmBaseUnpinnedTabAreaLeft.Name = "_FrmBaseUnpinnedTabAreaLeft";
            this._FrmBaseUnpinnedTabAreaLeft.Owner = this.dockManager;
            // 
            // _FrmBaseUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._FrmBaseUnpinnedTabAreaRight, "_FrmBaseUnpinnedTabAreaRight");
            this._FrmBaseUnpinnedTabAreaRight.Name = "_FrmBaseUnpinnedTabAreaRight";
            this._FrmBaseUnpinnedTabAreaRight.Owner = this.dockManager;
            // 
            // _FrmBaseUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._FrmBaseUnpinnedTabAreaTop, "_FrmBaseUnpinnedTabAreaTop");
            this._FrmBaseUnpinnedTabAreaTop.Name = "_FrmBaseUnpinnedTabAreaTop";
            this._FrmBaseUnpinnedTabAreaTop.Owner = this.dockManager;
            // 
            // _FrmBaseUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._FrmBaseUnpinnedTabAreaBottom, "_FrmBaseUnpinnedTabAreaBottom");
            this._FrmBaseUnpinnedTabAreaBottom.Name = "_FrmBaseUnpinnedTabAreaBottom";
            this._FrmBaseUnpinnedTabAreaBottom.Owner = this.dockManager;
            // 
            // _FrmBaseAutoHideControl
            // 
            resources.ApplyResources(this._FrmBaseAutoHideControl, "_FrmBaseAutoHideControl");
            this._FrmBaseAutoHideControl.Name = "_FrmBaseAutoHideControl";
            this._FrmBaseAutoHideControl.Owner = this.dockManager;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.panSavedReports);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            // 
            // ctxMenuSavedReports
            // 
            this.ctxMenuSavedReports.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenSavedReport,
            this.menuOpenAndRunSavedReport,
            this.menuRenameSavedReport,
            this.menuDeleteSavedReport,
            this.menuSavedReportSeparator,
            this.menuRefreshSavedReports});
            this.ctxMenuSavedReports.Name = "ctxMenuSavedReports";
            resources.ApplyResources(this.ctxMenuSavedReports, "ctxMenuSavedReports");
            this.ctxMenuSavedReports.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ctxMenuSavedReports_ItemClicked);
            // 
            // menuOpenSavedReport
            // 
            this.menuOpenSavedReport.Name = "menuOpenSavedReport";
            resources.ApplyResources(this.menuOpenSavedReport, "menuOpenSavedReport");
            // 
            // menuOpenAndRunSavedReport
            // 
            this.menuOpenAndRunSavedReport.Name = "menuOpenAndRunSavedReport";
            resources.ApplyResources(this.menuOpenAndRunSavedReport, "menuOpenAndRunSavedReport");
            // 
            // menuRenameSavedReport
            // 
            this.menuRenameSavedReport.Name = "menuRenameSavedReport";
            resources.ApplyResources(this.menuRenameSavedReport, "menuRenameSavedReport");
            // 
            // menuDeleteSavedReport
            // 
            this.menuDeleteSavedReport.Name = "menuDeleteSavedReport";
            resources.ApplyResources(this.menuDeleteSavedReport, "menuDeleteSavedReport");
            // 
            // menuSavedReportSeparator
            // 
            this.menuSavedReportSeparator.Name = "menuSavedReportSeparator";
            resources.ApplyResources(this.menuSavedReportSeparator, "menuSavedReportSeparator");
            // 
            // menuRefreshSavedReports
            // 
            this.menuRefreshSavedReports.Name = "menuRefreshSavedReports";
            resources.ApplyResources(this.menuRefreshSavedReports, "menuRefreshSavedReports");
            // 
            // StatisticsFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._FrmBaseAutoHideControl);
            this.Controls.Add(this.FrmBase_Fill_Panel);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._FrmBaseUnpinnedTabAreaTop);
            this.Controls.Add(this._FrmBaseUnpinnedTabAreaBottom);
            this.Controls.Add(this._FrmBaseUnpinnedTabAreaLeft);
            this.Controls.Add(this._FrmBaseUnpinnedTabAreaRight);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.sbDataBase);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "StatisticsFrm";
            this.ShowInTaskbar = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Closed += new System.EventHandler(this.StatisticsFrm_Closed);
            this.Load += new System.EventHandler(this.StatisticsFrm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StatisticsFrm_KeyDown);
            this.Resize += new System.EventHandler(this.StatisticsFrm_Resize);
            this.panSavedReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSavedReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceSavedReportProperties)).EndInit();
            this.panSavedReportDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSavedReportProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griStatResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDetailedJobStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStatFiltering)).EndInit();
            this.grpStatFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpStatisticsSetting)).EndInit();
            this.grpStatisticsSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpStatisticsResult)).EndInit();
            this.grpStatisticsResult.ResumeLayout(false);
            this.ctxGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbDataBase)).EndInit();
            this.FrmBase_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.ctxMenuSavedReports.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

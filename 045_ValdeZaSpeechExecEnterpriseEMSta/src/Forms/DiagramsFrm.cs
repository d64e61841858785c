/*
 * Shows a Crystal Reports chart from a DiagramManager in a form with a locked toolbar for export,
 * print, switching between column and pie charts, and zooming. The constructor builds the
 * controls, fixes the toolbar layout, sets the zoom menu captions, loads the manager's report into
 * the viewer and starts at whole-page zoom. TM_ToolClick routes toolbar clicks by tool key. Every
 * zoom change made through the toolbar goes through Zoom, which keeps _ZoomFactor and the status
 * bar text in step with the viewer. When the form closes, the manager's current chart type is
 * written to the shared configuration and saved.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Diagrams.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using CrystalDecisions.CrystalReports.Engine;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Enums;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using CrystalDecisions.Windows.Forms;

#endregion Using Directives

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    /// <summary>
    /// Summary description for DiagramsFrm.
    /// </summary>
    public class DiagramsFrm : FrmBase
    {
        //####################################################################################################
        #region Private Fields
        //################################################################################################
        private const int PageWidth = 1;
        /// <summary>
        /// PageWidth and WholePage are passed to the viewer's Zoom in place of a percentage and act
        /// as named modes. SetStatusBar and the miZoom step treat them apart from real percentages.
        /// </summary>
        private const int WholePage = 2;
        /// <summary>
        /// Supplies the viewer's report and holds the chart type. It is set once in the constructor
        /// and read again on every chart switch and on closing.
        /// </summary>
        private DiagramManager m_diagramManager;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Last zoom value applied, either a mode constant or a percentage. The viewer's ViewZoom
        /// event also updates it, so the miZoom step starts from the zoom the user set by hand.
        /// </summary>
        private int _ZoomFactor = WholePage;
        private CrystalReportViewer crwChart;
        private UltraStatusBar staChart;
        private UltraToolbarsManager TM;
        private Panel FrmBase_Fill_Panel;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Bottom;
        #endregion

        //####################################################################################################
        #region Public Properties
        //####################################################################################################

        #endregion

        //####################################################################################################
        #region Constructor/Desctructor
        //####################################################################################################

        /// -------------------------------------------------------------------
        public DiagramsFrm(DiagramManager manager)
        {
            Trace.LogEnter(nameof(DiagramsFrm), nameof(DiagramsFrm));

            try
            {
                // InitializeComponent must run first because InitMenu and InitZoomMenu use TM,
                // which it creates.
                InitializeComponent();
                InitMenu();

                // The wait cursor covers report loading, and the finally block resets it even when
                // loading fails.
                Cursor = Cursors.WaitCursor;

                InitZoomMenu();

                m_diagramManager = manager;
                // The manager builds the report for its current Type. The source is set before
                // Zoom so the zoom applies to this report.
                crwChart.ReportSource = manager.GetReport();
                // Makes the viewer's own texts follow the thread's UI culture.
                crwChart.SetProductLocale(System.Threading.Thread.CurrentThread.CurrentUICulture.LCID);

                Zoom(WholePage);

                UseF1Help = false;

                MaximizeBox = true;

                //wird aufgerufen wenn per Hand im Bericht gezoomt wird
                crwChart.ViewZoom += (s, e) => _ZoomFactor = e.NewZoomFactor;
            }
            catch (Exception ex)
            {
                // A failure is shown and logged but not rethrown, so the form is still created,
                // possibly without a report.
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fixes the toolbar in place: no floating, no hiding, no quick-customize button and no
        /// moving. The handler below cancels the toolbar list dropdown.
        /// </summary>
        private void InitMenu()
        {
            TM.ToolbarSettings.AllowFloating = DefaultableBoolean.False;
            TM.LockToolbars = true;
            TM.ShowQuickCustomizeButton = false;
            TM.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
            TM.BeforeToolbarListDropdown += TM_BeforeToolbarListDropdown;
        }

        private void TM_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
        {
            // Cancelling suppresses the list that would let the user show or hide toolbars.
            e.Cancel = true;
        }

        private void DiagramsFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Trace.LogEnter(nameof(DiagramsFrm), nameof(DiagramsFrm_FormClosing));
                // Stores the chart type last chosen in the configuration singleton, and SaveConfig
                // then writes it out.
                ConfigurationManager.Instance.ChartType = m_diagramManager.Type;

                ConfigurationManager.Instance.SaveConfig();
            }
            catch (Exception ex)
            {
                // Errors are reported but e.Cancel is left unset, so the form still closes.
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        //####################################################################################################
        #region Methoden
        //####################################################################################################
        /// -------------------------------------------------------------------
        /// <summary>
        /// prozentuale Zoom
        /// </summary>
        private void Zoom(int prozent)
        {
            Trace.LogEnter(nameof(DiagramsFrm), nameof(Zoom));

            // The viewer is zoomed first, then the field and the status bar record the same value.
            crwChart.Zoom(prozent);
            _ZoomFactor = prozent;
            SetStatusBar(prozent);
        }

        /// -------------------------------------------------------------------
        /// <summary>
        /// Statusbar einsetzen
        /// </summary>
        private void SetStatusBar(int prozent)
        {
            Trace.LogEnter(nameof(DiagramsFrm), nameof(SetStatusBar));

            string ZoomFactor = EMStatisticsStrings.ZOOM_FACTOR;
            // Panel 0 is the single status panel added in InitializeComponent.
            UltraStatusPanel panel = staChart.Panels[0];
            switch (prozent)
            {
                case PageWidth:
                    panel.Text = ZoomFactor + " " + EMStatisticsStrings.PAGE_WIDTH;
                    break;

                case WholePage:
                    panel.Text = ZoomFactor + " " + EMStatisticsStrings.WHOLE_PAGE;
                    break;

                // Any other value is a percentage. For example, 150 gives the ZOOM_FACTOR text
                // followed by " 150%".
                default:
                    panel.Text = ZoomFactor + " " + prozent.ToString() + "%";
                    break;
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        /// im ContextMenu die Texte übersetzen
        /// </summary>
        private void InitZoomMenu()
        {
            Trace.LogEnter(nameof(DiagramsFrm), nameof(InitZoomMenu));

            try
            {
                // Tools are looked up by key in TM.Tools. The two page modes get localized
                // captions, while the percentage entries get fixed text.
                TM.Tools["miZoom_PageWidth"].SharedProps.Caption = EMStatisticsStrings.PAGE_WIDTH;
                TM.Tools["miZoom_WholePage"].SharedProps.Caption = EMStatisticsStrings.WHOLE_PAGE;
                TM.Tools["miZoom_400"].SharedProps.Caption = "400 %";
                TM.Tools["miZoom_300"].SharedProps.Caption = "300 %";
                TM.Tools["miZoom_150"].SharedProps.Caption = "150 %";
                TM.Tools["miZoom_100"].SharedProps.Caption = "100 %";
                TM.Tools["miZoom_75"].SharedProps.Caption = "75 %";
                TM.Tools["miZoom_50"].SharedProps.Caption = "50 %";
                TM.Tools["miZoom_25"].SharedProps.Caption = "25 %";
            }
            catch (Exception ex)
            {
                // The exception is only logged, so captions after the failing lookup keep their
                // designer values.
                Trace.LogError(ex);
            }
        }

        #endregion

        private void TM_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Dispatches on the tool key, and keys not listed here do nothing.
            switch (e.Tool.Key)
            {
                case "miExport":
                    crwChart.ExportReport();
                    break;

                case "miPrint":
                    crwChart.PrintReport();
                    break;

                #region Chart Type
                case "miColumnDiagram":
                    try
                    {
                        Trace.LogEnter(nameof(DiagramsFrm), "btnColumnDiagram_Click");

                        // Changing Type alone does not change the view. The report is rebuilt
                        // through GetReport, reassigned, reset to whole page and refreshed.
                        m_diagramManager.Type = ChartType.COLUMN;

                        crwChart.ReportSource = m_diagramManager.GetReport();

                        Zoom(WholePage);

                        crwChart.Refresh();
                    }
                    catch (Exception ex)
                    {
                        ErrorHelper.ShowAndLogErrorMessage(this, ex);
                    }

                    break;

                case "miPieDiagram":
                    try
                    {
                        // Same sequence as the column chart, with the pie type.
                        m_diagramManager.Type = ChartType.PIE;

                        crwChart.ReportSource = m_diagramManager.GetReport();

                        Zoom(WholePage);

                        crwChart.Refresh();
                    }
                    catch (Exception ex)
                    {
                        ErrorHelper.ShowAndLogErrorMessage(this, ex);
                    }

                    break;

                #endregion

                #region Zoom
                case "miZoom":
                    // Steps the zoom: from a page mode it jumps to 100 percent, otherwise it adds
                    // 10. For example, 75 becomes 85 and 400 becomes 410, and the code sets no
                    // upper limit.
                    Zoom(_ZoomFactor == PageWidth || _ZoomFactor == WholePage ? 100 : _ZoomFactor + 10);
                    break;

                case "miZoom_PageWidth":
                    Zoom(PageWidth);
                    break;

                case "miZoom_WholePage":
                    Zoom(WholePage);
                    break;

                case "miZoom_400":
                    Zoom(400);
                    break;

                case "miZoom_300":
                    Zoom(300);
                    break;

                case "miZoom_150":
                    Zoom(150);
                    break;

                case "miZoom_100":
                    Zoom(100);
                    break;

                case "miZoom_75":
                    Zoom(75);
                    break;

                case "miZoom_50":
                    Zoom(50);
                    break;

                case "miZoom_25":
                    Zoom(25);
                    break;

                    #endregion
            }
        }

        #endregion

        #region Designer Generated Code

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components such as TM, and they are disposed only
            // on an explicit Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagramsFrm));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miPrint");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miZoom");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miColumnDiagram");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miPieDiagram");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miExport");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miPrint");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miColumnDiagram");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miPieDiagram");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("miZoom");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_PageWidth");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_WholePage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_400");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_300");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_150");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_100");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_75");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_50");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_25");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_PageWidth");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_WholePage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_400");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_300");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_150");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_100");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_75");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_50");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("miZoom_25");
            this.crwChart = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.staChart = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.FrmBase_Fill_Panel = new System.Windows.Forms.Panel();
            this._FrmBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.TM = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FrmBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.staChart)).BeginInit();
            this.FrmBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TM)).BeginInit();
            this.SuspendLayout();
            // 
            // crwChart
            // 
            this.crwChart.ActiveViewIndex = -1;
            resources.ApplyResources(this.crwChart, "crwChart");
            this.crwChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crwChart.Cursor = System.Windows.Forms.Cursors.Default;
            this.crwChart.DisplayStatusBar = false;
            this.crwChart.EnableRefresh = false;
            this.crwChart.Name = "crwChart";
            this.crwChart.SelectionFormula = "";
            this.crwChart.ViewTimeSelectionFormula = "";
            // 
            // staChart
            // 
            resources.ApplyResources(this.staChart, "staChart");
            this.staChart.Name = "staChart";
            ultraStatusPanel1.Width = 500;
            this.staChart.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1});
            this.staChart.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
            // 
            // FrmBase_Fill_Panel
            // 
            this.FrmBase_Fill_Panel.Controls.Add(this.crwChart);
            this.FrmBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.FrmBase_Fill_Panel, "FrmBase_Fill_Panel");
            this.FrmBase_Fill_Panel.Name = "FrmBase_Fill_Panel";
            // 
            // _FrmBase_Toolbars_Dock_Area_Left
            // 
            this._FrmBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._FrmBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FrmBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Left, "_FrmBase_Toolbars_Dock_Area_Left");
            this._FrmBase_Toolbars_Dock_Area_Left.Name = "_FrmBase_Toolbars_Dock_Area_Left";
            this._FrmBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.TM;
            // 
            // TM
            // 
            this.TM.DesignerFlags = 1;
            this.TM.DockWithinContainer = this;
            this.TM.DockWithinContainerBaseType = typeof(ValdeZa.SpeechExec.UICommon.Forms.FrmBase);
            this.TM.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingSize = new System.Drawing.Size(105, 66);
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            popupMenuTool1,
            buttonTool5,
            buttonTool6});
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.TM.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = global::ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources.export;
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            appearance2.Image = global::ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources.print;
            buttonTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            appearance3.Image = global::ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources.chart_bars;
            buttonTool24.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            appearance4.Image = global::ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources.chart_pie;
            buttonTool25.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            popupMenuTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance5.Image = global::ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources.zoom;
            popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29,
            buttonTool30,
            buttonTool31,
            buttonTool32,
            buttonTool33,
            buttonTool34});
            resources.ApplyResources(buttonTool35.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
            buttonTool35.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool36.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            buttonTool36.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool37.SharedPropsInternal, "buttonTool21.SharedPropsInternal");
            buttonTool37.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool38.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
            buttonTool38.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool39.SharedPropsInternal, "buttonTool23.SharedPropsInternal");
            buttonTool39.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool40.SharedPropsInternal, "buttonTool24.SharedPropsInternal");
            buttonTool40.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool41.SharedPropsInternal, "buttonTool25.SharedPropsInternal");
            buttonTool41.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool42.SharedPropsInternal, "buttonTool26.SharedPropsInternal");
            buttonTool42.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool43.SharedPropsInternal, "buttonTool27.SharedPropsInternal");
            buttonTool43.ForceApplyResources = "SharedPropsInternal";
            this.TM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool8,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            popupMenuTool2,
            buttonTool35,
            buttonTool36,
            buttonTool37,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            buttonTool41,
            buttonTool42,
            buttonTool43});
            this.TM.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TM_ToolClick);
            // 
            // _FrmBase_Toolbars_Dock_Area_Right
            // 
            this._FrmBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._FrmBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FrmBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Right, "_FrmBase_Toolbars_Dock_Area_Right");
            this._FrmBase_Toolbars_Dock_Area_Right.Name = "_FrmBase_Toolbars_Dock_Area_Right";
            this._FrmBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Top
            // 
            this._FrmBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._FrmBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FrmBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Top, "_FrmBase_Toolbars_Dock_Area_Top");
            this._FrmBase_Toolbars_Dock_Area_Top.Name = "_FrmBase_Toolbars_Dock_Area_Top";
            this._FrmBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Bottom
            // 
            this._FrmBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._FrmBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FrmBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Bottom, "_FrmBase_Toolbars_Dock_Area_Bottom");
            this._FrmBase_Toolbars_Dock_Area_Bottom.Name = "_FrmBase_Toolbars_Dock_Area_Bottom";
            this._FrmBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TM;
            // 
            // DiagramsFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FrmBase_Fill_Panel);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.staChart);
            this.Name = "DiagramsFrm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DiagramsFrm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.staChart)).EndInit();
            this.FrmBase_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TM)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}

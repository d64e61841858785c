/*
 * Runs the statistics window: it sets up the grids and dock panes, then connects to the statistics
 * server and loads saved reports on a BackgroundWorker while a modal progress window blocks the
 * calling method. When the worker finishes, the UI thread builds the statistics menu, fills the
 * saved-report list and restores the dock layout. Running a statistic follows the same pattern:
 * the worker copies the filters into the selected statistic and asks the server for a DataTable,
 * and the completion handler binds it to the result grid and enables export and chart. While rows
 * are initialized, float time values and dictation subtype codes get display text through
 * per-column value lists. Shared state lives in the StatisticsFrmManager.I and
 * StatisticsServerManager.I singletons and in the fields _isConnected and m_frmProgress.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;

using System.ComponentModel;
using System.Collections.Generic;

using System.Runtime.Remoting;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Common;

using Common = ValdeZa.SpeechExec.Common;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;

using ValdeZa.SpeechExec.Enterprise.EMCommon;
using ValdeZa.SpeechExec.UICommon.Forms;

using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Exceptions;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using PropertyItem = Infragistics.Win.UltraWinDataSource.PropertyItem;
using FileDialog = System.Windows.Forms.FileDialog;
using DockResources = Infragistics.Win.UltraWinDock.Resources;
using Exceptions = ValdeZa.SpeechExec.Enterprise.EMStatistics.Exceptions;
using System.Linq;
using System.Xml.Linq;
using Infragistics.Win.UltraWinToolbars.SpecialToolSupport;
using SpeechExec.Analytics;
using Infragistics.Win.UltraWinGrid.Summaries;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    public partial class StatisticsFrm : FrmBase
    {
        #region Members
        /// <summary>
        /// Holds the worker most recently created by InitializeStatistics; each call replaces it
        /// with a new instance.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_worker;

        DateTime m_storedBeginPeriod = DateTime.MinValue;
        DateTime m_storedEndPeriod = DateTime.MinValue;

        private SaveFileDialog m_saveFileDialog;

        /// <summary>
        /// Admin name from the constructor, passed to RefreshSavedReports on the worker thread to
        /// load that admin's saved reports.
        /// </summary>
        private string _adminName = null;
        /// <summary>
        /// Progress window created and shown modally by InitializeStatistics; the completion
        /// handlers call AbortProgress on every path.
        /// </summary>
        ProgressWindowFrm m_frmProgress = null;
        /// <summary>
        /// Becomes true only after the initialization worker completes without error, and is never
        /// reset in this code.
        /// </summary>
        private bool _isConnected = false;

        private string m_dockableLayoutXmlFilePath = "";

        private Dictionary<System.Windows.Forms.Control, System.Windows.Forms.Control> dateFilterControlsWithLabel = new Dictionary<System.Windows.Forms.Control, System.Windows.Forms.Control>();

        private System.ComponentModel.IContainer components;
        private ExecUltraGrid griStatResult;
        private Infragistics.Win.Misc.UltraGroupBox grpStatFiltering;
        private Infragistics.Win.Misc.UltraGroupBox grpStatisticsSetting;
        private Infragistics.Win.Misc.UltraGroupBox grpStatisticsResult;
        private System.Data.DataTable dtDetailedJobStatistics;
        private System.Windows.Forms.ToolTip mainToolTip;
        private System.Windows.Forms.ContextMenuStrip ctxGrid;
        private System.Windows.Forms.ToolStripMenuItem cmiViewDetails;
        private System.Windows.Forms.ToolStripMenuItem cmiExecute;
        private System.Windows.Forms.ToolStripMenuItem cmiViewChart;
        private System.Windows.Forms.ToolStripMenuItem cmiExport;
        private System.Windows.Forms.ToolStripMenuItem cmiVisibleProperty;
        private System.Windows.Forms.ToolStripSeparator cmiSeparatorRefresh;
        private System.Windows.Forms.ToolStripSeparator cmiSeparatorExport;
        private System.Windows.Forms.ToolStripSeparator cmiSeparatorVisibleProperty;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbDataBase;
        private Infragistics.Win.Misc.UltraLabel lblStatName;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TM;
        private System.Windows.Forms.Panel FrmBase_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraLabel txtStatName;
        private Infragistics.Win.UltraWinDock.AutoHideControl _FrmBaseAutoHideControl;
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _FrmBaseUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _FrmBaseUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _FrmBaseUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _FrmBaseUnpinnedTabAreaLeft;
        private System.Windows.Forms.Panel panSavedReports;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private ExecUltraGrid gridSavedReportProperties;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource dataSourceSavedReportProperties;
        private Infragistics.Win.Misc.UltraButton btnSaveAsReport;
        private System.Windows.Forms.ContextMenuStrip ctxMenuSavedReports;
        private System.Windows.Forms.ToolStripMenuItem menuOpenSavedReport;
        private System.Windows.Forms.ToolStripMenuItem menuOpenAndRunSavedReport;
        private System.Windows.Forms.ToolStripMenuItem menuRenameSavedReport;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteSavedReport;
        private System.Windows.Forms.ToolStripSeparator menuSavedReportSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuRefreshSavedReports;
        private Infragistics.Win.Misc.UltraLabel lblSavedReportDetails;
        private System.Windows.Forms.Panel panSavedReportDetails;
        private ExecUltraGrid gridSavedReports;
        private System.Windows.Forms.Label lblDetailsborder;

        #endregion

        #region Members

        /// <summary>
        /// Keys of the top-level popup menus whose child buttons ClearMenu detaches and removes
        /// from the toolbar manager.
        /// </summary>
        readonly string[] _topLevelMenuIDs = { "miAuthor",
            "miTranscription",
            "miOther",
            "miDictations",
            "miDictationMethods"
        };

        #endregion

        #region Constructor and Initialization
        public StatisticsFrm(string adminName)
        {
            Trace.LogEnter("StatisticsFrm", "StatisticsFrm");

            InitializeComponent();
            HelpWrapperObject = Help.I;

            this.ShowInTaskbar = false;
            _adminName = adminName;

            // With allowAllUp false, the two time-format state buttons act as a radio group:
            // checking one unchecks the other, and the checked one cannot be unchecked directly.
            // applyTimeValueColumnsValueList reads miSpecialTimeFormat to choose the separator.
            TM.OptionSets.Add(false, "TimeFormats");
            ((StateButtonTool)TM.Tools["miDefaultTimeFormat"]).OptionSet = TM.OptionSets["TimeFormats"];
            ((StateButtonTool)TM.Tools["miSpecialTimeFormat"]).OptionSet = TM.OptionSets["TimeFormats"];
        }

        /// <summary>
        /// Order matters here: the grid templates are copied before their overrides are set, and
        /// StatisticsFrmManager is created before InitializeStatistics, whose completion and row
        /// handlers read StatisticsFrmManager.I. Any exception is shown to the user and swallowed,
        /// not rethrown.
        /// </summary>
        internal void Initialize()
        {
            try
            {
                Trace.LogEnter("StatisticsFrm", "Initialize");

                InitializeDockPanes();
                TemplateFormWrapper.I.CopyGridTemplateWithDenyingRowDelete(gridSavedReports);
                // Set after the template copy so that this value, not the template's, is the one
                // that takes effect.
                gridSavedReports.DisplayLayout.Bands[0].ColHeadersVisible = false;

                TemplateFormWrapper.I.CopyGridTemplateWithDenyingRowDelete(gridSavedReportProperties);
                gridSavedReportProperties.DisplayLayout.Bands[0].ColHeadersVisible = false;
                // With row, cell and column selection all disabled, the properties grid is
                // display-only.
                gridSavedReportProperties.DisplayLayout.Override.SelectTypeRow = SelectType.None;
                gridSavedReportProperties.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                gridSavedReportProperties.DisplayLayout.Override.SelectTypeCol = SelectType.None;

                TemplateFormWrapper.I.InitLinkButtonAppearance(btnSaveAsReport);

                StatisticsFrmManager.Create();

                SetLanguage();

                // Telemetry is initialized before the worker starts, so
                // TrackTelemetryEventIfActive on the worker thread sees the current
                // SEETelemetry.IsActive state.
                InitializeTelemetry();
                InitializeStatistics();

                // The pin and unpin tooltips both use the same auto-hide string.
                DockResources.Customizer.SetCustomizedString("PaneButtonToolTipPin",
                    EMStatisticsStrings.DOCK_PANEL_BUTTON_TOOLTIP_AUTO_HIDE);
                DockResources.Customizer.SetCustomizedString("PaneButtonToolTipUnpin",
                    EMStatisticsStrings.DOCK_PANEL_BUTTON_TOOLTIP_AUTO_HIDE);
                DockResources.Customizer.SetCustomizedString("PaneButtonToolTipClose",
                    EMStatisticsStrings.DOCK_PANEL_BUTTON_TOOLTIP_CLOSE);
                DockResources.Customizer.SetCustomizedString("ContextMenuAutoHide",
                    EMStatisticsStrings.DOCK_PANEL_CONTEXT_MENU_AUTO_HIDE);
                DockResources.Customizer.SetCustomizedString("ContextMenuFloating",
                    EMStatisticsStrings.DOCK_PANEL_CONTEXT_MENU_FLOATING);
                DockResources.Customizer.SetCustomizedString("ContextMenuHide",
                    EMStatisticsStrings.DOCK_PANEL_CONTEXT_MENU_HIDE);
            }
            catch (Exception e)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, e);
            }
        }

        /// <summary>
        /// Empties the statistics toolbar and every top-level popup menu, then removes those
        /// popups' child buttons from TM.Tools itself, so the same tool keys can be registered
        /// again when the menu is rebuilt. The children are collected into a list before each popup
        /// is cleared, because after Clear the popup no longer lists them. A child that is not a
        /// ButtonTool makes the foreach cast throw, which lands in the catch.
        /// </summary>
        internal void ClearMenu()
        {
            Trace.LogEnter("StatisticsFrm", "ClearMenu");
            try
            {
                TM.Toolbars["menuStatistics"].Tools.Clear();

                var tools = new List<ButtonTool>();

                foreach (var id in _topLevelMenuIDs)
                {
                    var tool = (PopupMenuTool)TM.Tools[id];
                    foreach (ButtonTool t in tool.Tools)
                    {
                        tools.Add(t);
                    }
                    tool.Tools.Clear();
                }

                foreach (var t in tools)
                {
                    TM.Tools.Remove(t);
                }
            }
            catch (Exception e)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, e);
            }
        }

        /// <summary>
        /// RunWorkerAsync starts before the progress window is created, yet this is ordered
        /// correctly. The worker was created on the UI thread, so its completion handler is posted
        /// to that thread and cannot run until ShowDialog starts pumping messages. By then
        /// m_frmProgress is already assigned. ShowDialog blocks this method until the progress
        /// window closes, and only then is the status bar cleared.
        /// </summary>
        internal void InitializeStatistics()
        {
            Trace.LogEnter("StatisticsFrm", "InitializeStatistics");
            try
            {
                SetStatusBar(EMStatisticsStrings.PROGRESS_INITIALIZE_STATISTICS);

                m_worker = new BackgroundWorker();
                m_worker.WorkerReportsProgress = false;
                m_worker.WorkerSupportsCancellation = false;
                m_worker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoInit);
                m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunInitCompleted);
                m_worker.RunWorkerAsync();
                // The form is shown first so that it can be the owner the progress dialog centers
                // on.
                if (!Visible)
                {
                    Show();
                }
                m_frmProgress = new ProgressWindowFrm();
                m_frmProgress.SetProgressLabel(EMStatisticsStrings.PROGRESS_INITIALIZE_STATISTICS);
                // The range 0–100 is fixed, and no progress is ever reported because
                // WorkerReportsProgress is false.
                m_frmProgress.Begin(0, 100);
                m_frmProgress.StartPosition = FormStartPosition.CenterParent;
                m_frmProgress.ShowDialog(this);
                SetStatusBar("");
            }
            catch (Exception e)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, e);
            }
        }
        private void InitializeTelemetry()
        {
            Trace.LogEnter("StatisticsFrm", "InitializeTelemetry");
            try
            {
                Trace.Log("Initializing application analytics");
                // A telemetry failure is only logged, so it never stops the window from opening.
                SEETelemetry.Initialize(TelemetryClientApp.EM_ST, 1);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread. It sets the UI culture so that resource lookups on this
        /// thread match the application's language, then connects and loads saved reports. An
        /// exception is rethrown and surfaces as e.Error in BackgroundWorker_RunInitCompleted. The
        /// telemetry event is tracked only when both server calls succeed, because the rethrow
        /// skips it.
        /// </summary>
        private void BackgroundWorker_DoInit(object sender, DoWorkEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "BackgroundWorker_DoInit");

            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = ValdeZa.SpeechExec.Common.Resources.CultureInfoManager.CurrentSpeechExecCultureInfo;
                StatisticsServerManager.I.Initialize();
                StatisticsServerManager.I.RefreshSavedReports(_adminName, false);
            }
            catch
            {
                e.Result = false;
                throw;
            }

            TrackTelemetryEventIfActive();
        }

        private static void TrackTelemetryEventIfActive()
        {
            Trace.LogEnterC("", "", "TrackTelemetryEventIfActive");

            try
            {
                if (SEETelemetry.IsActive)
                {
                    SEETelemetry.TrackEvent(SEETelemetryConstants.SEETelemetryEvent_StatisticsStarted);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the statistics menu before checking e.Error, so the menu exists even when
        /// initialization failed. On error, controls are disabled and the error is shown.
        /// AbortProgress runs in both the catch and the finally, so it is reached on every path.
        /// </summary>
        private void BackgroundWorker_RunInitCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "BackgroundWorker_RunInitCompleted");
            try
            {
                InitializeStatisticsMenu();

                if (e.Error != null)
                    throw e.Error;
                _isConnected = true;

                UpdateSavedReportList();

                // The dock layout is restored only when the server returned a saved-report
                // collection; a null collection leaves the designer layout in place.
                if (StatisticsServerManager.I.SavedReports != null)
                {
                    LoadDockLayout();
                }
            }
            catch (Exception ex)
            {
                DisableControls();
                AbortProgress();
                ShowError(ex);
            }
            finally
            {
                AbortProgress();
            }
        }
        #endregion
        #region BackgroundWorker Handling for StatisticsPlaylist in Run and VBF
        /// <summary>
        /// Copies the current filters into the selected statistic on the worker thread, then runs
        /// it on the server. A RemotingException is returned as the result instead of thrown, so
        /// the completion handler can wrap it in GetStatisticsFailedException. Any other exception
        /// propagates as e.Error.
        /// </summary>
        private void BackgroundWorker_DoRunStatistics(object sender, DoWorkEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "BackgroundWorker_DoRunStatistics");
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = ValdeZa.SpeechExec.Common.Resources.CultureInfoManager.CurrentSpeechExecCultureInfo;

                StatisticsFrmManager.I.SelectedStatistics.Filters = StatisticsFrmManager.I.Filters;
                e.Result = StatisticsServerManager.I.RunStatistics(StatisticsFrmManager.I.SelectedStatistics);
            }
            catch (RemotingException rx)
            {
                e.Result = rx;
            }
        }
        /// <summary>
        /// A null result leaves the grid bound to its previous data and only rebuilds the menu. A
        /// DataTable replaces the binding. In both cases, export and chart are enabled based on the
        /// rows the grid now holds.
        /// </summary>
        private void BackgroundWorker_RunStatisticsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Trace.LogEnter("StatisticsFrm", "BackgroundWorker_RunStatisticsCompleted");
                if (e.Error != null)
                    throw e.Error;

                if (e.Result is RemotingException)
                    throw new GetStatisticsFailedException(e.Result as RemotingException);

                DataTable dt = e.Result as DataTable;

                if (dt == null)
                {
                    InitializeStatisticsMenu();
                }
                else
                {
                    // The old source is unbound before the new table is assigned. The column
                    // properties, date styles and auto-fit come after binding because the columns
                    // exist only once the table is bound.
                    unbindCurrentGridDS();
                    griStatResult.DataSource = dt;
                    StatisticsFrmManager.I.SetUltraGridProperties(griStatResult);
                    SetDateTimeColumnStyles();
                    SetGridColumnAutoFitting(griStatResult);

                    griStatResult.Refresh();
                }

                // With zero rows, export and chart are both disabled. With rows, export is enabled
                // and chart is enabled only for statistics that have one; otherwise the chart tool
                // keeps whatever state it already had.
                if (griStatResult.Rows.Count == 0)
                {
                    TM.Tools["miExport"].SharedProps.Enabled = false;
                    TM.Tools["miShowChart"].SharedProps.Enabled = false;
                }
                else
                {
                    if (StatisticsFrmManager.I.SelectedStatistics.HasChart)
                    {
                        TM.Tools["miShowChart"].SharedProps.Enabled = true;
                    }

                    TM.Tools["miExport"].SharedProps.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                DisableControls();
                AbortProgress();
                ShowError(ex);
            }
            finally
            {
                AbortProgress();
            }
        }
        /// <summary>
        /// Columns stretch to fill the grid only when there are at most five. For example, 4
        /// columns give ResizeAllColumns and 6 give None, so wide results keep their natural widths
        /// and scroll. If reading the column count throws, the style falls back to None.
        /// </summary>
        private void SetGridColumnAutoFitting(ExecUltraGrid griStatResult)
        {
            Trace.LogEnter("StatisticsFrm", "SetGridColumnAutoFitting");

            AutoFitStyle autoFitOption = AutoFitStyle.None;

            try
            {
                if (griStatResult.Columns.Count <= 5)
                    autoFitOption = AutoFitStyle.ResizeAllColumns;

            }
            catch (Exception ex)
            {
                Trace.LogError("Error in StatisticsFrm.SetGridColumnAutoFitting:" + ex.ToString());
            }

            griStatResult.DisplayLayout.AutoFitStyle = autoFitOption;
        }
        /// <summary>
        /// Only statistics with float time columns, or the message-status statistic, get display
        /// mapping. Null cells are skipped. Each cell is first tried as a time column, and only if
        /// that does not apply is it tried as a dictation subtype.
        /// </summary>
        private void griStatResult_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            Statistics stat = StatisticsFrmManager.I.SelectedStatistics;
            if (stat.HasTimeValueColumnInFloat || stat.StatisticsType == StatisticsType.EMMessageStatus)
            {
                foreach (UltraGridCell cell in e.Row.Cells)
                {
                    if (cell.Value == DBNull.Value)
                        continue;
                    if (!applyTimeValueColumnsValueList(cell))
                    {
                        applyStringValueColumnsValueList(cell);
                    }
                }
            }
        }
        /// <summary>
        /// Handles only the DICTATIONSUBTYPE column. The stored value is kept, and the value list
        /// supplies its display text. Each distinct value is looked up once per column as the
        /// resource key prefix plus the raw value. If the lookup throws or finds no resource, the
        /// raw value's text is shown instead.
        /// </summary>
        private bool applyStringValueColumnsValueList(UltraGridCell cell)
        {
            bool handled = false;
            if (cell.Column.Key == "DICTATIONSUBTYPE")
            {
                handled = true;
                ValueList vl = createNewValueListForColumnIfNotExists(cell.Column);

                object nv = cell.Value;
                if (!vl.ValueListItems.Contains(nv))
                {
                    string str = null;
                    try
                    {
                        str = EMStatisticsStrings.ResourceManager
                            .GetString(EMStatStringConstants.DB_VALUE_DICTATIONSUBTYPE_PREFIX + (nv as string));
                    }
                    catch (Exception ex)
                    { Trace.LogError(ex); }
                        
                    vl.ValueListItems.Add(cell.Value, str ?? $"{nv}");
                }
            }

            return handled;
        }

        /// <summary>
        /// Reuses the column's existing ValueList, or creates one if the column has none or holds
        /// another kind of list. A new list also makes the column non-editable, so the mapped
        /// display text cannot be edited.
        /// </summary>
        private ValueList createNewValueListForColumnIfNotExists(UltraGridColumn ultraGridColumn)
        {
            ValueList vl = ultraGridColumn.ValueList as ValueList;
            if (vl == null)
            {
                vl = new ValueList();
                ultraGridColumn.ValueList = vl;
                ultraGridColumn.CellActivation = Activation.NoEdit;
            }

            return vl;
        }

        /// <summary>
        /// Converts a float time value to seconds, then to a formatted TimeSpan that becomes the
        /// cell's display text. Each distinct value is added once per column, so entries added
        /// earlier keep the separator chosen at that time. Columns not listed in
        /// Statistics.TimeValueColumnsInFloat return false.
        /// </summary>
        private bool applyTimeValueColumnsValueList(UltraGridCell cell)
        {
            bool handled = false;

            if (cell.Value != DBNull.Value && Statistics.TimeValueColumnsInFloat.TryGetValue(cell.Column.Key, out var valueType))
            {
                handled = true;

                ValueList vl = createNewValueListForColumnIfNotExists(cell.Column);
                if (!vl.ValueListItems.Contains(cell.Value))
                {
                    // Seconds gives 1, minutes 60 and hours 3600, and any other type gives 86400.
                    // For example, 1.5 in a minutes column becomes Math.Round(1.5 × 60) = 90
                    // seconds, a TimeSpan of 1 minute 30 seconds.
                    int secondMultiplier = valueType == TimeColumnValueType.Seconds ? 1
                        : (valueType == TimeColumnValueType.Minutes ? 60
                            : (valueType == TimeColumnValueType.Hours ? 60 * 60 : 60 * 60 * 24));

                    decimal dcl = default;
                    try
                    {
                        // The direct cast only unboxes a decimal. Any other boxed type falls to
                        // parsing its text, and if parsing fails the value stays 0.
                        dcl = (decimal)cell.Value;
                    }
                    catch
                    {
                        if (cell.Value != null)
                            decimal.TryParse(cell.Value.ToString(), out dcl);
                    }

                    string separator = ".";

                    if (((StateButtonTool)TM.Tools["miSpecialTimeFormat"]).Checked)
                    {
                        separator = ":";
                    }

                    // Math.Round uses banker's rounding by default, so 2.5 seconds becomes 2 and
                    // 3.5 becomes 4.
                    vl.ValueListItems.Add(cell.Value, new TimeSpan(0, 0,
                        (int)Math.Round(dcl * secondMultiplier)).ToStringFormatted(separator, true, false));
                }
            }

            return handled;
        }

        /// <summary>
        /// Every DateTime column gets a style without the calendar drop-down; other columns are
        /// left unchanged.
        /// </summary>
        private void SetDateTimeColumnStyles()
        {
            if (griStatResult == null || griStatResult.Columns == null)
                return;
            foreach (UltraGridColumn column in griStatResult.Columns)
            {
                if (column.DataType == typeof(DateTime))
                    column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateWithoutDropDown;
            }
        }
        #endregion

    }
}

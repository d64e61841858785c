/*
 * Handles three concerns of the statistics form: display formatting of time columns in the result
 * grid, saving and restoring the docking layout, and the saved-reports pane with its open, run,
 * rename and delete commands. Saved-report data comes from the StatisticsServerManager singleton,
 * and a null SavedReports collection there means the server has no saved reports, which hides the
 * pane, disables its menu tool and hides the save button. m_dockableLayoutXmlFilePath is assigned
 * in LoadDockLayout and read in SaveDockLayout, so the load must run before the form closes.
 * Database failures clear _isConnected and call DisableControls.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Enums;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpeechExec.Analytics;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    public partial class StatisticsFrm : FrmBase
    {
        #region private methods

        /// <summary>
        /// Reformats the result grid in place. TimeSpan columns get the special or default format
        /// string. Float columns that hold a time amount get each value-list item's display text
        /// rebuilt from its numeric value.
        /// </summary>
        private void UpdateCurrentStatisticsResult(TimeValueFormat format)
        {
            // Evaluates to false when the manager or its selected statistics is missing, which
            // skips the float rewrite for every column.
            bool hasTimeValueColumnInFloat = StatisticsFrmManager.I != null && StatisticsFrmManager.I.SelectedStatistics != null && StatisticsFrmManager.I.SelectedStatistics.HasTimeValueColumnInFloat;

            foreach (UltraGridColumn column in griStatResult.Columns)
            {
                if (column.DataType == typeof(TimeSpan))
                {
                    column.Format = format == TimeValueFormat.Special ? StatisticsFrmManager.TIMESPAN_SPECIAL_FORMAT : StatisticsFrmManager.TIMESPAN_DEFAULT_FORMAT;
                }

                TimeColumnValueType valueType;

                // Statistics.TimeValueColumnsInFloat maps a column key to the unit its numbers are
                // stored in; columns not in the map keep their display text.
                if (hasTimeValueColumnInFloat && Statistics.TimeValueColumnsInFloat.TryGetValue(column.Key, out valueType))
                {
                    ValueList valueList = column.ValueList as ValueList;
                    if (valueList != null)
                    {
                        // Converts the stored unit to seconds: Seconds 1, Minutes 60, Hours 3600,
                        // and any other unit 86400. For example, 1.5 in a Minutes column gives 1.5
                        // * 60 = 90 seconds.
                        int factor = valueType == TimeColumnValueType.Seconds ? 1 : valueType == TimeColumnValueType.Minutes ? 60 : valueType == TimeColumnValueType.Hours ? 3600 : 3600 * 24;

                        foreach (ValueListItem item in valueList.ValueListItems)
                        {
                            decimal tmp = 0;
                            // The unboxing cast succeeds only for a boxed decimal. Other types,
                            // such as a double or a string, fall through to parsing their text. If
                            // parsing fails, or the value is null, tmp stays 0.
                            try
                            {
                                tmp = (decimal)item.DataValue;
                            }
                            catch
                            {
                                if (item.DataValue != null)
                                {
                                    decimal.TryParse(item.DataValue.ToString(), out tmp);
                                }
                            }

                            string separator = format == TimeValueFormat.Special ? ":" : ".";
                            // The int cast drops fractional seconds: 0.0125 hours gives 45
                            // seconds, and 0.01 minutes gives 0.6, which becomes 0. The separator
                            // follows the same Special or default choice as the TimeSpan columns.
                            item.DisplayText = new TimeSpan(0, 0, (int)(tmp * factor)).ToStringFormatted(separator, true, false);
                        }
                    }
                }
            }

        }
        #endregion

        #region controls events 

        /// <summary>
        /// The layout is written before base.OnClosing, so it is saved even if a closing handler
        /// cancels the close. Telemetry is flushed last.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "OnClosing");

            SaveDockLayout();
            base.OnClosing(e);

            SEETelemetry.FlushTelemetryInTaskSafe();
        }

        public override DialogResult ShowDialog(IWin32Window owner)
        {
            // Applies the stored window size before the modal loop starts, so the dialog opens at
            // that size.
            this.restoreSizeFromUserLocalPreferences();
            return base.ShowDialog(owner);
        }

        /// <summary>
        /// Returns false when the layout file is missing, locked or unreadable by the dock manager.
        /// InitializeDockPanes uses that result to choose the default state of the saved-reports
        /// pane.
        /// </summary>
        private bool LoadDockLayout()
        {
            Trace.LogEnter("StatisticsFrm", "LoadDockLayout");
            m_dockableLayoutXmlFilePath = Path.Combine(DirectoryHelper.USER_ROOT_FOLDER, "LocalPrefs", "StatisticsFrm.docklayout.xml");

            try
            {
                // FileShare.Read lets other readers open the file while it loads.
                using (FileStream fs = new FileStream(m_dockableLayoutXmlFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    dockManager.LoadFromXML(fs);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Skipped when disconnected or when the server has no saved reports. In those states the
        /// pane is forced closed, so skipping keeps the previously saved file instead of persisting
        /// that forced state.
        /// </summary>
        private void SaveDockLayout()
        {
            Trace.LogEnter("StatisticsFrm", "SaveDockLayout");

            if (!_isConnected || StatisticsServerManager.I.SavedReports == null)
            {
                return;
            }

            try
            {
                // FileMode.Create overwrites any earlier layout. The empty catch keeps an IO
                // failure, or a path never assigned by LoadDockLayout, from interrupting the
                // close.
                using (FileStream fs = new FileStream(m_dockableLayoutXmlFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    dockManager.SaveAsXML(fs);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the saved layout, then adjusts only the first pane hosting panSavedReports. The
        /// menu check mark is made to match the pane, floating is switched off, and the caption is
        /// localized.
        /// </summary>
        private void InitializeDockPanes()
        {
            Trace.LogEnter("StatisticsFrm", "InitializeDockPanes");

            bool res = LoadDockLayout();
            foreach (DockableControlPane pane in dockManager.ControlPanes)
            {
                if (panSavedReports.Equals(pane.Control))
                {
                    // A layout loaded from file keeps its own open or closed state. Only when no
                    // layout could be read, and the server supports saved reports, is the pane
                    // opened by default.
                    if (!res && StatisticsServerManager.I.SavedReports != null)
                    {
                        pane.Closed = false;
                    }
                    ((StateButtonTool)TM.Tools["miSavedReports"]).Checked = !pane.Closed;
                    pane.Settings.AllowFloating = DefaultableBoolean.False;
                    pane.Text = EMStatisticsStrings.SavedReports;
                    return;
                }
            }
        }

        /// <summary>
        /// Called from PaneDisplayed and PaneHidden, so the miSavedReports toggle also follows the
        /// pane when the user closes or reopens it through the dock manager.
        /// </summary>
        private void UpdateSavedReportMenuItemCheckedState()
        {
            Trace.LogEnter("StatisticsFrm", "UpdateSavedReportMenuItemCheckedState");

            foreach (DockableControlPane pane in dockManager.ControlPanes)
            {
                if (panSavedReports.Equals(pane.Control))
                {
                    ((StateButtonTool)TM.Tools["miSavedReports"]).Checked = !pane.Closed;
                    return;
                }
            }
        }

        private void ShowSavedReports(bool visible)
        {
            Trace.LogEnter("StatisticsFrm", "ShowSavedReports");

            foreach (DockableControlPane pane in dockManager.ControlPanes)
            {
                if (panSavedReports.Equals(pane.Control))
                {
                    pane.Closed = !visible;
                    return;
                }
            }
        }

        private void dockManager_BeforeDockChange(object sender, BeforeDockChangeEventArgs e)
        {
            // Only top and bottom docking are refused; any other docked location is allowed.
            e.Cancel = e.NewDockedLocation == DockedLocation.DockedBottom || e.NewDockedLocation == DockedLocation.DockedTop;
        }

        private void dockManager_PaneDisplayed(object sender, PaneDisplayedEventArgs e)
        {
            UpdateSavedReportMenuItemCheckedState();
        }

        private void dockManager_PaneHidden(object sender, PaneHiddenEventArgs e)
        {
            UpdateSavedReportMenuItemCheckedState();
        }

        /// <summary>
        /// Refresh works without a selection. Every other command acts on the SavedReport behind
        /// the selected row and does nothing when no row, or no SavedReport, is selected.
        /// </summary>
        private void ctxMenuSavedReports_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "ctxMenuSavedReports_ItemClicked");

            if (e.ClickedItem == menuRefreshSavedReports)
            {
                ReloadSavedReportList();

                return;
            }

            if (gridSavedReports.SelectedRow == null)
            {
                return;
            }

            SavedReport selectedReport = gridSavedReports.SelectedRow.ListObject as SavedReport;
            if (selectedReport == null)
            {
                return;
            }

            if (e.ClickedItem == menuDeleteSavedReport)
            {
                DeleteSavedReport(selectedReport);
            }
            else if (e.ClickedItem == menuOpenSavedReport)
            {
                LoadSavedReport(selectedReport, false);
            }
            else if (e.ClickedItem == menuOpenAndRunSavedReport)
            {
                LoadSavedReport(selectedReport, true);
            }
            else if (e.ClickedItem == menuRenameSavedReport)
            {
                RenameSavedReport(selectedReport);
            }
        }

        private void lstSavedReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "lstSavedReports_SelectedIndexChanged");

            UpdateSavedReportSelection();
        }

        private void gridSavedReports_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "gridSavedReports_KeyDown");

            if (gridSavedReports.SelectedRow == null)
            {
                return;
            }

            SavedReport selectedReport = gridSavedReports.SelectedRow.ListObject as SavedReport;
            if (selectedReport != null)
            {
                // Enter opens the report without running it. Delete goes through
                // DeleteSavedReport, which asks for confirmation first.
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        LoadSavedReport(selectedReport, false);
                        break;

                    case Keys.Delete:
                        DeleteSavedReport(selectedReport);
                        break;
                }
            }
        }

        private void gridSavedReports_MouseClick(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "gridSavedReports_MouseClick");

            // A right click on a row selects that row and shows the full menu. On empty grid
            // space, the row-specific entries and their separator are hidden before the menu is
            // shown.
            if (e.Button == MouseButtons.Right)
            {
                UltraGridRow selectedRow = gridSavedReports.GetRowFromPoint(e);

                if (selectedRow != null)
                {
                    // Selecting the row first makes ctxMenuSavedReports_ItemClicked act on the row
                    // that was right-clicked rather than on an earlier selection.
                    gridSavedReports.Selected.Rows.All = new object[] { selectedRow };
                    menuOpenSavedReport.Visible = true;
                    menuOpenAndRunSavedReport.Visible = true;
                    menuRenameSavedReport.Visible = true;
                    menuDeleteSavedReport.Visible = true;
                    menuSavedReportSeparator.Visible = true;

                    ctxMenuSavedReports.Show(gridSavedReports, e.Location);
                }
                else
                {
                    menuOpenSavedReport.Visible = false;
                    menuOpenAndRunSavedReport.Visible = false;
                    menuRenameSavedReport.Visible = false;
                    menuDeleteSavedReport.Visible = false;
                    menuSavedReportSeparator.Visible = false;

                    ctxMenuSavedReports.Show(gridSavedReports, e.Location);
                }
            }
        }

        private void gridSavedReports_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "gridSavedReports_DoubleClickRow");

            // A row without a SavedReport passes null, which LoadSavedReport ignores.
            LoadSavedReport(e.Row.ListObject as SavedReport, false);
        }

        private void gridSavedReportProperties_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // The tooltip comes from the row Tag when it is set; a Tag that is not a string yields
            // a null tooltip.
            UltraDataRow row = e.Row.ListObject as UltraDataRow;
            if (row != null && row.Tag != null)
            {
                e.Row.ToolTipText = row.Tag as string;
            }
        }

        private void gridSavedReports_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "gridSavedReports_AfterSelectChange");

            UpdateSavedReportSelection();
        }

        private void btnSaveAsReport_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "btnSaveAsReport_Click");

            SaveCurrentStatisticsAsReport();
        }
        #endregion

        private bool ReloadSavedReportList()
        {
            return ReloadSavedReportList(null);
        }
        /// <summary>
        /// Refreshes the list from the server for _adminName, then rebinds the grid and selects
        /// nameToSelect, or keeps the current selection when nameToSelect is null. Returns false
        /// when the connection check fails or an OleDbException occurs; in the OleDbException case
        /// the form is also marked disconnected. Other exception types reach the caller.
        /// </summary>
        private bool ReloadSavedReportList(string nameToSelect)
        {
            Trace.LogEnter("StatisticsFrm", "ReloadSavedReportList");

            if (!CheckServerConnection(true))
            {
                DisableControls();
                return false;
            }

            try
            {
                StatisticsServerManager.I.RefreshSavedReports(_adminName, true);
                UpdateSavedReportList(nameToSelect);
                return true;
            }
            catch (OleDbException x)
            {
                Trace.LogError(x);

                ErrorHelper.ShowError(this, CommonErrorStrings.ERROR_DB_SERVER_NOT_FOUND_OR_ACCESS_DENIED_CHECK_SETTINGS);
                _isConnected = false;
                DisableControls();

                return false;
            }
        }

        /// <summary>
        /// Repeats the name dialog until the user cancels, the rename succeeds, or an error ends
        /// it. Each confirmed name is checked against a freshly reloaded list before the server is
        /// asked to rename.
        /// </summary>
        private void RenameSavedReport(SavedReport report)
        {
            Trace.LogEnter("StatisticsFrm", "RenameSavedReport");

            using (FrmNewReport frmRename = new FrmNewReport())
            {
                frmRename.Text = EMStatisticsStrings.RenameReport;
                frmRename.ReportName = report.Name;
                frmRename.OriginalName = report.Name;
                while (frmRename.ShowDialog(this) == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    if (!CheckServerConnection(true))
                    {
                        DisableControls();
                        return;
                    }

                    bool searchOnServer = true;
                    if (!ReloadSavedReportList())
                    {
                        return;
                    }
                    // Names are compared case-insensitively, so "Weekly" and "WEEKLY" count as the
                    // same report name.
                    foreach (SavedReport sr in StatisticsServerManager.I.SavedReports)
                    {
                        if (string.Compare(sr.Name, frmRename.ReportName, true) == 0)
                        {
                            searchOnServer = false;
                            Cursor = Cursors.Default;
                            // Yes leaves the foreach with searchOnServer false, which skips the
                            // rename and shows the dialog again for another name. No ends the
                            // rename.
                            if (MessageBox.Show(this, EMStatisticsStrings.RenameReportAlreadyExists, EMStatisticsStrings.RenameReport, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.No)
                            {
                                break;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }

                    if (searchOnServer)
                    {
                        try
                        {
                            Cursor = Cursors.WaitCursor;
                            StatisticsServerManager.I.RenameSavedReport(_adminName, report, frmRename.ReportName);
                            UpdateSavedReportList(frmRename.ReportName);

                            return;
                        }
                        catch (Exception x)
                        {
                            // A message containing PK_SAVEDREPORT is treated as a name clash found
                            // by the server. The list is reloaded and the user is asked again;
                            // answering Yes leaves searchOnServer false, so the while loop shows
                            // the dialog again. Any other error is reported and leaves
                            // searchOnServer true.
                            if (x.Message.ToUpperInvariant().Contains("PK_SAVEDREPORT"))
                            {
                                searchOnServer = false;
                                if (!ReloadSavedReportList())
                                {
                                    return;
                                }
                                Cursor = Cursors.Default;
                                if (MessageBox.Show(this, EMStatisticsStrings.RenameReportAlreadyExists, EMStatisticsStrings.RenameReport, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                Trace.LogError(x);
                                ErrorHelper.ShowDetailedErrorMessage(this, EMStatisticsStrings.RenameReport, EMStatisticsStrings.RenameReportFailed, ErrorHelper.GetErrorMessage(x));
                            }
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                        }
                        // True here only after an error that was not a name clash, which closes
                        // the dialog loop.
                        if (searchOnServer)
                        {
                            break;
                        }
                    }

                }
            }
        }

        private void UpdateSavedReportList()
        {
            UpdateSavedReportList(null);
        }
        /// <summary>
        /// Rebinds the grid to the manager's current SavedReports. When that collection is null,
        /// the pane, the menu tool and the save button are switched off, and the tool's menu
        /// description explains why.
        /// </summary>
        private void UpdateSavedReportList(string nameToSelect)
        {
            Trace.LogEnter("StatisticsFrm", "UpdateSavedReportList");

            if (StatisticsServerManager.I.SavedReports != null)
            {
                // Captures the selected name before DataSource is replaced, because rebinding
                // rebuilds the grid rows.
                if (nameToSelect == null && gridSavedReports.SelectedRow != null)
                {
                    SavedReport sr = gridSavedReports.SelectedRow.ListObject as SavedReport;
                    if (sr != null)
                    {
                        nameToSelect = sr.Name;
                    }
                }

                gridSavedReports.DataSource = StatisticsServerManager.I.SavedReports;

                // Derives the key of the Name column from the SavedReport property, so only that
                // column stays visible and is used for matching.
                string keyNameColumn = new SavedReport().GetPropertyName(x => x.Name);
                foreach (UltraGridColumn column in gridSavedReports.Columns)
                {
                    column.Hidden = (column.Key != keyNameColumn);
                }

                if (nameToSelect != null)
                {
                    foreach (UltraGridRow row in gridSavedReports.Rows)
                    {
                        // A case-insensitive comparison selects the first matching row. A cell
                        // value that is not a string becomes null and matches no name.
                        if (string.Compare(nameToSelect, row.Cells[keyNameColumn].Value as string, true) == 0)
                        {
                            gridSavedReports.Selected.Rows.All = new object[] { row };
                            break;
                        }
                    }
                }

                TM.Tools["miSavedReports"].SharedProps.Enabled = true;
                TM.Tools["miSavedReports"].SharedProps.DescriptionOnMenu = null;
                btnSaveAsReport.Visible = true;

            }
            else
            {
                ShowSavedReports(false);

                TM.Tools["miSavedReports"].SharedProps.Enabled = false;
                TM.Tools["miSavedReports"].SharedProps.DescriptionOnMenu = EMStatisticsStrings.SavedReportsCannotBeDisplayedBecauseServerDoesNotSupportIt;
                btnSaveAsReport.Visible = false;
            }
        }

        private void LoadSavedReport(SavedReport report, bool runStatistics)
        {
            Trace.LogEnter("StatisticsFrm", "LoadSavedReport");

            if (report != null)
            {
                if (runStatistics)
                {
                    // Only running needs the server. Opening a report without running it only sets
                    // up the form.
                    if (!CheckServerConnection(true))
                    {
                        DisableControls();
                        return;
                    }
                }

                // While SelectStatistics runs, the filter map holds the result of CloneFilters for
                // the report and both stored period fields are DateTime.MinValue. Afterwards the
                // earlier filters and periods are put back.
                ParamItem[] originalFilters = null;
                DateTime originalBegin = m_storedBeginPeriod;
                DateTime originalEnd = m_storedEndPeriod;
                m_storedBeginPeriod = DateTime.MinValue;
                m_storedEndPeriod = DateTime.MinValue;

                // Saved only when the statistic already had filters. Without an earlier entry, the
                // report's cloned filters remain in the map after this method.
                if (StatisticsFrmManager.I.StatFiltersByStatId.ContainsKey(report.StatisticsId))
                {
                    originalFilters = StatisticsFrmManager.I.StatFiltersByStatId[report.StatisticsId];
                }

                StatisticsFrmManager.I.StatFiltersByStatId[report.StatisticsId] = StatisticsServerManager.I.CloneFilters(report.Filters);

                //Set the selected one
                SelectStatistics(report.StatisticsId);

                foreach (UltraGridColumn column in griStatResult.DisplayLayout.Bands[0].Columns)
                {
                    // Visibility follows the report's VisibleColumns list, compared
                    // case-insensitively with each column key in the first band.
                    column.Hidden = !report.VisibleColumns.Any(x => (string.Compare(x, column.Key, true) == 0));
                    // Every column first gets the same width of 10, after which ResizeAllColumns
                    // fits the visible columns to the grid.
                    column.Width = 10;
                }
                griStatResult.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

                if (originalFilters != null)
                {
                    StatisticsFrmManager.I.StatFiltersByStatId[report.StatisticsId] = originalFilters;
                }
                m_storedBeginPeriod = originalBegin;
                m_storedEndPeriod = originalEnd;

                if (runStatistics)
                {
                    ExecuteStatistics();
                }
            }
        }

        private void DeleteSavedReport(SavedReport report)
        {
            Trace.LogEnter("StatisticsFrm", "DeleteSavedReport");

            // The connection is checked before the confirmation prompt, so a disconnected form
            // never asks.
            if (!CheckServerConnection(true))
            {
                DisableControls();
                return;
            }

            if (MessageBox.Show(this, EMStatisticsStrings.DeleteReportConfirmation, EMStatisticsStrings.DeleteReport, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // After the server delete, the grid is rebound and the selection-dependent
                    // state is refreshed. An OleDbException marks the form disconnected, while
                    // other errors only show a detailed message. The finally block restores the
                    // cursor on every path.
                    StatisticsServerManager.I.DeleteSavedReport(_adminName, report);
                    UpdateSavedReportList();
                    UpdateSavedReportSelection();
                }
                catch (OleDbException x)
                {
                    Trace.LogError(x);

                    ErrorHelper.ShowError(this, CommonErrorStrings.ERROR_DB_SERVER_NOT_FOUND_OR_ACCESS_DENIED_CHECK_SETTINGS);
                    _isConnected = false;
                    DisableControls();
                }
                catch (Exception x)
                {
                    Trace.LogError(x);
                    ErrorHelper.ShowDetailedErrorMessage(this, EMStatisticsStrings.DeleteReport, EMStatisticsStrings.DeleteReportFailed, ErrorHelper.GetErrorMessage(x));
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }
    }
}

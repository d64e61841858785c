/*
 * Fills the filter combo boxes, keeps the filter values for each statistic, and drives the chart,
 * export, detail and context-menu actions of the statistics form. All of this state lives in the
 * StatisticsFrmManager.I singleton: the selected statistic, its filter array, the filter cache
 * keyed by statistic id and the filter-to-control maps. The griStatResult grid is the common data
 * source: the chart, the export, the chart title's time unit and the dictation details all read
 * from it. Toolbar tools, context-menu items and the F5 key all call the same methods, ShowChart,
 * Export, ExecuteStatistics and ShowVisibleProperty, so each action behaves the same whichever way
 * the user starts it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Enterprise.EMCommon;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Enums;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Diagrams.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    public partial class StatisticsFrm : FrmBase
    {
        #region private methods
        /// <summary>
        /// Get the selected combobox simple item and filters
        /// </summary>
        private CmbItemBase[] FillSelectedCombo(ComboBox combo)
        {
            Trace.LogEnter("StatisticsFrm", "FillSelectedCombo");
            // A null combo returns null before the wait cursor is set, so nothing here needs
            // resetting.
            if (combo == null)
            {
                return null;
            }
            List<CmbItemBase> uniqueItems = null;
            try
            {
                // The combo's Tag must hold its ParamItem; if it holds anything else, the cast
                // throws inside the try, and the error is logged and rethrown.
                ParamItem item = (ParamItem)combo.Tag;
                Cursor = Cursors.WaitCursor;
                // Values are loaded from the server only while the combo holds at most its single
                // initial entry, so later calls reuse the items already added instead of asking
                // the server again.
                if (combo.Items.Count <= 1)//only All
                {
                    // The user-name filter has no single source column. It combines the
                    // author-name and transcriptionist-name values into one list, and names that
                    // appear in both are merged by the copy loop below.
                    if (item.ColumnName == Constants.COLUMN_USER_NAME)
                    {
                        var authorNames = StatisticsServerManager.I.GetColumnValues(StatisticsFrmManager.I.SelectedStatistics.Id, Constants.COLUMN_AUTHORNAME, true);
                        CmbItemBase[] transcriptionistNames;
                        combo.Items.AddRange(authorNames);
                        transcriptionistNames = StatisticsServerManager.I.GetColumnValues(StatisticsFrmManager.I.SelectedStatistics.Id, Constants.COLUMN_TRANSCRIPTIONISTNAME, false);
                        combo.Items.AddRange(transcriptionistNames);
                    }
                    else
                    {
                        var columnValues = StatisticsServerManager.I.GetColumnValues(StatisticsFrmManager.I.SelectedStatistics.Id, item.ColumnName, true);
                        combo.Items.AddRange(columnValues);
                    }
                }
                //copy
                uniqueItems = new List<CmbItemBase>(Math.Max(0, combo.Items.Count - 2));
                bool found;
                // The first two entries are skipped, so only loaded values are returned. For
                // example, items [e0, e1, "A", "B", "A"] give ["A", "B"].
                for (var i = 2; i < combo.Items.Count; i++)
                {
                    if (combo.Items[i] != null)
                    {
                        found = false;
                        for (var j = 0; j < uniqueItems.Count; j++)
                        {
                            // Duplicates are compared only by Text, so two items with the same
                            // text but different values collapse into the first one found.
                            if (uniqueItems[j] != null
                                && uniqueItems[j].Text == ((CmbItemBase)combo.Items[i]).Text)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            uniqueItems.Add((CmbItemBase)combo.Items[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // The list is only missing if an exception left it unset, and in that case the method
            // has already rethrown.
            return uniqueItems != null ? uniqueItems.ToArray() : null;
        }

        private void InitializeSelectedFilter()
        {
            try
            {
                Trace.LogEnter("StatisticsFrm", "InitializeSelectedFilter");
                // The filter cache lives on the singleton, so it outlasts each call and keeps the
                // user's filter edits while other statistics are selected.
                if (StatisticsFrmManager.I.StatFiltersByStatId == null)
                {
                    StatisticsFrmManager.I.StatFiltersByStatId = new Dictionary<StatisticsId, ParamItem[]>();
                }
                // The control maps are emptied rather than replaced when they already exist, so
                // they only hold entries for the filters built after this call.
                if (StatisticsFrmManager.I.ControlsByFilter != null)
                {
                    StatisticsFrmManager.I.ControlsByFilter.Clear();
                }
                else
                {
                    StatisticsFrmManager.I.ControlsByFilter = new Dictionary<ParamItem, Control>();
                }
                if (StatisticsFrmManager.I.ExactMatchByFilter != null)
                {
                    StatisticsFrmManager.I.ExactMatchByFilter.Clear();
                }
                else
                {
                    StatisticsFrmManager.I.ExactMatchByFilter = new Dictionary<ParamItem, Control>();
                }

                // A statistic seen before gets its cached array back, with the values the user set
                // last time, instead of the server defaults.
                if (StatisticsFrmManager.I.StatFiltersByStatId.ContainsKey(StatisticsFrmManager.I.SelectedStatistics.Id))
                {
                    StatisticsFrmManager.I.Filters = StatisticsFrmManager.I.StatFiltersByStatId[StatisticsFrmManager.I.SelectedStatistics.Id];
                }
                else
                {
                    StatisticsFrmManager.I.Filters = StatisticsServerManager.I.CloneFilters(StatisticsFrmManager.I.SelectedStatistics.Filters);
                    // The same array is both cached and assigned to Filters, so later edits to
                    // Filters items are also seen through the cache.
                    StatisticsFrmManager.I.StatFiltersByStatId.Add(StatisticsFrmManager.I.SelectedStatistics.Id, StatisticsFrmManager.I.Filters);
                    foreach (var item in StatisticsFrmManager.I.Filters)
                    {
                        // Only filters with a DefaultValue are preset; each such filter gets it as
                        // a one-element ActualValue array, and the others keep whatever
                        // CloneFilters returned.
                        if (item.DefaultValue != null)
                        {
                            item.ActualValue = new[] { item.DefaultValue };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged here but not rethrown, so the form stays open even
                // if the filters could not be initialized.
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private void btnShowChart_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "btnShowChart_Click");
            ShowChart();
        }

        private void ShowChart()
        {
            Trace.LogEnter("StatisticsFrm", "ShowChart");
            try
            {
                Cursor = Cursors.WaitCursor;
                // The chart type comes from the saved configuration. The title is the statistic
                // name with every "&" removed, followed by the time-unit suffix from
                // GetTimeInformationTextForChart.
                DiagramManager manager = new DiagramManager(StatisticsFrmManager.I.SelectedStatistics)
                {
                    Type = ConfigurationManager.Instance.ChartType,
                    Title = StatisticsFrmManager.I.SelectedStatistics.Name.Replace("&", "")
                        + GetTimeInformationTextForChart(StatisticsFrmManager.I.SelectedStatistics)
                };
                // The chart reads the rows currently in the result grid, so it shows what the grid
                // shows, not a fresh query.
                manager.SetDataSource(griStatResult);
                var chartFrm = new DiagramsFrm(manager);
                // The cursor is reset before the modal dialog opens, so the user does not see a
                // wait cursor while the chart is on screen.
                Cursor = Cursors.Default;
                chartFrm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private string GetTimeInformationTextForChart(Statistics stat)
        {
            // Transcription server activity charts never get a time-unit suffix.
            if (stat.StatisticsType == ValdeZa.SpeechExec.Enterprise.StatisticsInterface.StatisticsType.TranscriptionServerActivity)
            {
                return string.Empty;
            }
            if (stat.HasTimeValueColumnInFloat)
            {
                // Columns are scanned in grid order, and the first column listed in
                // TimeValueColumnsInFloat alone sets the suffix. For example, if that column maps
                // to Hours, the result is " (" + InHours + ")".
                foreach (UltraGridColumn column in griStatResult.Columns)
                {
                    TimeColumnValueType columnType = new TimeColumnValueType();
                    if (Statistics.TimeValueColumnsInFloat.TryGetValue(column.Key, out columnType))
                    {
                        string timeInfo = " (";
                        switch (columnType)
                        {
                            case TimeColumnValueType.Days:
                                timeInfo += EMStatisticsStrings.InDays;
                                break;
                            case TimeColumnValueType.Hours:
                                timeInfo += EMStatisticsStrings.InHours;
                                break;
                            case TimeColumnValueType.Minutes:
                                timeInfo += EMStatisticsStrings.InMinutes;
                                break;
                            case TimeColumnValueType.Seconds:
                                timeInfo += EMStatisticsStrings.InSeconds;
                                break;
                            default:
                                break;
                        }

                        return timeInfo + ")";
                    }
                }
            }

            return string.Empty;
        }

        private void StatisticsFrm_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "StatisticsFrm_KeyDown");
            // F5 runs the statistic only while the Refresh tool is enabled, so the shortcut
            // follows the same enabled state as the menu.
            if (e.KeyCode == Keys.F5)
            {
                if (this.TM.Tools["miRefresh"].SharedProps.Enabled)
                {
                    ExecuteStatistics();
                }
            }
        }

        private void cmbFilter_SelectedValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "cmbFilter_SelectedValueChanged");
            ComboBox combo = (ComboBox)sender;
            // Choosing a filter entry that has no selected values yet opens the multiple-choice
            // dialog for that combo's ParamItem. Entries that already carry values are taken as
            // they are.
            if (combo.SelectedItem is CmbItemFilter)
            {
                if (((CmbItemFilter)combo.SelectedItem).SelectedValues == null
                    || ((CmbItemFilter)combo.SelectedItem).SelectedValues.Length == 0)
                {
                    ShowMultipleChoiceFilter((ParamItem)combo.Tag);
                }
            }

            // The tooltip is updated on every selection change, including plain value entries.
            SetToolTipForFilterCombo(combo);
        }

        private void SetControlsTextFromResource()
        {
            Trace.LogEnter("StatisticsFrm", "SetControlsTextFromResource");
            TM.Tools["miAbout"].SharedProps.Caption = EMStatisticsStrings.MenuAbout;
            TM.Tools["miHelp"].SharedProps.Caption = EMStatisticsStrings.MenuHelp;
            TM.Tools["miAuthor"].SharedProps.Caption = EMStatisticsStrings.MenuAuthor;
            TM.Tools["miTranscription"].SharedProps.Caption = EMStatisticsStrings.MenuTranscription;
            TM.Tools["miOther"].SharedProps.Caption = EMStatisticsStrings.MenuOther;
            TM.Tools["miDictations"].SharedProps.Caption = EMStatisticsStrings.MenuDictations;
            TM.Tools["miContents"].SharedProps.Caption = EMStatisticsStrings.MenuContents;
            TM.Tools["miFilters"].SharedProps.Caption = EMStatisticsStrings.MenuFilters;
            TM.Tools["miView"].SharedProps.Caption = EMStatisticsStrings.MenuView;
            TM.Tools["miStatistics"].SharedProps.Caption = EMStatisticsStrings.MenuStatistics;
            TM.Tools["miExport"].SharedProps.Caption = EMStatisticsStrings.MenuExport;
            TM.Tools["miShowChart"].SharedProps.Caption = EMStatisticsStrings.MenuViewChart;//diagram
            TM.Tools["miVisibleProps"].SharedProps.Caption = EMStatisticsStrings.MenuViewVisibleProperty;
            TM.Tools["miConfiguration"].SharedProps.Caption = EMStatisticsStrings.MenuConfiguration;
            TM.Tools["miExit"].SharedProps.Caption = EMStatisticsStrings.MenuExit;
            // Besides setting the captions, this step also enables the visible-properties tool.
            TM.Tools["miVisibleProps"].SharedProps.Enabled = true;
            TM.Tools["miSavedReports"].SharedProps.Caption = EMStatisticsStrings.MenuShowHideSavedReports;
            TM.Tools["miTimeFormat"].SharedProps.Caption = EMStatisticsStrings.MenuTimeFormat;
            TM.Tools["miDefaultTimeFormat"].SharedProps.Caption = EMStatisticsStrings.MenuDefaultTimeFormat;
            TM.Tools["miSpecialTimeFormat"].SharedProps.Caption = EMStatisticsStrings.MenuSpecialTimeFormat;

            cmiVisibleProperty.Text = EMStatisticsStrings.MenuViewVisibleProperty;
            cmiViewDetails.Text = EMStatisticsStrings.MenuViewDetails;
            cmiViewChart.Text = EMStatisticsStrings.MenuViewChart;
            cmiExport.Text = EMStatisticsStrings.MenuExport;
            // The Refresh caption is set on its own because it depends on the selected statistic,
            // so it can be set again when the selection changes.
            SetTextOfRefreshControlFromResx();
        }

        private void SetTextOfRefreshControlFromResx()
        {
            Trace.LogEnter("StatisticsFrm", "SetTextOfRefreshControlFromResx");
            var blockText = "";
            // With no statistic selected, the caption falls back to the Refresh-result text.
            if (StatisticsFrmManager.I.SelectedStatistics != null
                && StatisticsFrmManager.I.SelectedStatistics.Id == StatisticsId.TranscriptionServerActivity)
            {
                blockText = EMStatisticsStrings.MenuExecute;
            }
            else
            {
                blockText = EMStatisticsStrings.MenuRefreshResult;
            }
            // The toolbar tool and the context-menu item cmiExecute always get the same caption.
            TM.Tools["miRefresh"].SharedProps.Caption = blockText; //for menu refresh
            cmiExecute.Text = blockText;
        }

        private void ShowGridContextMenu(MouseEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "ShowGridContextMenu");
            // Each context-menu item is shown only when the matching toolbar tool is enabled, so
            // both menus offer the same actions.
            cmiVisibleProperty.Visible = this.TM.Tools["miVisibleProps"].SharedProps.Enabled;
            // Dictation details are offered only for the dictation-job statistic, and only when a
            // dictation id can be read from the grid.
            if (StatisticsFrmManager.I.SelectedStatistics.Id == StatisticsId.DICTATION_JOB && GetDictationIdFromDataGrid() != "")
            {
                cmiViewDetails.Visible = true;
            }
            else
            {
                cmiViewDetails.Visible = false;
            }
            cmiViewChart.Visible = this.TM.Tools["miShowChart"].SharedProps.Enabled;
            cmiExport.Visible = this.TM.Tools["miExport"].SharedProps.Enabled;
            ctxGrid.Show(griStatResult, e.X, e.Y);
            cmiSeparatorVisibleProperty.Visible = true;
            cmiSeparatorExport.Visible = true;
            cmiSeparatorRefresh.Visible = true;
            // The refresh separator is hidden unless Execute and at least one of View chart or
            // View details are visible, so no separator is left with nothing on one side.
            if (!cmiExecute.Visible || (!cmiViewChart.Visible && !cmiViewDetails.Visible))
            {
                cmiSeparatorRefresh.Visible = false;
            }
            if (!cmiExport.Visible || (!cmiViewChart.Visible && !cmiViewDetails.Visible))
            {
                cmiSeparatorExport.Visible = false;
            }
            // The visible-property separator needs both Export and Visible property to be shown.
            if (!cmiExport.Visible || !cmiVisibleProperty.Visible)
            {
                cmiSeparatorVisibleProperty.Visible = false;
            }
        }

        private void cmiRefresh_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "cmiRefresh_Click");
            ExecuteStatistics();
        }

        private void cmiViewChart_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "cmiViewChart_Click");
            ShowChart();
        }

        private void cmiExport_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "cmiExport_Click");
            Export();
        }

        internal void Export()
        {
            try
            {
                Trace.LogEnter("StatisticsFrm", "Export");
                // The file-type filter is reapplied from the configuration each time the dialog
                // opens.
                m_saveFileDialog.Filter = ConfigurationManager.SAVE_FILE_DIALOG_FILTER;
                if (m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Nothing is written unless the user confirms the dialog; the grid contents
                    // are exported under the statistic's name to the chosen file.
                    StatisticsFrmManager.I.ExportData(StatisticsFrmManager.I.SelectedStatistics.Name, m_saveFileDialog.FileName, griStatResult);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private void cmiVisibleProperty_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "cmiVisibleProperty_Click");
            ShowVisibleProperty();
        }

        private void ShowDetailedDictation()
        {
            Trace.LogEnter("StatisticsFrm", "ShowDetailedDictation");
            try
            {
                // When the server is not connected, the method does nothing, without showing a
                // message.
                if (StatisticsServerManager.I.IsConnected)
                {
                    Cursor = Cursors.WaitCursor;
                    var dictationId = GetDictationIdFromDataGrid();
                    if (dictationId != "")
                    {
                        // The detail form is disposed by the using block as soon as its modal
                        // dialog closes.
                        using (DetailedJobStatisticsFrm frm = new DetailedJobStatisticsFrm(dictationId))
                        {
                            frm.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, the form's controls are disabled before the error is shown.
                DisableControls();
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                // The cursor is reset in finally, so it also returns to normal after an error or a
                // cancelled dialog.
                Cursor = Cursors.Default;
            }
        }

        private void cmiViewDetails_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "cmiViewDetails_Click");
            ShowDetailedDictation();
        }

        private void grid_BeforeColPosChanged(object sender, BeforeColPosChangedEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "grid_BeforeColPosChanged");
            UltraGrid gridSender = sender as UltraGrid;
            if (gridSender != null)
            {
                // Only grids bound directly to a DataTable are guarded; for any other data source
                // the move is allowed.
                DataTable gridDataTable = gridSender.DataSource as DataTable;
                if (gridDataTable != null)
                {
                    // Only moves are checked; other kinds of position change are let through.
                    if (e.PosChanged == PosChanged.Moved)
                    {
                        // Only the first header being dragged is checked. The move is cancelled if
                        // its caption equals the name of the table's first column or if it sits at
                        // visible position 0, so the leading column stays first.
                        if (e.ColumnHeaders[0].Caption == gridDataTable.Columns[0].ColumnName
                            || e.ColumnHeaders[0].VisiblePosition == 0)
                        { //cancel the move
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        private void TM_ToolClick(object sender, ToolClickEventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "TM_ToolClick", "{0}", e != null && e.Tool != null ? e.Tool.Key : "unknown");
            // Tool keys not listed here are ignored.
            switch (e.Tool.Key)
            {
                case "miAbout":
                    ShowAboutBox();
                    break;
                case "miContents":
                    ShowHelp();
                    break;
                case "miExit":
                    Close();
                    break;
                case "miRefresh":
                    ExecuteStatistics();
                    break;
                case "miShowChart":
                    ShowChart();
                    break;
                case "miConfiguration":
                    DisplayConfiguration();
                    break;
                case "miExport":
                    Export();
                    break;
                case "miVisibleProps":
                    ShowVisibleProperty();
                    break;
                case "miSavedReports":
                    // The saved-reports tool is a state button, and its checked state decides
                    // whether the saved reports are shown or hidden.
                    ShowSavedReports(((StateButtonTool)e.Tool).Checked);
                    break;
                case "miDefaultTimeFormat":
                case "miSpecialTimeFormat":
                    // Only the special-format tool selects Special; the default-format tool
                    // selects Default.
                    TimeValueFormat timeFormat = e.Tool.Key == "miSpecialTimeFormat"
                        ? TimeValueFormat.Special
                        : TimeValueFormat.Default;
                    // The chosen format is stored in the manager and in the configuration, and
                    // saved, before the current result is redrawn, so the display and the saved
                    // setting match.
                    StatisticsFrmManager.I.SelectedTimeValueFormat = timeFormat;
                    ConfigurationManager.Instance.SelectedStatisticsTimeValueFormat = timeFormat;
                    ConfigurationManager.Instance.SaveConfig();
                    UpdateCurrentStatisticsResult(timeFormat);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}

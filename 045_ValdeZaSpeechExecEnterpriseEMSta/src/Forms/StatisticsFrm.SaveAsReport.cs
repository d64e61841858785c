/*
 * Fills a properties grid with the details of the saved report selected in the list, and saves the
 * current statistics result as a named saved report. The details view puts the statistics name in
 * the first row, then one row per stored filter showing its display value, with an optional
 * tooltip kept in the row's Tag. Saving collects the visible result columns, reads the filter
 * controls and checks the period. It then loops over the report name dialog, checks the typed name
 * against a freshly reloaded list, and calls StatisticsServerManager.I.SaveReport. Name clashes at
 * any stage go through ResolveReportNameConflict, whose answer decides whether to ask again,
 * overwrite or stop.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMCommon;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Forms;

using SpeechExec.Core.UI.WinForms.Forms;

using Resources = ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties.Resources;
#endregion

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    public partial class StatisticsFrm : FrmBase
    {
        /// <summary>
        /// Update saved report selection
        /// </summary>
        private void UpdateSavedReportSelection()
        {
            Trace.LogEnter("StatisticsFrm", "UpdateSavedReportSelection");
            // A missing selected row, or a row whose ListObject is not a SavedReport, both give
            // null and lead to the branch that hides the details.
            SavedReport savedReport = gridSavedReports.SelectedRow == null ? null : gridSavedReports.SelectedRow.ListObject as SavedReport;

            if (savedReport != null)
            {
                // The report list stays visible in both branches; only the details panel and the
                // properties grid are toggled.
                gridSavedReports.Visible = true;

                panSavedReportDetails.Visible = true;
                gridSavedReportProperties.Visible = true;

                // Rows are cleared first so rows from a previously selected report do not pile up
                // under the new one.
                dataSourceSavedReportProperties.Rows.Clear();

                dataSourceSavedReportProperties.Rows.Add(new object[] { EMStatisticsStrings.StatisticsName, savedReport.StatisticsName });

                // Reflect the parameter that was used to filter the statistics with
                foreach (ParamItem paramItem in savedReport.Filters)
                {
                    // Date filters show their first actual value, or the default value when none
                    // is set, as a short date. Other filters show All for a null value or for a
                    // single empty string, the value itself for a single entry, and the filter
                    // caption for several. For example, {"Smith"} shows Smith, while
                    // {"Smith","Jones"} shows the filter caption.
                    var filterValue = paramItem.Type == FilterType.DATE
                        ? ((DateTime)(paramItem.ActualValue == null ? paramItem.DefaultValue : paramItem.ActualValue[0])).ToShortDateString()
                        : (paramItem.ActualValue == null)
                            ? EMStatisticsStrings.CMB_ITEM_ALL
                            : paramItem.ActualValue.Length == 1 && paramItem.ActualValue[0] as string == string.Empty
                                ? EMStatisticsStrings.CMB_ITEM_ALL
                                : paramItem.ActualValue.Length == 1
                                    ? paramItem.ActualValue[0].ToString()
                                    : EMStatisticsStrings.CMB_ITEM_FILTER;

                    // Multiselect values or exact match values are shown in tooltip
                    StringBuilder toolTip = new StringBuilder();
                    if (paramItem.ActualValue != null)
                    {
                        // Several values are listed in the tooltip, one per line, because the grid
                        // cell only shows the filter caption.
                        if (paramItem.ActualValue.Length > 1)
                        {
                            foreach (object paramItemValue in paramItem.ActualValue)
                            {
                                toolTip.AppendLine(paramItemValue.ToString());
                            }
                        }
                        else if (filterValue != EMStatisticsStrings.CMB_ITEM_ALL // Exact match shows the value in the filter so no tooltip if it's shown as "All"
                            && paramItem.ActualValue.Length == 1
                            && paramItem.IsExactMatch)
                        {
                            // The exact-match note is added only for a single value that is shown
                            // as itself, never for one shown as All.
                            toolTip.Append(EMStatisticsStrings.CHK_EXACT_MATCH);
                        }
                    }

                    // Ampersands and colons are stripped from the label, so "&Author:" becomes
                    // "Author".
                    UltraDataRow row = dataSourceSavedReportProperties.Rows.Add(new object[] { paramItem.Label.Replace("&", "").Replace(":", ""), filterValue });
                    // Tag is set only when there is tooltip text, so rows without one keep an
                    // empty Tag.
                    if (toolTip.Length > 0)
                    {
                        row.Tag = toolTip.ToString();
                    }
                }
            }
            else
            {
                gridSavedReports.Visible = true;

                panSavedReportDetails.Visible = false;
                gridSavedReportProperties.Visible = false;
            }
        }
        /// <summary>
        /// Save current statistics as report.
        /// </summary>
        private void SaveCurrentStatisticsAsReport()
        {
            Trace.LogEnter("StatisticsFrm", "SaveCurrentStatisticsAsReport");
            // Show the form
            using (FrmNewReport frm = new FrmNewReport())
            {
                // Default the report name to the current statistic's name
                string reportName = StatisticsFrmManager.I.SelectedStatistics.Name.Replace("&", "").Replace(".", "");
                // Names longer than 20 characters are cut to 20 and get "..." appended; a
                // 25-character name becomes 23 characters before the date is added.
                if (reportName.Length > 20)
                {
                    reportName = reportName.Substring(0, 20) + "...";
                }
                frm.ReportName = reportName + ", " + DateHelper.dateTimeToInnerString(DateTime.Now);

                // Starts as Cancel, so a save with no name clash passes false for the overwrite
                // flag.
                ReportNameResolveResult resolveResult = ReportNameResolveResult.Cancel;

                List<string> columnKeys = new List<string>();
                // Only the columns of the first band that are not hidden are stored with the
                // report, in their column order.
                foreach (UltraGridColumn column in griStatResult.DisplayLayout.Bands[0].Columns)
                {
                    if (!column.Hidden)
                    {
                        columnKeys.Add(column.Key);
                    }
                }

                // Runs before the period check and before the filters are cloned for the new
                // report.
                SetParamItemListByControls();

                // A period whose end equals its begin is rejected as well, and the name dialog is
                // never shown.
                if (m_storedEndPeriod <= m_storedBeginPeriod)
                {
                    MessageBox.Show(this, EMStatisticsStrings.MESSAGE_INVALID_BEGIN_END_PERIOD, EMStatisticsStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Each OK press makes one save attempt; closing the name dialog any other way ends
                // the method.
                while (frm.ShowDialog(this) == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;

                    // When the connection check fails, the form's controls are disabled and the
                    // save is abandoned.
                    if (!CheckServerConnection(true))
                    {
                        DisableControls();
                        Cursor = Cursors.Default;
                        return;
                    }

                    // No conflict so far. Check now if the name already exists. Local list is up to date
                    // As optimistic concurrency is used we will catch errors later on when really saving
                    bool possibleConflict = true;

                    // Refresh current saved report list
                    if (!ReloadSavedReportList()) return;

                    // The reloaded list is searched case-insensitively, so "Daily" clashes with
                    // "daily"; only the first match is handled.
                    foreach (SavedReport existingReport in StatisticsServerManager.I.SavedReports)
                    {
                        if (String.Compare(existingReport.Name, frm.ReportName, true) == 0)
                        {
                            possibleConflict = false;
                            Cursor = Cursors.Default;

                            resolveResult = ResolveReportNameConflict();

                            if (resolveResult == ReportNameResolveResult.Cancel)
                            {
                                return;
                            }

                            break;
                        }
                    }

                    // A new name was requested, so ask for it again
                    if (!possibleConflict
                        && resolveResult == ReportNameResolveResult.SpecifyNewName)
                    {
                        // Choosing a new name shows the name dialog again without attempting a
                        // save.
                        continue;
                    }

                    // Reset the frame cursor because conflict result could changed it.
                    Cursor = Cursors.WaitCursor;

                    // The statistics name is cleaned the same way as the default report name but
                    // is not shortened.
                    SavedReport savedReport = new SavedReport(frm.ReportName, StatisticsFrmManager.I.SelectedStatistics.Id, StatisticsFrmManager.I.SelectedStatistics.Name.Replace("&", "").Replace(".", ""), StatisticsServerManager.I.CloneFilters(StatisticsFrmManager.I.Filters), columnKeys.ToArray());

                    do
                    {
                        try
                        {
                            // Overwrite is requested only when the user chose it in the conflict
                            // dialog.
                            StatisticsServerManager.I.SaveReport(_adminName, savedReport, resolveResult == ReportNameResolveResult.OverwriteExisting);
                            UpdateSavedReportList();

                            return;
                        }
                        catch (Exception ex)
                        {
                            // A duplicate-key failure is recognised by the constraint name in the
                            // exception message, compared in upper case.
                            if (ex.Message.ToUpperInvariant().Contains("PK_SAVEDREPORT"))
                            {
                                // If reloading the list with the clashing name fails, the save is
                                // abandoned.
                                if (!ReloadSavedReportList(frm.ReportName))
                                {
                                    return;
                                }

                                Cursor = Cursors.Default;
                                // Overwrite repeats the inner loop with the overwrite flag set, a
                                // new name falls through to the outer loop, and Cancel ends the
                                // method.
                                resolveResult = ResolveReportNameConflict();

                                if (resolveResult == ReportNameResolveResult.Cancel)
                                {
                                    return;
                                }

                                if (!CheckServerConnection(true))
                                {
                                    DisableControls();
                                    return;
                                }
                            }
                            else
                            {
                                // Any other error is logged and shown, and the inner loop is left.
                                Trace.LogError(ex);
                                ErrorHelper.ShowDetailedErrorMessage(this, EMStatisticsStrings.SaveReport, EMStatisticsStrings.SaveReportFailed, ErrorHelper.GetErrorMessage(ex));
                                break;
                            }
                        }
                        finally
                        {
                            // The cursor is reset after every attempt, including a successful save
                            // that returns.
                            Cursor = Cursors.Default;
                        }
                    }
                    while (resolveResult == ReportNameResolveResult.OverwriteExisting);

                    // After the inner loop, only a request for a new name reopens the name dialog;
                    // an error or any other outcome ends the save.
                    if (resolveResult != ReportNameResolveResult.SpecifyNewName)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Displays a dialog that asks: "How would you like to save the report?".
        /// </summary>
        /// <returns>The dialog result</returns>
        private ReportNameResolveResult ResolveReportNameConflict()
        {
            Trace.LogEnter("StatisticsFrm", "ResolveReportNameConflict");
            // The dialog offers three buttons: specify a new name, overwrite the existing report,
            // or cancel.
            using (FrmTaskDialog taskDialog = new FrmTaskDialog())
            {
                taskDialog.Title = EMStatisticsStrings.SaveReport;
                taskDialog.IconAsImage = SystemIcons.Question.ToBitmap();
                taskDialog.Message = EMStatisticsStrings.SaveReportAlreadyExists;
                taskDialog.SetButtonOptions(0, EMStatisticsStrings.SaveReportSpecifyNewName, EMStatisticsStrings.SaveReportSpecifyNewNameDescription + Environment.NewLine, (int)ReportNameResolveResult.SpecifyNewName, null);
                taskDialog.SetButtonOptions(1, EMStatisticsStrings.SaveReportOverwrite, EMStatisticsStrings.SaveReportOverwriteDescription + Environment.NewLine, (int)ReportNameResolveResult.OverwriteExisting, null);
                taskDialog.SetButtonOptions(2, EMStatisticsStrings.SaveReportCancel, EMStatisticsStrings.SaveReportCancelDescrption + Environment.NewLine, (int)ReportNameResolveResult.Cancel, null);

                // The results come back from ShowDialog and are cast straight back to
                // ReportNameResolveResult.
                return (ReportNameResolveResult)taskDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not when finalizing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

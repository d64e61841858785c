/*
 * Turns the rows of a result grid into a flat table of one text label plus numeric values, and
 * binds that table to a new report document. SetDataSource rebuilds _chartData on every call.
 * GetReport reads it together with Type and Title, so call SetDataSource first. If it never ran,
 * the report is bound to an empty table.
 */
using System;
using System.Data;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Enums;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Diagrams.Manager
{
    /// <summary>
    /// Builds the chart report of a statistics result: one row per result row (summary rows left out), its first
    /// visible text column as the label and its visible numeric columns as the values, under the chart's title and type.
    /// </summary>
    public class DiagramManager
    {
        private readonly Statistics _statistics;
        /// <summary>
        /// Null until SetDataSource runs. Column 0 is the string label; columns 1..n are doubles,
        /// in the same order as valueColumns.
        /// </summary>
        private DataTable _chartData;

        public DiagramManager(Statistics statistics)
        {
            this._statistics = statistics;
        }

        public ChartType Type { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Takes the rows and visible columns of the result grid.
        /// </summary>
        public void SetDataSource(UltraGrid grid)
        {
            Trace.LogEnter(nameof(DiagramManager), nameof(SetDataSource));
            // A DataView contributes its whole underlying table, not just the rows it shows. Any
            // other source type gives null, which leaves an empty chart table with no columns.
            DataTable source = grid.DataSource as DataTable ?? (grid.DataSource as DataView)?.Table;
            // Recreated on each call, so a second call never appends to an earlier result. With no
            // statistics the table is named "Chart".
            this._chartData = new DataTable(this._statistics?.Name ?? "Chart");
            if (source == null)
            {
                return;
            }

            // A column that band 0 of the grid does not have counts as visible. Only a column the
            // grid has and marks Hidden is dropped.
            Func<DataColumn, bool> visible = c => !grid.DisplayLayout.Bands[0].Columns.Exists(c.ColumnName)
                || !grid.DisplayLayout.Bands[0].Columns[c.ColumnName].Hidden;
            // The first visible column whose type is not numeric, in table order, so a DateTime
            // column can become the label. If there is none, the label column is named "Label" and
            // every label is an empty string.
            DataColumn labelColumn = source.Columns.Cast<DataColumn>().FirstOrDefault(c => visible(c) && !IsNumeric(c.DataType));
            DataColumn[] valueColumns = source.Columns.Cast<DataColumn>()
                .Where(c => visible(c) && IsNumeric(c.DataType) && c.ColumnName != Constants.COLUMN_ISSUMMARYROW).ToArray();

            this._chartData.Columns.Add(labelColumn?.ColumnName ?? "Label", typeof(string)).Caption = labelColumn?.Caption ?? "";
            foreach (DataColumn c in valueColumns)
            {
                this._chartData.Columns.Add(c.ColumnName, typeof(double)).Caption = c.Caption;
            }

            bool hasSummaryFlag = source.Columns.Contains(Constants.COLUMN_ISSUMMARYROW);
            foreach (DataRow row in source.Rows)
            {
                // Deleted rows are skipped, because reading their current values throws. A summary
                // flag that is null keeps the row.
                if (row.RowState == DataRowState.Deleted || (hasSummaryFlag && !row.IsNull(Constants.COLUMN_ISSUMMARYROW) && Convert.ToBoolean(row[Constants.COLUMN_ISSUMMARYROW])))
                {
                    continue;
                }
                DataRow chartRow = this._chartData.NewRow();
                chartRow[0] = labelColumn == null ? "" : Convert.ToString(row[labelColumn]);
                for (int i = 0; i < valueColumns.Length; i++)
                {
                    // DBNull becomes 0. Any other value is converted, e.g. a decimal 12.5 becomes
                    // the double 12.5.
                    chartRow[i + 1] = row.IsNull(valueColumns[i]) ? 0d : Convert.ToDouble(row[valueColumns[i]]);
                }
                this._chartData.Rows.Add(chartRow);
            }
        }

        /// <summary>
        /// The report for the viewer, in the chart type set in <see cref="Type"/>.
        /// </summary>
        public ReportDocument GetReport()
        {
            Trace.LogEnter(nameof(DiagramManager), nameof(GetReport));
            ReportDocument report = new ReportDocument();
            report.SummaryInfo.ReportTitle = this.Title;
            // Only PIE maps to "Pie"; every other ChartType value is passed as "Bar".
            report.SetParameterValue("ChartType", this.Type == ChartType.PIE ? "Pie" : "Bar");
            report.SetDataSource(this._chartData ?? new DataTable());
            return report;
        }

        /// <summary>
        /// Matches exact types only, so byte, uint and nullable types count as non-numeric and can
        /// be picked as the label column.
        /// </summary>
        private static bool IsNumeric(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(double) || t == typeof(decimal) || t == typeof(float) || t == typeof(short);
        }
    }
}

// Stand-in for the Crystal Reports engine and its WinForms viewer (a report renderer no registry serves): a report
// document holds a data table, a title and parameters; the viewer draws the table's rows as labelled bars, zooms,
// prints that drawing and exports the rows as CSV. Only the members the statistics module calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class SummaryInfo
    {
        public string ReportTitle { get; set; }
    }

    public class ReportDocument : IDisposable
    {
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public SummaryInfo SummaryInfo { get; } = new SummaryInfo();

        public DataTable DataSource { get; private set; }

        public void SetDataSource(DataTable dataTable)
        {
            this.DataSource = dataTable;
        }

        public void SetParameterValue(string name, object value)
        {
            this._parameters[name] = value;
        }

        public object GetParameterValue(string name)
        {
            object value;
            return this._parameters.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Releases nothing in this stub, unlike Crystal Reports, whose Dispose frees the loaded
        /// report.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    public class ZoomEventArgs : EventArgs
    {
        public ZoomEventArgs(int newZoomFactor) { this.NewZoomFactor = newZoomFactor; }

        public int NewZoomFactor { get; }
    }

    public delegate void ZoomEventHandler(object source, ZoomEventArgs e);

    /// <summary>
    /// Draws the report's table: the first column is the label, the first numeric column the bar length
    /// (parameter "ChartType" = "Pie" writes each bar's share in percent beside it).
    /// </summary>
    public class CrystalReportViewer : UserControl
    {
        private object _reportSource;
        private int _zoom = 100;

        public CrystalReportViewer()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.AutoScroll = true;
        }

        public event ZoomEventHandler ViewZoom;

        public int ActiveViewIndex { get; set; }

        public bool DisplayStatusBar { get; set; }

        public bool EnableRefresh { get; set; }

        /// <summary>
        /// Stored but never applied here, so the drawing shows every row; Crystal Reports filters
        /// records by this formula.
        /// </summary>
        public string SelectionFormula { get; set; }

        public string ViewTimeSelectionFormula { get; set; }

        public object ReportSource
        {
            get { return this._reportSource; }
            set { this._reportSource = value; this.Invalidate(); }
        }

        /// <summary>1 = whole page, 2 = page width, else a percentage.</summary>
        public void Zoom(int zoomLevel)
        {
            // Levels 1 and 2 are drawn at 100% here, instead of being fitted to the control as in
            // Crystal Reports.
            this._zoom = zoomLevel <= 2 ? 100 : zoomLevel;
            this.Invalidate();
            this.ViewZoom?.Invoke(this, new ZoomEventArgs(zoomLevel));
        }

        /// <summary>
        /// Ignores the locale in this stub, unlike Crystal Reports, which switches the viewer's
        /// language.
        /// </summary>
        public void SetProductLocale(int lcid)
        {
        }

        public void PrintReport()
        {
            using (PrintDocument doc = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = doc })
            {
                doc.PrintPage += (s, e) => this.Draw(e.Graphics, e.MarginBounds.Width);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    doc.Print();
                }
            }
        }

        /// <summary>
        /// Writes only semicolon-separated text of the table, and silently does nothing without a
        /// ReportDocument source; the Crystal Reports viewer instead offers an export dialog with
        /// several formats.
        /// </summary>
        public void ExportReport()
        {
            DataTable table = (this._reportSource as ReportDocument)?.DataSource;
            if (table == null)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Join(";", table.Columns.Cast<DataColumn>().Select(c => c.Caption)));
                foreach (DataRow row in table.Rows)
                {
                    sb.AppendLine(string.Join(";", row.ItemArray.Select(v => Convert.ToString(v))));
                }
                File.WriteAllText(dialog.FileName, sb.ToString(), Encoding.UTF8);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.Draw(e.Graphics, this.ClientSize.Width);
        }

        private void Draw(Graphics g, int width)
        {
            ReportDocument report = this._reportSource as ReportDocument;
            DataTable table = report?.DataSource;
            if (table == null)
            {
                return;
            }
            g.ScaleTransform(this._zoom / 100f, this._zoom / 100f);
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            using (Font titleFont = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold))
            {
                g.DrawString(report.SummaryInfo.ReportTitle ?? "", titleFont, Brushes.Black, 10, 10);
                DataColumn valueColumn = table.Columns.Cast<DataColumn>().Skip(1).FirstOrDefault(c => IsNumeric(c.DataType));
                if (valueColumn == null || table.Columns.Count == 0)
                {
                    return;
                }
                double[] values = table.Rows.Cast<DataRow>().Select(r => r.IsNull(valueColumn) ? 0d : Convert.ToDouble(r[valueColumn])).ToArray();
                double max = Math.Max(values.DefaultIfEmpty(0).Max(), 1e-9);
                double sum = values.Sum();
                bool pie = string.Equals(Convert.ToString(report.GetParameterValue("ChartType")), "Pie", StringComparison.OrdinalIgnoreCase);
                int y = 40, barArea = Math.Max(50, width - 260);
                for (int i = 0; i < values.Length; i++, y += 22)
                {
                    g.DrawString(Convert.ToString(table.Rows[i][0]), font, Brushes.Black, 10, y);
                    g.FillRectangle(Brushes.SteelBlue, 150, y + 2, (float)(barArea * values[i] / max), 14);
                    string text = pie && sum != 0 ? string.Format("{0:0.#} %", 100 * values[i] / sum) : values[i].ToString("0.###");
                    g.DrawString(text, font, Brushes.Black, 155 + (float)(barArea * values[i] / max), y);
                }
            }
        }

        private static bool IsNumeric(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(double) || t == typeof(decimal) || t == typeof(float) || t == typeof(short);
        }
    }
}

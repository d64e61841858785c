using System.Windows.Forms;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    /// <summary>
    /// ListView with Keyword Options to implement more then one comumn in the same row.
    /// </summary>
    internal class ListViewKeywordOptions : ListView
    {
        private ColumnHeader columnHeader;

        /// <summary>
        /// Initializes a new instance of the ListViewKeywordOptions class.
        /// </summary>
        public ListViewKeywordOptions() :
            base()
        {
            // The header starts as "Keyword"; AddColumn renames this single header rather than
            // adding a new column.
            string name = "Keyword";
            this.MultiSelect = false;
            this.FullRowSelect = true;
            this.columnHeader = new ColumnHeader();

            this.Dock = DockStyle.Fill;
            this.Font = new System.Drawing.Font(
                "Microsoft Sans Serif",
                9.75F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            // Zero size is harmless because Dock Fill sizes the control from its parent.
            this.Size = new System.Drawing.Size(0, 0);
            this.TabIndex = 0;
            this.View = View.Details;
            this.columnHeader.Text = name;
            this.columnHeader.Width = 90;
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader});
        }

        /// <summary>
        /// Name to assign to column header
        /// </summary>
        /// <param name="strColumnName"> name of column header</param>
        public void AddColumn(string strColumnName)
        {
            Trace.LogEnter(nameof(ListViewKeywordOptions), nameof(AddColumn), "{0}", strColumnName);
            // Despite its name this replaces the text of the one existing header, so repeated
            // calls keep one column.
            columnHeader.Text = strColumnName;
            columnHeader.Width = 90;
        }
    }
}

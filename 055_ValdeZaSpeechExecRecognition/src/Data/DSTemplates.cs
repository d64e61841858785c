/*
 * Holds template assignments in a DataSet whose single table maps an author and a worktype to a
 * template path. The row factory overrides make NewRow return an SrTemplateRow, which
 * AddSrTemplateRow fills through its setters before adding it. The getters turn a null or DBNull
 * cell into an empty string, so readers never see null.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Recognition.Data
{
    /// <summary>
    /// The speech recognition result templates: one row per author and worktype (empty for any) with its template file.
    /// </summary>
    public class DSTemplates : DataSet
    {
        public DSTemplates()
        {
            DataSetName = "DSTemplates";
            SrTemplate = new SrTemplateDataTable();
            Tables.Add(SrTemplate);
        }

        public SrTemplateDataTable SrTemplate { get; private set; }

        public class SrTemplateDataTable : DataTable
        {
            public SrTemplateDataTable()
                : base("SrTemplate")
            {
                Columns.Add("Author", typeof(string));
                Columns.Add("Worktype", typeof(string));
                Columns.Add("TemplatePath", typeof(string));
            }

            public SrTemplateRow AddSrTemplateRow(string author, string worktype, string templatePath)
            {
                // The cast works only because NewRowFromBuilder returns an SrTemplateRow.
                var row = (SrTemplateRow)NewRow();
                row.Author = author;
                row.Worktype = worktype;
                row.TemplatePath = templatePath;
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Rows are looked up by position, and an index out of range throws from the Rows
            /// collection.
            /// </summary>
            public SrTemplateRow this[int index] { get { return (SrTemplateRow)Rows[index]; } }

            protected override Type GetRowType() { return typeof(SrTemplateRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SrTemplateRow(builder); }
        }

        public class SrTemplateRow : DataRow
        {
            internal SrTemplateRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The as-cast gives null for DBNull, and the ?? operator turns that into an empty
            /// string. The same happens in the two getters below.
            /// </summary>
            public string Author { get { return this["Author"] as string ?? ""; } set { this["Author"] = value; } }

            public string Worktype { get { return this["Worktype"] as string ?? ""; } set { this["Worktype"] = value; } }

            public string TemplatePath { get { return this["TemplatePath"] as string ?? ""; } set { this["TemplatePath"] = value; } }
        }
    }
}

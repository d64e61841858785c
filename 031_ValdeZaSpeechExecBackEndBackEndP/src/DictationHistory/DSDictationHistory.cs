/*
 * Builds a two-table DataSet in code instead of from a schema. A relation on HistId ties each
 * DetDict property row to its DictHist entry. The row classes expose the columns as typed
 * properties and navigate the relation by its name.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy.DictationHistory
{
    /// <summary>
    /// Typed DataSet of a dictation history: a DictHist row per history entry and its DetDict rows of
    /// property name and value.
    /// </summary>
    [Serializable]
    public class DSDictationHistory : DataSet
    {
        public DSDictationHistory()
        {
            DataSetName = "DSDictationHistory";
            DictHist = new DictHistDataTable();
            DetDict = new DetDictDataTable();
            // Both tables must be in Tables before the relation is added, since a relation may
            // only join columns of tables in the same DataSet.
            Tables.Add(DictHist);
            Tables.Add(DetDict);
            // With its default constraints, this relation makes HistId unique in DictHist, and a
            // DetDict row whose HistId has no DictHist row fails to add. The relation name is
            // looked up as a string in GetDetDictRows and DictHistRow.
            Relations.Add("DictHist_DetDict", DictHist.HistIdColumn, DetDict.HistIdColumn);
        }

        public DictHistDataTable DictHist { get; }

        public DetDictDataTable DetDict { get; }

        public class DictHistDataTable : DataTable
        {
            public DictHistDataTable() : base("DictHist")
            {
                HistIdColumn = Columns.Add("HistId", typeof(int));
            }

            public DataColumn HistIdColumn { get; }

            public DictHistRow this[int index]
            {
                get { return (DictHistRow)Rows[index]; }
            }

            public DictHistRow AddDictHistRow(int histId)
            {
                var row = (DictHistRow)NewRow();
                row.HistId = histId;
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// These two overrides make NewRow build typed rows, which the casts in the Add methods
            /// and the indexer rely on.
            /// </summary>
            protected override Type GetRowType() { return typeof(DictHistRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DictHistRow(builder); }
        }

        public class DetDictDataTable : DataTable
        {
            public DetDictDataTable() : base("DetDict")
            {
                Columns.Add("PropName", typeof(string));
                Columns.Add("PropVal", typeof(string));
                HistIdColumn = Columns.Add("HistId", typeof(int));
            }

            public DataColumn HistIdColumn { get; }

            public DetDictRow AddDetDictRow(string propName, string propVal, DictHistRow parentDictHistRow)
            {
                var row = (DetDictRow)NewRow();
                row["PropName"] = propName;
                row["PropVal"] = propVal;
                // The parent's HistId is copied, so the parent row must already be in DictHist for
                // this row to be added.
                row["HistId"] = parentDictHistRow.HistId;
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType() { return typeof(DetDictRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DetDictRow(builder); }
        }

        public class DictHistRow : DataRow
        {
            internal DictHistRow(DataRowBuilder builder) : base(builder) { }

            public int HistId
            {
                // The cast throws InvalidCastException on a DBNull value; rows made by
                // AddDictHistRow always have one set.
                get { return (int)this["HistId"]; }
                set { this["HistId"] = value; }
            }

            public DetDictRow[] GetDetDictRows()
            {
                return Array.ConvertAll(GetChildRows("DictHist_DetDict"), row => (DetDictRow)row);
            }
        }

        public class DetDictRow : DataRow
        {
            internal DetDictRow(DataRowBuilder builder) : base(builder) { }

            public string PropName
            {
                // The as-cast turns a DBNull value into null instead of throwing.
                get { return this["PropName"] as string; }
            }

            /// <summary>Null for an entry that was written without a value.</summary>
            public string PropVal
            {
                get { return this["PropVal"] as string; }
            }

            public DictHistRow DictHistRow
            {
                get { return (DictHistRow)GetParentRow("DictHist_DetDict"); }
            }
        }
    }
}

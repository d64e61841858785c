/*
 * Defines a typed DataSet for the rows of a property grid. PROPCTLDataTable builds six columns in
 * a fixed order, and AddPROPCTLRow fills them by position through ItemArray, so its arguments must
 * keep that order. The GetRowType and NewRowFromBuilder overrides make every row the table creates
 * a PROPCTLRow. Its properties read and write REQUIRED, VALUE and CHECKED by column name.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.PropertyControls
{
    /// <summary>
    /// Typed DataSet of PropertyControl: one table PROPCTL, one row per property of the grid
    /// (columns in the order of PropertyControl's COL_* constants).
    /// </summary>
    [Serializable]
    public class DSPROPCTL : DataSet
    {
        [Serializable]
        public class PROPCTLDataTable : TypedTableBase<PROPCTLRow>
        {
            public PROPCTLDataTable()
            {
                TableName = "PROPCTL";
                Columns.Add("ROW_ID", typeof(string));
                Columns.Add("REQUIRED", typeof(string));
                Columns.Add("NAME", typeof(string));
                Columns.Add("VALUE", typeof(string));
                Columns.Add("CHECKED", typeof(bool));
                Columns.Add("BUTTON", typeof(string));
            }

            /// <summary>
            /// This is the serialization constructor needed by the Serializable table, and it
            /// leaves all the work to the base class.
            /// </summary>
            protected PROPCTLDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            public PROPCTLRow this[int index]
            {
                get { return (PROPCTLRow)Rows[index]; }
            }

            public PROPCTLRow AddPROPCTLRow(string ROW_ID, string REQUIRED, string NAME, string VALUE, bool CHECKED, string BUTTON)
            {
                PROPCTLRow row = (PROPCTLRow)NewRow();
                // The ItemArray order must match the column order above, or values land in the
                // wrong columns. CHECKED must be a bool because its column is typed bool.
                row.ItemArray = new object[] { ROW_ID, REQUIRED, NAME, VALUE, CHECKED, BUTTON };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(PROPCTLRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // NewRow calls this method. Without it NewRow would return a plain DataRow and the
                // cast in AddPROPCTLRow would fail.
                return new PROPCTLRow(builder);
            }
        }

        public class PROPCTLRow : DataRow
        {
            internal PROPCTLRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string REQUIRED
            {
                // A cell that was never set holds DBNull, and the string cast then throws
                // InvalidCastException.
                get { return (string)this["REQUIRED"]; }
                set { this["REQUIRED"] = value; }
            }

            public string VALUE
            {
                get { return (string)this["VALUE"]; }
                set { this["VALUE"] = value; }
            }

            public bool CHECKED
            {
                get { return (bool)this["CHECKED"]; }
                set { this["CHECKED"] = value; }
            }
        }
    }
}

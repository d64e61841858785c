/*
 * Declares a DataSet with a single table T of two string columns, KEY and VALUE, and typed rows
 * for them. GetRowType and NewRowFromBuilder make the table create TRow objects, so rows from
 * NewRow and AddTRow can be cast to TRow. No primary key is set, so AddTRow accepts duplicate
 * keys.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Core.KeyValueStorage
{
    /// <summary>
    /// Typed DataSet of KeyValueXmlStore: one table T of KEY/VALUE pairs.
    /// </summary>
    [Serializable]
    public class DSKEYVALUE : DataSet
    {
        private readonly TDataTable _tableT;

        public DSKEYVALUE()
        {
            DataSetName = "DSKEYVALUE";
            _tableT = new TDataTable();
            Tables.Add(_tableT);
        }

        protected DSKEYVALUE(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The serialization constructor looks the table up by name instead of building it, so
            // TDataTable's name must stay "T". If no such table exists, the cast passes null
            // through and T returns null.
            _tableT = (TDataTable)Tables["T"];
        }

        public TDataTable T
        {
            get { return _tableT; }
        }

        [Serializable]
        public class TDataTable : TypedTableBase<TRow>
        {
            public TDataTable()
            {
                TableName = "T";
                Columns.Add("KEY", typeof(string));
                Columns.Add("VALUE", typeof(string));
            }

            protected TDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            public TRow AddTRow(string KEY, string VALUE)
            {
                TRow row = (TRow)NewRow();
                row.ItemArray = new object[] { KEY, VALUE };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TRow(builder);
            }
        }

        public class TRow : DataRow
        {
            internal TRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string KEY
            {
                // KEY casts directly and throws InvalidCastException when the cell holds DBNull,
                // while VALUE uses "as" and returns null instead.
                get { return (string)this["KEY"]; }
                set { this["KEY"] = value; }
            }

            public string VALUE
            {
                get { return this["VALUE"] as string; }
                set { this["VALUE"] = value; }
            }
        }
    }
}

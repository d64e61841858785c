/*
 * Holds the conditions of a filter as a typed DataSet with a single FILTERROWS table of five
 * columns: column id, display text, operator number, operator name and value. The table's
 * NewRowFromBuilder makes every row a FILTERROWSRow. That is what lets NewFILTERROWSRow cast the
 * result of NewRow, and it lets callers read each column through a typed property that looks the
 * cell up by column name.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
    /// <summary>
    /// Typed DataSet behind the filter designer's grid: one FILTERROWS row a filter condition.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class DSFILTER : DataSet
    {
        public DSFILTER()
        {
            DataSetName = "DSFILTER";
            Tables.Add(FILTERROWS = new FILTERROWSDataTable());
        }

        public FILTERROWSDataTable FILTERROWS { get; private set; }

        /// <summary>
        /// Reset drops the tables; the FILTERROWS table comes back empty.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // The FILTERROWS property is reassigned to the new table, since base.Reset removes the
            // old one from Tables.
            Tables.Add(FILTERROWS = new FILTERROWSDataTable());
        }

        public class FILTERROWSDataTable : TypedTableBase<FILTERROWSRow>
        {
            public FILTERROWSDataTable()
            {
                TableName = "FILTERROWS";
                Columns.Add("FIT_COLUMNID", typeof(string));
                Columns.Add("FIT_TEXT", typeof(string));
                Columns.Add("FIT_OPERATOR", typeof(int));
                Columns.Add("FIT_OPERATORNAME", typeof(string));
                Columns.Add("FIT_VALUE", typeof(string));
            }

            public FILTERROWSRow NewFILTERROWSRow()
            {
                return (FILTERROWSRow)NewRow();
            }

            /// <summary>
            /// The row should come from NewFILTERROWSRow on this table; Rows.Add rejects a row
            /// created by another table.
            /// </summary>
            public void AddFILTERROWSRow(FILTERROWSRow row)
            {
                Rows.Add(row);
            }

            public FILTERROWSRow AddFILTERROWSRow(string columnId, string text, int filterOperator, string operatorName, string value)
            {
                FILTERROWSRow row = NewFILTERROWSRow();
                // Values go by position, so this order must follow the order in which the
                // constructor adds the columns.
                row.ItemArray = new object[] { columnId, text, filterOperator, operatorName, value };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(FILTERROWSRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FILTERROWSRow(builder);
            }
        }

        public class FILTERROWSRow : DataRow
        {
            internal FILTERROWSRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string FIT_COLUMNID
            {
                get { return this["FIT_COLUMNID"] as string; }
                set { this["FIT_COLUMNID"] = value; }
            }

            public string FIT_TEXT
            {
                get { return this["FIT_TEXT"] as string; }
                set { this["FIT_TEXT"] = value; }
            }

            public int FIT_OPERATOR
            {
                // A row whose operator was never set holds DBNull here, and the cast to int
                // throws.
                get { return (int)this["FIT_OPERATOR"]; }
                set { this["FIT_OPERATOR"] = value; }
            }

            public string FIT_OPERATORNAME
            {
                get { return this["FIT_OPERATORNAME"] as string; }
                set { this["FIT_OPERATORNAME"] = value; }
            }

            public string FIT_VALUE
            {
                // Unlike the other string properties, which return null for an unset cell, the
                // value reads as an empty string.
                get { return this["FIT_VALUE"] as string ?? ""; }
                set { this["FIT_VALUE"] = value; }
            }
        }
    }
}

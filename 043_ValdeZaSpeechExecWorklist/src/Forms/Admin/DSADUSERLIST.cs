/*
 * Typed DataSet with a single ADU table of two string columns. The table is filled row by row with
 * AddADURow and read through ADURow's properties.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Worklist.Forms.Admin
{
    /// <summary>
    /// The Active Directory users found by a search: login name and displayed name.
    /// </summary>
    public class DSADUSERLIST : DataSet
    {
        public DSADUSERLIST()
        {
            this.DataSetName = "DSADUSERLIST";
            this.Tables.Add(new ADUDataTable());
        }

        /// <summary>
        /// Looks the table up by the name "ADU" set in its constructor and casts it; renaming the
        /// table would make this return null.
        /// </summary>
        public ADUDataTable ADU { get { return (ADUDataTable)this.Tables["ADU"]; } }

        public class ADUDataTable : TypedTableBase<ADURow>
        {
            public ADUDataTable()
            {
                this.TableName = "ADU";
                this.Columns.Add("ADU_LOGINNAME", typeof(string));
                this.Columns.Add("ADU_DISPLAYED_NAME", typeof(string));
            }

            public ADURow AddADURow(string loginName, string displayedName)
            {
                ADURow row = (ADURow)this.NewRow();
                // ItemArray is positional: the login name goes to the first column and the
                // displayed name to the second, in the order the constructor added them.
                row.ItemArray = new object[] { loginName, displayedName };
                this.Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() { return new ADUDataTable(); }

            /// <summary>
            /// Makes NewRow build ADURow objects, which the cast in AddADURow depends on.
            /// GetRowType and CreateInstance keep the typed row and table for copies.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ADURow(builder); }

            protected override Type GetRowType() { return typeof(ADURow); }
        }

        public class ADURow : DataRow
        {
            internal ADURow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// A DBNull cell reads as null instead of failing the cast.
            /// </summary>
            public string ADU_LOGINNAME { get { return this.IsNull("ADU_LOGINNAME") ? null : (string)this["ADU_LOGINNAME"]; } set { this["ADU_LOGINNAME"] = value; } }

            public string ADU_DISPLAYED_NAME { get { return this.IsNull("ADU_DISPLAYED_NAME") ? null : (string)this["ADU_DISPLAYED_NAME"]; } set { this["ADU_DISPLAYED_NAME"] = value; } }
        }
    }
}

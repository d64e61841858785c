/*
 * Defines a typed data set by hand with two tables, TRANS_GROUPS and TRANS, each building its
 * columns in its own constructor. The data set constructor adds both tables, and the typed
 * properties look them up again by table name, so those names must stay equal to the names the
 * table constructors set. Each table overrides CreateInstance, NewRowFromBuilder and GetRowType,
 * so clones, copies and new rows are of the typed row classes. Those rows read columns by name and
 * give 0 or null for DBNull. No key, constraint or relation joins the two tables.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets
{
    using System;
    using System.Data;

    /// <summary>
    /// The transcriptionist groups and transcriptionists the user relationships dialog lists, each with how many of the selected author folders it is linked to (a Cardinality).
    /// </summary>
    public class DSRELTRANS : DataSet
    {
        public DSRELTRANS()
        {
            this.DataSetName = "DSRELTRANS";
            // The tables are added under the names their constructors set, and the properties
            // below look them up by those names.
            this.Tables.Add(new TRANS_GROUPSDataTable());
            this.Tables.Add(new TRANSDataTable());
        }

        /// <summary>
        /// Returns null if the table was removed, because the collection's string indexer yields
        /// null for an unknown name.
        /// </summary>
        public TRANS_GROUPSDataTable TRANS_GROUPS { get { return (TRANS_GROUPSDataTable)this.Tables["TRANS_GROUPS"]; } }

        public TRANSDataTable TRANS { get { return (TRANSDataTable)this.Tables["TRANS"]; } }

        public class TRANS_GROUPSDataTable : TypedTableBase<TRANS_GROUPSRow>
        {
            public TRANS_GROUPSDataTable()
            {
                this.TableName = "TRANS_GROUPS";
                this.Columns.Add("TRANS_GROUPS_ID", typeof(int));
                this.Columns.Add("TRANS_GROUPS_NAME", typeof(string));
                // Holds a count that may be DBNull; the row reads DBNull as 0, so "not set" and
                // "0" look alike unless the column is tested with IsNull.
                this.Columns.Add("TRANS_GROUPS_LINKED", typeof(int));
            }

            public DataColumn TRANS_GROUPS_IDColumn { get { return this.Columns["TRANS_GROUPS_ID"]; } }

            public DataColumn TRANS_GROUPS_NAMEColumn { get { return this.Columns["TRANS_GROUPS_NAME"]; } }

            public DataColumn TRANS_GROUPS_LINKEDColumn { get { return this.Columns["TRANS_GROUPS_LINKED"]; } }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder below, which is why this cast works; the row
            /// stays detached until AddTRANS_GROUPSRow adds it.
            /// </summary>
            public TRANS_GROUPSRow NewTRANS_GROUPSRow() { return (TRANS_GROUPSRow)this.NewRow(); }

            public void AddTRANS_GROUPSRow(TRANS_GROUPSRow row) { this.Rows.Add(row); }

            /// <summary>
            /// Copy and Clone of the data set call this to rebuild a table of the same typed class,
            /// columns included.
            /// </summary>
            protected override DataTable CreateInstance() { return new TRANS_GROUPSDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TRANS_GROUPSRow(builder); }

            protected override Type GetRowType() { return typeof(TRANS_GROUPSRow); }
        }

        public class TRANS_GROUPSRow : DataRow
        {
            internal TRANS_GROUPSRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each getter tests IsNull first, so a DBNull column gives default(int), that is 0,
            /// instead of an InvalidCastException from the cast.
            /// </summary>
            public int TRANS_GROUPS_ID { get { return this.IsNull("TRANS_GROUPS_ID") ? default(int) : (int)this["TRANS_GROUPS_ID"]; } set { this["TRANS_GROUPS_ID"] = value; } }

            public string TRANS_GROUPS_NAME { get { return this.IsNull("TRANS_GROUPS_NAME") ? default(string) : (string)this["TRANS_GROUPS_NAME"]; } set { this["TRANS_GROUPS_NAME"] = value; } }

            public int TRANS_GROUPS_LINKED { get { return this.IsNull("TRANS_GROUPS_LINKED") ? default(int) : (int)this["TRANS_GROUPS_LINKED"]; } set { this["TRANS_GROUPS_LINKED"] = value; } }

            /// <summary>
            /// Puts DBNull back; afterwards the getter above returns 0 again.
            /// </summary>
            public void SetTRANS_GROUPS_LINKEDNull() { this["TRANS_GROUPS_LINKED"] = DBNull.Value; }
        }

        public class TRANSDataTable : TypedTableBase<TRANSRow>
        {
            public TRANSDataTable()
            {
                this.TableName = "TRANS";
                // No primary key is defined, so several rows with the same TRANS_USER_NAME are
                // accepted.
                this.Columns.Add("TRANS_USER_NAME", typeof(string));
                this.Columns.Add("TRANS_GROUP_ID", typeof(int));
                this.Columns.Add("TRANS_GROUP_NAME", typeof(string));
                this.Columns.Add("TRANS_LINKED", typeof(int));
                // TRANS_LINKED_BY_GROUP is an int beside TRANS_LINKED and also reads as 0 when
                // null; only TRANS_LINKED has a helper that clears it.
                this.Columns.Add("TRANS_LINKED_BY_GROUP", typeof(int));
                this.Columns.Add("TRANS_DISPLAYEDNAME", typeof(string));
            }

            public DataColumn TRANS_USER_NAMEColumn { get { return this.Columns["TRANS_USER_NAME"]; } }

            public DataColumn TRANS_GROUP_IDColumn { get { return this.Columns["TRANS_GROUP_ID"]; } }

            public DataColumn TRANS_GROUP_NAMEColumn { get { return this.Columns["TRANS_GROUP_NAME"]; } }

            public DataColumn TRANS_LINKEDColumn { get { return this.Columns["TRANS_LINKED"]; } }

            public DataColumn TRANS_LINKED_BY_GROUPColumn { get { return this.Columns["TRANS_LINKED_BY_GROUP"]; } }

            public DataColumn TRANS_DISPLAYEDNAMEColumn { get { return this.Columns["TRANS_DISPLAYEDNAME"]; } }

            /// <summary>
            /// The cast works because the overridden NewRowFromBuilder creates a TRANSRow for every
            /// new row of this table.
            /// </summary>
            public TRANSRow NewTRANSRow() { return (TRANSRow)this.NewRow(); }

            public void AddTRANSRow(TRANSRow row) { this.Rows.Add(row); }

            protected override DataTable CreateInstance() { return new TRANSDataTable(); }

            /// <summary>
            /// Rows.Add(object[]), Load and Copy all create their rows here, so every row of this
            /// table is a TRANSRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TRANSRow(builder); }

            protected override Type GetRowType() { return typeof(TRANSRow); }
        }

        public class TRANSRow : DataRow
        {
            internal TRANSRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// String columns read as null when DBNull; setting null through the property stores
            /// DBNull, since the indexer turns null into DBNull.
            /// </summary>
            public string TRANS_USER_NAME { get { return this.IsNull("TRANS_USER_NAME") ? default(string) : (string)this["TRANS_USER_NAME"]; } set { this["TRANS_USER_NAME"] = value; } }

            public int TRANS_GROUP_ID { get { return this.IsNull("TRANS_GROUP_ID") ? default(int) : (int)this["TRANS_GROUP_ID"]; } set { this["TRANS_GROUP_ID"] = value; } }

            public string TRANS_GROUP_NAME { get { return this.IsNull("TRANS_GROUP_NAME") ? default(string) : (string)this["TRANS_GROUP_NAME"]; } set { this["TRANS_GROUP_NAME"] = value; } }

            public int TRANS_LINKED { get { return this.IsNull("TRANS_LINKED") ? default(int) : (int)this["TRANS_LINKED"]; } set { this["TRANS_LINKED"] = value; } }

            /// <summary>
            /// After this call TRANS_LINKED reads as 0 through its property.
            /// </summary>
            public void SetTRANS_LINKEDNull() { this["TRANS_LINKED"] = DBNull.Value; }

            public int TRANS_LINKED_BY_GROUP { get { return this.IsNull("TRANS_LINKED_BY_GROUP") ? default(int) : (int)this["TRANS_LINKED_BY_GROUP"]; } set { this["TRANS_LINKED_BY_GROUP"] = value; } }

            public string TRANS_DISPLAYEDNAME { get { return this.IsNull("TRANS_DISPLAYEDNAME") ? default(string) : (string)this["TRANS_DISPLAYEDNAME"]; } set { this["TRANS_DISPLAYEDNAME"] = value; } }
        }
    }
}

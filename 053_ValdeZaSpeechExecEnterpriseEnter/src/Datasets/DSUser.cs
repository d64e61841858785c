/*
 * Defines a typed data set with one table, T_User, that holds per row a group id, a login name, a
 * displayed name and a mobile-service flag. The table overrides the factory methods so new and
 * cloned rows are T_UserRow, whose properties read columns by name and return 0, null or false for
 * DBNull. Nothing is keyed, so the same login name may appear in several rows.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets
{
    using System;
    using System.Data;

    /// <summary>
    /// The members of a group as the System Management Center lists them: group, login name, displayed name and mobile access.
    /// </summary>
    public class DSUser : DataSet
    {
        public DSUser()
        {
            this.DataSetName = "DSUser";
            // The table is added under the name "T_User", the name the T_User property looks up.
            this.Tables.Add(new T_UserDataTable());
        }

        public T_UserDataTable T_User { get { return (T_UserDataTable)this.Tables["T_User"]; } }

        public class T_UserDataTable : TypedTableBase<T_UserRow>
        {
            public T_UserDataTable()
            {
                this.TableName = "T_User";
                this.Columns.Add("USR_GRP_ID", typeof(int));
                this.Columns.Add("USR_NAME", typeof(string));
                this.Columns.Add("USR_DISPLAY_NAME", typeof(string));
                // Flag column; the row reads DBNull as false, the same as an explicit false.
                this.Columns.Add("USR_MOBILE_SERVICE_ALLOWED", typeof(bool));
            }

            public DataColumn USR_GRP_IDColumn { get { return this.Columns["USR_GRP_ID"]; } }

            public DataColumn USR_NAMEColumn { get { return this.Columns["USR_NAME"]; } }

            public DataColumn USR_DISPLAY_NAMEColumn { get { return this.Columns["USR_DISPLAY_NAME"]; } }

            public DataColumn USR_MOBILE_SERVICE_ALLOWEDColumn { get { return this.Columns["USR_MOBILE_SERVICE_ALLOWED"]; } }

            public T_UserRow NewT_UserRow() { return (T_UserRow)this.NewRow(); }

            /// <summary>
            /// Takes a row from NewT_UserRow; Rows.Add throws if the row already belongs to another
            /// table.
            /// </summary>
            public void AddT_UserRow(T_UserRow row) { this.Rows.Add(row); }

            protected override DataTable CreateInstance() { return new T_UserDataTable(); }

            /// <summary>
            /// Every row this table creates comes from here, which is why the cast in NewT_UserRow
            /// holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new T_UserRow(builder); }

            protected override Type GetRowType() { return typeof(T_UserRow); }
        }

        public class T_UserRow : DataRow
        {
            internal T_UserRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// DBNull gives 0, so through this property a missing group id can't be told from group
            /// 0.
            /// </summary>
            public int USR_GRP_ID { get { return this.IsNull("USR_GRP_ID") ? default(int) : (int)this["USR_GRP_ID"]; } set { this["USR_GRP_ID"] = value; } }

            public string USR_NAME { get { return this.IsNull("USR_NAME") ? default(string) : (string)this["USR_NAME"]; } set { this["USR_NAME"] = value; } }

            public string USR_DISPLAY_NAME { get { return this.IsNull("USR_DISPLAY_NAME") ? default(string) : (string)this["USR_DISPLAY_NAME"]; } set { this["USR_DISPLAY_NAME"] = value; } }

            public bool USR_MOBILE_SERVICE_ALLOWED { get { return this.IsNull("USR_MOBILE_SERVICE_ALLOWED") ? default(bool) : (bool)this["USR_MOBILE_SERVICE_ALLOWED"]; } set { this["USR_MOBILE_SERVICE_ALLOWED"] = value; } }
        }
    }
}

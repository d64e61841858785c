/*
 * Defines the typed data set of server information that an administrator client receives, with
 * four tables: server facts, licence use, substitutions and sessions. Each table has a row class
 * whose properties read and write columns by name. Both constructors run InitClass, which creates
 * the tables and keeps a reference to each in a property; the serialization constructor does this
 * before loading the stored data, so the data lands in those typed tables. Rows are created only
 * through each table's NewRowFromBuilder override, which is what makes the casts in the indexers
 * and the NewServerInfoRow and NewSessionRow methods succeed.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    /// <summary>
    /// Typed DataSet the license server returns to an administrator: server version and schema, the licence types
    /// with their use, the substitutions and the sessions.
    /// </summary>
    [Serializable]
    public class ServerInfoDS : DataSet
    {
        public ServerInfoDS()
        {
            InitClass();
        }

        /// <summary>
        /// Passing false tells the base not to rebuild the schema from the stream. InitClass then
        /// builds the typed tables, and GetSerializationData fills them, so the two calls must stay
        /// in this order.
        /// </summary>
        protected ServerInfoDS(SerializationInfo info, StreamingContext context) : base(info, context, false)
        {
            InitClass();
            GetSerializationData(info, context);
        }

        public ServerInfoDataTable ServerInfo { get; private set; }
        public LicenseListDataTable LicenseList { get; private set; }
        public SubstitutionDataTable Substitution { get; private set; }
        public SessionDataTable Session { get; private set; }

        /// <summary>
        /// The tables are added in the order ServerInfo, LicenseList, Substitution, Session. Each
        /// property is assigned in the same expression that adds its table, so the property and the
        /// entry in Tables are the same object.
        /// </summary>
        private void InitClass()
        {
            DataSetName = "ServerInfoDS";
            Tables.Add(ServerInfo = new ServerInfoDataTable());
            Tables.Add(LicenseList = new LicenseListDataTable());
            Tables.Add(Substitution = new SubstitutionDataTable());
            Tables.Add(Session = new SessionDataTable());
        }

        /// <summary>
        /// Holds the server's version, licence schema number and purge flag. The indexer throws on
        /// an empty table, so a row must have been added before it is read.
        /// </summary>
        public class ServerInfoDataTable : TypedTableBase<ServerInfoRow>
        {
            public ServerInfoDataTable()
            {
                TableName = "ServerInfo";
                Columns.Add("ServerVersion", typeof(string));
                Columns.Add("LicenseSchema", typeof(int));
                Columns.Add("PurgeEnabled", typeof(bool));
            }

            public ServerInfoRow this[int index] => (ServerInfoRow)Rows[index];
            /// <summary>
            /// NewRow only creates the row. It stays detached until AddServerInfoRow adds it, and
            /// its columns hold DBNull until they are set.
            /// </summary>
            public ServerInfoRow NewServerInfoRow() => (ServerInfoRow)NewRow();
            public void AddServerInfoRow(ServerInfoRow row) => Rows.Add(row);
            /// <summary>
            /// DataTable calls this for every new row, so every row of this table is a
            /// ServerInfoRow and the casts in the indexer and in NewServerInfoRow hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ServerInfoRow(builder);
            protected override Type GetRowType() => typeof(ServerInfoRow);
        }

        public class ServerInfoRow : DataRow
        {
            internal ServerInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The getters cast the stored value directly, so reading a column that still holds
            /// DBNull throws InvalidCastException; each column must be set before it is read.
            /// </summary>
            public string ServerVersion { get => (string)this["ServerVersion"]; set => this["ServerVersion"] = value; }
            public int LicenseSchema { get => (int)this["LicenseSchema"]; set => this["LicenseSchema"] = value; }
            public bool PurgeEnabled { get => (bool)this["PurgeEnabled"]; set => this["PurgeEnabled"] = value; }
        }

        /// <summary>
        /// One row per licence type, with its Quantity and its Used and Free counts. Nothing in
        /// this table derives Free from the other two, so it holds whatever value the row was
        /// given.
        /// </summary>
        public class LicenseListDataTable : TypedTableBase<LicenseListRow>
        {
            public LicenseListDataTable()
            {
                TableName = "LicenseList";
                Columns.Add("LicenseId", typeof(uint));
                Columns.Add("LicenseName", typeof(string));
                Columns.Add("Quantity", typeof(int));
                Columns.Add("Used", typeof(int));
                Columns.Add("Free", typeof(int));
            }

            public int Count => Rows.Count;
            public LicenseListRow this[int index] => (LicenseListRow)Rows[index];
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LicenseListRow(builder);
            protected override Type GetRowType() => typeof(LicenseListRow);
        }

        public class LicenseListRow : DataRow
        {
            internal LicenseListRow(DataRowBuilder builder) : base(builder)
            {
            }

            public uint LicenseId { get => (uint)this["LicenseId"]; set => this["LicenseId"] = value; }
            public string LicenseName { get => (string)this["LicenseName"]; set => this["LicenseName"] = value; }
            public int Quantity { get => (int)this["Quantity"]; set => this["Quantity"] = value; }
            public int Used { get => (int)this["Used"]; set => this["Used"] = value; }
            public int Free { get => (int)this["Free"]; set => this["Free"] = value; }
        }

        /// <summary>
        /// Each substitution row carries the LicenseId it belongs to, but this data set has no
        /// relation tying it to LicenseList, so nothing checks that the id exists.
        /// </summary>
        public class SubstitutionDataTable : TypedTableBase<SubstitutionRow>
        {
            public SubstitutionDataTable()
            {
                TableName = "Substitution";
                Columns.Add("LicenseId", typeof(uint));
                Columns.Add("SubstitutionId", typeof(uint));
                Columns.Add("SubstitutionName", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SubstitutionRow(builder);
            protected override Type GetRowType() => typeof(SubstitutionRow);
        }

        public class SubstitutionRow : DataRow
        {
            internal SubstitutionRow(DataRowBuilder builder) : base(builder)
            {
            }

            public uint SubstitutionId { get => (uint)this["SubstitutionId"]; set => this["SubstitutionId"] = value; }
            public string SubstitutionName { get => (string)this["SubstitutionName"]; set => this["SubstitutionName"] = value; }
        }

        /// <summary>
        /// The server copies every column by name from its session table; LicenseName and ProductName hold the
        /// names of the session's LicenseId and ProductId.
        /// </summary>
        public class SessionDataTable : TypedTableBase<SessionRow>
        {
            /// <summary>
            /// The column names and types match the same-named columns of the server's Session
            /// table (ulong SessionId, DateTime times, bool flags, int ClientCount). Here the
            /// licence and product appear only by name, not by id.
            /// </summary>
            public SessionDataTable()
            {
                TableName = "Session";
                Columns.Add("SessionId", typeof(ulong));
                Columns.Add("CreationTime", typeof(DateTime));
                Columns.Add("LastAccessTime", typeof(DateTime));
                Columns.Add("WorkstationName", typeof(string));
                Columns.Add("WindowsUserName", typeof(string));
                Columns.Add("Admin", typeof(bool));
                Columns.Add("Released", typeof(bool));
                Columns.Add("LicenseName", typeof(string));
                Columns.Add("ProductName", typeof(string));
                Columns.Add("ClientCount", typeof(int));
            }

            public int Count => Rows.Count;
            public SessionRow this[int index] => (SessionRow)Rows[index];
            /// <summary>
            /// Same pattern as ServerInfo: create the row with NewSessionRow, set its columns, then
            /// call AddSessionRow.
            /// </summary>
            public SessionRow NewSessionRow() => (SessionRow)NewRow();
            public void AddSessionRow(SessionRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SessionRow(builder);
            protected override Type GetRowType() => typeof(SessionRow);
        }

        public class SessionRow : DataRow
        {
            internal SessionRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}

/*
 * Extends the shared licence tables with the server's own tables: settings, the stored licence
 * file, sessions and the details of user-based licences. The base constructor runs first, so
 * LicenseList already exists when the relation to UserBasedLicenseDetails is added. That relation
 * is what LicenseListRow.GetUserBasedLicenseDetailsRows relies on. Sessions are keyed by SessionId
 * and found with FindBySessionId. The typed session row has setters only for the access time, the
 * released flag and the client count.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// The server's database: its settings, the installed licence and its file, the licence use and the sessions.
    /// </summary>
    internal class LicenseServerDS : LicenseDataSet
    {
        public LicenseServerDS() : base("LicenseServerDS")
        {
            Tables.Add(Settings = new SettingsDataTable());
            Tables.Add(LicenseFile = new LicenseFileDataTable());
            Tables.Add(Session = new SessionDataTable());
            Tables.Add(UserBasedLicenseDetails = new UserBasedLicenseDetailsDataTable());
            // This relation also puts a foreign key on UserBasedLicenseDetails.LicenseId. While
            // constraints are enforced, a details row needs an existing LicenseList row with the
            // same id.
            Relations.Add("LicenseList_UserBasedLicenseDetails", LicenseList.Columns["LicenseId"], UserBasedLicenseDetails.Columns["LicenseId"]);
        }

        public SettingsDataTable Settings { get; }
        public LicenseFileDataTable LicenseFile { get; }
        public SessionDataTable Session { get; }
        public UserBasedLicenseDetailsDataTable UserBasedLicenseDetails { get; }

        public class SettingsDataTable : TypedTableBase<SettingsRow>
        {
            public SettingsDataTable()
            {
                TableName = "Settings";
                Columns.Add("PasswordCode", typeof(string));
                Columns.Add("ServerStartId", typeof(ushort));
                Columns.Add("PurgeEnabled", typeof(bool));
                Columns.Add("ServerId", typeof(string));
            }

            /// <summary>
            /// Indexing an empty Settings table throws, so a settings row must be added before it
            /// is read.
            /// </summary>
            public SettingsRow this[int index] => (SettingsRow)Rows[index];
            public SettingsRow NewSettingsRow() => (SettingsRow)NewRow();
            public void AddSettingsRow(SettingsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SettingsRow(builder);
            protected override Type GetRowType() => typeof(SettingsRow);
        }

        public class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string PasswordCode { get => (string)this["PasswordCode"]; set => this["PasswordCode"] = value; }
            public ushort ServerStartId { get => (ushort)this["ServerStartId"]; set => this["ServerStartId"] = value; }
            public bool PurgeEnabled { get => (bool)this["PurgeEnabled"]; set => this["PurgeEnabled"] = value; }
            public string ServerId { get => (string)this["ServerId"]; set => this["ServerId"] = value; }
        }

        public class LicenseFileDataTable : TypedTableBase<LicenseFileRow>
        {
            public LicenseFileDataTable()
            {
                TableName = "LicenseFile";
                // The whole licence file is kept as a byte array in one column.
                Columns.Add("LicenseFile", typeof(byte[]));
            }

            public int Count => Rows.Count;
            public LicenseFileRow this[int index] => (LicenseFileRow)Rows[index];
            public LicenseFileRow AddLicenseFileRow(byte[] licenseFile) => (LicenseFileRow)Rows.Add(new object[] { licenseFile });
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LicenseFileRow(builder);
            protected override Type GetRowType() => typeof(LicenseFileRow);
        }

        public class LicenseFileRow : DataRow
        {
            internal LicenseFileRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// A row without a file throws on this cast.
            /// </summary>
            public byte[] LicenseFile => (byte[])this["LicenseFile"];
        }

        public class SessionDataTable : TypedTableBase<SessionRow>
        {
            public SessionDataTable()
            {
                TableName = "Session";
                Columns.Add("SessionId", typeof(ulong));
                Columns.Add("CreationTime", typeof(DateTime));
                Columns.Add("LastAccessTime", typeof(DateTime));
                Columns.Add("WorkstationId", typeof(string));
                Columns.Add("WorkstationName", typeof(string));
                Columns.Add("WindowsUserId", typeof(string));
                Columns.Add("WindowsUserName", typeof(string));
                Columns.Add("Admin", typeof(bool));
                Columns.Add("Released", typeof(bool));
                Columns.Add("LicenseId", typeof(uint));
                Columns.Add("ProductId", typeof(uint));
                Columns.Add("ClientCount", typeof(int));
                // SessionId is the key: FindBySessionId searches it and returns null when the id
                // is absent, and adding a second row with the same id throws ConstraintException.
                PrimaryKey = new[] { Columns["SessionId"] };
            }

            public DataColumn WorkstationIdColumn => Columns["WorkstationId"];
            public DataColumn WindowsUserIdColumn => Columns["WindowsUserId"];
            public DataColumn LicenseIdColumn => Columns["LicenseId"];

            public SessionRow FindBySessionId(ulong sessionId) => (SessionRow)Rows.Find(sessionId);

            /// <summary>
            /// The arguments are passed to Rows.Add in the exact order of the Columns.Add calls
            /// above. Reordering either side puts values in the wrong columns or makes the type
            /// conversion fail.
            /// </summary>
            public SessionRow AddSessionRow(ulong sessionId, DateTime creationTime, DateTime lastAccessTime, string workstationId, string workstationName,
                string windowsUserId, string windowsUserName, bool admin, bool released, uint licenseId, uint productId, int clientCount)
            {
                return (SessionRow)Rows.Add(sessionId, creationTime, lastAccessTime, workstationId, workstationName, windowsUserId, windowsUserName,
                    admin, released, licenseId, productId, clientCount);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SessionRow(builder);
            protected override Type GetRowType() => typeof(SessionRow);
        }

        public class SessionRow : DataRow
        {
            internal SessionRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Only LastAccessTime, Released and ClientCount have setters here; the other columns
            /// are read-only through the typed row.
            /// </summary>
            public ulong SessionId => (ulong)this["SessionId"];
            public DateTime LastAccessTime { get => (DateTime)this["LastAccessTime"]; set => this["LastAccessTime"] = value; }
            public string WorkstationId => (string)this["WorkstationId"];
            public string WorkstationName => (string)this["WorkstationName"];
            public string WindowsUserId => (string)this["WindowsUserId"];
            public string WindowsUserName => (string)this["WindowsUserName"];
            public bool Admin => (bool)this["Admin"];
            public bool Released { get => (bool)this["Released"]; set => this["Released"] = value; }
            public uint LicenseId => (uint)this["LicenseId"];
            public uint ProductId => (uint)this["ProductId"];
            public int ClientCount { get => (int)this["ClientCount"]; set => this["ClientCount"] = value; }
        }

        public class UserBasedLicenseDetailsDataTable : TypedTableBase<UserBasedLicenseDetailsRow>
        {
            public UserBasedLicenseDetailsDataTable()
            {
                TableName = "UserBasedLicenseDetails";
                // This table has no primary key, so several details rows may share a LicenseId,
                // and GetUserBasedLicenseDetailsRows returns all of them.
                Columns.Add("LicenseId", typeof(uint));
                Columns.Add("LicenseInfoVersion", typeof(string));
                Columns.Add("AllowedUserNameList", typeof(string));
            }

            /// <summary>
            /// Create, fill, then add: NewRow leaves the row detached until
            /// AddUserBasedLicenseDetailsRow, and the foreign key is checked when it is added.
            /// </summary>
            public UserBasedLicenseDetailsRow NewUserBasedLicenseDetailsRow() => (UserBasedLicenseDetailsRow)NewRow();
            public void AddUserBasedLicenseDetailsRow(UserBasedLicenseDetailsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UserBasedLicenseDetailsRow(builder);
            protected override Type GetRowType() => typeof(UserBasedLicenseDetailsRow);
        }

        public class UserBasedLicenseDetailsRow : DataRow
        {
            internal UserBasedLicenseDetailsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public uint LicenseId { get => (uint)this["LicenseId"]; set => this["LicenseId"] = value; }
            public string LicenseInfoVersion { get => (string)this["LicenseInfoVersion"]; set => this["LicenseInfoVersion"] = value; }
            public string AllowedUserNameList { get => (string)this["AllowedUserNameList"]; set => this["AllowedUserNameList"] = value; }
        }
    }
}

/*
 * Builds a typed DataSet with four fixed tables, each a TypedTableBase subclass whose
 * NewRowFromBuilder override makes every row it creates a matching typed row class. Callers create
 * detached rows through the table's NewXxxRow helpers, fill the typed properties and attach them
 * with the AddXxxRow helpers. The row properties are plain casts of the untyped column values, so
 * reading a column that holds DBNull throws InvalidCastException; the IsXxxNull helpers exist for
 * checking first. Both constructors run InitClass, so an instance always holds the same four
 * tables, in the same order, under the same names.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    /// <summary>
    /// Typed DataSet the license server returns for a session: the granted licence, the licence owner, the dealer's
    /// phone number and the e-mail addresses of the licence file; the client keeps it as its offline cache.
    /// </summary>
    [Serializable]
    public class ClientInfoDS : DataSet
    {
        /// <summary>
        /// Produces an empty instance: the four tables and their columns exist, but no table has
        /// any rows.
        /// </summary>
        public ClientInfoDS()
        {
            InitClass();
        }

        /// <summary>
        /// Passing false tells the base constructor not to build the schema itself; InitClass must
        /// run before GetSerializationData so the four typed tables already exist when the
        /// serialized content is read back.
        /// </summary>
        protected ClientInfoDS(SerializationInfo info, StreamingContext context) : base(info, context, false)
        {
            InitClass();
            GetSerializationData(info, context);
        }

        /// <summary>
        /// Assigned only inside InitClass, so each property refers to the same table object that
        /// sits in the Tables collection.
        /// </summary>
        public ClientInfoDataTable ClientInfo { get; private set; }
        public ClientCacheInfoDataTable ClientCacheInfo { get; private set; }
        public LicenseExtraInfoDataTable LicenseExtraInfo { get; private set; }
        public EmailAddressesDataTable EmailAddresses { get; private set; }

        /// <summary>
        /// Each table is assigned to its property inside the Tables.Add call, so the property and
        /// the collection entry are always the same instance; the add order fixes the table indexes
        /// 0 to 3.
        /// </summary>
        private void InitClass()
        {
            DataSetName = "ClientInfoDS";
            Tables.Add(ClientInfo = new ClientInfoDataTable());
            Tables.Add(ClientCacheInfo = new ClientCacheInfoDataTable());
            Tables.Add(LicenseExtraInfo = new LicenseExtraInfoDataTable());
            Tables.Add(EmailAddresses = new EmailAddressesDataTable());
        }

        /// <summary>
        /// The table holding the session and licence record; the typed properties read this table
        /// through its row class.
        /// </summary>
        public class ClientInfoDataTable : TypedTableBase<ClientInfoRow>
        {
            public ClientInfoDataTable()
            {
                // The column order matters to any caller that passes an object array to Rows.Add,
                // since values are matched to columns by position.
                TableName = "ClientInfo";
                Columns.Add("SessionId", typeof(ulong));
                Columns.Add("LicenseId", typeof(uint));
                Columns.Add("LicenseName", typeof(string));
                Columns.Add("ProductId", typeof(uint));
                Columns.Add("ProductName", typeof(string));
                Columns.Add("Schema", typeof(int));
                Columns.Add("ValidUntil", typeof(DateTime));
                Columns.Add("LicenseExpiration", typeof(DateTime));
                Columns.Add("CustomerName", typeof(string));
                Columns.Add("CustomerAddress", typeof(string));
                Columns.Add("CustomerContact", typeof(string));
                Columns.Add("DealerName", typeof(string));
                Columns.Add("DealerAddress", typeof(string));
                Columns.Add("CustomInfo", typeof(string));
                Columns.Add("ServerId", typeof(string));
                Columns.Add("WarningMessage", typeof(string));
                Columns.Add("ServerVersion", typeof(string));
                Columns.Add("ServerAddress", typeof(string));
            }

            public int Count => Rows.Count;
            /// <summary>
            /// The cast works because NewRowFromBuilder below makes every row of this table a
            /// ClientInfoRow; an index outside 0 to Count-1 throws.
            /// </summary>
            public ClientInfoRow this[int index] => (ClientInfoRow)Rows[index];
            /// <summary>
            /// The new row is detached until AddClientInfoRow is called, and all its columns start
            /// as DBNull, so reading a property before it is set throws.
            /// </summary>
            public ClientInfoRow NewClientInfoRow() => (ClientInfoRow)NewRow();
            public void AddClientInfoRow(ClientInfoRow row) => Rows.Add(row);
            /// <summary>
            /// DataTable.NewRow and Rows.Add call this hook, which is what lets the helpers above
            /// cast the rows they get back.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ClientInfoRow(builder);
            protected override Type GetRowType() => typeof(ClientInfoRow);
        }

        public class ClientInfoRow : DataRow
        {
            internal ClientInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each getter unboxes straight to the column type; a DBNull value makes the cast throw
            /// rather than return a default.
            /// </summary>
            public ulong SessionId { get => (ulong)this["SessionId"]; set => this["SessionId"] = value; }
            public uint LicenseId { get => (uint)this["LicenseId"]; set => this["LicenseId"] = value; }
            public string LicenseName { get => (string)this["LicenseName"]; set => this["LicenseName"] = value; }
            public uint ProductId { get => (uint)this["ProductId"]; set => this["ProductId"] = value; }
            public string ProductName { get => (string)this["ProductName"]; set => this["ProductName"] = value; }
            public int Schema { get => (int)this["Schema"]; set => this["Schema"] = value; }
            public DateTime ValidUntil { get => (DateTime)this["ValidUntil"]; set => this["ValidUntil"] = value; }
            public DateTime LicenseExpiration { get => (DateTime)this["LicenseExpiration"]; set => this["LicenseExpiration"] = value; }
            public string CustomerName { get => (string)this["CustomerName"]; set => this["CustomerName"] = value; }
            public string CustomerAddress { get => (string)this["CustomerAddress"]; set => this["CustomerAddress"] = value; }
            public string CustomerContact { get => (string)this["CustomerContact"]; set => this["CustomerContact"] = value; }
            public string DealerName { get => (string)this["DealerName"]; set => this["DealerName"] = value; }
            public string DealerAddress { get => (string)this["DealerAddress"]; set => this["DealerAddress"] = value; }
            public string CustomInfo { get => (string)this["CustomInfo"]; set => this["CustomInfo"] = value; }
            public string ServerId { get => (string)this["ServerId"]; set => this["ServerId"] = value; }
            public string WarningMessage { get => (string)this["WarningMessage"]; set => this["WarningMessage"] = value; }
            public string ServerVersion { get => (string)this["ServerVersion"]; set => this["ServerVersion"] = value; }
            public string ServerAddress { get => (string)this["ServerAddress"]; set => this["ServerAddress"] = value; }

            /// <summary>
            /// Null checks exist only for these columns; the remaining getters have no null check
            /// before their cast.
            /// </summary>
            public bool IsCustomerNameNull() => IsNull("CustomerName");
            public bool IsCustomerAddressNull() => IsNull("CustomerAddress");
            public bool IsCustomerContactNull() => IsNull("CustomerContact");
            public bool IsDealerNameNull() => IsNull("DealerName");
            public bool IsDealerAddressNull() => IsNull("DealerAddress");
            public bool IsCustomInfoNull() => IsNull("CustomInfo");
            public bool IsServerIdNull() => IsNull("ServerId");
            public bool IsLicenseExpirationNull() => IsNull("LicenseExpiration");
            public bool IsWarningMessageNull() => IsNull("WarningMessage");
            /// <summary>
            /// Writes DBNull, after which WarningMessage throws on read and IsWarningMessageNull
            /// returns true.
            /// </summary>
            public void SetWarningMessageNull() => this["WarningMessage"] = DBNull.Value;
        }

        public class ClientCacheInfoDataTable : TypedTableBase<ClientCacheInfoRow>
        {
            public ClientCacheInfoDataTable()
            {
                TableName = "ClientCacheInfo";
                Columns.Add("CreationTime", typeof(DateTime));
                Columns.Add("LastAccessTime", typeof(DateTime));
            }

            public int Count => Rows.Count;
            public ClientCacheInfoRow this[int index] => (ClientCacheInfoRow)Rows[index];
            /// <summary>
            /// Rows.Add with values creates the row through NewRowFromBuilder, assigns the
            /// arguments by column position and appends it. For example, passing the same DateTime
            /// twice yields a row whose CreationTime and LastAccessTime are equal.
            /// </summary>
            public ClientCacheInfoRow AddClientCacheInfoRow(DateTime creationTime, DateTime lastAccessTime) => (ClientCacheInfoRow)Rows.Add(creationTime, lastAccessTime);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ClientCacheInfoRow(builder);
            protected override Type GetRowType() => typeof(ClientCacheInfoRow);
        }

        public class ClientCacheInfoRow : DataRow
        {
            internal ClientCacheInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Only LastAccessTime is exposed as a property; CreationTime is read through the
            /// indexer as row["CreationTime"].
            /// </summary>
            public DateTime LastAccessTime { get => (DateTime)this["LastAccessTime"]; set => this["LastAccessTime"] = value; }
        }

        /// <summary>
        /// One string column; NewLicenseExtraInfoRow and AddLicenseExtraInfoRow follow the same
        /// detached-then-attach pattern as ClientInfo.
        /// </summary>
        public class LicenseExtraInfoDataTable : TypedTableBase<LicenseExtraInfoRow>
        {
            public LicenseExtraInfoDataTable()
            {
                TableName = "LicenseExtraInfo";
                Columns.Add("DealerPhoneNr", typeof(string));
            }

            public int Count => Rows.Count;
            public LicenseExtraInfoRow this[int index] => (LicenseExtraInfoRow)Rows[index];
            public LicenseExtraInfoRow NewLicenseExtraInfoRow() => (LicenseExtraInfoRow)NewRow();
            public void AddLicenseExtraInfoRow(LicenseExtraInfoRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LicenseExtraInfoRow(builder);
            protected override Type GetRowType() => typeof(LicenseExtraInfoRow);
        }

        public class LicenseExtraInfoRow : DataRow
        {
            internal LicenseExtraInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string DealerPhoneNr { get => (string)this["DealerPhoneNr"]; set => this["DealerPhoneNr"] = value; }
            /// <summary>
            /// Call this before reading DealerPhoneNr, because a row added without setting the
            /// phone number holds DBNull and the getter would throw.
            /// </summary>
            public bool IsDealerPhoneNrNull() => IsNull("DealerPhoneNr");
        }

        /// <summary>
        /// Unlike the other tables it has no index accessor, so rows are reached through Rows or by
        /// enumerating the table.
        /// </summary>
        public class EmailAddressesDataTable : TypedTableBase<EmailAddressesRow>
        {
            public EmailAddressesDataTable()
            {
                TableName = "EmailAddresses";
                Columns.Add("EmailAddress", typeof(string));
                Columns.Add("Type", typeof(int));
            }

            public int Count => Rows.Count;
            public EmailAddressesRow NewEmailAddressesRow() => (EmailAddressesRow)NewRow();
            public void AddEmailAddressesRow(EmailAddressesRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new EmailAddressesRow(builder);
            protected override Type GetRowType() => typeof(EmailAddressesRow);
        }

        public class EmailAddressesRow : DataRow
        {
            internal EmailAddressesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string EmailAddress { get => (string)this["EmailAddress"]; set => this["EmailAddress"] = value; }
            /// <summary>
            /// Both getters cast without a null check, so a row whose Type was never set throws on
            /// read.
            /// </summary>
            public int Type { get => (int)this["Type"]; set => this["Type"] = value; }
        }
    }
}

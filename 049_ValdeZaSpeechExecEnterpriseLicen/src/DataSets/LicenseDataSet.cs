/*
 * Base data set for the licence file and the server database. Its constructor adds five typed
 * tables and ties Substitution to LicenseList by LicenseId. LicenseList and Substitution have
 * primary keys, so their rows are found with the FindBy methods and duplicates are rejected. The
 * relation lets a substitution reach its licence type and lets a licence type list its
 * substitutions. Optional columns of LicenseInfo and LicenseExtraInfo must be checked with their
 * Is…Null methods before reading, because the getters cast without checking. Derived classes add
 * their own tables and relations after this constructor has run.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// The tables a licence file and the server's database share: the licence owner, the licence types with their
    /// substitutions, the dealer's phone number and the e-mail addresses. Merging one into the other matches by name.
    /// </summary>
    internal abstract class LicenseDataSet : DataSet
    {
        /// <summary>
        /// The name is the only thing that differs between derived sets; it becomes DataSetName.
        /// </summary>
        protected LicenseDataSet(string name)
        {
            DataSetName = name;
            Tables.Add(LicenseInfo = new LicenseInfoDataTable());
            Tables.Add(LicenseList = new LicenseListDataTable());
            Tables.Add(Substitution = new SubstitutionDataTable());
            Tables.Add(LicenseExtraInfo = new LicenseExtraInfoDataTable());
            Tables.Add(EmailAddresses = new EmailAddressesDataTable());
            // Both tables must already be in Tables, so this line stays after the adds. Creating
            // the relation from columns also adds a foreign key on Substitution.LicenseId. While
            // constraints are enforced, a substitution can only be added after its licence type,
            // and deleting a licence type removes its substitutions under the default cascade
            // rule.
            Relations.Add("LicenseList_Substitution", LicenseList.Columns["LicenseId"], Substitution.Columns["LicenseId"]);
        }

        public LicenseInfoDataTable LicenseInfo { get; }
        public LicenseListDataTable LicenseList { get; }
        public SubstitutionDataTable Substitution { get; }
        public LicenseExtraInfoDataTable LicenseExtraInfo { get; }
        public EmailAddressesDataTable EmailAddresses { get; }

        public class LicenseInfoDataTable : TypedTableBase<LicenseInfoRow>
        {
            public LicenseInfoDataTable()
            {
                TableName = "LicenseInfo";
                Columns.Add("Schema", typeof(string));
                Columns.Add("ReleaseDate", typeof(DateTime));
                Columns.Add("ExpirationDate", typeof(DateTime));
                Columns.Add("LicenseLeaseLength", typeof(int));
                Columns.Add("ServerId", typeof(string));
                Columns.Add("CustomerName", typeof(string));
                Columns.Add("CustomerAddress", typeof(string));
                Columns.Add("CustomerContact", typeof(string));
                Columns.Add("DealerName", typeof(string));
                Columns.Add("DealerAddress", typeof(string));
                Columns.Add("CustomInfo", typeof(string));
            }

            public int Count => Rows.Count;
            public LicenseInfoRow this[int index] => (LicenseInfoRow)Rows[index];
            public LicenseInfoRow NewLicenseInfoRow() => (LicenseInfoRow)NewRow();
            public void AddLicenseInfoRow(LicenseInfoRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LicenseInfoRow(builder);
            protected override Type GetRowType() => typeof(LicenseInfoRow);
        }

        public class LicenseInfoRow : DataRow
        {
            internal LicenseInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Schema, ReleaseDate, ServerId and CustomerName have no null check method and are
            /// cast directly, so reading one from a row that lacks it throws.
            /// </summary>
            public string Schema { get => (string)this["Schema"]; set => this["Schema"] = value; }
            public DateTime ReleaseDate { get => (DateTime)this["ReleaseDate"]; set => this["ReleaseDate"] = value; }
            public DateTime ExpirationDate { get => (DateTime)this["ExpirationDate"]; set => this["ExpirationDate"] = value; }
            public int LicenseLeaseLength { get => (int)this["LicenseLeaseLength"]; set => this["LicenseLeaseLength"] = value; }
            public string ServerId { get => (string)this["ServerId"]; set => this["ServerId"] = value; }
            public string CustomerName { get => (string)this["CustomerName"]; set => this["CustomerName"] = value; }
            /// <summary>
            /// These five columns are read-only here. Their getters throw InvalidCastException on
            /// DBNull, so callers check the matching Is…Null method first.
            /// </summary>
            public string CustomerAddress => (string)this["CustomerAddress"];
            public string CustomerContact => (string)this["CustomerContact"];
            public string DealerName => (string)this["DealerName"];
            public string DealerAddress => (string)this["DealerAddress"];
            public string CustomInfo => (string)this["CustomInfo"];

            public bool IsExpirationDateNull() => IsNull("ExpirationDate");
            public bool IsLicenseLeaseLengthNull() => IsNull("LicenseLeaseLength");
            public bool IsCustomerAddressNull() => IsNull("CustomerAddress");
            public bool IsCustomerContactNull() => IsNull("CustomerContact");
            public bool IsDealerNameNull() => IsNull("DealerName");
            public bool IsDealerAddressNull() => IsNull("DealerAddress");
            public bool IsCustomInfoNull() => IsNull("CustomInfo");
        }

        public class LicenseListDataTable : TypedTableBase<LicenseListRow>
        {
            public LicenseListDataTable()
            {
                TableName = "LicenseList";
                Columns.Add("LicenseId", typeof(uint));
                Columns.Add("LicenseName", typeof(string));
                Columns.Add("Quantity", typeof(int));
                // DefaultValue 0 fills Used when a row is added without it; for example,
                // AddLicenseListRow(7, name, 10) stores Used = 0.
                Columns.Add("Used", typeof(int)).DefaultValue = 0;
                // The key is what FindByLicenseId searches. Adding a second row with the same
                // LicenseId throws ConstraintException.
                PrimaryKey = new[] { Columns["LicenseId"] };
            }

            public int Count => Rows.Count;
            /// <summary>
            /// Returns null when no row has that id.
            /// </summary>
            public LicenseListRow FindByLicenseId(uint licenseId) => (LicenseListRow)Rows.Find(licenseId);
            public LicenseListRow AddLicenseListRow(uint licenseId, string licenseName, int quantity) => (LicenseListRow)Rows.Add(licenseId, licenseName, quantity);
            public LicenseListRow AddLicenseListRow(uint licenseId, string licenseName, int quantity, int used) => (LicenseListRow)Rows.Add(licenseId, licenseName, quantity, used);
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

            /// <summary>
            /// GetChildRows builds its array from the child table's row type, which GetRowType
            /// sets, so this cast holds. An empty array means the licence type has no
            /// substitutions.
            /// </summary>
            public SubstitutionRow[] GetSubstitutionRows() => (SubstitutionRow[])GetChildRows("LicenseList_Substitution");
            /// <summary>
            /// The relation used here is added only by LicenseServerDS. On rows of any other
            /// derived set, GetChildRows throws ArgumentException for the unknown relation name.
            /// </summary>
            public LicenseServerDS.UserBasedLicenseDetailsRow[] GetUserBasedLicenseDetailsRows() => (LicenseServerDS.UserBasedLicenseDetailsRow[])GetChildRows("LicenseList_UserBasedLicenseDetails");
        }

        public class SubstitutionDataTable : TypedTableBase<SubstitutionRow>
        {
            public SubstitutionDataTable()
            {
                TableName = "Substitution";
                Columns.Add("LicenseId", typeof(uint));
                Columns.Add("SubstitutionId", typeof(uint));
                Columns.Add("SubstitutionName", typeof(string));
                // Keyed by the pair of ids, so substitution 3 may appear under licence types 1 and
                // 2, but only once under each.
                PrimaryKey = new[] { Columns["LicenseId"], Columns["SubstitutionId"] };
            }

            /// <summary>
            /// The key values go in PrimaryKey order: licence id first, then substitution id.
            /// </summary>
            public SubstitutionRow FindByLicenseIdSubstitutionId(uint licenseId, uint substitutionId) => (SubstitutionRow)Rows.Find(new object[] { licenseId, substitutionId });
            public SubstitutionRow NewSubstitutionRow() => (SubstitutionRow)NewRow();
            public void AddSubstitutionRow(SubstitutionRow row) => Rows.Add(row);
            /// <summary>
            /// Takes the licence id from the parent row, which satisfies the foreign key as long as
            /// that row is in LicenseList.
            /// </summary>
            public SubstitutionRow AddSubstitutionRow(LicenseListRow licenseListRow, uint substitutionId, string substitutionName) => (SubstitutionRow)Rows.Add(licenseListRow.LicenseId, substitutionId, substitutionName);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SubstitutionRow(builder);
            protected override Type GetRowType() => typeof(SubstitutionRow);
        }

        public class SubstitutionRow : DataRow
        {
            internal SubstitutionRow(DataRowBuilder builder) : base(builder)
            {
            }

            public uint LicenseId { get => (uint)this["LicenseId"]; set => this["LicenseId"] = value; }
            public uint SubstitutionId { get => (uint)this["SubstitutionId"]; set => this["SubstitutionId"] = value; }
            public string SubstitutionName { get => (string)this["SubstitutionName"]; set => this["SubstitutionName"] = value; }
            /// <summary>
            /// GetParentRow returns null when no LicenseList row has this LicenseId.
            /// </summary>
            public LicenseListRow LicenseListRow => (LicenseListRow)GetParentRow("LicenseList_Substitution");
        }

        public class LicenseExtraInfoDataTable : TypedTableBase<LicenseExtraInfoRow>
        {
            public LicenseExtraInfoDataTable()
            {
                TableName = "LicenseExtraInfo";
                Columns.Add("DealerPhoneNr", typeof(string));
            }

            public int Count => Rows.Count;
            public LicenseExtraInfoRow this[int index] => (LicenseExtraInfoRow)Rows[index];
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LicenseExtraInfoRow(builder);
            protected override Type GetRowType() => typeof(LicenseExtraInfoRow);
        }

        public class LicenseExtraInfoRow : DataRow
        {
            internal LicenseExtraInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws on DBNull, so call IsDealerPhoneNrNull first.
            /// </summary>
            public string DealerPhoneNr => (string)this["DealerPhoneNr"];
            public bool IsDealerPhoneNrNull() => IsNull("DealerPhoneNr");
        }

        /// <summary>
        /// This table has no primary key, so duplicate addresses are not rejected.
        /// </summary>
        public class EmailAddressesDataTable : TypedTableBase<EmailAddressesRow>
        {
            public EmailAddressesDataTable()
            {
                TableName = "EmailAddresses";
                Columns.Add("EmailAddress", typeof(string));
                Columns.Add("Type", typeof(int));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new EmailAddressesRow(builder);
            protected override Type GetRowType() => typeof(EmailAddressesRow);
        }

        public class EmailAddressesRow : DataRow
        {
            internal EmailAddressesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string EmailAddress => (string)this["EmailAddress"];
            public int Type => (int)this["Type"];
        }
    }
}

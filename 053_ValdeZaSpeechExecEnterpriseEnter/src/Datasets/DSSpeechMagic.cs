/*
 * Keeps the recognition server's users in a typed data set for an import dialog, plus a private
 * map from user name to UserInfo that fills as rows are added. AddUserToImportRow records the
 * UserInfo and adds a row ticked for import, with the context names listed one per line and the
 * first as default. GetSelectedUserRows later filters the rows. GetInputChannelForUserToImportRow
 * goes from a row through the map back to its UserInfo to find a channel for the row's current
 * default context. The map is only written by AddUserToImportRow, so rows added any other way find
 * no channel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SpeechExec.Recognition.Common.Data.SpeechMagic;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets
{
    /// <summary>
    /// The users of the recognition server that can be imported: whether to import each, its name, full name, default
    /// context, all its contexts (one a line) and a note why it cannot be imported.
    /// </summary>
    public class DSSpeechMagic : DataSet
    {
        /// <summary>
        /// Keyed ignoring case, so a second user whose name differs only in case replaces the first
        /// here, while both keep a row.
        /// </summary>
        private readonly Dictionary<string, UserInfo> _users = new Dictionary<string, UserInfo>(StringComparer.OrdinalIgnoreCase);

        public DSSpeechMagic()
        {
            this.DataSetName = "DSSpeechMagic";
            this.Tables.Add(new UserToImportDataTable());
        }

        public UserToImportDataTable UserToImport { get { return (UserToImportDataTable)this.Tables["UserToImport"]; } }

        public bool ContainUsers
        {
            // Counts every row in the collection, deleted ones included until changes are
            // accepted.
            get { return this.UserToImport.Rows.Count > 0; }
        }

        /// <summary>
        /// Adds a user of the server, to be imported, with its first context as the default.
        /// </summary>
        public UserToImportRow AddUserToImportRow(UserInfo user)
        {
            // Assigned by indexer, not Add, so a repeated name overwrites the earlier UserInfo
            // instead of throwing.
            this._users[user.UserName] = user;
            UserToImportRow row = this.UserToImport.NewUserToImportRow();
            // Each new user starts ticked; FullName and Note stay DBNull.
            row.ImportUser = true;
            row.UserName = user.UserName;
            // A null Contexts gives an empty array, so DefaultContext becomes "" and Contexts "";
            // for contexts A and B the default is "A" and Contexts is "A", a newline, "B".
            string[] contexts = (user.Contexts ?? new Context[0]).Select(x => x.Name).ToArray();
            row.DefaultContext = contexts.FirstOrDefault() ?? string.Empty;
            row.Contexts = string.Join(Environment.NewLine, contexts);
            // Added straight to Rows, since this table has no typed Add method.
            this.UserToImport.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// The users chosen for import that have no note against them.
        /// </summary>
        public UserToImportRow[] GetSelectedUserRows()
        {
            // Deleted rows are filtered first because reading a column of a deleted row throws;
            // then a row counts only if it is ticked and its Note is DBNull, so even an
            // empty-string note excludes it.
            return this.UserToImport.Where(x => x.RowState != DataRowState.Deleted && x.ImportUser && x.IsNoteNull()).ToArray();
        }

        /// <summary>
        /// The first input channel of the user in the language of its default context; null when it has none.
        /// </summary>
        public InputChannel GetInputChannelForUserToImportRow(UserToImportRow row)
        {
            UserInfo user;
            // An unknown user and a user without channels both give null; a null channel array is
            // treated as empty, so FirstOrDefault yields null.
            return this._users.TryGetValue(row.UserName, out user) ? (user.GetInputChannelsForContext(row.DefaultContext) ?? new InputChannel[0]).FirstOrDefault() : null;
        }

        public class UserToImportDataTable : TypedTableBase<UserToImportRow>
        {
            public UserToImportDataTable()
            {
                this.TableName = "UserToImport";
                this.Columns.Add("ImportUser", typeof(bool));
                this.Columns.Add("UserName", typeof(string));
                this.Columns.Add("FullName", typeof(string));
                this.Columns.Add("DefaultContext", typeof(string));
                this.Columns.Add("Contexts", typeof(string));
                this.Columns.Add("Note", typeof(string));
            }

            public DataColumn ImportUserColumn { get { return this.Columns["ImportUser"]; } }

            public DataColumn UserNameColumn { get { return this.Columns["UserName"]; } }

            public DataColumn FullNameColumn { get { return this.Columns["FullName"]; } }

            public DataColumn DefaultContextColumn { get { return this.Columns["DefaultContext"]; } }

            public DataColumn ContextsColumn { get { return this.Columns["Contexts"]; } }

            public DataColumn NoteColumn { get { return this.Columns["Note"]; } }

            public UserToImportRow NewUserToImportRow() { return (UserToImportRow)this.NewRow(); }

            protected override DataTable CreateInstance() { return new UserToImportDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UserToImportRow(builder); }

            protected override Type GetRowType() { return typeof(UserToImportRow); }
        }

        public class UserToImportRow : DataRow
        {
            internal UserToImportRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// A DBNull ImportUser reads as false, the same as unticked.
            /// </summary>
            public bool ImportUser { get { return !this.IsNull("ImportUser") && (bool)this["ImportUser"]; } set { this["ImportUser"] = value; } }

            /// <summary>
            /// "as string" turns DBNull into null without a separate IsNull test.
            /// </summary>
            public string UserName { get { return this["UserName"] as string; } set { this["UserName"] = value; } }

            public string FullName { get { return this["FullName"] as string; } set { this["FullName"] = value; } }

            public string DefaultContext { get { return this["DefaultContext"] as string; } set { this["DefaultContext"] = value; } }

            public string Contexts { get { return this["Contexts"] as string; } set { this["Contexts"] = value; } }

            public string Note { get { return this["Note"] as string; } set { this["Note"] = value; } }

            public bool IsFullNameNull() { return this.IsNull("FullName"); }

            /// <summary>
            /// GetSelectedUserRows uses this to exclude every row with any note.
            /// </summary>
            public bool IsNoteNull() { return this.IsNull("Note"); }
        }
    }
}

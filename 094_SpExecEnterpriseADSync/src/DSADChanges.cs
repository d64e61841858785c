/*
 * A typed DataSet. Group rows are keyed by name, User rows hang off them through the Group_User
 * relation on GroupName, and UserWithoutGroup stands apart. Rows are built through the Add…Row
 * methods and read through typed properties. Roles and states are stored as int columns, which the
 * rows turn back into GroupRole and ADChangeState.
 */
namespace SpExec.Enterprise.ADSync
{
    using System;
    using System.Data;
    using SpExec.Enterprise.ConfigurationRoot.Storage;

    /// <summary>
    /// The changes a synchronization with the domain makes: the groups with their users, and the users that leave
    /// every group.
    /// </summary>
    public class DSADChanges : DataSet
    {
        public DSADChanges()
        {
            this.DataSetName = "DSADChanges";
            // Each table is added under the TableName its constructor sets, which is the name the
            // Group, User and UserWithoutGroup properties look it up by.
            this.Tables.Add(new GroupDataTable());
            this.Tables.Add(new UserDataTable());
            this.Tables.Add(new UserWithoutGroupDataTable());
            // The relation needs both tables already in the set. Its default foreign key means a
            // User row with a non-null GroupName must match an existing group's Name, so groups
            // are added first. Deleting or renaming a group cascades to its users. Names match
            // ignoring case, since a DataSet is not case-sensitive by default.
            this.Relations.Add("Group_User", this.Group.NameColumn, this.User.GroupNameColumn);
        }

        public GroupDataTable Group { get { return (GroupDataTable)this.Tables["Group"]; } }

        public UserDataTable User { get { return (UserDataTable)this.Tables["User"]; } }

        public UserWithoutGroupDataTable UserWithoutGroup { get { return (UserWithoutGroupDataTable)this.Tables["UserWithoutGroup"]; } }

        public class GroupDataTable : TypedTableBase<GroupRow>
        {
            public GroupDataTable()
            {
                this.TableName = "Group";
                this.Columns.Add("Name", typeof(string));
                this.Columns.Add("Role", typeof(int));
                this.Columns.Add("OriginalRole", typeof(int));
                this.Columns.Add("State", typeof(int));
                // The key makes Name non-null and unique, ignoring case like the rest of the set,
                // so adding a second group of the same name throws a ConstraintException.
                this.PrimaryKey = new[] { this.NameColumn };
            }

            public DataColumn NameColumn { get { return this.Columns["Name"]; } }

            public DataColumn RoleColumn { get { return this.Columns["Role"]; } }

            public DataColumn OriginalRoleColumn { get { return this.Columns["OriginalRole"]; } }

            public DataColumn StateColumn { get { return this.Columns["State"]; } }

            public GroupRow AddGroupRow(string name, GroupRole role, GroupRole originalRole, ADChangeState state)
            {
                // Rows.Add fills columns in declaration order, so the arguments follow Name, Role,
                // OriginalRole, State; the enums go in as their int values to fit the int columns.
                return (GroupRow)this.Rows.Add(name, (int)role, (int)originalRole, (int)state);
            }

            protected override DataTable CreateInstance() { return new GroupDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupRow(builder); }

            protected override Type GetRowType() { return typeof(GroupRow); }
        }

        public class GroupRow : DataRow
        {
            internal GroupRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get { return (string)this["Name"]; } }

            public GroupRole GroupRole { get { return (GroupRole)(int)this["Role"]; } }

            public GroupRole OriginalGroupRole { get { return (GroupRole)(int)this["OriginalRole"]; } }

            /// <summary>
            /// The only settable column: State can be changed after the row is added, and
            /// ChangeState reads the new value back.
            /// </summary>
            public int State { get { return (int)this["State"]; } set { this["State"] = value; } }

            public ADChangeState ChangeState { get { return (ADChangeState)this.State; } }

            public UserRow[] GetUserRows()
            {
                // The cast holds because UserDataTable reports UserRow as its row type, so the
                // child array is created as UserRow[]; a group with no users gives an empty array.
                return (UserRow[])this.GetChildRows("Group_User");
            }
        }

        public class UserDataTable : TypedTableBase<UserRow>
        {
            public UserDataTable()
            {
                this.TableName = "User";
                this.Columns.Add("UserName", typeof(string));
                this.Columns.Add("DisplayName", typeof(string));
                this.Columns.Add("GroupName", typeof(string));
                this.Columns.Add("OriginalGroupName", typeof(string));
                // The User table has no primary key, so nothing stops the same user name from
                // appearing in several rows, for example under different groups.
                this.Columns.Add("State", typeof(int));
            }

            public DataColumn UserNameColumn { get { return this.Columns["UserName"]; } }

            public DataColumn DisplayNameColumn { get { return this.Columns["DisplayName"]; } }

            public DataColumn GroupNameColumn { get { return this.Columns["GroupName"]; } }

            public DataColumn OriginalGroupNameColumn { get { return this.Columns["OriginalGroupName"]; } }

            public DataColumn StateColumn { get { return this.Columns["State"]; } }

            public UserRow AddUserRow(string userName, string displayName, string groupName, string originalGroupName, ADChangeState state)
            {
                // Argument order follows the columns: UserName, DisplayName, GroupName,
                // OriginalGroupName, State. GroupName must already be a group name or be null, or
                // the relation's foreign key rejects the row.
                return (UserRow)this.Rows.Add(userName, displayName, groupName, originalGroupName, (int)state);
            }

            protected override DataTable CreateInstance() { return new UserDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UserRow(builder); }

            protected override Type GetRowType() { return typeof(UserRow); }
        }

        public class UserRow : DataRow
        {
            internal UserRow(DataRowBuilder builder) : base(builder) { }

            public string UserName { get { return (string)this["UserName"]; } }

            /// <summary>
            /// Read with as, so a missing display name (DBNull) comes back as null, whereas
            /// UserName and GroupName are cast and throw on DBNull.
            /// </summary>
            public string DisplayName { get { return this["DisplayName"] as string; } }

            public string GroupName { get { return (string)this["GroupName"]; } }

            /// <summary>
            /// The group the user leaves, null when the user is new to the root or stays.
            /// </summary>
            public string OriginalGroupName { get { return this["OriginalGroupName"] as string; } }

            public int State { get { return (int)this["State"]; } }

            public ADChangeState ChangeState { get { return (ADChangeState)this.State; } }
        }

        public class UserWithoutGroupDataTable : TypedTableBase<UserWithoutGroupRow>
        {
            public UserWithoutGroupDataTable()
            {
                this.TableName = "UserWithoutGroup";
                this.Columns.Add("UserName", typeof(string));
                this.Columns.Add("DisplayName", typeof(string));
                // This table is not related to Group, so OldGroupName need not name a group row,
                // and it has no State column.
                this.Columns.Add("OldGroupName", typeof(string));
            }

            public DataColumn UserNameColumn { get { return this.Columns["UserName"]; } }

            public DataColumn DisplayNameColumn { get { return this.Columns["DisplayName"]; } }

            public DataColumn OldGroupNameColumn { get { return this.Columns["OldGroupName"]; } }

            public UserWithoutGroupRow AddUserWithoutGroupRow(string userName, string displayName, string oldGroupName)
            {
                return (UserWithoutGroupRow)this.Rows.Add(userName, displayName, oldGroupName);
            }

            protected override DataTable CreateInstance() { return new UserWithoutGroupDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UserWithoutGroupRow(builder); }

            protected override Type GetRowType() { return typeof(UserWithoutGroupRow); }
        }

        public class UserWithoutGroupRow : DataRow
        {
            internal UserWithoutGroupRow(DataRowBuilder builder) : base(builder) { }

            public string UserName { get { return (string)this["UserName"]; } }

            public string OldGroupName { get { return this["OldGroupName"] as string; } }
        }
    }
}

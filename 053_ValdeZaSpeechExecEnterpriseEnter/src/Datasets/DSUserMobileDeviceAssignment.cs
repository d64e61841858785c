/*
 * Defines a typed data set with one table, UserMobileDevices, that pairs a user's login and
 * displayed name with a mobile device id, a string of XML for that user and a group id. Rows can
 * be added the usual way, NewUserMobileDevicesRow and then AddUserMobileDevicesRow, or straight
 * from five values. The overridden factory methods make every row a UserMobileDevicesRow, whose
 * properties return null or 0 for DBNull. No key is defined, so one login may appear with several
 * devices.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets
{
    using System;
    using System.Data;

    /// <summary>
    /// The authors with the mobile devices assigned to them, and the user's element of the assignment file.
    /// </summary>
    public class DSUserMobileDeviceAssignment : DataSet
    {
        public DSUserMobileDeviceAssignment()
        {
            this.DataSetName = "DSUserMobileDeviceAssignment";
            // Added under "UserMobileDevices", the name the property below looks up.
            this.Tables.Add(new UserMobileDevicesDataTable());
        }

        public UserMobileDevicesDataTable UserMobileDevices { get { return (UserMobileDevicesDataTable)this.Tables["UserMobileDevices"]; } }

        public class UserMobileDevicesDataTable : TypedTableBase<UserMobileDevicesRow>
        {
            public UserMobileDevicesDataTable()
            {
                this.TableName = "UserMobileDevices";
                // The order of the columns matters: the five-value Add below passes its values by
                // position, so inserting or reordering a column here would shift them.
                this.Columns.Add("USER_LOGIN_NAME", typeof(string));
                this.Columns.Add("USER_DISPLAYED_NAME", typeof(string));
                this.Columns.Add("MOBILE_DEVICE_ID", typeof(string));
                this.Columns.Add("USER_XML_CONTENT", typeof(string));
                // GROUP_ID is the only int column and comes last, matching the last argument of
                // the five-value Add.
                this.Columns.Add("GROUP_ID", typeof(int));
            }

            public DataColumn USER_LOGIN_NAMEColumn { get { return this.Columns["USER_LOGIN_NAME"]; } }

            public DataColumn USER_DISPLAYED_NAMEColumn { get { return this.Columns["USER_DISPLAYED_NAME"]; } }

            public DataColumn MOBILE_DEVICE_IDColumn { get { return this.Columns["MOBILE_DEVICE_ID"]; } }

            public DataColumn USER_XML_CONTENTColumn { get { return this.Columns["USER_XML_CONTENT"]; } }

            public DataColumn GROUP_IDColumn { get { return this.Columns["GROUP_ID"]; } }

            /// <summary>
            /// The row is detached until it is added; NewRowFromBuilder makes the cast valid.
            /// </summary>
            public UserMobileDevicesRow NewUserMobileDevicesRow() { return (UserMobileDevicesRow)this.NewRow(); }

            public void AddUserMobileDevicesRow(UserMobileDevicesRow row) { this.Rows.Add(row); }

            /// <summary>
            /// Rows.Add(object[]) builds the row through NewRowFromBuilder, so the cast holds; a
            /// value that can't be converted to its column's type makes it throw ArgumentException.
            /// </summary>
            public UserMobileDevicesRow AddUserMobileDevicesRow(string USER_LOGIN_NAME, string USER_DISPLAYED_NAME, string MOBILE_DEVICE_ID, string USER_XML_CONTENT, int GROUP_ID) { return (UserMobileDevicesRow)this.Rows.Add(USER_LOGIN_NAME, USER_DISPLAYED_NAME, MOBILE_DEVICE_ID, USER_XML_CONTENT, GROUP_ID); }

            protected override DataTable CreateInstance() { return new UserMobileDevicesDataTable(); }

            /// <summary>
            /// Every row of this table, however it is added, is created here.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UserMobileDevicesRow(builder); }

            protected override Type GetRowType() { return typeof(UserMobileDevicesRow); }
        }

        public class UserMobileDevicesRow : DataRow
        {
            internal UserMobileDevicesRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// DBNull reads as null for the string columns and as 0 for GROUP_ID.
            /// </summary>
            public string USER_LOGIN_NAME { get { return this.IsNull("USER_LOGIN_NAME") ? default(string) : (string)this["USER_LOGIN_NAME"]; } set { this["USER_LOGIN_NAME"] = value; } }

            public string USER_DISPLAYED_NAME { get { return this.IsNull("USER_DISPLAYED_NAME") ? default(string) : (string)this["USER_DISPLAYED_NAME"]; } set { this["USER_DISPLAYED_NAME"] = value; } }

            public string MOBILE_DEVICE_ID { get { return this.IsNull("MOBILE_DEVICE_ID") ? default(string) : (string)this["MOBILE_DEVICE_ID"]; } set { this["MOBILE_DEVICE_ID"] = value; } }

            /// <summary>
            /// The XML is kept only as a string; nothing here parses or checks it.
            /// </summary>
            public string USER_XML_CONTENT { get { return this.IsNull("USER_XML_CONTENT") ? default(string) : (string)this["USER_XML_CONTENT"]; } set { this["USER_XML_CONTENT"] = value; } }

            public int GROUP_ID { get { return this.IsNull("GROUP_ID") ? default(int) : (int)this["GROUP_ID"]; } set { this["GROUP_ID"] = value; } }
        }
    }
}

/*
 * Typed data set with a single table whose rows describe HTTP servers for the health scan grid.
 * The public constructor builds that table. The serialization constructor lets the base restore
 * the tables from the stream and only looks this one up by name. Rows go in through
 * AddHTTPServerSettingsRow and are read through the typed row properties.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
    /// <summary>
    /// Typed DataSet behind the HTTP (mobile) server grid of LowLicenseNotificationForm:
    /// one table HTTPServerSettings of ID/Enabled/FriendlyName/ServerURLAndPort/Test.
    /// </summary>
    [Serializable]
    public class HTTPServerSettingsForHealthScanning : DataSet
    {
        /// <summary>
        /// Set once in whichever constructor runs, and returned by the HTTPServerSettings property.
        /// It is the same object as the table registered in Tables.
        /// </summary>
        private readonly HTTPServerSettingsDataTable _tableHTTPServerSettings;

        public HTTPServerSettingsForHealthScanning()
        {
            DataSetName = "HTTPServerSettingsForHealthScanning";
            _tableHTTPServerSettings = new HTTPServerSettingsDataTable();
            Tables.Add(_tableHTTPServerSettings);
        }

        protected HTTPServerSettingsForHealthScanning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The table is found by name, so the TableName set in the table constructor must not
            // change, or this lookup returns null.
            _tableHTTPServerSettings = (HTTPServerSettingsDataTable)Tables["HTTPServerSettings"];
        }

        public HTTPServerSettingsDataTable HTTPServerSettings
        {
            get { return _tableHTTPServerSettings; }
        }

        [Serializable]
        public class HTTPServerSettingsDataTable : TypedTableBase<HTTPServerSettingsRow>
        {
            public HTTPServerSettingsDataTable()
            {
                TableName = "HTTPServerSettings";
                Columns.Add("ID", typeof(string));
                Columns.Add("Enabled", typeof(bool));
                Columns.Add("FriendlyName", typeof(string));
                Columns.Add("ServerURLAndPort", typeof(string));
                Columns.Add("Test", typeof(string));
            }

            protected HTTPServerSettingsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            /// <summary>
            /// The values are assigned through ItemArray in column order, so the order of the
            /// arguments must match the order of the Columns.Add calls in the constructor.
            /// </summary>
            public HTTPServerSettingsRow AddHTTPServerSettingsRow(string ID, bool Enabled, string FriendlyName, string ServerURLAndPort, string Test)
            {
                HTTPServerSettingsRow row = (HTTPServerSettingsRow)NewRow();
                row.ItemArray = new object[] { ID, Enabled, FriendlyName, ServerURLAndPort, Test };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(HTTPServerSettingsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new HTTPServerSettingsRow(builder);
            }
        }

        public class HTTPServerSettingsRow : DataRow
        {
            internal HTTPServerSettingsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string ID
            {
                // ID and Enabled are cast directly and throw if their column holds DBNull, while
                // FriendlyName and ServerURLAndPort return an empty string in that case.
                get { return (string)this["ID"]; }
                set { this["ID"] = value; }
            }

            public bool Enabled
            {
                get { return (bool)this["Enabled"]; }
                set { this["Enabled"] = value; }
            }

            public string FriendlyName
            {
                // A row whose FriendlyName was never set holds DBNull, and this getter turns that
                // into an empty string.
                get { return this["FriendlyName"] as string ?? string.Empty; }
                set { this["FriendlyName"] = value; }
            }

            public string ServerURLAndPort
            {
                get { return this["ServerURLAndPort"] as string ?? string.Empty; }
                set { this["ServerURLAndPort"] = value; }
            }
        }
    }
}

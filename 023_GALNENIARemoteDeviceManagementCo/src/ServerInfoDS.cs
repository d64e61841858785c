/*
 * Builds by hand a typed DataSet with one table, ServerInfo, holding four columns, and wraps its
 * rows in ServerInfoRow so callers read and write the fields as typed properties. Both
 * constructors run InitClass, which names the DataSet and adds the table; the serialization
 * constructor then loads the stored data into that schema. The table's overrides make NewRow
 * produce ServerInfoRow instances, which is what lets the typed indexer and NewServerInfoRow cast
 * safely.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// Typed DataSet the server answers GetServerInfo with: its version, whether its database is configured (else
    /// the startup error) and whether the configuration limit is reached.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public class ServerInfoDS : DataSet
    {
        public ServerInfoDS()
        {
            InitClass();
        }

        /// <summary>
        /// Passing false tells the DataSet base not to rebuild the schema from the serialized info,
        /// so InitClass must add the table before GetSerializationData fills it; swapping the two
        /// calls leaves no table to load into.
        /// </summary>
        protected ServerInfoDS(SerializationInfo info, StreamingContext context) : base(info, context, false)
        {
            InitClass();
            GetSerializationData(info, context);
        }

        /// <summary>
        /// Looks the table up by the name its constructor sets, so the two strings must stay
        /// identical.
        /// </summary>
        public ServerInfoDataTable ServerInfo => (ServerInfoDataTable)Tables["ServerInfo"];

        private void InitClass()
        {
            DataSetName = "ServerInfoDS";
            Tables.Add(new ServerInfoDataTable());
        }

        public class ServerInfoDataTable : TypedTableBase<ServerInfoRow>
        {
            public ServerInfoDataTable()
            {
                TableName = "ServerInfo";
                Columns.Add("Version", typeof(string));
                Columns.Add("DatabaseConfigured", typeof(bool));
                Columns.Add("DatabaseError", typeof(string));
                Columns.Add("ConfigurationLimitReached", typeof(bool));
            }

            public ServerInfoRow this[int index] => (ServerInfoRow)Rows[index];
            public ServerInfoRow NewServerInfoRow() => (ServerInfoRow)NewRow();
            public void AddServerInfoRow(ServerInfoRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ServerInfoRow(builder);
            protected override Type GetRowType() => typeof(ServerInfoRow);
        }

        public class ServerInfoRow : DataRow
        {
            internal ServerInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each getter casts the raw value, so a column still holding DBNull, as a new row's
            /// columns do until set, makes the getter throw; set all four before reading.
            /// </summary>
            public string Version { get => (string)this["Version"]; set => this["Version"] = value; }
            public bool DatabaseConfigured { get => (bool)this["DatabaseConfigured"]; set => this["DatabaseConfigured"] = value; }
            public string DatabaseError { get => (string)this["DatabaseError"]; set => this["DatabaseError"] = value; }
            public bool ConfigurationLimitReached { get => (bool)this["ConfigurationLimitReached"]; set => this["ConfigurationLimitReached"] = value; }
        }
    }
}

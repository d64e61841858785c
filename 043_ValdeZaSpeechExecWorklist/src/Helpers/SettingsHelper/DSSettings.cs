/*
 * Builds two tables tied by a nested relation on GroupID, so each Setting row is written inside
 * its SettingGroup element when the DataSet is saved as XML. Groups get an auto-incremented
 * GroupID and can name a parent through ParentGroupID, while settings are keyed by their ID
 * string. A group is added first, and its row is then passed to AddSettingRow, which copies the
 * group's ID.
 */
using System;
using System.Data;
using System.Linq;

namespace ValdeZa.SpeechExec.Worklist.Helpers.SettingsHelper
{
    /// <summary>
    /// The readable form of a settings file (typed DataSet): SettingGroup rows (the settings page group a setting
    /// sits in) and Setting rows (setting ID, its label for each role, its value for the author and for the
    /// transcriptionist). The Transformations stylesheets turn its XML into CSV or HTML.
    /// </summary>
    public class DSSettings : DataSet
    {
        public DSSettings()
        {
            DataSetName = "DSSettings";
            var groups = new SettingGroupDataTable();
            var settings = new SettingDataTable();
            Tables.Add(groups);
            Tables.Add(settings);
            // The false argument creates no constraints, so a setting whose GroupID is null or
            // matches no group is still accepted. Nested places the child rows inside their parent
            // in the XML.
            Relations.Add(new DataRelation("SettingGroup_Setting", groups.Columns["GroupID"], settings.Columns["GroupID"], false) { Nested = true });
        }

        public SettingGroupDataTable SettingGroup => (SettingGroupDataTable)Tables["SettingGroup"];

        public SettingDataTable Setting => (SettingDataTable)Tables["Setting"];

        public class SettingGroupDataTable : DataTable
        {
            public SettingGroupDataTable()
                : base("SettingGroup")
            {
                var id = Columns.Add("GroupID", typeof(int));
                // With the default seed and step, the first group gets 0, the next 1.
                id.AutoIncrement = true;
                Columns.Add("ParentGroupID", typeof(int));
                Columns.Add("Name", typeof(string));
                PrimaryKey = new[] { id };
            }

            /// <summary>
            /// Scans the rows in order and returns the first match, or null; names need not be
            /// unique.
            /// </summary>
            public SettingGroupRow FindFirstRowByName(string name) => Rows.Cast<SettingGroupRow>().FirstOrDefault(r => r.Name == name);

            public SettingGroupRow AddSettingGroupRow(SettingGroupRow parent, string name)
            {
                var row = (SettingGroupRow)NewRow();
                // A null parent stores DBNull, which marks a top-level group.
                row["ParentGroupID"] = parent == null ? (object)DBNull.Value : parent.GroupID;
                row.Name = name;
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new SettingGroupDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SettingGroupRow(builder);

            protected override Type GetRowType() => typeof(SettingGroupRow);
        }

        public class SettingGroupRow : DataRow
        {
            internal SettingGroupRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int GroupID => (int)this["GroupID"];

            /// <summary>
            /// The as cast turns a DBNull cell into null.
            /// </summary>
            public string Name { get => this["Name"] as string; set => this["Name"] = value; }
        }

        public class SettingDataTable : DataTable
        {
            public SettingDataTable()
                : base("Setting")
            {
                var id = Columns.Add("ID", typeof(string));
                Columns.Add("GroupID", typeof(int));
                Columns.Add("Text", typeof(string));
                Columns.Add("ValueAuthor", typeof(string));
                Columns.Add("ValueTranscriptionist", typeof(string));
                // The primary key makes Rows.Add throw a ConstraintException on a duplicate
                // setting ID.
                PrimaryKey = new[] { id };
            }

            /// <summary>
            /// Looks the row up by the primary key; returns null when no row has the ID.
            /// </summary>
            public SettingRow FindByID(string id) => (SettingRow)Rows.Find(id);

            public SettingRow AddSettingRow(string id, SettingGroupRow group, string text, string valueAuthor, string valueTranscriptionist)
            {
                var row = (SettingRow)NewRow();
                row["ID"] = id;
                row["GroupID"] = group == null ? (object)DBNull.Value : group.GroupID;
                row.Text = text;
                row.ValueAuthor = valueAuthor;
                row.ValueTranscriptionist = valueTranscriptionist;
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new SettingDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SettingRow(builder);

            protected override Type GetRowType() => typeof(SettingRow);
        }

        public class SettingRow : DataRow
        {
            internal SettingRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Text { get => this["Text"] as string; set => this["Text"] = value; }

            /// <summary>
            /// Null is stored as DBNull and read back as null; the transcriptionist value below
            /// works the same way.
            /// </summary>
            public string ValueAuthor { get => this["ValueAuthor"] as string; set => this["ValueAuthor"] = (object)value ?? DBNull.Value; }

            public string ValueTranscriptionist { get => this["ValueTranscriptionist"] as string; set => this["ValueTranscriptionist"] = (object)value ?? DBNull.Value; }
        }
    }
}

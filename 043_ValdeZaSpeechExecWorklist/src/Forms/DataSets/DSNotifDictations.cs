/*
 * Typed DataSet with one Dictations table keyed by file path, so each dictation file appears at
 * most once. Rows are added with AddDictationsRow and found with FindByFilePath, or by position
 * through the indexer and Count. DictationsRow's getters turn DBNull into default values.
 */
using System;
using System.Data;

namespace ValdeZa.SpeechExec.Worklist.Forms.DataSets
{
    /// <summary>The dictations a new-dictation notification lists (typed DataSet): author, creation, length, file, priority.</summary>
    public class DSNotifDictations : DataSet
    {
        public DSNotifDictations()
        {
            DataSetName = "DSNotifDictations";
            Tables.Add(new DictationsDataTable());
        }

        public DictationsDataTable Dictations => (DictationsDataTable)Tables["Dictations"];

        public class DictationsDataTable : DataTable
        {
            public DictationsDataTable()
                : base("Dictations")
            {
                Columns.Add("Author", typeof(string));
                Columns.Add("Created", typeof(DateTime));
                Columns.Add("AudioLength", typeof(TimeSpan));
                // FilePath is the primary key, so it must be unique and may not be null.
                var key = Columns.Add("FilePath", typeof(string));
                Columns.Add("IsPriority", typeof(bool)).DefaultValue = false;
                // Case-insensitive comparison makes key uniqueness and FindByFilePath ignore case:
                // "C:\D\a.dss" and "c:\d\A.DSS" are the same row.
                CaseSensitive = false;
                PrimaryKey = new[] { key };
            }

            public DataColumn AuthorColumn => Columns["Author"];
            public DataColumn CreatedColumn => Columns["Created"];
            public DataColumn AudioLengthColumn => Columns["AudioLength"];
            public DataColumn FilePathColumn => Columns["FilePath"];
            public DataColumn IsPriorityColumn => Columns["IsPriority"];

            public int Count => Rows.Count;

            /// <summary>
            /// Positional access in the current row order, cast to the typed row.
            /// </summary>
            public DictationsRow this[int index] => (DictationsRow)Rows[index];

            public DictationsRow NewDictationsRow() => (DictationsRow)NewRow();

            /// <summary>
            /// Rows.Add throws a ConstraintException when the file path is already in the table in
            /// any letter case. Where duplicates can occur, check with FindByFilePath first.
            /// </summary>
            public DictationsRow AddDictationsRow(string author, DateTime created, TimeSpan audioLength, string filePath, bool isPriority)
            {
                var row = NewDictationsRow();
                row.Author = author;
                row.Created = created;
                row.AudioLength = audioLength;
                row.FilePath = filePath;
                row.IsPriority = isPriority;
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Returns null when no row has that path.
            /// </summary>
            public DictationsRow FindByFilePath(string filePath) => (DictationsRow)Rows.Find(filePath);

            protected override DataTable CreateInstance() => new DictationsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DictationsRow(builder);

            protected override Type GetRowType() => typeof(DictationsRow);
        }

        public class DictationsRow : DataRow
        {
            internal DictationsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// DBNull or a value of another type reads as default(T): null, DateTime.MinValue,
            /// TimeSpan.Zero or false.
            /// </summary>
            private T Get<T>(string column) => this[column] is T value ? value : default(T);

            public string Author { get => Get<string>("Author"); set => this["Author"] = value; }
            public DateTime Created { get => Get<DateTime>("Created"); set => this["Created"] = value; }
            public TimeSpan AudioLength { get => Get<TimeSpan>("AudioLength"); set => this["AudioLength"] = value; }
            public string FilePath { get => Get<string>("FilePath"); set => this["FilePath"] = value; }
            public bool IsPriority { get => Get<bool>("IsPriority"); set => this["IsPriority"] = value; }
        }
    }
}

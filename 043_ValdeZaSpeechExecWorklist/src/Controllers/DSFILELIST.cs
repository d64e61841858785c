/*
 * Holds a folder's dictations in one table, DICTATION, keyed by the full file path, so a dictation
 * can be found, merged or relocked by its path. The table creates its fixed columns first and then
 * one column per supplied dictation property. Its rows expose typed accessors that turn DBNull
 * into defaults. A freshly read list is folded into the shown one through MergeNewData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The dictation list of a folder (typed DataSet): one DICTATION row per dictation file, with a column per
    /// dictation property of the configuration (named by the property ID, typed by its basic type) and the
    /// worklist's own columns: the file (FILESPEC, the key; WL_FILEPATH; WL_FILENAME; WL_EXTENSION), its lock and state
    /// (WL_LOCKED, LOCKED_BY_STATE, INNER_STATE, INNER_LAST_USER), urgency, delivery, special instruction, attached
    /// document and length; the WL_ columns are captioned by the worklist's texts (DBCOL_NAME_ and the key).
    /// </summary>
    public class DSFILELIST : System.Data.DataSet
    {
        /// <summary>
        /// Handlers receive the merged row of this list after its edit has ended, so they see the
        /// new values.
        /// </summary>
        public delegate void DictationDataRowUpdatedEventHandler(DICTATIONRow row);

        /// <summary>Raised for a row that MergeNewData updated in place.</summary>
        public event DictationDataRowUpdatedEventHandler DictationDataRowUpdated;

        /// <summary>
        /// Without property information, the table has only the worklist's fixed columns.
        /// </summary>
        public DSFILELIST()
            : this(null)
        {
        }

        public DSFILELIST(IEnumerable<IDictationPropertyInformation> dictPropInfos)
        {
            DataSetName = "DSFILELIST";
            DICTATION = new DICTATIONDataTable(dictPropInfos);
            Tables.Add(DICTATION);
        }

        /// <summary>
        /// The private setter lets Clone point the property at the copied table.
        /// </summary>
        public DICTATIONDataTable DICTATION { get; private set; }

        /// <summary>
        /// Takes the rows of a list that was read for the same folder: a dictation not yet listed is added, a listed
        /// one gets the new values (and DictationDataRowUpdated is raised for it). True when a row was added.
        /// </summary>
        public bool MergeNewData(DSFILELIST newData)
        {
            bool added = false;
            foreach (DICTATIONRow newRow in newData.DICTATION.Rows)
            {
                // Reading the values of a deleted row throws, so such rows are skipped.
                if (newRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                // Looks the row up by primary key. The table ignores case, so a path that differs
                // only in case matches the same row.
                DICTATIONRow row = DICTATION.FindByFileSpec(newRow.FILESPEC);
                if (row == null)
                {
                    // ImportRow copies the row's values and row state into this table. Rows
                    // present here but missing from newData are kept, so the merge never removes a
                    // dictation.
                    DICTATION.ImportRow(newRow);
                    added = true;
                    continue;
                }

                // BeginEdit and EndEdit group all the column writes into one change of the row.
                row.BeginEdit();
                foreach (DataColumn column in newData.DICTATION.Columns)
                {
                    // Only columns that both tables have are copied, so a list built with other
                    // property columns still merges its shared values.
                    if (DICTATION.Columns.Contains(column.ColumnName))
                    {
                        row[column.ColumnName] = newRow[column];
                    }
                }
                row.EndEdit();
                // Raised after EndEdit for every matched row, even when no value changed.
                DictationDataRowUpdated?.Invoke(row);
            }
            return added;
        }

        public override System.Data.DataSet Clone()
        {
            // The property is set to the clone's own table, found by name, so it does not refer to
            // this list's table.
            var clone = (DSFILELIST)base.Clone();
            clone.DICTATION = (DICTATIONDataTable)clone.Tables["DICTATION"];
            return clone;
        }

        public class DICTATIONDataTable : DataTable
        {
            internal const string COL_FILESPEC = "FILESPEC";
            internal const string COL_FILEPATH = "WL_FILEPATH";
            internal const string COL_FILENAME = "WL_FILENAME";
            internal const string COL_EXTENSION = "WL_EXTENSION";
            internal const string COL_LOCKED = "WL_LOCKED";
            internal const string COL_LOCKED_BY_STATE = "LOCKED_BY_STATE";
            internal const string COL_HASSPECINSTR = "WL_HASSPECINSTR";
            internal const string COL_HASDELIVERYINFO = "WL_HASDELIVERYINFO";
            internal const string COL_MAIN_DOCUMENT_EXTENSION = "WL_MAIN_DOCUMENT_EXTENSION";
            internal const string COL_RESTRICTION = "WL_RESTRICTION";
            internal const string COL_DICTLENGTHSECONDS = "WL_DICTLENGTHSECONDS";
            internal const string COL_INNER_STATE = "INNER_STATE";
            internal const string COL_INNER_LAST_USER = "INNER_LAST_USER";
            internal const string COL_INNER_ISURGENT = "INNER_ISURGENT";
            internal const string COL_INNER_COLOR = "INNER_COLOR";
            internal const string COL_INNER_ISDELIVERY = "INNER_ISDELIVERY";

            /// <summary>The worklist's own columns, which the grid never shows.</summary>
            internal static readonly string[] InnerColumns =
            {
                COL_FILESPEC, COL_LOCKED_BY_STATE, COL_INNER_STATE, COL_INNER_LAST_USER, COL_INNER_ISURGENT, COL_INNER_COLOR,
                COL_INNER_ISDELIVERY
            };

            public DICTATIONDataTable()
                : this(null)
            {
            }

            internal DICTATIONDataTable(IEnumerable<IDictationPropertyInformation> dictPropInfos)
                : base("DICTATION")
            {
                // Case-insensitive comparison makes FILESPEC lookups ignore case, so a file gets
                // one row whatever the case of its path.
                CaseSensitive = false;
                var key = Columns.Add(COL_FILESPEC, typeof(string));
                Columns.Add(COL_FILEPATH, typeof(string));
                Columns.Add(COL_FILENAME, typeof(string));
                // Holds a MediaExtension value as an int; see EXTENSION.
                Columns.Add(COL_EXTENSION, typeof(int));
                Columns.Add(COL_LOCKED, typeof(bool));
                Columns.Add(COL_LOCKED_BY_STATE, typeof(bool));
                Columns.Add(COL_HASSPECINSTR, typeof(bool));
                Columns.Add(COL_HASDELIVERYINFO, typeof(bool));
                Columns.Add(COL_MAIN_DOCUMENT_EXTENSION, typeof(string));
                Columns.Add(COL_RESTRICTION, typeof(string));
                Columns.Add(COL_DICTLENGTHSECONDS, typeof(int));
                Columns.Add(COL_INNER_STATE, typeof(int));
                Columns.Add(COL_INNER_LAST_USER, typeof(string));
                Columns.Add(COL_INNER_ISURGENT, typeof(bool));
                Columns.Add(COL_INNER_COLOR, typeof(int));
                Columns.Add(COL_INNER_ISDELIVERY, typeof(bool));
                // With FILESPEC as the primary key, Rows.Find works on it, the column cannot hold
                // null, and adding a second row with the same path throws.
                PrimaryKey = new[] { key };
                // Only the fixed columns take captions from the worklist's texts; the property
                // columns added below take their DisplayName instead.
                foreach (DataColumn column in Columns)
                {
                    column.Caption = GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, column.ColumnName);
                }

                if (dictPropInfos != null)
                {
                    foreach (var info in dictPropInfos)
                    {
                        // Null entries and names already taken, whether by a fixed column or an
                        // earlier property, are skipped, so the first column of a name wins.
                        if (info == null || Columns.Contains(info.PropertyIdentifier))
                        {
                            continue;
                        }

                        var column = Columns.Add(info.PropertyIdentifier, ColumnType(info.Type));
                        column.Caption = info.DisplayName;
                    }
                }
            }

            /// <summary>The column type that holds a dictation property of the given basic type.</summary>
            internal static Type ColumnType(enBasicTypes type)
            {
                // ENUM properties are stored as their int value, and any type not listed gets a
                // string column.
                switch (type)
                {
                    case enBasicTypes.BOOL: return typeof(bool);
                    case enBasicTypes.DATETIME:
                    case enBasicTypes.DATE: return typeof(DateTime);
                    case enBasicTypes.ENUM:
                    case enBasicTypes.INTEGER: return typeof(int);
                    case enBasicTypes.FLOAT: return typeof(double);
                    default: return typeof(string);
                }
            }

            /// <summary>
            /// Casts the row at index; an index out of range throws from Rows.
            /// </summary>
            public DICTATIONRow this[int index] => (DICTATIONRow)Rows[index];

            /// <param name="sFilePath">the folder of the dictation, with a trailing backslash</param>
            /// <param name="sFileName">the dictation's file name</param>
            public DICTATIONRow NewDICTATIONRow(string sFilePath, string sFileName)
            {
                // The row is only created here; it joins the table through AddDICTATIONRow.
                var row = (DICTATIONRow)NewRow();
                row.FILEPATH = sFilePath;
                row.FILENAME = sFileName;
                // FILESPEC is a plain concatenation, so sFilePath must end with a backslash to
                // match what FindByFilePathFileName looks up.
                row.FILESPEC = sFilePath + sFileName;
                MediaExtension extension;
                // The extension is parsed without its dot and ignoring case, so "x.dss" tries
                // "dss". A name without an extension gives an empty string, the parse fails and
                // EXTENSION is 0.
                row.EXTENSION = Enum.TryParse(Path.GetExtension(sFileName).TrimStart('.'), true, out extension) ? (int)extension : 0;
                row.LOCKED = false;
                row.LOCKED_BY_STATE = false;
                row.HASSPECINSTR = false;
                // Columns not set here, such as INNER_STATE, stay DBNull and read back as their
                // getters' defaults.
                row.DICTLENGTHSECONDS = 0;
                return row;
            }

            public void AddDICTATIONRow(DICTATIONRow row)
            {
                // Throws when the row's FILESPEC is already in the table, because FILESPEC is the
                // primary key.
                Rows.Add(row);
            }

            public DICTATIONRow FindByFileSpec(string sFileSpec)
            {
                // Returns null when no row has the key; the lookup ignores case.
                return Rows.Find(sFileSpec) as DICTATIONRow;
            }

            public DICTATIONRow FindByFilePathFileName(string sFilePath, string sFileName)
            {
                // The backslash is added only when missing, which gives the same FILESPEC as
                // NewDICTATIONRow does with a backslash-ended path.
                return FindByFileSpec(ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.addMissingBackslash(sFilePath) + sFileName);
            }

            /// <summary>Sets LOCKED_BY_STATE of every row anew, for the current user (after a user change).</summary>
            public void reapplyLockedByStateValues()
            {
                // Select() returns an array of the current rows, so rows can be changed during the
                // loop and deleted rows are left out.
                foreach (DataRow dataRow in Select())
                {
                    var row = (DICTATIONRow)dataRow;
                    // The new value comes from the row's lock flag, state and last user.
                    bool value = DictContWrapper.isLockedForCurrentUser(row.LOCKED, (enDictationState)row.INNER_STATE, row.INNER_LAST_USER);
                    // Writing only on a change leaves rows whose value stays the same without a
                    // new change.
                    if (row.LOCKED_BY_STATE != value)
                    {
                        row.LOCKED_BY_STATE = value;
                    }
                }
            }

            /// <summary>
            /// Makes the table create DICTATIONRow objects, which the casts in the indexer, the
            /// finders and Clone rely on.
            /// </summary>
            protected override Type GetRowType() => typeof(DICTATIONRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DICTATIONRow(builder);

            protected override DataTable CreateInstance() => new DICTATIONDataTable();
        }

        public class DICTATIONRow : DataRow
        {
            protected internal DICTATIONRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// DBNull or null gives whenNull. Any other value is unboxed to T, which throws if the
            /// column holds another type.
            /// </summary>
            private T Get<T>(string column, T whenNull)
            {
                object value = this[column];
                return value == DBNull.Value || value == null ? whenNull : (T)value;
            }

            public string FILESPEC { get => Get(DICTATIONDataTable.COL_FILESPEC, ""); set => this[DICTATIONDataTable.COL_FILESPEC] = value; }

            public string FILEPATH { get => Get(DICTATIONDataTable.COL_FILEPATH, ""); set => this[DICTATIONDataTable.COL_FILEPATH] = value; }

            public string FILENAME { get => Get(DICTATIONDataTable.COL_FILENAME, ""); set => this[DICTATIONDataTable.COL_FILENAME] = value; }

            /// <summary>The file's kind: a MediaExtension value (0 for none known), which the grid shows as its icon.</summary>
            public int EXTENSION { get => Get(DICTATIONDataTable.COL_EXTENSION, 0); set => this[DICTATIONDataTable.COL_EXTENSION] = value; }

            public bool LOCKED { get => Get(DICTATIONDataTable.COL_LOCKED, false); set => this[DICTATIONDataTable.COL_LOCKED] = value; }

            public bool LOCKED_BY_STATE { get => Get(DICTATIONDataTable.COL_LOCKED_BY_STATE, false); set => this[DICTATIONDataTable.COL_LOCKED_BY_STATE] = value; }

            public bool HASSPECINSTR { get => Get(DICTATIONDataTable.COL_HASSPECINSTR, false); set => this[DICTATIONDataTable.COL_HASSPECINSTR] = value; }

            public bool HASDELIVERYINFO { get => Get(DICTATIONDataTable.COL_HASDELIVERYINFO, false); set => this[DICTATIONDataTable.COL_HASDELIVERYINFO] = value; }

            public string MAIN_DOCUMENT_EXTENSION { get => Get(DICTATIONDataTable.COL_MAIN_DOCUMENT_EXTENSION, ""); set => this[DICTATIONDataTable.COL_MAIN_DOCUMENT_EXTENSION] = value; }

            public int DICTLENGTHSECONDS { get => Get(DICTATIONDataTable.COL_DICTLENGTHSECONDS, 0); set => this[DICTATIONDataTable.COL_DICTLENGTHSECONDS] = value; }

            /// <summary>
            /// A state that was never set reads as UNKNOWN.
            /// </summary>
            public int INNER_STATE { get => Get(DICTATIONDataTable.COL_INNER_STATE, (int)enDictationState.UNKNOWN); set => this[DICTATIONDataTable.COL_INNER_STATE] = value; }

            public string INNER_LAST_USER { get => Get(DICTATIONDataTable.COL_INNER_LAST_USER, ""); set => this[DICTATIONDataTable.COL_INNER_LAST_USER] = value; }

            public bool INNER_ISURGENT { get => Get(DICTATIONDataTable.COL_INNER_ISURGENT, false); set => this[DICTATIONDataTable.COL_INNER_ISURGENT] = value; }

            /// <summary>The row's text colour (kept as its ARGB value); the window text colour where none is set.</summary>
            public System.Drawing.Color INNER_COLOR
            {
                // Zero stands for no colour, so a colour whose ARGB value is zero also reads back
                // as WindowText.
                get { int argb = Get(DICTATIONDataTable.COL_INNER_COLOR, 0); return argb == 0 ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.FromArgb(argb); }
                // Stores ToArgb, so a system colour is kept as its current ARGB value and not as a
                // system colour.
                set => this[DICTATIONDataTable.COL_INNER_COLOR] = value.ToArgb();
            }

            public bool INNER_ISDELIVERY { get => Get(DICTATIONDataTable.COL_INNER_ISDELIVERY, false); set => this[DICTATIONDataTable.COL_INNER_ISDELIVERY] = value; }
        }
    }
}

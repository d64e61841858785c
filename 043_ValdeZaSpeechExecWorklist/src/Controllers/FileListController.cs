/*
 * Builds the dictation data set that the worklist's file grid binds to, and keeps that grid's
 * columns in line with the user's settings. getFolderDS asks the dictation property controller for
 * a folder's properties. getEmptyDS makes a fresh DSFILELIST with the two length columns retyped
 * to TimeSpan, and createDictationRow and fillRow copy each property into its column through
 * ToColumnValue before setting the worklist's inner columns. attachGrid hooks
 * AfterInitializeLayout, which applies the column order, the hidden columns and the
 * edit-properties column each time the grid lays itself out. The single shared instance also holds
 * CurrentProcessingFileName for its callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The worklist's file list: reads folders into DSFILELIST (a row per dictation, its properties in the
    /// configured columns), refreshes single rows, knows the columns the user may filter on, show or never sees,
    /// and controls the main file grid.
    /// </summary>
    internal sealed class FileListController : GridControllerBase
    {
        /// <summary>
        /// Key of an extra button column that updateEditPropertiesColumn adds to band 0; it is not
        /// a column of DSFILELIST.
        /// </summary>
        private const string EDIT_PROPERTIES_COLUMN = "ColEditProperties";

        /// <summary>Property IDs shown as a duration (milliseconds in the file).</summary>
        private static readonly string[] LengthPropertyIDs = { "DictationLength", "SpecialInstructionsLength" };

        /// <summary>The functions that work on the selected dictations.</summary>
        private static readonly FunctionalityID[] RowRelatedFunctionalities =
        {
            FunctionalityID.MNU_EDIT_CHANGE_STATE, FunctionalityID.MNU_EDIT_COPY, FunctionalityID.MNU_EDIT_COPY_TO_FOLDER,
            FunctionalityID.MNU_EDIT_CUT, FunctionalityID.MNU_EDIT_DELETE_DICT, FunctionalityID.MNU_EDIT_DICT_PROPERTIES,
            FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER, FunctionalityID.MNU_EDIT_RENAME_DICT, FunctionalityID.MNU_FILE_SEND_EMAIL,
            FunctionalityID.MNU_FILE_UPLOAD_FTP, FunctionalityID.MNU_FILE_ENCRYPT_SELECTED, FunctionalityID.MNU_FILE_DECRYPT_SELECTED,
            FunctionalityID.MNU_FILE_CONVERT
        };

        /// <summary>
        /// Created once when the type is first used; the constructor sets CurrentProcessingFileName
        /// to "" so it never starts out null.
        /// </summary>
        private static readonly FileListController s_instance = new FileListController();

        private FileListController()
        {
            ResetCurrentProcessingFileName();
        }

        internal static FileListController Instance => s_instance;

        /// <summary>
        /// Null when no grid is attached or the attached grid is not a FileListGrid.
        /// </summary>
        internal FileListGrid FileListGrid => Grid as FileListGrid;

        /// <summary>The dictation a job works on now (its file events are not shown meanwhile); "" when none.</summary>
        internal string CurrentProcessingFileName { get; set; }

        internal void ResetCurrentProcessingFileName()
        {
            CurrentProcessingFileName = "";
        }

        /// <summary>The worklist's own columns, which no user sees.</summary>
        internal List<string> AlwaysHiddenColumnIDs { get; } = new List<string>(DSFILELIST.DICTATIONDataTable.InnerColumns);

        /// <summary>The columns shown when the user's settings name none.</summary>
        internal ArrayList DefaultVisibleColumnIDs { get; } = new ArrayList
        {
            "WL_LOCKED", "WL_HASSPECINSTR", "WL_FILENAME", "Author", "Worktype", "Status", "Priority", "DictationLength", "CreationDateTime"
        };

        /// <summary>The columns a filter may name: every visible column but the durations.</summary>
        internal GridColumnCollection FilterableGridColumns
        {
            get
            {
                // Built anew on every read from an empty data set, so the list always follows the
                // current dictation property infos.
                var columns = new GridColumnCollection();
                foreach (DataColumn column in getEmptyDS().DICTATION.Columns)
                {
                    if (AlwaysHiddenColumnIDs.Contains(column.ColumnName) || column.DataType == typeof(TimeSpan))
                    {
                        continue;
                    }
                    // A column with an empty caption is listed under its name.
                    var gridColumn = new GridColumn(column.ColumnName, string.IsNullOrEmpty(column.Caption) ? column.ColumnName : column.Caption);
                    gridColumn.Datatype = FilterDataType(column);
                    // A property with enum values overrides the type from FilterDataType:
                    // MULTIENUM gives a multi-enum column and any other type an enum column, and
                    // each value's Value and Identifier become one filter choice.
                    var info = DictContWrapper.getDictationPropertyInfoObject(column.ColumnName);
                    if (info?.EnumValues != null && info.EnumValues.Length > 0)
                    {
                        gridColumn.Datatype = info.Type == enBasicTypes.MULTIENUM ? enGridColumnDataTypes.MULTIENUM : enGridColumnDataTypes.ENUM;
                        var values = new EnumValueCollection();
                        foreach (var e in info.EnumValues)
                        {
                            values.Add(new EnumValue(e.Value, e.Identifier));
                        }
                        gridColumn.EnumValues = values;
                    }
                    columns.Add(gridColumn);
                }
                return columns;
            }
        }

        /// <summary>
        /// Every type not listed falls back to STRING; for example, a long or decimal column is
        /// filtered as text.
        /// </summary>
        private static enGridColumnDataTypes FilterDataType(DataColumn column)
        {
            if (column.DataType == typeof(bool)) return enGridColumnDataTypes.BOOLEAN;
            if (column.DataType == typeof(DateTime)) return enGridColumnDataTypes.DATETIME;
            if (column.DataType == typeof(double)) return enGridColumnDataTypes.FLOAT;
            if (column.DataType == typeof(int)) return enGridColumnDataTypes.INTEGER;
            return enGridColumnDataTypes.STRING;
        }

        protected override bool IsAlwaysHidden(string columnKey) => AlwaysHiddenColumnIDs.Contains(columnKey);

        internal void attachGrid(FileListGrid grid)
        {
            // The handler leaves the grid attached so far before base.attachGrid replaces it, so a
            // replaced grid stops applying settings and attaching the same grid again does not
            // subscribe twice.
            if (FileListGrid != null)
            {
                FileListGrid.AfterInitializeLayout -= onGridAfterInitializeLayout;
            }
            base.attachGrid(grid);
            if (grid != null)
            {
                grid.AfterInitializeLayout += onGridAfterInitializeLayout;
            }
            // This runs even when grid is null.
            MainToolbarController.joinFileListContextMenu(grid);
            // Runs now for a grid that already has bands, and again from
            // onGridAfterInitializeLayout once the layout exists.
            updateEditPropertiesColumn();
        }

        /// <summary>
        /// A folder's columns as the user's settings say; when they name none, the default columns in their order and
        /// no other. The worklist's own columns are never shown.
        /// </summary>
        private void onGridAfterInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // A layout without bands has no columns to arrange.
            if (Grid.DisplayLayout.Bands.Count == 0)
            {
                return;
            }
            string order = UserSettController.QuickAccess?.WL_DictationListColumnsOrder ?? "";
            string hidden = UserSettController.QuickAccess?.WL_HiddenDictationListColumnIDs ?? "";
            // Defaults apply only when both settings are empty; if either one is set, the stored
            // pair is used as it is.
            if (order == "" && hidden == "")
            {
                order = string.Join(",", DefaultVisibleColumnIDs.Cast<string>());
                // Example: with grid columns Author, X and Status, order becomes the nine default
                // IDs and hidden becomes "X", so every column outside the defaults is hidden.
                hidden = string.Join(",", Grid.Columns.Cast<UltraGridColumn>().Select(c => c.Key).Except(DefaultVisibleColumnIDs.Cast<string>()));
            }
            applyColumnSettings(order, hidden);
            updateEditPropertiesColumn();
        }

        internal DSFILELIST getEmptyDS()
        {
            var ds = new DSFILELIST(DictContWrapper.AllDictPropInfos);
            // The length properties come in as milliseconds; retyping their columns to TimeSpan
            // lets ToColumnValue convert them. It happens here, on an empty table, because a
            // DataColumn's type cannot be changed once the table holds data.
            foreach (string id in LengthPropertyIDs)
            {
                var column = ds.DICTATION.Columns[id];
                if (column != null)
                {
                    column.DataType = typeof(TimeSpan);
                }
            }
            return ds;
        }

        /// <summary>The dictations of a folder (and its subfolders when recursive), from the cache where it is current.</summary>
        internal DSFILELIST getFolderDS(string sPath, bool bRecursive, bool bUseCache, ref SimpleFileInfo[] fileInfos)
        {
            Trace.LogEnter("FileListController", "getFolderDS", "{0}, {1}", sPath, bRecursive);
            var result = DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(sPath, bUseCache, bRecursive, false);
            // fileInfos becomes null, and the data set comes back empty, when the controller
            // returns no result.
            fileInfos = result?.FileInfos;
            return getFolderDS(result?.DictationProperties);
        }

        internal DSFILELIST getFolderDS(IDictationProperty[] dictationProperties)
        {
            DSFILELIST ds = getEmptyDS();
            // BeginLoadData turns off notifications, index upkeep and constraints while the rows
            // go in; EndLoadData turns them back on.
            ds.DICTATION.BeginLoadData();
            foreach (var prop in dictationProperties ?? new IDictationProperty[0])
            {
                var row = createDictationRow(prop, ref ds);
                // Rows are unique by FILESPEC: when two properties name the same file, the first
                // row is kept and the later ones are dropped without notice.
                if (row != null && ds.DICTATION.FindByFileSpec(row.FILESPEC) == null)
                {
                    ds.DICTATION.AddDICTATIONRow(row);
                }
            }
            ds.DICTATION.EndLoadData();
            // Marks every loaded row Unchanged, so the new set starts with no pending changes.
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>A new (not yet added) row of ds holding the dictation's properties; null for no dictation.</summary>
        internal DSFILELIST.DICTATIONRow createDictationRow(IDictationProperty prop, ref DSFILELIST ds)
        {
            // A null or nameless property gives null and leaves ds untouched.
            if (prop == null || string.IsNullOrEmpty(prop.DictationFileName))
            {
                return null;
            }
            // A null ds is replaced through ref, so the caller gets the set the row belongs to;
            // the row is never added to it here.
            if (ds == null)
            {
                ds = getEmptyDS();
            }
            string file = prop.DictationFileName;
            // GetDirectoryName and GetFileName split the path, for example C:\Dict\a.dss into
            // C:\Dict and a.dss, and the directory passes through addMissingBackslash before both
            // go to NewDICTATIONRow.
            var row = ds.DICTATION.NewDICTATIONRow(DirectoryHelper.addMissingBackslash(System.IO.Path.GetDirectoryName(file)), System.IO.Path.GetFileName(file));
            fillRow(row, prop);
            return row;
        }

        /// <summary>Reads the row's dictation again into the row; its properties, or null when it is gone.</summary>
        internal IDictationProperty refreshRow(ref DSFILELIST.DICTATIONRow row)
        {
            if (row == null)
            {
                return null;
            }
            // When the reread gives null, the row keeps its old values and null is returned, which
            // marks the file as gone.
            var prop = DictContWrapper.getDictationPropertyObject(row.FILESPEC);
            if (prop != null)
            {
                fillRow(row, prop);
            }
            return prop;
        }

        private void fillRow(DSFILELIST.DICTATIONRow row, IDictationProperty prop)
        {
            DataTable table = row.Table;
            // Only properties that have a column in the table are copied; a read that throws
            // stores DBNull instead of aborting the whole row.
            foreach (var info in DictContWrapper.AllDictPropInfos)
            {
                DataColumn column = table.Columns[info.PropertyIdentifier];
                if (column == null)
                {
                    continue;
                }
                object value = null;
                try
                {
                    prop.GetCustomProperty(info.PropertyIdentifier, true, ref value);
                }
                catch (Exception)
                {
                    value = null;
                }
                row[column] = ToColumnValue(value, column.DataType);
            }

            // The worklist's own columns come straight from the property object, not from the
            // property infos.
            row.LOCKED = prop.Locked;
            row.INNER_STATE = (int)prop.State;
            row.INNER_LAST_USER = prop.LastUserName ?? "";
            // Urgent when EOL is set or Priority is above 0; for example, priority 0 with EOL set
            // is urgent.
            row.INNER_ISURGENT = prop.EOL || prop.Priority > 0;
            row.INNER_ISDELIVERY = !string.IsNullOrEmpty(prop.Delivery);
            row.HASDELIVERYINFO = row.INNER_ISDELIVERY;
            // Needs both a file name and a length above zero.
            row.HASSPECINSTR = !string.IsNullOrEmpty(prop.SpecialInstructionFileName) && prop.SpecialInstructionLength > 0;
            // Milliseconds are rounded to whole seconds with Math.Round's default
            // round-half-to-even: 1500 gives 2 and 2500 gives 2. These seconds feed the length
            // sums in MainGridController.
            row.DICTLENGTHSECONDS = (int)Math.Round(prop.DictationLength / 1000.0);
            string doc = prop.MainDocumentFileName;
            // For example, "Report.DOCX" gives "docx"; a name with no extension gives "".
            row.MAIN_DOCUMENT_EXTENSION = string.IsNullOrEmpty(doc) ? "" : System.IO.Path.GetExtension(doc).TrimStart('.').ToLowerInvariant();
            row.LOCKED_BY_STATE = DictContWrapper.isLockedForCurrentUser(prop.Locked, prop.State, prop.LastUserName);
        }

        /// <summary>
        /// Null, DBNull and every failed conversion give DBNull, so a bad value empties the cell
        /// instead of throwing.
        /// </summary>
        private static object ToColumnValue(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            try
            {
                if (type == typeof(TimeSpan))
                {
                    // A value that is not a TimeSpan goes through Convert.ToInt32; one outside the
                    // int range throws OverflowException, which is caught and gives DBNull.
                    return value is TimeSpan ? value : DateHelper.intMillisecToTimeSpanSecondRounded(Convert.ToInt32(value));
                }
                if (type == typeof(string))
                {
                    // Int arrays are joined, so {1, 3} becomes "1,3"; any other value uses its
                    // ToString.
                    return value is int[] ints ? string.Join(",", ints) : value.ToString();
                }
                if (type == typeof(int) && value is Enum)
                {
                    return Convert.ToInt32(value);
                }
                // A value that Convert.ChangeType cannot convert throws InvalidCastException or
                // FormatException, which ends in DBNull.
                return Convert.ChangeType(value, type);
            }
            catch (Exception)
            {
                return DBNull.Value;
            }
        }

        /// <summary>Shows the grid's edit-properties button column as the user's settings say.</summary>
        internal void updateEditPropertiesColumn()
        {
            // Does nothing until a grid, a band and the user settings all exist.
            if (Grid == null || Grid.DisplayLayout.Bands.Count == 0 || UserSettController.QuickAccess == null)
            {
                return;
            }
            var columns = Grid.DisplayLayout.Bands[0].Columns;
            bool enabled = UserSettController.QuickAccess.WL_DictationListColumnEditPropertiesEnabled;
            // The column is created only while the setting is on; after that, turning the setting
            // off hides the column but does not remove it.
            if (!columns.Exists(EDIT_PROPERTIES_COLUMN))
            {
                if (!enabled)
                {
                    return;
                }
                columns.Add(EDIT_PROPERTIES_COLUMN, "");
            }
            columns[EDIT_PROPERTIES_COLUMN].Hidden = !enabled;
        }

        /// <summary>
        /// The functions that work on selected dictations are enabled when the grid has a selection; the
        /// functionality controller then decides them one by one (roles, locks).
        /// </summary>
        internal override void updateRowRelatedFunctionality(bool bForce)
        {
            // With nothing selected, all thirteen row functions are disabled in one pass.
            bool hasSelection = SelectedDictationFileSpecs.Length > 0;
            foreach (var funcID in RowRelatedFunctionalities)
            {
                FunctionalityController.setFunctionalityEnabledState(funcID, hasSelection, true);
            }
        }
    }
}

/*
 * Holds the data the Workflow Manager client binds its grids to: one row per task in TSK, and the
 * conditions and source folders of a single task in CRI and FLD. Each table is a typed DataTable
 * whose constructor adds its columns through Add, and whose row class reads those columns through
 * cached DataColumn fields. The Fill methods clear a table, add one row per item and then call
 * AcceptChanges, so freshly loaded rows carry no pending changes. FillTaskTable passes the
 * condition text work to the partial FillCriteriaText, and all tasks share one column collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.UICommon.Filtering;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets
{
    /// <summary>
    /// Typed DataSet of the Workflow Manager client: TSK (task list grid), CRI (conditions of one
    /// task) and FLD (source folders of one task), filled from the tasks the server sends.
    /// </summary>
    public partial class DSROUTING : DataSet
    {
        /// <summary>
        /// Separator used to join multi-line cell text, such as source folders and criteria lines.
        /// </summary>
        private const string LineBreak = "\r\n";

        public DSROUTING()
        {
            DataSetName = "DSROUTING";
            TSK = new TSKDataTable();
            CRI = new CRIDataTable();
            FLD = new FLDDataTable();
            // Adding the tables to the DataSet's Tables collection lets dataset-wide operations
            // such as Clear or AcceptChanges reach them.
            Tables.Add(TSK);
            Tables.Add(CRI);
            Tables.Add(FLD);
        }

        public TSKDataTable TSK { get; private set; }
        public CRIDataTable CRI { get; private set; }
        public FLDDataTable FLD { get; private set; }

        /// <summary>
        /// Refills FLD from the folders, and null leaves the table empty. Two folders with the same
        /// path violate the FLD_PATH primary key, so Rows.Add throws.
        /// </summary>
        public void FillFolderTable(SourceFolder[] sourceFolders)
        {
            FLD.Clear();
            if (sourceFolders != null)
            {
                foreach (SourceFolder folder in sourceFolders)
                {
                    FLDRow row = (FLDRow)FLD.NewRow();
                    row.FLD_PATH = folder.FolderPath;
                    row.FLD_RECURSIVE = folder.IncludeSubfolders;
                    FLD.Rows.Add(row);
                }
            }
            // Leaves the added rows in the Unchanged state.
            FLD.AcceptChanges();
        }

        /// <summary>Refills TSK with one row per task; a condition text that fails is shown as the row's column error.</summary>
        public void FillTaskTable(ITask[] tasks)
        {
            // tasks must not be null; an empty array gives an empty TSK.
            TSK.Clear();
            // Starts as null, so FillCriteriaText loads the filterable columns only for the first
            // task that has conditions and then keeps them.
            GridColumnCollection columns = null;
            foreach (ITask task in tasks)
            {
                TSKRow row = (TSKRow)TSK.NewRow();
                // TSK_ID is the primary key, so two tasks with the same id make Rows.Add throw.
                row.TSK_ID = task.TaskId;
                row.TSK_ENABLED = task.Enabled;
                row.TSK_STATE = task.State;
                // A task counts as running while it runs, including while it is also pending for
                // deletion.
                row.TSK_RUNNING = task.State == TaskState.Running || task.State == TaskState.RunningAndPendingForDeletion;
                row.TSK_ORDER = task.Order;
                if (task.Comment != null)
                    row.TSK_COMMENTS = task.Comment;
                // The short text of the action type is used, and a task without an action shows an
                // empty cell.
                row.TSK_ACTION = task.Action == null ? string.Empty : RouterAdminHelper.GetEnumValueText(typeof(ActionType), task.Action.ActionType, "Short");
                row.TSK_SCHEDULE_TEXT = task.Schedule == null ? string.Empty : RouterAdminHelper.GetScheduleText(task.Schedule);
                // Without a schedule, both times fall back to DateTime.MinValue, the same value as
                // the column defaults.
                row.TSK_NEXT_SCHEDULE_TIME = task.Schedule == null ? DateTime.MinValue : task.Schedule.NextScheduledDateTime;
                row.TSK_LAST_EXECUTION_TIME = task.Schedule == null ? DateTime.MinValue : task.Schedule.LastExecutionDateTime;
                List<string> folders = new List<string>();
                if (task.Rule != null)
                    foreach (SourceFolder folder in task.Rule.SourceFolders)
                        folders.Add(folder.FolderPath);
                // Folder paths appear one per line, so folders A and B give A, CRLF, B. A task
                // without a rule gets an empty string.
                row.TSK_SOURCE_FOLDERS = string.Join(LineBreak, folders.ToArray());
                // The row is filled completely before Rows.Add, so a criteria failure only marks
                // an error on the row.
                FillCriteriaText(row, task, ref columns);
                TSK.Rows.Add(row);
            }
            TSK.AcceptChanges();
        }

        /// <summary>Sets TSK_CRITERIA_TEXT; written in DSROUTING.Conditions.cs, which builds with TaskConditionHelper.</summary>
        partial void FillCriteriaText(TSKRow row, ITask task, ref GridColumnCollection columns);

        /// <summary>
        /// Adds a typed column. A null defaultValue leaves the default at DBNull, so such columns
        /// stay null until they are set.
        /// </summary>
        private static DataColumn Add(DataTable table, string name, Type type, object defaultValue)
        {
            DataColumn column = table.Columns.Add(name, type);
            if (defaultValue != null)
                column.DefaultValue = defaultValue;
            return column;
        }

        public class TSKDataTable : DataTable
        {
            public TSKDataTable() : base("TSK")
            {
                // Columns are created in this order, which is also their index order in the table.
                TSK_ENABLED = Add(this, "TSK_ENABLED", typeof(bool), true);
                TSK_RUNNING = Add(this, "TSK_RUNNING", typeof(bool), false);
                TSK_ORDER = Add(this, "TSK_ORDER", typeof(int), 0);
                TSK_COMMENTS = Add(this, "TSK_COMMENTS", typeof(string), null);
                TSK_CRITERIA_TEXT = Add(this, "TSK_CRITERIA_TEXT", typeof(string), null);
                TSK_SOURCE_FOLDERS = Add(this, "TSK_SOURCE_FOLDERS", typeof(string), string.Empty);
                TSK_ACTION = Add(this, "TSK_ACTION", typeof(string), string.Empty);
                TSK_SCHEDULE_TEXT = Add(this, "TSK_SCHEDULE_TEXT", typeof(string), string.Empty);
                TSK_NEXT_SCHEDULE_TIME = Add(this, "TSK_NEXT_SCHEDULE_TIME", typeof(DateTime), DateTime.MinValue);
                TSK_LAST_EXECUTION_TIME = Add(this, "TSK_LAST_EXECUTION_TIME", typeof(DateTime), DateTime.MinValue);
                // TSK_ID has no default, and as the primary key it disallows nulls, so every row
                // needs an id before Rows.Add.
                TSK_ID = Add(this, "TSK_ID", typeof(long), null);
                // TSK_STATE holds the TaskState enum value itself and defaults to Queued.
                TSK_STATE = Add(this, "TSK_STATE", typeof(TaskState), TaskState.Queued);
                // The primary key also allows Rows.Find by task id.
                PrimaryKey = new DataColumn[] { TSK_ID };
            }

            /// <summary>
            /// These fields let the row classes index by DataColumn instead of by name; only some
            /// of them are exposed through the public Column properties.
            /// </summary>
            internal readonly DataColumn TSK_ENABLED, TSK_RUNNING, TSK_ORDER, TSK_COMMENTS, TSK_CRITERIA_TEXT, TSK_SOURCE_FOLDERS,
                TSK_ACTION, TSK_SCHEDULE_TEXT, TSK_NEXT_SCHEDULE_TIME, TSK_LAST_EXECUTION_TIME, TSK_ID, TSK_STATE;

            public DataColumn TSK_IDColumn { get { return TSK_ID; } }
            public DataColumn TSK_STATEColumn { get { return TSK_STATE; } }
            public DataColumn TSK_ACTIONColumn { get { return TSK_ACTION; } }
            public DataColumn TSK_CRITERIA_TEXTColumn { get { return TSK_CRITERIA_TEXT; } }
            public DataColumn TSK_NEXT_SCHEDULE_TIMEColumn { get { return TSK_NEXT_SCHEDULE_TIME; } }
            public DataColumn TSK_LAST_EXECUTION_TIMEColumn { get { return TSK_LAST_EXECUTION_TIME; } }

            /// <summary>
            /// Together with NewRowFromBuilder, this makes NewRow create a TSKRow, which the casts
            /// in FillTaskTable rely on.
            /// </summary>
            protected override Type GetRowType() { return typeof(TSKRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TSKRow(builder); }
        }

        public class TSKRow : DataRow
        {
            /// <summary>
            /// The owning table is cached at construction so the properties can reach its column
            /// fields.
            /// </summary>
            private readonly TSKDataTable t;
            internal TSKRow(DataRowBuilder rb) : base(rb) { t = (TSKDataTable)Table; }

            /// <summary>
            /// The getters cast directly, so a DBNull value throws InvalidCastException; only
            /// comments and criteria text have null checks.
            /// </summary>
            public long TSK_ID { get { return (long)this[t.TSK_ID]; } set { this[t.TSK_ID] = value; } }
            public bool TSK_ENABLED { get { return (bool)this[t.TSK_ENABLED]; } set { this[t.TSK_ENABLED] = value; } }
            public bool TSK_RUNNING { get { return (bool)this[t.TSK_RUNNING]; } set { this[t.TSK_RUNNING] = value; } }
            public int TSK_ORDER { get { return (int)this[t.TSK_ORDER]; } set { this[t.TSK_ORDER] = value; } }
            public string TSK_COMMENTS { get { return (string)this[t.TSK_COMMENTS]; } set { this[t.TSK_COMMENTS] = value; } }
            public string TSK_CRITERIA_TEXT { get { return (string)this[t.TSK_CRITERIA_TEXT]; } set { this[t.TSK_CRITERIA_TEXT] = value; } }
            public string TSK_SOURCE_FOLDERS { get { return (string)this[t.TSK_SOURCE_FOLDERS]; } set { this[t.TSK_SOURCE_FOLDERS] = value; } }
            public string TSK_ACTION { get { return (string)this[t.TSK_ACTION]; } set { this[t.TSK_ACTION] = value; } }
            public string TSK_SCHEDULE_TEXT { get { return (string)this[t.TSK_SCHEDULE_TEXT]; } set { this[t.TSK_SCHEDULE_TEXT] = value; } }
            public DateTime TSK_NEXT_SCHEDULE_TIME { get { return (DateTime)this[t.TSK_NEXT_SCHEDULE_TIME]; } set { this[t.TSK_NEXT_SCHEDULE_TIME] = value; } }
            public DateTime TSK_LAST_EXECUTION_TIME { get { return (DateTime)this[t.TSK_LAST_EXECUTION_TIME]; } set { this[t.TSK_LAST_EXECUTION_TIME] = value; } }
            public TaskState TSK_STATE { get { return (TaskState)this[t.TSK_STATE]; } set { this[t.TSK_STATE] = value; } }

            /// <summary>
            /// TSK_CRITERIA_TEXT stays DBNull for tasks without conditions and when building the
            /// text fails.
            /// </summary>
            public bool IsTSK_COMMENTSNull() { return IsNull(t.TSK_COMMENTS); }
            public bool IsTSK_CRITERIA_TEXTNull() { return IsNull(t.TSK_CRITERIA_TEXT); }
        }

        public class CRIDataTable : DataTable
        {
            public CRIDataTable() : base("CRI")
            {
                // CRI has no primary key, so the same condition may appear more than once.
                CRI_PROPERTY_ID = Add(this, "CRI_PROPERTY_ID", typeof(string), null);
                CRI_PROPERTY_NAME = Add(this, "CRI_PROPERTY_NAME", typeof(string), null);
                // CRI_OPERATOR stores the ConditionOperator as its int value, and the Conditions
                // getter casts it back.
                CRI_OPERATOR = Add(this, "CRI_OPERATOR", typeof(int), 0);
                CRI_OPERATOR_NAME = Add(this, "CRI_OPERATOR_NAME", typeof(string), null);
                CRI_VALUE = Add(this, "CRI_VALUE", typeof(string), string.Empty);
                CRI_CRITERIA_TEXT = Add(this, "CRI_CRITERIA_TEXT", typeof(string), string.Empty);
                // CRI_OBJECT_VALUE holds the encoded form of non-string values and keeps its empty
                // default for string values.
                CRI_OBJECT_VALUE = Add(this, "CRI_OBJECT_VALUE", typeof(string), string.Empty);
            }

            internal readonly DataColumn CRI_PROPERTY_ID, CRI_PROPERTY_NAME, CRI_OPERATOR, CRI_OPERATOR_NAME, CRI_VALUE, CRI_CRITERIA_TEXT, CRI_OBJECT_VALUE;

            public DataColumn CRI_PROPERTY_IDColumn { get { return CRI_PROPERTY_ID; } }
            public DataColumn CRI_OPERATORColumn { get { return CRI_OPERATOR; } }
            public DataColumn CRI_OPERATOR_NAMEColumn { get { return CRI_OPERATOR_NAME; } }
            public DataColumn CRI_VALUEColumn { get { return CRI_VALUE; } }
            public DataColumn CRI_CRITERIA_TEXTColumn { get { return CRI_CRITERIA_TEXT; } }
            public DataColumn CRI_OBJECT_VALUEColumn { get { return CRI_OBJECT_VALUE; } }

            /// <summary>
            /// These overrides make NewRow create a CRIRow, which is the type that NewCRIRow casts
            /// to.
            /// </summary>
            protected override Type GetRowType() { return typeof(CRIRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CRIRow(builder); }
        }

        public class CRIRow : DataRow
        {
            private readonly CRIDataTable t;
            internal CRIRow(DataRowBuilder rb) : base(rb) { t = (CRIDataTable)Table; }

            public string CRI_PROPERTY_ID { get { return (string)this[t.CRI_PROPERTY_ID]; } set { this[t.CRI_PROPERTY_ID] = value; } }
            public string CRI_PROPERTY_NAME { get { return (string)this[t.CRI_PROPERTY_NAME]; } set { this[t.CRI_PROPERTY_NAME] = value; } }
            public int CRI_OPERATOR { get { return (int)this[t.CRI_OPERATOR]; } set { this[t.CRI_OPERATOR] = value; } }
            public string CRI_OPERATOR_NAME { get { return (string)this[t.CRI_OPERATOR_NAME]; } set { this[t.CRI_OPERATOR_NAME] = value; } }
            public string CRI_VALUE { get { return (string)this[t.CRI_VALUE]; } set { this[t.CRI_VALUE] = value; } }
            public string CRI_CRITERIA_TEXT { get { return (string)this[t.CRI_CRITERIA_TEXT]; } set { this[t.CRI_CRITERIA_TEXT] = value; } }
            public string CRI_OBJECT_VALUE { get { return (string)this[t.CRI_OBJECT_VALUE]; } set { this[t.CRI_OBJECT_VALUE] = value; } }

            /// <summary>
            /// The property and operator names have no default, so they are DBNull in a row until
            /// they are set.
            /// </summary>
            public bool IsCRI_PROPERTY_NAMENull() { return IsNull(t.CRI_PROPERTY_NAME); }
            public bool IsCRI_OPERATOR_NAMENull() { return IsNull(t.CRI_OPERATOR_NAME); }
        }

        public class FLDDataTable : DataTable
        {
            public FLDDataTable() : base("FLD")
            {
                // FLD_PATH is the key, so each folder appears at most once; FLD_RECURSIVE defaults
                // to including subfolders.
                FLD_PATH = Add(this, "FLD_PATH", typeof(string), string.Empty);
                FLD_RECURSIVE = Add(this, "FLD_RECURSIVE", typeof(bool), true);
                PrimaryKey = new DataColumn[] { FLD_PATH };
            }

            internal readonly DataColumn FLD_PATH, FLD_RECURSIVE;

            public DataColumn FLD_PATHColumn { get { return FLD_PATH; } }
            public DataColumn FLD_RECURSIVEColumn { get { return FLD_RECURSIVE; } }

            /// <summary>
            /// Rows.Find returns null when no row has this path.
            /// </summary>
            public FLDRow FindByFLD_PATH(string path) { return (FLDRow)Rows.Find(path); }

            protected override Type GetRowType() { return typeof(FLDRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FLDRow(builder); }
        }

        public class FLDRow : DataRow
        {
            private readonly FLDDataTable t;
            /// <summary>
            /// The owning table is cached so the two properties can reach the FLD column fields.
            /// </summary>
            internal FLDRow(DataRowBuilder rb) : base(rb) { t = (FLDDataTable)Table; }

            public string FLD_PATH { get { return (string)this[t.FLD_PATH]; } set { this[t.FLD_PATH] = value; } }
            public bool FLD_RECURSIVE { get { return (bool)this[t.FLD_RECURSIVE]; } set { this[t.FLD_RECURSIVE] = value; } }
        }
    }
}

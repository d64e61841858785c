/*
 * Keeps two unrelated tables in one typed DataSet. StepProgress has one row a step, with an
 * auto-numbered Id, progress, state and display text; Variable has one row a system variable, with
 * its id, value and type number. Both tables create their own row classes through
 * NewRowFromBuilder, so the casts of NewRow in AddStep and AddVariableRow hold and the rows expose
 * typed properties. The Variables property fills the Variable table in one go, while steps are
 * added one at a time and then updated through the rows AddStep returns.
 */
using System;
using System.Data;

using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Core.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Forms.Data
{
    /// <summary>
    /// Typed DataSet behind StepProgress's grid: one StepProgress row a step, with its text, progress and state;
    /// and behind the path browsers' grids: one Variable row a system variable.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class DSData : DataSet
    {
        public DSData()
        {
            DataSetName = "DSData";
            Tables.Add(StepProgress = new StepProgressDataTable());
            Tables.Add(Variable = new VariableDataTable());
        }

        public StepProgressDataTable StepProgress { get; }

        public VariableDataTable Variable { get; }

        /// <summary>
        /// Replaces the Variable rows with the given system variables.
        /// </summary>
        public SystemVariable[] Variables
        {
            set
            {
                // The table is cleared first, so each assignment replaces rather than appends;
                // assigning null leaves it empty.
                Variable.Clear();
                foreach (SystemVariable variable in value ?? new SystemVariable[0])
                {
                    // The enum type is stored as its int value, which is what the Type column
                    // holds.
                    Variable.AddVariableRow(variable.ID, variable.Value, (int)variable.Type);
                }
            }
        }

        public class StepProgressDataTable : TypedTableBase<StepProgressRow>
        {
            public StepProgressDataTable()
            {
                TableName = "StepProgress";
                IdColumn = Columns.Add("Id", typeof(int));
                // With the default seed and step, Ids count 0, 1, 2 in the order steps are added.
                IdColumn.AutoIncrement = true;
                ProgressColumn = Columns.Add("Progress", typeof(int));
                // These defaults fill every new row, so the casting getters of Progress and
                // StepState find a value even when only the text was set.
                ProgressColumn.DefaultValue = 0;
                StateColumn = Columns.Add("State", typeof(StepState));
                StateColumn.DefaultValue = StepState.InProgress;
                DisplayTextColumn = Columns.Add("DisplayText", typeof(string));
            }

            public DataColumn IdColumn { get; }
            public DataColumn ProgressColumn { get; }
            public DataColumn StateColumn { get; }
            public DataColumn DisplayTextColumn { get; }

            /// <summary>
            /// A new step, in progress.
            /// </summary>
            public StepProgressRow AddStep(string displayText)
            {
                StepProgressRow row = (StepProgressRow)NewRow();
                // Only the text is set; the column defaults and the auto-increment do the rest.
                // For example, AddStep("Copy") then AddStep("Send") gives rows with Ids 0 and 1,
                // both with progress 0 and state InProgress.
                row.DisplayText = displayText;
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(StepProgressRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StepProgressRow(builder);
            }
        }

        public class StepProgressRow : DataRow
        {
            internal StepProgressRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Progress
            {
                get { return (int)this["Progress"]; }
                set { this["Progress"] = value; }
            }

            public StepState StepState
            {
                get { return (StepState)this["State"]; }
                set { this["State"] = value; }
            }

            public string DisplayText
            {
                // An unset text reads as null.
                get { return this["DisplayText"] as string; }
                set { this["DisplayText"] = value; }
            }
        }
    
        public class VariableDataTable : TypedTableBase<VariableRow>
        {
            public VariableDataTable()
            {
                TableName = "Variable";
                IDColumn = Columns.Add("ID", typeof(string));
                ValueColumn = Columns.Add("Value", typeof(string));
                TypeColumn = Columns.Add("Type", typeof(int));
            }

            public DataColumn IDColumn { get; }
            public DataColumn ValueColumn { get; }
            public DataColumn TypeColumn { get; }

            public VariableRow AddVariableRow(string id, string value, int type)
            {
                VariableRow row = (VariableRow)NewRow();
                row.ID = id;
                row.Value = value;
                // Every field is set here, so rows added this way never hold DBNull in Type, which
                // its int cast would reject.
                row.Type = type;
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(VariableRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new VariableRow(builder);
            }
        }

        public class VariableRow : DataRow
        {
            internal VariableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ID
            {
                get { return this["ID"] as string; }
                set { this["ID"] = value; }
            }

            public string Value
            {
                get { return this["Value"] as string; }
                set { this["Value"] = value; }
            }

            public int Type
            {
                get { return (int)this["Type"]; }
                set { this["Type"] = value; }
            }
        }
    }
}

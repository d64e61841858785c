using System;
using System.Data;

using ValdeZa.SpeechExec.Core.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Forms.Data
{
    /// <summary>
    /// Typed DataSet behind StepProgress's grid: one StepProgress row a step, with its text, progress and state.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class DSData : DataSet
    {
        public DSData()
        {
            DataSetName = "DSData";
            Tables.Add(StepProgress = new StepProgressDataTable());
        }

        public StepProgressDataTable StepProgress { get; }

        public class StepProgressDataTable : TypedTableBase<StepProgressRow>
        {
            public StepProgressDataTable()
            {
                TableName = "StepProgress";
                IdColumn = Columns.Add("Id", typeof(int));
                IdColumn.AutoIncrement = true;
                ProgressColumn = Columns.Add("Progress", typeof(int));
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
                get { return this["DisplayText"] as string; }
                set { this["DisplayText"] = value; }
            }
        }
    }
}

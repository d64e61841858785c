/*
 * Converts between routing Condition objects and rows of the CRI table, and builds the criteria
 * text a task shows in TSK. NewCRIRow is the single place where a condition becomes a row. It
 * stores non-string values both as display text and as an encoded copy, and the Conditions getter
 * reverses this, so the two must stay in step. FillCriteriaText is the body of the partial method
 * that FillTaskTable calls for each task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.UICommon.Filtering;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets
{
    /// <summary>The condition members of DSROUTING: they read and write conditions through TaskConditionHelper.</summary>
    public partial class DSROUTING
    {
        /// <summary>The conditions of the CRI rows; the encoded object value wins over the plain text.</summary>
        public Condition[] Conditions
        {
            get
            {
                List<Condition> conditions = new List<Condition>();
                foreach (CRIRow row in CRI.Rows)
                {
                    // Deleted rows are skipped because reading the current values of a deleted row
                    // throws.
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    ICloneable value = TaskConditionHelper.FromBase64(row.CRI_OBJECT_VALUE);
                    // The encoded object value wins; the plain CRI_VALUE text is used only when
                    // decoding gives null.
                    conditions.Add(new Condition(row.CRI_PROPERTY_ID, (ConditionOperator)row.CRI_OPERATOR, value ?? (ICloneable)row.CRI_VALUE));
                }
                return conditions.ToArray();
            }
        }

        public void AddCondition(Condition condition)
        {
            CRIRow row = NewCRIRow(condition);
            // This operator name ignores the column's datatype, unlike FillConditionTable, and the
            // new row stays in the Added state.
            row.CRI_OPERATOR_NAME = TaskConditionHelper.GetConditionOperatorLocalizedText(condition.Operator);
            CRI.Rows.Add(row);
        }

        /// <summary>
        /// Refills CRI. withCriteriaText also sets each row's readable text; withOperator puts the
        /// rule operator (AND/OR) in front of every text but the first.
        /// </summary>
        public void FillConditionTable(Condition[] conditions, GridColumnCollection selectableColumns, bool withCriteriaText, bool withOperator, RuleOperator ruleOperator)
        {
            CRI.Clear();
            if (conditions == null)
                return;
            foreach (Condition condition in conditions)
            {
                CRIRow row = NewCRIRow(condition);
                // Without a matching selectable column, the row gets the generic operator name and
                // no criteria text.
                GridColumn col = selectableColumns == null ? null : selectableColumns[condition.DictationPropertyId];
                row.CRI_OPERATOR_NAME = col == null ? TaskConditionHelper.GetConditionOperatorLocalizedText(condition.Operator)
                    : TaskConditionHelper.GetConditionOperatorLocalizedText(condition.Operator, col.Datatype);
                if (withCriteriaText && col != null)
                {
                    string text = TaskConditionHelper.GetConditionText(condition, selectableColumns);
                    // Rows.Count counts the rows already added, so every condition after the first
                    // gets the prefix, e.g. AND, even when an earlier row got no text.
                    row.CRI_CRITERIA_TEXT = withOperator && CRI.Rows.Count > 0 ? ruleOperator.ToString().ToUpper() + " " + text : text;
                }
                CRI.Rows.Add(row);
            }
            // Marks all refilled rows Unchanged, so later edits are the only pending changes.
            CRI.AcceptChanges();
        }

        partial void FillCriteriaText(TSKRow row, ITask task, ref GridColumnCollection columns)
        {
            if (task.Rule == null || task.Rule.Conditions.Length == 0)
                return;
            try
            {
                // The columns are loaded once and handed back through ref, so FillTaskTable reuses
                // them for all remaining tasks.
                if (columns == null)
                    columns = TaskConditionHelper.GetFilterableGridColumns();
                List<string> texts = new List<string>();
                foreach (Condition condition in task.Rule.Conditions)
                    texts.Add((texts.Count > 0 ? task.Rule.Operator.ToString().ToUpper() + " " : string.Empty) + TaskConditionHelper.GetConditionText(condition, columns));
                row.TSK_CRITERIA_TEXT = string.Join(LineBreak, texts.ToArray());
            }
            catch (Exception exc)
            {
                // A failing text becomes an error on the row's criteria column instead of aborting
                // the fill for all tasks.
                row.SetColumnError(TSK.TSK_CRITERIA_TEXTColumn, exc.Message);
            }
        }

        private CRIRow NewCRIRow(Condition condition)
        {
            CRIRow row = (CRIRow)CRI.NewRow();
            row.CRI_PROPERTY_ID = condition.DictationPropertyId;
            // The property id doubles as the displayed property name.
            row.CRI_PROPERTY_NAME = condition.DictationPropertyId;
            row.CRI_OPERATOR = (int)condition.Operator;
            if (condition.Value is string || condition.Value == null)
            {
                // A null value is stored as an empty string; string values leave CRI_OBJECT_VALUE
                // at its column default.
                row.CRI_VALUE = (string)condition.Value ?? string.Empty;
            }
            else
            {
                row.CRI_VALUE = TaskConditionHelper.GetConditionValueText(condition.Value);
                row.CRI_OBJECT_VALUE = TaskConditionHelper.ToBase64(condition.Value);
            }
            return row;
        }
    }
}

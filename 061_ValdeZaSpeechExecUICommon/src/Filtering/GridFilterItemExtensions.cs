/*
 * Builds the grid filter condition of one saved filter rule for a given grid column. The rule's
 * value is prepared once, before the operator switch. The operator then picks the condition class.
 * For several operators the rule's data type chooses between a condition class of this assembly
 * and a plain FilterCondition with a grid comparison operator. No column gives no condition.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Filtering;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
    /// <summary>
    /// The grid condition of a saved filter rule (032's GridFilterItem), built on this assembly's filter conditions.
    /// </summary>
    public static class GridFilterItemExtensions
    {
        public static FilterCondition GetFilterCondition(this GridFilterItem item, UltraGridColumn col)
        {
            Trace.LogEnter("GridFilterItem", "GetFilterCondition");

            if (col == null)
            {
                return null;
            }

            FilterCondition condition = null;
            //boolean columns compare against "1", all others use the lower case value
            bool boolValue = item.Value == "1";
            // Example: a BOOLEAN rule with Value "1" gives true, and any other Value, "0"
            // included, gives false; a STRING rule with Value "Smith" gives "smith".
            Object value;
            if (item.Datatype == enGridColumnDataTypes.BOOLEAN)
            {
                value = boolValue;
            }
            else
            {
                // A non-boolean rule whose Value is null throws a NullReferenceException here at
                // ToLower, while the "1" test above accepts null.
                value = item.Value.ToLower();
            }

            switch (item.Operator)
            {                
                case FilterOperatorEnum.CONTAINS:
                    {
                        condition = new ContainsFilterCond(col,
                            value,
                            item.Datatype == enGridColumnDataTypes.MULTIENUM);
                        break;
                    }
                case FilterOperatorEnum.NOT_CONTAINS:
                    {                        
                        condition = new NotContainsFilterCond(col,
                            value,
                            item.Datatype == enGridColumnDataTypes.MULTIENUM);
                        break;
                    }
                case FilterOperatorEnum.EQUALS:
                    {
                        // For EQUALS, ENUM, MULTIENUM and INTEGER rules compare with == through
                        // EnumFilterCond, and STRING rules use EqualsFilterCond. Any other type,
                        // such as BOOLEAN, falls to the grid's Equals, so a BOOLEAN rule with
                        // Value "1" becomes Equals true.
                        condition = item.Datatype == enGridColumnDataTypes.ENUM ||
                                    item.Datatype == enGridColumnDataTypes.MULTIENUM ||
                                    item.Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a == b)
                            : item.Datatype == enGridColumnDataTypes.STRING ?
                                    new EqualsFilterCond(col, value) :
                                    new FilterCondition(col, FilterComparisionOperator.Equals, value);
                        break;
                    }
                case FilterOperatorEnum.GREATER:
                    {
                        // For this and the three following ordering operators, only INTEGER rules
                        // go through EnumFilterCond with the matching comparison. Every other
                        // type, ENUM and MULTIENUM included, uses the grid's own comparison
                        // operator on the prepared value.
                        condition = item.Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a > b)
                            : new FilterCondition(col, FilterComparisionOperator.GreaterThan, value);
                        break;
                    }
                case FilterOperatorEnum.GREATER_OR_EQUALS:
                    {
                        condition = item.Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a >= b)
                            : new FilterCondition(col, FilterComparisionOperator.GreaterThanOrEqualTo, value) ;
                        break;
                    }
                case FilterOperatorEnum.LESS:
                    {
                        condition = item.Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a < b)
                            : new FilterCondition(col, FilterComparisionOperator.LessThan, value);
                        break;
                    }
                case FilterOperatorEnum.LESS_OR_EQUALS:
                    {
                        condition = item.Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a <= b)
                            : new FilterCondition(col, FilterComparisionOperator.LessThanOrEqualTo, value);
                        break;
                    }
                case FilterOperatorEnum.LIKE:
                    {
                        condition = new FilterCondition(col, FilterComparisionOperator.Like, value);
                        break;
                    }
                case FilterOperatorEnum.NOT_EQUALS:
                {
                    // Unlike EQUALS, a STRING rule gets no condition of its own here. ENUM,
                    // MULTIENUM and INTEGER use EnumFilterCond with !=, and every other type uses
                    // the grid's NotEquals.
                    condition = item.Datatype == enGridColumnDataTypes.ENUM ||
                                item.Datatype == enGridColumnDataTypes.MULTIENUM ||
                                item.Datatype == enGridColumnDataTypes.INTEGER ?
                            new EnumFilterCond(col, value, (a, b) => a != b) :
                            new FilterCondition(col, FilterComparisionOperator.NotEquals, value);
                    break;
                }
                case FilterOperatorEnum.NOT_LIKE:
                    {
                        condition = new NotLikeFilterCond(col, value);
                        break;
                    }
                case FilterOperatorEnum.STARTS_WITH:
                    {
                        condition = new StartsWithFilterCond(col, value);
                        break;
                    }
                case FilterOperatorEnum.ENDS_WITH:
                    {
                        // Ends-with is expressed as a Like pattern with a leading wildcard, so the
                        // value "report" becomes the pattern "*report".
                        condition = new FilterCondition(col, FilterComparisionOperator.Like, "*" + value);
                        break;
                    }
                case FilterOperatorEnum.NULL:
                    {
                        // The rule's value is not used here; the column is compared with null.
                        condition = new FilterCondition(col, FilterComparisionOperator.Equals, null);
                        break;
                    }
                case FilterOperatorEnum.NOT_STARTS_WITH:
                    {
                        condition = new NotStartsWithFilterCond(col, value);
                        break;
                    }
            }

            // Null when col was null, or when the rule's operator is none of the cases in the
            // switch.
            return condition;
        }
    }
}

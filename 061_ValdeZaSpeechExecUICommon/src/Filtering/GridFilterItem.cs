/*
 * Describes one filter condition on a grid column (identifier, display text, operator, value
 * string and column data type) and turns it into an Infragistics FilterCondition for a given
 * column. GetFilterCondition picks the condition class from the operator and data type.
 * Integer-like types get EnumFilterCond with a comparison lambda, string equality gets
 * EqualsFilterCond, and text operators get dedicated condition classes. The rest get a plain
 * FilterCondition with the matching grid operator. The equality operators compare items by
 * content, so separately built items with the same settings are equal.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Enums.UI;
using ValdeZa.SpeechExec.UICommon.Enums;
using ValdeZa.SpeechExec.UICommon.Globals;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
    [Serializable]
    [ComVisible(false)]
    public class GridFilterItem
    {
        protected FilterOperatorEnum m_Operator;
        protected String m_Value;
        protected String m_sUniqueID;
        protected String m_sText;
        /// <summary>
        /// Defaults to STRING and no constructor sets it, so callers assign Datatype afterwards
        /// when the column holds another type.
        /// </summary>
        private enGridColumnDataTypes m_Datatype = enGridColumnDataTypes.STRING;

        protected GridFilterItem() 
        {
            Trace.LogEnter("GridFilterItem", "GridFilterItem");
        }

        /// <summary>
        /// Assigns the fields directly, so the blank-value checks in the UniqueID and Text setters
        /// do not run for values given here. Datatype keeps its STRING default.
        /// </summary>
        public GridFilterItem(string sUniqueID, string sText, FilterOperatorEnum Operator, string sValue)
        {
            Trace.LogEnter("GridFilterItem", "GridFilterItem", "{0}, {1}, {2}", new object[] { sUniqueID, sText, sValue });
            m_Operator = Operator;
            this.Value = sValue;
            m_sUniqueID = sUniqueID;
            m_sText = sText;
        }

        public FilterOperatorEnum Operator 
        {
            get
            {
                return m_Operator;
            }
            set
            {
                m_Operator = value;
            }
        }

        public String OperatorName
        {
            get
            {
                // Computed on each read from the current operator through FilteringHelper, so it
                // follows any later change to Operator.
                return FilteringHelper.getFilterOperatorStringLocalized(m_Operator);
            }
        }

        public String Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        public String UniqueID
        {
            get
            {
                return m_sUniqueID;
            }
            set
            {
                // Rejects null, empty and whitespace-only values such as "  " with an
                // ArgumentException naming the property.
                if (value == null || value.Trim() == "")
                {
                    throw new ArgumentException("UniqueID can not be null or an empty string!", "UniqueID");
                }
                m_sUniqueID = value;
            }
        }

        public String Text
        {
            get
            {
                return m_sText;
            }
            set
            {
                if (value == null || value.Trim() == "")
                {
                    throw new ArgumentException("Text can not be null or an empty string!", "Text");
                }
                m_sText = value;
            }
        }

        public enGridColumnDataTypes Datatype
        {
            get
            {
                return m_Datatype;
            }
            set
            {
                m_Datatype = value;
            }
        }

        public static bool operator ==(GridFilterItem l, GridFilterItem r)
        {
            // When both operands are non-null, they are equal if data type, operator, unique ID
            // and value all match, with strings compared by value. Text is not compared, so items
            // differing only in display text are equal.
            if ((l is GridFilterItem) && (r is GridFilterItem))
            {
                return (l.Datatype == r.Datatype 
                    && l.Operator == r.Operator
                    && l.UniqueID == r.UniqueID
                    && l.Value == r.Value);
            }
            else
            {
                // At least one operand is null here: two nulls compare equal, and a null never
                // equals an item.
                return ((object)l) == ((object)r);
            }
        }

        public static bool operator !=(GridFilterItem l, GridFilterItem r)
        {
            return !(l == r);
        }

        /// <summary>
        /// Get the appropriate condition for this filter item and column.
        /// The filter will use the value and operator in this class to construct an appropriate filter for 
        /// the UltraGridColumn param.
        /// </summary>
        /// <param name="col">A column on which to apply this filter.</param>
        /// <returns>A condition that encapsulates this filter's value and drives appropriate grid filtering.</returns>
        public FilterCondition GetFilterCondition(UltraGridColumn col)
        {
            Trace.LogEnter("GridFilterItem", "GetFilterCondition");

            // A null column yields a null condition rather than an exception.
            if (col == null)
            {
                return null;
            }

            FilterCondition condition = null;
            //boolean columns compare against "1", all others use the lower case value
            bool boolValue = this.Value == "1";
            Object value;
            if (m_Datatype == enGridColumnDataTypes.BOOLEAN)
            {
                value = boolValue;
            }
            else
            {
                // Non-boolean values are lower-cased, so Value must not be null on this path.
                // Every condition built below gets the lower-cased text.
                value = this.Value.ToLower();
            }

            switch (this.Operator)
            {                
                case FilterOperatorEnum.CONTAINS:
                    {
                        condition = new ContainsFilterCond(col,
                            value,
                            m_Datatype == enGridColumnDataTypes.MULTIENUM);
                        break;
                    }
                case FilterOperatorEnum.NOT_CONTAINS:
                    {                        
                        condition = new NotContainsFilterCond(col,
                            value,
                            m_Datatype == enGridColumnDataTypes.MULTIENUM);
                        break;
                    }
                case FilterOperatorEnum.EQUALS:
                    {
                        // ENUM, MULTIENUM and INTEGER use an integer equality delegate, STRING
                        // uses EqualsFilterCond, and other types such as BOOLEAN use the grid's
                        // own Equals with the typed value. Example: INTEGER with Value "5" and a
                        // cell holding "5" evaluates 5 == 5, true.
                        condition = m_Datatype == enGridColumnDataTypes.ENUM ||
                                    m_Datatype == enGridColumnDataTypes.MULTIENUM ||
                                    m_Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a == b)
                            : m_Datatype == enGridColumnDataTypes.STRING ?
                                    new EqualsFilterCond(col, value) :
                                    new FilterCondition(col, FilterComparisionOperator.Equals, value);
                        break;
                    }
                case FilterOperatorEnum.GREATER:
                    {
                        // Ordering operators get integer comparison only for INTEGER columns. For
                        // example, Value "5" against a cell "7" evaluates 7 > 5 and keeps the row.
                        // Other types, ENUM included, fall back to the grid's own GreaterThan.
                        condition = m_Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a > b)
                            : new FilterCondition(col, FilterComparisionOperator.GreaterThan, value);
                        break;
                    }
                case FilterOperatorEnum.GREATER_OR_EQUALS:
                    {
                        condition = m_Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a >= b)
                            : new FilterCondition(col, FilterComparisionOperator.GreaterThanOrEqualTo, value) ;
                        break;
                    }
                case FilterOperatorEnum.LESS:
                    {
                        condition = m_Datatype == enGridColumnDataTypes.INTEGER
                            ? new EnumFilterCond(col, value, (a, b) => a < b)
                            : new FilterCondition(col, FilterComparisionOperator.LessThan, value);
                        break;
                    }
                case FilterOperatorEnum.LESS_OR_EQUALS:
                    {
                        condition = m_Datatype == enGridColumnDataTypes.INTEGER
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
                    // Unlike EQUALS, STRING has no special case here, so text columns use the
                    // grid's NotEquals with the lower-cased value.
                    condition = m_Datatype == enGridColumnDataTypes.ENUM ||
                                m_Datatype == enGridColumnDataTypes.MULTIENUM ||
                                m_Datatype == enGridColumnDataTypes.INTEGER ?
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
                case FilterOperatorEnum.NOT_STARTS_WITH:
                    {
                        condition = new NotStartsWithFilterCond(col, value);
                        break;
                    }
            }

            // Stays null when Operator matches none of the cases above.
            return condition;
        }
    }
}

// Stand-in for Infragistics.Win.UltraWinGrid.FilterCondition and FilterComparisionOperator (Infragistics WinForms):
// one condition on a column's cell value, tested row by row.
using System;
using System.Text.RegularExpressions;

namespace Infragistics.Win.UltraWinGrid
{
    public enum FilterComparisionOperator
    {
        /// <summary>
        /// Only these operators exist in this stub; the Infragistics enumeration also has others,
        /// such as Match and StartsWith.
        /// </summary>
        Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, Custom
    }

    public class FilterCondition
    {
        public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            Column = column;
            ComparisionOperator = comparisionOperator;
            CompareValue = compareValue;
        }

        public UltraGridColumn Column { get; }
        public FilterComparisionOperator ComparisionOperator { get; set; }
        public object CompareValue { get; set; }

        /// <summary>True when the row's cell value meets the operator and the compare value; Custom is left to subclasses.</summary>
        public virtual bool MeetsCriteria(UltraGridRow row)
        {
            object value = row.Cells[Column].Value;
            if (value == null || value is DBNull || CompareValue == null)
            {
                bool bothNull = (value == null || value is DBNull) && CompareValue == null;
                return ComparisionOperator == FilterComparisionOperator.Equals ? bothNull
                    : ComparisionOperator == FilterComparisionOperator.NotEquals && !bothNull;
            }
            if (ComparisionOperator == FilterComparisionOperator.Like)
            {
                string pattern = "^" + Regex.Escape(CompareValue.ToString()).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                return Regex.IsMatch(value.ToString(), pattern, RegexOptions.IgnoreCase);
            }
            int cmp;
            if (value is IComparable comparable && value.GetType() == CompareValue.GetType())
                cmp = comparable.CompareTo(CompareValue);
            else
                cmp = string.Compare(value.ToString(), CompareValue.ToString(), StringComparison.CurrentCultureIgnoreCase);
            switch (ComparisionOperator)
            {
                case FilterComparisionOperator.Equals: return cmp == 0;
                case FilterComparisionOperator.NotEquals: return cmp != 0;
                case FilterComparisionOperator.LessThan: return cmp < 0;
                case FilterComparisionOperator.LessThanOrEqualTo: return cmp <= 0;
                case FilterComparisionOperator.GreaterThan: return cmp > 0;
                case FilterComparisionOperator.GreaterThanOrEqualTo: return cmp >= 0;
                default: return false;
            }
        }
    }
}

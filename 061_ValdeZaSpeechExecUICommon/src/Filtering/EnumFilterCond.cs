/*
 * Filters a grid row by parsing its cell and the compare value as integers and applying a supplied
 * comparison delegate. When parsing fails, it falls back to a case-insensitive text match.
 * GridFilterItem builds one of these for enum and integer comparisons.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.UICommon.UIHelper;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
    using System;

    internal class EnumFilterCond : FilterCondition
    {
        private Func<int, int, bool> _compareFunc;

        /// <summary>
        /// Passes the Custom operator to the base, so the match is decided by the MeetsCriteria
        /// override. The same compareFunc is reused for every row.
        /// </summary>
        internal EnumFilterCond(UltraGridColumn gridCol, object compareValue, Func<int, int, bool> compareFunc)
            : base(gridCol, FilterComparisionOperator.Custom, compareValue)
        {
            Trace.LogEnter("EnumFilterCond", "EnumFilterCond");
            _compareFunc = compareFunc;
        }

        public override bool MeetsCriteria(UltraGridRow row)
        {
            Trace.LogEnter("EnumFilterCond", "MeetsCriteria");
            string cellValue = null;
            int cValue;

            //first try to get it as a string. Enum datatypes are handled as strings (all enum value localised names)
            try
            {
                // The as cast yields null for a cell whose value is not a string, which sends
                // control to the integer-cast branch below.
                cellValue = row.Cells[Column].Value as string;
            }
            catch
            {
            }

            if (cellValue != null)
            {
                // we're comparing a numeric
                if (int.TryParse(cellValue, out cValue) &&
                    int.TryParse(CompareValue.ToString(), out int cvCompareValue))
                {
                    return _compareFunc(cValue, cvCompareValue);
                }
                else
                {
                    bool equal = cellValue.ToLower().Equals(CompareValue.ToString().ToLower());
                    // For text, the delegate only picks between equality and inequality. Called
                    // with (1, 1) it is true for ==, >= and <=, which return equal, and false for
                    // !=, > and <, which return its negation.
                    return _compareFunc(1, 1) ? equal : !equal;
                }
            }
            else
            {
                //possibly a BPM enum in multiselect, let us try this
                cValue = Int32.MinValue;
                try
                {
                    // Only a boxed int survives this cast; any other value type throws, is caught,
                    // and the row fails the filter.
                    cValue = (int)row.Cells[Column].Value;

                    if(int.TryParse(CompareValue.ToString(), out int compareValue))
                        return _compareFunc(cValue, compareValue);
                }
                catch
                {
                }
            }
            return false;
        }
    }
}

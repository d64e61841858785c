using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Comparer
{
    /// <summary>
    /// Sorts the cells of one column of a summary result: the total rows (their row indexes are given) stay below
    /// the other rows in either sort direction; numbers compare as numbers, the rest as text.
    /// </summary>
    internal class SummaryGridComparer : IComparer
    {
        private readonly int _columnIndex;
        private readonly ArrayList _totalRows;

        internal SummaryGridComparer(int columnIndex, ArrayList totalRows)
        {
            this._columnIndex = columnIndex;
            this._totalRows = totalRows ?? new ArrayList();
        }

        public int Compare(object x, object y)
        {
            UltraGridCell cellX = x as UltraGridCell;
            UltraGridCell cellY = y as UltraGridCell;
            if (cellX == null || cellY == null)
            {
                return 0;
            }

            bool totalX = this._totalRows.Contains(cellX.Row.Index);
            bool totalY = this._totalRows.Contains(cellY.Row.Index);
            if (totalX != totalY)
            {
                int last = cellX.Column.SortIndicator == SortIndicator.Descending ? -1 : 1;
                return totalX ? last : -last;
            }

            double numberX, numberY;
            if (double.TryParse(Convert.ToString(cellX.Value), out numberX) && double.TryParse(Convert.ToString(cellY.Value), out numberY))
            {
                return numberX.CompareTo(numberY);
            }
            return string.Compare(Convert.ToString(cellX.Value), Convert.ToString(cellY.Value), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}

/*
 * Sorts grid cells by looking up each cell's string value in the rank table from
 * StartupFolderPanel.OrderedFolderTypes, so rows follow that table's order instead of alphabetical
 * order.
 */
using System.Collections.Generic;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Controls.FolderList
{
    public class FolderTypeComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            string xSortKey = ((string)((UltraGridCell)x).Value);
            string ySortKey = ((string)((UltraGridCell)y).Value);

            // A value missing from this table makes the indexer throw KeyNotFoundException.
            Dictionary<string, int> sortKeys = StartupFolderPanel.OrderedFolderTypes;

            // A lower rank sorts first, so ranks 0 and 2 return -1.
            if (sortKeys[xSortKey] < sortKeys[ySortKey])
                return -1;
            else if (sortKeys[xSortKey] > sortKeys[ySortKey])
                return 1;
            else
                return 0;
        }
    }
}

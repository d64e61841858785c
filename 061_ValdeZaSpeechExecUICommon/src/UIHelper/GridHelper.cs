using System;
using System.Resources;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Helpers for the Ultra grids: column captions from the resources, selection, visible width.
    /// </summary>
    public static class GridHelper
    {
        /// <summary>
        /// Resource names of column captions: this prefix and the column key (e.g. DBCOL_NAME_FLDR_ID).
        /// </summary>
        private const string DBCOL_PREFIX = "DBCOL_NAME_";

        public static void setGridDBColumnCaptions(this UltraGrid grid, ResourceManager resourceManager)
        {
            setGridDBColumnCaptions(grid, resourceManager, DBCOL_PREFIX);
        }

        /// <summary>
        /// Each column whose key has a caption under the prefix in the resources shows it; the others keep theirs.
        /// </summary>
        public static void setGridDBColumnCaptions(this UltraGrid grid, ResourceManager resourceManager, string prefix)
        {
            Trace.LogEnter("GridHelper", "setGridDBColumnCaptions", "{0}", prefix);
            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    string caption = resourceManager.GetString(prefix + column.Key);
                    if (caption != null)
                        column.Header.Caption = caption;
                }
            }
        }

        /// <summary>
        /// No row stays selected; the grid's selection events are not raised for each row.
        /// </summary>
        public static void clearSelectionRowsFast(UltraGrid grid)
        {
            grid.BeginUpdate();
            try
            {
                grid.Selected.Rows.Clear();
            }
            finally
            {
                grid.EndUpdate();
            }
        }

        /// <summary>
        /// Selects (and activates) the row at the index, the last row when the index is past the end; nothing when
        /// the grid has no rows.
        /// </summary>
        public static void setRowSelectedByIndexOrLastRow(UltraGrid grid, int index)
        {
            if (grid.Rows.Count == 0) return;
            var row = grid.Rows[Math.Min(Math.Max(index, 0), grid.Rows.Count - 1)];
            grid.Selected.Rows.Clear();
            row.Selected = true;
            row.Activate();
        }

        /// <summary>
        /// No row or cell stays selected.
        /// </summary>
        public static void clearSelection(UltraGrid grid)
        {
            Trace.LogEnter("GridHelper", "clearSelection");
            grid.Selected.Rows.Clear();
            grid.Selected.Cells.Clear();
        }

        /// <summary>
        /// The width the grid shows its columns in, without its borders.
        /// </summary>
        public static int getVisibleGridWidth(UltraGrid grid)
        {
            return grid.DisplayRectangle.Width;
        }

        /// <summary>
        /// The caption of the column from the resources; the column key itself when they have none.
        /// </summary>
        public static string getGridDBColumnCaption(ResourceManager resourceManager, string columnKey, string prefix = DBCOL_PREFIX)
        {
            return resourceManager.GetString(prefix + columnKey) ?? columnKey;
        }
    }
}

using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>Helpers for the program's grids.</summary>
    public static class GridHelper
    {
        /// <summary>Unselects the grid's selected rows, painting the grid once.</summary>
        public static void clearSelectionRowsFast(UltraGrid grid)
        {
            Trace.LogEnter("GridHelper", "clearSelectionRowsFast");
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
    }
}

using System.Resources;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Grid helpers of the screens: column captions from the resources, whose keys are a prefix
    /// ("DBCOL_NAME_" by default) followed by the column key.
    /// </summary>
    public static class GridHelper
    {
        private const string DefaultColumnPrefix = "DBCOL_NAME_";

        /// <summary>
        /// The caption of the column from the resources; the column key itself when they have none.
        /// </summary>
        public static string getGridDBColumnCaption(ResourceManager resourceManager, string columnKey, string prefix = DefaultColumnPrefix)
        {
            return resourceManager.GetString(prefix + columnKey) ?? columnKey;
        }

        /// <summary>
        /// Sets the captions of the first band's columns from the resources; a column with no
        /// resource keeps its caption.
        /// </summary>
        public static void setGridDBColumnCaptions(UltraGrid grid, ResourceManager resourceManager, string prefix = DefaultColumnPrefix)
        {
            Trace.LogEnter("GridHelper", "setGridDBColumnCaptions", "{0}", prefix);
            if (grid.DisplayLayout.Bands.Count == 0)
            {
                return;
            }
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
                string caption = resourceManager.GetString(prefix + column.Key);
                if (caption != null)
                {
                    column.Header.Caption = caption;
                }
            }
        }
    }
}

using Infragistics.Win.UltraWinToolbars;

namespace ValdeZa.SpeechExec.Worklist.Controls.ToolbarTools
{
    /// <summary>A View > Columns menu item: shows or hides the grid column ColumnKey (its key is the prefix and the column key).</summary>
    internal class VisibleColumnStateButtonTool : StateButtonTool
    {
        internal const string KeyPrefixString = "COLVIS_";

        internal VisibleColumnStateButtonTool(string columnKey, string caption, bool visible)
            : base(KeyPrefixString + columnKey)
        {
            ColumnKey = columnKey;
            SharedProps.Caption = caption;
            Checked = visible;
        }

        internal string ColumnKey { get; }
    }

    /// <summary>A View > Sort menu item: sorts the grid by the column ColumnKey.</summary>
    internal class SortedColumnStateButtonTool : StateButtonTool
    {
        internal const string KeyPrefixString = "COLSORT_";

        internal SortedColumnStateButtonTool(string columnKey, string caption, bool sorted)
            : base(KeyPrefixString + columnKey)
        {
            ColumnKey = columnKey;
            SharedProps.Caption = caption;
            Checked = sorted;
        }

        internal string ColumnKey { get; }
    }
}

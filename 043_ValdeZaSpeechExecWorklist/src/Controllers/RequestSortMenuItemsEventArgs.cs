using System;
using Infragistics.Win.UltraWinToolbars;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Asks the subscribers for the tools of the sort menu: Items are added to it (after the old ones were removed
    /// when ClearOldItems is set), and the tool after LastSortedToolPos starts a new group (-1: none).
    /// </summary>
    internal class RequestSortMenuItemsEventArgs : EventArgs
    {
        internal bool ClearOldItems { get; set; }

        internal ToolBase[] Items { get; set; }

        internal int LastSortedToolPos { get; set; } = -1;
    }
}

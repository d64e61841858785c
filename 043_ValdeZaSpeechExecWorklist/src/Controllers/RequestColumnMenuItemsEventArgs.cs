using System;
using Infragistics.Win.UltraWinToolbars;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>What the active grid offers for the View > Columns menu.</summary>
    internal class RequestColumnMenuItemsEventArgs : EventArgs
    {
        internal bool ClearOldItems { get; set; }

        internal ToolBase[] Items { get; set; }
    }
}

using System;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Asks the subscribers for the checked state of a state button tool: ToolKey names the tool, NewChecked starts
    /// as its current state and is what the toolbar shows afterwards.
    /// </summary>
    internal class RequestStateButtonCheckedStateEventArgs : EventArgs
    {
        internal RequestStateButtonCheckedStateEventArgs(string toolKey, bool currentChecked)
        {
            ToolKey = toolKey;
            NewChecked = currentChecked;
        }

        internal string ToolKey { get; set; }

        internal bool NewChecked { get; set; }
    }
}

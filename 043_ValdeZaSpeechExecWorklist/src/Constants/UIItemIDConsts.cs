/*
 * Holds short string identifiers for worklist UI items such as the trees, toolbar, status bar and
 * panels, and hides the class from COM.
 */
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Worklist.Constants
{
    [ComVisible(false)]
    internal sealed class UIItemIDConsts
    {
        internal const string FolderTreeID = "FT";
        internal const string DevicesTreeID = "DEVT";
        internal const string GridLinesID = "GLS";
        internal const string ToolbarID = "TB";
        internal const string StatusBarID = "SB";
        internal const string FilterPanelID = "FP";
        internal const string RecoPanelID = "RP";
        internal const string WaitingListID = "WL";

        /// <summary>
        /// The private constructor keeps this holder of constants from being instantiated.
        /// </summary>
        private UIItemIDConsts()
        {
        }
    }
}

using SpeechExec.Core.UI.Help;

namespace ValdeZa.SpeechExec.UICommon.Help
{
    /// <summary>
    /// Contains all HelpIDs used by ValdeZa.SpeechExec.UICommon assembly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class WLHelpIDs : WLHelpIDsBase
    {
    }
}

using System.ComponentModel;
using SpeechExec.Recognition.UI.Common.Enums;

namespace SpeechExec.Recognition.UI.Common.EventArgs
{
    /// <summary>Lets a handler cancel an editor command, or the closing of an editor window, before it runs.</summary>
    public class ToolActionCancelEventArgs : CancelEventArgs
    {
        public ToolActionCancelEventArgs(Command action)
        {
            Action = action;
        }

        public Command Action { get; private set; }
    }
}

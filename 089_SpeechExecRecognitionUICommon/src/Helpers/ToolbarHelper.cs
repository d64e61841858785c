using SpeechExec.Recognition.Common.Enums.SpeechKit;
using SpeechExec.Recognition.UI.Common.Enums;

namespace SpeechExec.Recognition.UI.Common.Helpers
{
    /// <summary>Decides which rich text toolbar commands a recognition editor allows in its present state.</summary>
    public class ToolbarHelper
    {
        /// <summary>A protected document takes no text command, and none while SpeechKit records or waits for its text.</summary>
        public virtual bool IsSpeechKitRtfToolbarItemEnabled(bool isDocumentProtected, SpeechKitRecognitionState state, RtfCommand tool)
        {
            return !isDocumentProtected && state == SpeechKitRecognitionState.Stop;
        }
    }
}

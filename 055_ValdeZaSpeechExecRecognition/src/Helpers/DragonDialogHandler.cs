using SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// Signature for a delegate chain with a recognition state change notification(SpeechExecController notification)
    /// </summary>
    /// <param name="state">An enumerated value specifying the new state of the recognition engine.</param>
    public delegate void DragonDialogHandler(RecognitionState state);
}

using System.Drawing;

namespace SpeechExec.Recognition.UI.Common.Styling
{
    /// <summary>The colours a recognition editor marks its state with.</summary>
    public static class RecognitionUIStyleConstants
    {
        public static readonly Color DefaultRecordingColor = Color.Red;
        public static readonly Color DefaultCommandModeColor = Color.Orange;
    }
}

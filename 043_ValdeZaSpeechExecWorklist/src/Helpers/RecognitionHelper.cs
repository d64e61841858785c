using ValdeZa.SpeechExec.Recognition.Models;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// State and steps the worklist shares with the recognition windows.
    /// </summary>
    public static class RecognitionHelper
    {
        /// <summary>What a Dragon profile is opened for.</summary>
        public enum InitializingFor
        {
            Online,
            Offline
        }

        /// <summary>A recognition or correction window is shown (the worklist then keeps its own hotkeys off).</summary>
        public static bool IsRecognitionCorrectionVisible { get; set; }

        /// <summary>Opens a recognized dictation (.dra) in the Dragon engine.</summary>
        public static void OpenDraFileWithProgress(string draFilePath)
        {
            Trace.LogEnter("RecognitionHelper", "OpenDraFileWithProgress", "{0}", draFilePath);

            OnlineRecognizerModel.I.OpenDictation(draFilePath);
        }
    }
}

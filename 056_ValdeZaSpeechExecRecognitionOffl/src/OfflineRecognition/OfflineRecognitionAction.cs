namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    /// <summary>What the recognition queue does with a dictation.</summary>
    public enum OfflineRecognitionAction
    {
        /// <summary>The dictation is recognized.</summary>
        Recognize,

        /// <summary>The dictation is not recognized; its item information says why.</summary>
        Rejected,
    }
}

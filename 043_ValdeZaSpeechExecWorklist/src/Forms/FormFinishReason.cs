namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// How the recognition (or small recorder) window was left.
    /// </summary>
    public enum FormFinishReason
    {
        /// <summary>Closed in another way than the ones below.</summary>
        Other = 0,
        /// <summary>The dictation was finished.</summary>
        FinishDictation = 1,
        /// <summary>The window was cancelled.</summary>
        Canceled = 2,
        /// <summary>The small recorder was stopped.</summary>
        StopSmallRecorder = 3,
        /// <summary>Continue the dictation with the digital recorder (a continuous dictation).</summary>
        ContinueWithDG = 4
    }
}

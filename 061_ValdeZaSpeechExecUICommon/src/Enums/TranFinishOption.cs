namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// Describes options of default behaviour when finishing a transcription.
    /// </summary>
    public enum TranFinishOption
    {
        /// <summary>
        /// Ask
        /// </summary>
        Ask = 0,
        /// <summary>
        /// Finish
        /// </summary>
        Finish = 1
    }
}

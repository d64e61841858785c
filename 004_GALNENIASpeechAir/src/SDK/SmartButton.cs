namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The smart button functionality configuration settings
    /// </summary>
    public enum SmartButton
    {
        /// <summary>Presses the End Of Letter button</summary>
        EOL,
        /// <summary>Starts the new dictation process</summary>
        New,
        /// <summary>Fast forwards the playback</summary>
        FFWD,
        /// <summary>No function for smart button</summary>
        None,
    }
}

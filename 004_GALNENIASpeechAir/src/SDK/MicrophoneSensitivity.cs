namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The microphone configuration settings
    /// </summary>
    public enum MicrophoneSensitivity
    {
        /// <summary>Microphone sensitivity is lowered.</summary>
        Low,
        /// <summary>Microphone sensitivity is in default level.</summary>
        Medium,
        /// <summary>Microphone sensitivity is increased.</summary>
        High,
    }
}

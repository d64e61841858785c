namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The loglevel enumeration.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>Error level, error logging mode.</summary>
        Error,

        /// <summary>Debug level, everything to log.</summary>
        Debug
    }
}

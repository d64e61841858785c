namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// A enum containing all log levels that may be enabled in SpeechExec.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Fatal - log fatal errors only
        /// </summary>
        Fatal,
        /// <summary>
        /// Error - log fatal and other, non-fatal errors
        /// </summary>
        Error,
        /// <summary>
        /// Info - log fatal errors, other errors and general information about application state (ports open, etc)
        /// </summary>
        Info,
        /// <summary>
        /// Full - log all log messages
        /// </summary>
        Full,
    }
}

namespace ValdeZa.SpeechExec.SR.Exceptions
{
    /// <summary>
    /// Sr exception indicates that recognition engine is not specified during loading of recognizer.
    /// </summary>
    public sealed class RecognitionEngineNotSpecifiedException : SrException
    {
        /// <summary>
        /// Recognition engine not specified exception constructor with error message as param.
        /// </summary>
        /// <param name="message">Error message for logging.</param>
        /// <param name="localizedMessage">Localized error message for display.</param>
        public RecognitionEngineNotSpecifiedException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }
}

namespace SpeechService.Common.Data
{
    /// <summary>
    /// Contains information result from STT service if create dictation failed
    /// </summary>
    public class SpeechServiceDictationResult
    {
        /// <summary>
        ///  Result code for creating new dictation. It can have the following values,
        ///     200:   Normal operation, operation has been processed successfully
        ///     500:   Internal error, command could not be processed
        ///     510:   The service is temporarily unavailable (pelase try again later)
        ///     540:   No dictations are found to subscribe
        ///     550:   Requested dictation not found
        ///     
        /// The sub-error codes of result sode '500' are defined in 'SpeechServiceDictationErrorCode' enum.
        /// </summary>
        public int ResultCode { get; set; }
        /// <summary>
        /// Sub-error code
        /// </summary>
        public int ResultSubCode { get; set; }
        /// <summary>
        ///  A descriptive error message to explain the problem
        /// </summary>
        public string ResultText { get; set; }
        /// <summary>
        /// This is a unique identifier for service related incidents; it must be included in the diagnostics logs for investigation purposes 
        /// </summary>
        public string IncidentNumber { get; set; }
    }
}

namespace SpeechService.Common.Enums
{
    public enum SpeechServiceDictationErrorCode
    {
        /// <summary>
        /// NotSpecified is zero and the default. Values are implicit, so inserting a member
        /// renumbers every member after it.
        /// </summary>
        NotSpecified,
        // Transcriptionist note does not exist
        InvalidNewDictation,
        // Transcriptionist note has un-expected XM_HASH value
        DictationXmlHashMismatch,
        // Transcriptionist note is encrypted
        DictationIsEncrypted,
        // SpeechLive service settings are invalid
        InvalidSpeechLiveServiceSettings,
        // Invalid Dictation ID
        InvalidDictationID,
        // Dictation seems already processed
        DictationAlreadyProcessed,
        // Dictation file is not accessable for the service
        DictationFileNotAccessible,
        // User that recorded the dictation is not allowed any longer
        UserUnauthorized,
    }
}

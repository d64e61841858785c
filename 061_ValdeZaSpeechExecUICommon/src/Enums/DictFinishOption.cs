namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// Describes options of default behaviour when finishing a dictation.
    /// </summary>
    public enum DictFinishOption
    {
        /// <summary>
        /// Ask
        /// </summary>
        Ask = 0,
        /// <summary>
        /// Finish
        /// </summary>
        Finish = 1,
        /// <summary>
        /// Finish and send...
        /// </summary>
        FinishAndSendToOffline = 2,
        /// <summary>
        /// Finish and send to TS
        /// </summary>
        FinishAndSendToTranscriptionServices = 3,
        /// <summary>
        /// Finish and send ot VR 
        /// </summary>
        FinishAndSendToVoiceRecognition = 4,
        /// <summary>
        /// Finish and send to SK
        /// </summary>
        FinishAndSendToSpeechKit = 5,
        /// <summary>Finish and queue for a typist's correction.</summary>
        AddToTypingCorrectionQueue = 6,
        /// <summary>Finish and queue for the extended spell check.</summary>
        AddToExtendedSpellcheckQueue = 7
    }
}

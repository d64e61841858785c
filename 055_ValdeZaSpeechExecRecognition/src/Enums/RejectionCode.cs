namespace ValdeZa.SpeechExec.Recognition.Enums
{
    /// <summary>
    /// 
    ///   <name> RejectionCode </name>
    ///   <desc>
    ///
    ///     <short> Contains reject reason details </short>
    ///
    ///     <p>
    ///     Not having Flag semantics.
    ///     </p>
    ///   </desc>
    /// </summary>
    public enum RejectionCode
    {
        /// <summary>
        /// Not recognized
        /// </summary>
        NotRecognized = 0,

        /// <summary>
        /// Not rejected
        /// </summary>
        NotRejected = 1,

        /// <summary>
        /// Unknown error
        /// </summary>
        UnknownError = 2,

        /// <summary>
        /// Audio information cannot be read
        /// </summary>
        AUDIO_INFO_CANNOT_BE_READ = 3,

        /// <summary>
        /// Audio length should be non zero
        /// </summary>
        AUDIO_LENGTH_SHOULD_BE_ABOVE_ZERO = 4,

        /// <summary>
        /// Audio length cannot be read
        /// </summary>
        AUDIO_LENGTH_CANNOT_BE_READ = 5,

        /// <summary>
        /// Dictation source file not accessible or does not exist
        /// </summary>
        SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST = 6,

        /// <summary>
        /// Dictation audio file sampling rate either not supported or insufficient
        /// </summary>
        AUDIO_FILE_SAMPLING_RATE_IS_INSUFFICIENT = 7,

        /// <summary>
        /// Dictation is in DRA format
        /// </summary>
        DICTATION_IS_DRA_FILE = 8,

        /// <summary>
        /// Dictation property creation failed
        /// </summary>
        DICTATION_PROPERTY_CREATION_FAILED = 9,

        /// <summary>
        /// Dication is SR dictation
        /// </summary>
        DICTATION_IS_SR_DICTATION = 10,

        /// <summary>
        /// Dictation is in adaptation state
        /// </summary>
        DICTATION_IS_IN_ADAPTATION_STATE = 11,

        /// <summary>
        /// Dictation is in correction state
        /// </summary>
        DICTATION_IS_IN_CORRECTION_STATE = 12,

        /// <summary>
        /// Dictation is not in tranpending state
        /// </summary>
        DICTATION_IS_NOT_IN_TRAN_PENDING_STATE = 13,

        /// <summary>
        /// Dictation is in locked state
        /// </summary>
        DICTATION_IS_LOCKED = 14,

        /// <summary>
        /// Dictation is encrypted
        /// </summary>
        DICTATION_IS_ENCRYPTED = 15,

        /// <summary>
        /// Dictation property saving failed
        /// </summary>
        DICTATION_PROPERTY_SAVING_FAILED = 16,

        /// <summary>
        /// Recognition RTF document could not be attached
        /// </summary>
        RECOGNITION_RTF_DOCUMENT_COULD_NOT_BE_ATTACHED = 17,

        /// <summary>
        /// Could not save recognition RTF document
        /// </summary>
        COULD_NOT_SAVE_RECOGNITION_RTF_DOCUMENT = 18,

        /// <summary>
        /// Could not copy the dictation to local temp path
        /// </summary>
        COULD_NOT_COPY_DICT_TO_LOCAL_TEMP = 19,

        /// <summary>
        /// Dictation is test e-mail
        /// </summary>
        DICTATION_IS_TEST_EMAIL = 20,

        /// <summary>
        /// Rec Mode: Call Restart SE
        /// </summary>
        DRAGON_CALL_RESTART_SE = 21,

        /// <summary>
        /// Dragon Can Not Open Roaming Cache Root Path Since Roaming Cache Root Path Is Not Accessible
        /// </summary>
        DRAGON_CAN_NOT_OPEN_USER_X_ROAMING_CACHE_ROOT_PATH_Y_IS_NOT_ACCESSIBLE = 22,

        /// <summary>
        /// Offline Recognition Reject Reason Conversion Failed
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED = 23,

        /// <summary>
        /// Offline Recognition Reject Reason Audio Length Is Null After Spoken Instruction Separation
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_AUDIO_LENGTH_IS_NULL_AFTER_SPOKEN_INSTR_SEPARATION = 24,

        /// <summary>
        /// Dictation was not found
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_NOT_FOUND = 25,

        /// <summary>
        /// Offline Recognition Reject Reason Encryption
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_ENCRYPTION = 26,

        /// <summary>
        /// Offline Recognition Reject Reason Not In Tran Pending State
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_NOT_TRAN_PENDING_STATE = 27,

        /// <summary>
        /// Offline Recognition Reject Reason Not Queued For Recognition
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_NOT_QUEUED_FOR_RECOGNITION = 28,

        /// <summary>
        /// Offline Recognition Reject Reason Not Having Author Property
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_NOT_HAVE_AUTHOR_PROP = 29,

        /// <summary>
        /// Offline Recognition Reject Reason Author Profile Does Not Exist In Dragon
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_AUTHOR_PROFILE_DOES_NOT_EXISTS_IN_DRAGON = 30,

        /// <summary>
        /// Offline Recognition Reject Reason Backup Existing Document Failed
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_BACKUP_EXISTING_DOCUMENT_FAILED = 31,

        /// <summary>
        /// Dictation was sent to SpeechLive voice recognition
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_DICTATION_SENT_TO_SPEECHLIVE_VOICE_RECOGNITION = 32,

        /// <summary>
        /// Dictation was sent to Transcription services
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_DICTATION_SENT_TO_TRANSCRIPTION_SERVICES = 33,

        /// <summary>
        /// Multiple matching profile found on dragon
        /// </summary>
        OFFLINE_RECOGNITION_REJECT_REASON_MULTIPLE_MATCHING_PROFILES_FOUND = 34
    }
}

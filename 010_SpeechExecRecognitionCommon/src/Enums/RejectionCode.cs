/*
 * Result and rejection codes for one recognition job, grouped into bands. 0 and 1 mean not
 * recognized and success. 2 to 42 cover problems with the audio file, the dictation and offline
 * processing. 100 to 110 cover startup, session setup and timeouts. 1000 upward belong to the
 * members prefixed SpeechKit.
 */
namespace SpeechExec.Recognition.Common.Enums
{
	public enum RejectionCode
	{
		/// <summary>
		/// The only negative member. Its value is separate from
		/// RecognitionFailed_RecognizerProcessTerminatedExternally (109).
		/// </summary>
		NeverUseDirectly_RecognizerProcessTerminatedExternally = -1,
		NotRecognized = 0,
		/// <summary>
		/// NotRejected and Successful are both 1, so a test against either matches both, and the
		/// value 1 may print as either name.
		/// </summary>
		NotRejected = 1,
		Successful = 1,
		UnknownError = 2,
		/// <summary>
		/// Codes 3 to 22 name problems found in the audio file, the dictation's state or the
		/// handling of its document.
		/// </summary>
		AUDIO_INFO_CANNOT_BE_READ = 3,
		AUDIO_LENGTH_SHOULD_BE_ABOVE_ZERO = 4,
		AUDIO_LENGTH_CANNOT_BE_READ = 5,
		SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST = 6,
		AUDIO_FILE_SAMPLING_RATE_IS_INSUFFICIENT = 7,
		DICTATION_IS_DRA_FILE = 8,
		DICTATION_PROPERTY_CREATION_FAILED = 9,
		DICTATION_IS_SR_DICTATION = 10,
		DICTATION_IS_IN_ADAPTATION_STATE = 11,
		DICTATION_IS_IN_CORRECTION_STATE = 12,
		DICTATION_IS_NOT_IN_TRAN_PENDING_STATE = 13,
		DICTATION_IS_LOCKED = 14,
		DICTATION_IS_ENCRYPTED = 15,
		DICTATION_PROPERTY_SAVING_FAILED = 16,
		RECOGNITION_RTF_DOCUMENT_COULD_NOT_BE_ATTACHED = 17,
		COULD_NOT_SAVE_RECOGNITION_RTF_DOCUMENT = 18,
		COULD_NOT_COPY_DICT_TO_LOCAL_TEMP = 19,
		DICTATION_IS_TEST_EMAIL = 20,
		DRAGON_CALL_RESTART_SE = 21,
		DRAGON_CAN_NOT_OPEN_USER_X_ROAMING_CACHE_ROOT_PATH_Y_IS_NOT_ACCESSIBLE = 22,
		/// <summary>
		/// Members 23 to 42 carry the OFFLINE_RECOGNITION_REJECT_REASON prefix. Values 36 to 39 are
		/// unused, so casting those numbers gives an unnamed value.
		/// </summary>
		OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED = 23,
		OFFLINE_RECOGNITION_REJECT_REASON_AUDIO_LENGTH_IS_NULL_AFTER_SPOKEN_INSTR_SEPARATION = 24,
		OFFLINE_RECOGNITION_REJECT_REASON_NOT_FOUND = 25,
		OFFLINE_RECOGNITION_REJECT_REASON_ENCRYPTION = 26,
		OFFLINE_RECOGNITION_REJECT_REASON_NOT_TRAN_PENDING_STATE = 27,
		OFFLINE_RECOGNITION_REJECT_REASON_NOT_QUEUED_FOR_RECOGNITION = 28,
		OFFLINE_RECOGNITION_REJECT_REASON_NOT_HAVE_AUTHOR_PROP = 29,
		OFFLINE_RECOGNITION_REJECT_REASON_AUTHOR_PROFILE_DOES_NOT_EXISTS_IN_DRAGON = 30,
		OFFLINE_RECOGNITION_REJECT_REASON_BACKUP_EXISTING_DOCUMENT_FAILED = 31,
		OFFLINE_RECOGNITION_REJECT_REASON_DICTATION_SENT_TO_SPEECHLIVE_VOICE_RECOGNITION = 32,
		OFFLINE_RECOGNITION_REJECT_REASON_DICTATION_SENT_TO_TRANSCRIPTION_SERVICES = 33,
		OFFLINE_RECOGNITION_REJECT_REASON_MULTIPLE_MATCHING_PROFILES_FOUND = 34,
		OFFLINE_RECOGNITION_REJECT_REASON_CONNECTION_LOST_DURING_WEBDRIVE_SYNCHRONIZATION = 35,
		OFFLINE_RECOGNITION_REJECT_REASON_SR_LANGUAGE_TOPIC_SYSTEM_SETTINGS_UNDEFINED = 40,
		OFFLINE_RECOGNITION_REJECT_REASON_SR_LANGUAGE_TOPIC_NOT_FOUND = 41,
		OFFLINE_RECOGNITION_REJECT_REASON_SR_RETRY_COUNT_EXCEEDED_MAX_RETRY_COUNT = 42,
		/// <summary>
		/// Codes 100 to 110 cover job start, session opening and recording timeouts. 111 to 999
		/// have no names.
		/// </summary>
		StartupFailed_CommandLineIncorrect = 100,
		StartupFailed_JobSpecFileInaccessible = 101,
		StartupFailed_JobFolderNotWritable = 102,
		StartupFailed_InputPropertyMissing = 103,
		SpeechKitInitFailed_SessionOpeningFailed = 104,
		SpeechKitInitFailed_TemplateLoadingFailed = 105,
		SpeechKitInitFailed_VUIControllerOpeningFailed = 106,
		RecognitionFailed_StartRecordingTimeOut = 107,
		RecognitionFailed_FinishRecordingTimeOut = 108,
		RecognitionFailed_RecognizerProcessTerminatedExternally = 109,
		SpeechKitInternal_UnhandledConfigurationError = 110,
		/// <summary>
		/// SpeechKit_Base_code and SpeechKitInternal_Communication share 1000. The following
		/// members run without gaps up to 1027, so InvalidPartnerGuid is 1000 + 23.
		/// </summary>
		SpeechKit_Base_code = 1000,
		SpeechKitInternal_Communication = 1000,
		SpeechKitInternal_AudioError = 1001,
		SpeechKitInternal_Aborted = 1002,
		SpeechKitInternal_InvalidSslCertificate = 1003,
		SpeechKitInternal_DnsLookupFailed = 1004,
		SpeechKitInternal_RequestNotSupported = 1005,
		SpeechKitInternal_ErrorEvent_LanguageNotSupported = 1006,
		SpeechKitInternal_ErrorEvent_ErrorAbortingProcessing = 1007,
		SpeechKitInternal_ErrorEvent_ErrorSettingFocus = 1008,
		SpeechKitInternal_ErrorEvent_ErrorSettingTextSurrounding = 1009,
		SpeechKitInternal_ErrorEvent_InternalServiceError = 1010,
		SpeechKitInternal_ErrorEvent_OutOfResources = 1011,
		SpeechKitInternal_ErrorEvent_InvalidConfig = 1012,
		SpeechKitInternal_ErrorEvent_Unknown = 1013,
		SpeechKitInternal_SyncResponse_NoVuiFormOpen = 1014,
		SpeechKitInternal_SyncResponse_InvalidBase64String = 1015,
		SpeechKitInternal_SyncResponse_UserIdIsEmpty = 1016,
		SpeechKitInternal_SyncResponse_InvalidConnectionInfo = 1017,
		SpeechKitInternal_SyncResponse_InvalidSessionId = 1018,
		SpeechKitInternal_SyncResponse_ApplicationNameIsEmpty = 1019,
		SpeechKitInternal_SyncResponse_VersionNotSupported = 1020,
		SpeechKitInternal_SyncResponse_ErrorOpenSession = 1021,
		SpeechKitInternal_SyncResponse_InvalidOnPremiseMode = 1022,
		SpeechKitInternal_SyncResponse_InvalidPartnerGuid = 1023,
		SpeechKitInternal_SyncResponse_InvalidLicenseGuid = 1024,
		SpeechKitInternal_SyncResponse_UserNotLicensed = 1025,
		SpeechKitInternal_SyncResponse_LicenseExpired = 1026,
		SpeechKitInternal_SyncResponse_Unknown = 1027,
	}
}

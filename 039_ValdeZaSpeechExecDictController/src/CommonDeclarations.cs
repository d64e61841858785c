using System;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>This class contains only compile time constants.</summary>
    public sealed class CommonDeclarations
    {
        /// <summary>
        /// The constructor is private, so this class cannot be instantiated and is reached only
        /// through its constants and nested types.
        /// </summary>
        private CommonDeclarations()
        {
            Trace.LogEnter("CommonDeclarations", "CommonDeclarations");
        }

        #region Structures

        /// <summary>
        /// This pairs a property identifier with its DPM2 counterpart. The field names are spelled
        /// as shown and must be used that way.
        /// </summary>
        public struct DPM2MappingInfo
        {
            public string sNonDPM2Indentifier;
            public string sDPM2Indentifier;
        }

        /// <summary>This structure holds the configuration information extracted from 'Dictation.config'.</summary>
        public struct PropertyConfigInfo
        {
            /// <SUMMARY>Hard coded identifier for this dictation property.</SUMMARY>
            public string sIdentifier;
            /// <SUMMARY>Displayable label for this dictation property.</SUMMARY>
            public string sLabel;
            /// <SUMMARY>Programming data type associated to the property.</SUMMARY>
            public enBasicTypes nType;
            /// <summary>An empty string if the dictation property can have arbitrary values. Otherwise it points to an enumerated data type
            /// that defines specific string/value pairs.</summary>
            public string sEnumIdentifier;
            /// <summary>Minimum value of the dictation property. We decoupled type and property attributes, so we now have to guarantee
            /// that only defined methods are used with a given dictation property; that means the configuration file MUST not
            /// list property attributes that don't belong to the properties data type.</summary>
            public double dfMin;
            /// <summary>(See description of 'Min' instance variable..).</summary>
            public double dfMax;

            /// <summary>'true' if Author is required to specify a non-empty value for this property.</summary>
            public bool bAuthorInputRequired;
            /// <summary>'true' if Transcriptionist is required to specify a non-empty value for this property.</summary>
            public bool bTranscriptionistInputRequired;
            /// <summary>'true' if Author is allowed to modify this property's value.</summary>
            public bool bEditableForAuthor;
            /// <summary>'true' if Transcriptionist is allowed to modify this property's value.</summary>
            public bool bEditableForTranscriptionist;

            /// <summary>'true' if this property is custom to a GALNENIA's tenant...</summary>
            public bool bCustomProperty;
            /// <summary>'true' if Windows File Explorer's extended file properties dialog shows this property.</summary>
            public bool bDisplayedDirectly;
            /// <summary>
            /// This flag is exposed as DictationPropertyInformation.DPM2Property.
            /// </summary>
            public bool bIsDPM2Property;

            /// <summary>If unequal to ENUM_EDIT, the simple edit type allows direct value entering by the author or transcriptionist.
            /// Unfortunately combobox entries for simple edits cannot be postfixed with a description (yet), thus the editor must determine
            /// how to set a value. In order to help the editors, the comboboxes for a simple edit strings select the currently used value and
            /// display it in the comboboxes edit / text box.  This way users get a hint on how to deal with the value, however, but when
            /// selecting a constant within the combobox, it can override the custom value.</summary>
            /// <remarks>If ENUM_EDIT is our fourth simple string edit type, can that type and enumerated types for properties not be
            /// merged into one type? Does a good editor that supports both types make sense? Because simple edit doesn't refer to an
            /// enumerated type...</remarks>
            public enStringEditTypes nStringSimpleEdit;
        }
        #endregion

        #region SpeechExec XML attribute constants

        /// <summary>String property containing the length of the dictation's speacial instructions.</summary>
        public const string SPECIAL_INSTRUCTIONS_LENGTH = "SpecialInstructionsLength";
        /// <summary>String property containing a human readable representation of a dictation's length.</summary>
        public const string DICTATION_LENGTH = "DictationLength";
        /// <summary>String property containing a human readable representation of a dictation's creation date.</summary>
        public const string CREATION_DATE_TIME = "CreationDateTime";
        /// <summary>String property containing a human readable representation of a dictation's last modification date.</summary>
        public const string LAST_MODIFIED = "LastModified";
        /// <summary>Numeric property containing the current state of all modified properties of a dictation.</summary>
        public const string STATUS = "Status";
        /// <summary>If set true, the dictation is locked and can not be modified. This is used to prevent locked access if dictation app shutdown
        /// happens before releasing the lock on suspension</summary>
        public const string LOCKED = "Locked";
        /// <summary>Name of the last user that made modification to the dictation.</summary>
        public const string LAST_USER_NAME = "LastUserName";
        /// <summary>Indicates whether the dictation is encrypted.</summary>
        public const string ENCRYPTED = "Encrypted";
        /// <summary>String property containing a human readable representation of one or more fields specifying the deliveries that the author has defined
        /// for the dictation. (currently returning fields guids seperated by ';').</summary>
        public const string DELIVERY = "Delivery";
        /// <summary>
        /// Each of these string values is the property name persisted in dictation XML and
        /// configuration. Renaming a value would break reading of existing files, while renaming a
        /// constant would not.
        /// </summary>
        public const string SEND_NOTIFICATIONS = "SendNotifications";
        /// <summary>Numeric property containing the date that set when notification is sent to recipient and only for 'Negotiate Attachment Content'.
        /// In this state, recipient can request for attachment and author must respond to this request.</summary>
        public const string NOTIFICATION_ASK_FOR_ATTACHMENTS = "NotificationAskForAttachments";
        /// <summary>String property containing a human readable representation of the adresses for notification replys.</summary>
        public const string NOTIFICATION_REPLY_TO_ADDRESSES = "NotificationReplyToAddresses";
        /// <summary>String property containing the author's name.</summary>
        public const string AUTHOR = "Author";
        /// <summary>String property containing the revision author's name.</summary>
        public const string REVISION_AUTHOR = "RevisionAuthor";
        /// <summary>String property containing the dictation's title.</summary>
        public const string TITLE = "Title";
        /// <summary>String property containing the dictation's keyword.</summary>
        public const string KEYWORD = "Keyword";
        /// <summary>String property containing user comments about the dictation.</summary>
        public const string COMMENTS = "Comments";
        /// <summary>String property containing the dictation's priority.</summary>
        public const string PRIORITY = "Priority";
        /// <summary>Constant name of the DPM barcode dictation property name.</summary>
        public const string DPM_BARCODE = "DPMBarcode";
        /// <summary>String property containing the dictation's end of life requirements.</summary>
        public const string EOL = "EOL";
        /// <summary>
        /// These are five numbered pairs of keyword usage and keyword content. Index n of usage
        /// belongs with index n of content.
        /// </summary>
        public const string DPM_KW_USAGE_1 = "DPMKeywordUsage1";
        public const string DPM_KW_CONTENT_1 = "DPMKeywordContent1";
        public const string DPM_KW_USAGE_2 = "DPMKeywordUsage2";
        public const string DPM_KW_CONTENT_2 = "DPMKeywordContent2";
        public const string DPM_KW_USAGE_3 = "DPMKeywordUsage3";
        public const string DPM_KW_CONTENT_3 = "DPMKeywordContent3";
        public const string DPM_KW_USAGE_4 = "DPMKeywordUsage4";
        public const string DPM_KW_CONTENT_4 = "DPMKeywordContent4";
        public const string DPM_KW_USAGE_5 = "DPMKeywordUsage5";
        public const string DPM_KW_CONTENT_5 = "DPMKeywordContent5";
        /// <summary>String property containing the namespace or (not clearly defined or guraranteed) another ID
        /// dependent on DPM message pack protocol specification.</summary>
        public const string DPM_LABEL_1 = "DPMLabel1";
        /// <summary>String property containing a user ID or (not clearly defined or guraranteed) another ID
        /// dependent on DPM message pack protocol specification.</summary>
        public const string DPM_LABEL_2 = "DPMLabel2";
        /// <summary>String property containing date time at which the DPM dictation was downloaded.</summary>
        public const string DPM_DOWNLOAD_DATE_TIME = "DPMDownloadDate";
        /// <summary>String property containing the dictation team's position name allowed to dictate this dictation.</summary>
        public const string DICTATION_POSITION = "DictationPosition";
        /// <summary>String property containing the dictation team's position name allowed to transcribe this dictation.</summary>
        public const string TRANSCRIPTION_POSITION = "TranscriptionPosition";
        /// <summary>String property containing the determined worktype.</summary>
        public const string WORKTYPE = "Worktype";
        /// <summary>String property containing the department responsible for transcribing the dictation.</summary>
        public const string TRANSCRIPTIONIST = "Transcriptionist";
        /// <summary>String property containing the category of the dictation.</summary>
        public const string CATEGORY = "Category";
        /// <summary>String property defining whether dictation is medical or non-medical.
        /// Ths simply depends on the enum defined for this property.</summary>
        public const string DICTATIONTYPE = "DictationType";
        /// <summary>
        /// Constants without summaries are still persisted names, so their string values must stay
        /// unchanged.
        /// </summary>
        public const string ENCRYPTEDFIELDS = "EncryptedFields";
        public const string DICTATIONPLUGINID = "DictationPluginID";
        public const string LISTCOLUMN1CONTENT = "ListColumn1Content";
        public const string LISTCOLUMN2CONTENT = "ListColumn2Content";
        public const string LISTCOLUMN3CONTENT = "ListColumn3Content";
        public const string LISTCOLUMN4CONTENT = "ListColumn4Content";
        public const string LISTCOLUMN5CONTENT = "ListColumn5Content";
        public const string LISTCOLUMN6CONTENT = "ListColumn6Content";
        public const string LISTCOLUMN7CONTENT = "ListColumn7Content";
        public const string LISTCOLUMN8CONTENT = "ListColumn8Content";
        public const string LISTCOLUMN9CONTENT = "ListColumn9Content";
        public const string LISTCOLUMN10CONTENT = "ListColumn10Content";
        public const string SRSERVERRECOGNITIONRESULTTEXT = "SRServerRecognitionResultText";
        public const string SRSERVERRECOGNITIONRESULTCODE = "SRServerRecognitionResultCode";
        public const string NUMBEROFSPEAKERS = "NumberOfSpeakers";
        public const string SELIVELASTDICTATIONERRORTEXT = "SELiveLastDictationErrorText";
        public const string SELIVELASTDICTATIONERRORCODE = "SELiveLastDictationErrorCode";
        public const string SELIVESPEECHRECLANGUAGECODE6CHAR = "SELiveSpeechRecLanguageCode6Char";
        /// <summary>
        /// These names contain dots, so any consumer that splits names on '.' would treat them as
        /// two parts.
        /// </summary>
        public const string MASTERDATA_IMPORT_STATUS_CODE = "MasterdataImport.StatusCode";
        public const string MASTERDATA_IMPORT_AT_DATETIME = "MasterdataImport.AtDateTime";
        public const string MASTERDATA_IMPORT_SE_OPERATION = "MasterdataImport.SEOperation";
        public const string MASTERDATA_IMPORT_EXTRA_INFO = "MasterdataImport.ExtraInfo";
        public const string DICTATIONID = "DictationId";
        public const string DEPARTMENT = "Department";
        public const string WORKSTATION = "Workstation";
        public const string CUSTOM1 = "Custom1";
        public const string CUSTOM2 = "Custom2";
        public const string CUSTOM3 = "Custom3";
        public const string CUSTOM4 = "Custom4";
        public const string CUSTOM5 = "Custom5";
        public const string DICTATION_HISTORY = "DictationHistory";
        /// <summary>
        /// Several DPM constants use names without the "DPM" prefix in their value, such as
        /// "LicenseId" or "JobNumber", so the constant name and the stored name differ.
        /// </summary>
        public const string DPM_LICENSE_ID = "LicenseId";
        public const string DPM_JOB_NUMBER = "JobNumber";
        public const string DPM_IS_DICTATION = "IsDictation";
        public const string DPM_END_DATETIME = "DictationEndDateTime";
        public const string DPM_HEADER2_VERSIONID = "Header2VersionId";
        public const string DPM_USB_PRODUCTID = "USBProductId";
        public const string DPM_MAC_ADDRESS = "MacAddress";
        public const string DPM_FIRMWARE_VERSION = "FirmwareVersion";
        public const string DPM_COMPRESSION_MODE = "CompressionMode";
        public const string DPM_EXACT_DICT_LENGTH = "ExactDictLength";
        public const string SR_DICTATION = "SRDictation";
        public const string QUEUED_FOR_RECOGNITION = "QueuedForRecognition";
        public const string AUTHOR_DOCUMENTFILE_POSITION = "AuthorDocumentFilePosition";
        public const string TRANS_DOCUMENTFILE_POSITION = "TransDocumentFilePosition";
        public const string QUEUED_FOR_RECOGNITION_BY = "QueuedForRecognitionBy";
        public const string SR_INFORMATION = "SRInformation";
        public const string IS_SR_DICTATION = "IsSrDictation";
        public const string IS_QUEUED_FOR_RECOGNITION = "IsQueuedForRecognition";
        public const string RECOGNITION_POSITION = "RecognitionPosition";
        public const string CORRECTION_POSITION = "CorrectionPosition";
        public const string RECORDED_WITH = "RecordedWith";
        public const string WORD_ANALYZING_DONE = "WordAnalyzingDone";
        public const string SPEECHKIT_CREATIONLANGUAGEANDTOPIC = "SpeechKit_CreationLanguageAndTopic";
        public const string SPEECHKIT_CREATIONPROFILENAME = "SpeechKit_CreationProfileName";
        public const string SPEECHKIT_OFFLINESR_RETRYCOUNT = "SpeechKit_OfflineSR_RetryCount";
        public const string SPEECHKIT_OFFLINESR_LASTRESULTTEXT = "SpeechKit_OfflineSR_LastResultText";
        public const string SPEECHKIT_OFFLINESR_LASTRECOGNITIONSERVERHOSTNAME = "SpeechKit_OfflineSR_LastRecognitionServerHostName";
        public const string SPEECHKIT_OFFLINESR_LASTRECOGNITIONSTARTEDATUTCDATETIME = "SpeechKit_OfflineSR_LastRecognitionStartedAtUTCDateTime";
        public const string SPEECHKIT_OFFLINESR_LASTRECOGNITIONFINISHEDATUTCDATETIME = "SpeechKit_OfflineSR_LastRecognitionFinishedAtUTCDateTime";
        public const string SPEECHKIT_DOCUMENTID = "SpeechKit_DocumentID";
        public const string MAIN_DOCUMENT = "MainDocumentFileName";
        #endregion

        #region enConst integrated configuration
        /// <summary>Type of simple edit can allow direct string entry for the author or transcriptionist.</summary>
        public const string READONLY_SIMPLE_EDIT_STRINGS = "ReadOnlySimpleEditStrings";
        /// <summary>Type of simple edit can allow direct string entry for the author or transcriptionist.</summary>
        public const string ENUM_READONLY_SIMPLE_EDIT_STRINGS = "TReadOnlySimpleEditStrings";
        /// <summary>
        /// This is the enum identifier for status items. The STATUS_*_ITEM strings below are its
        /// item labels and must match the configured items exactly, including case, as in
        /// "Transcription Finished".
        /// </summary>
        public const string ENUM_STATI = "TStatusItems";
        public const string STATUS_DICTATION_INPROGRESS_ITEM = "Dictation in progress";
        public const string STATUS_DICTATION_SUSPENDED_ITEM = "Dictation suspended";
        public const string STATUS_TRANSCRIPTION_PENDING_ITEM = "Transcription pending";
        public const string STATUS_TRANSCRIPTION_INPROGRESS_ITEM = "Transcription in progress";
        public const string STATUS_TRANSCRIPTION_SUSPENDED_ITEM = "Transcription suspended";
        public const string STATUS_TRANSCRIPTION_FINISHED_ITEM = "Transcription Finished";
        public const string STATUS_CORRECTION_PENDING_ITEM = "Correction pending";
        public const string STATUS_CORRECTION_INPROGRESS_ITEM = "Correction in progress";
        public const string STATUS_CORRECTION_SUSPENDED_ITEM = "Correction suspended";
        public const string STATUS_WAITING_FOR_ADAPTATION_ITEM = "Waiting for adaptation";
        public const string STATUS_ADAPTATION_IN_PROGRESS_ITEM = "Adaptation in progress";
        public const string STRING_ENUM_WORKTYPES = "TWorkTypes";
        /// <summary>Notification's state configuration data.</summary>
        public const string ENUM_NOTIFICATIONSTATES = "TNotificationStates";
        /// <summary>Recording sources configuration data.</summary>
        public const string ENUM_RECORDINGSOURCES = "TRecordingSources";
        /// <summary>Editable property of grid.</summary>
        public const string COL_EDIT_PROPERTIES = "ColEditProperties";
        /// <summary>Minimum number of ticks between the XML and the sound file timestamps. One tick defines 100ns.</summary>
        public const long MIN_TICKS_BETWEEN_XML_SOUND_TIMESTAMP = 1000000000;
        /// <summary>Medical or non medical.</summary>
        public const string ENUM_DICTATIONTYPES = "TDictationTypes";
        /// <summary>Number of speakers available in the dictation</summary>
        public const string ENUM_NUMBEROFSPEAKERS = "TSpeakerTypes";
        #endregion
    }
}

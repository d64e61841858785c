/*
 * Declares the COM-visible contracts through which dictation files are read and edited: dictation
 * states, notification and restriction bit values, property save modes, and the interfaces for one
 * dictation's properties, the property configuration, the controlling object and the directory
 * watcher. IDictationPropertyControl is the entry point. It is set up with Initialize, hands out
 * the configuration, file manager and directory controller through ref parameters, returns
 * IDictationProperty objects per file or per directory, and raises events as watched files change.
 * Edits made through IDictationProperty setters or the custom get/set pair are persisted by one of
 * the SaveDictationProperties overloads. The one struct carries the header fields read from a
 * recorder's sound file and is kept out of COM.
 */
using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.DictController
{
    #region Interfaces

    /// <summary>
    /// Dictation states
    /// </summary>
    [Guid("F1EA3007-9C21-42d7-8D30-C61C964976A2")]
    public enum enDictationState
    {
        /// <summary>
        /// UNKNOWN is -1 and so sits outside the contiguous block of workflow states, which runs
        /// from 0x00 to 0x0e with no gaps.
        /// </summary>
        UNKNOWN = -1,
        DICTATION_INPROGRESS = 0x00,
        DICTATION_SUSPENDED = 0x01,
        TRANSCRIPTION_PENDING = 0x02,
        TRANSCRIPTION_INPROGRESS = 0x03,
        TRANSCRIPTION_SUSPENDED = 0x04,
        TRANSCRIPTION_FINISHED = 0x05,
        CORRECTION_PENDING = 0x06,
        CORRECTION_INPROGRESS = 0x07,
        CORRECTION_SUSPENDED = 0x08,
        WAITING_FOR_ADAPTATION = 0x09,
        ADAPTATION_IN_PROGRESS = 0x0a,
        QUEUED_FOR_TRANSCRIPTION_SERVICE = 0x0b,
        TRANSCRIPTION_SERVICE_IN_PROGRESS = 0x0c,
        QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION = 0x0d,
        SPEECHLIVE_SPEECH_RECOGNITION_IN_PROGRESS = 0x0e,
        // States of a recorder's instruction file, which the import leaves out.
        InstructionDownloaded = 0x0f,
        InstructionMaxLengthExceeded = 0x10,
    }
    /// <summary>
    /// enNotificationStates
    /// </summary>
    [Guid("F1EA3008-9C21-42d7-8D30-C61C964976A2")]
    public enum enNotificationStates
    {
        /// <summary>
        /// Each value is a separate bit, so one integer can hold several triggers; for example
        /// NotificationOnOpen combined with NotificationOnClose gives 0x05, and a bitwise AND with
        /// 0x04 tests for the close trigger.
        /// </summary>
        NotificationOnOpen = 0x01,
        NotificationOnSuspend = 0x02,
        NotificationOnClose = 0x04
    }
    /// <summary>
    /// Interface for the dictation properties
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("F1EA3019-9C21-42d7-8D30-C61C964976A2")]
    public interface IDictationProperty : IDictationPropertyCustomGetSet
    {
        // DictationProperty
        void GetDictationPropertyIdentifiers(ref string[] alProperties);
        /// <summary>
        /// The overload without a mode is the plain save; the overload below chooses how empty
        /// mandatory value-type properties are handled, through enPropertySaveMode.
        /// </summary>
        void SaveDictationProperties();

        void SaveDictationProperties(enPropertySaveMode saveMode);

        /// <summary>
        /// Compared with the two-argument form, this overload adds bNullEnabled, which is passed
        /// with the identifier when the value is read into roValue.
        /// </summary>
        void GetCustomProperty(string sIdentifier, bool bNullEnabled, ref object roValue);
        /// <summary>
        /// The new modifier hides the identically declared members of
        /// IDictationPropertyCustomGetSet. The interface therefore has two distinct slots with the
        /// same signature. One public class method satisfies both, but explicit implementations may
        /// give each interface a different body.
        /// </summary>
        new void GetCustomProperty(string sIdentifier, ref object roValue);
        new void SetCustomProperty(string sIdentifier, object oValue);

        // General
        string DictationFileName { get; }
        string SpecialInstructionFileName { get; }
        string XMLFileName { get; }
        int SpecialInstructionLength { get; }
        int DictationLength { get; }

        System.DateTime CreationDateTime { get; }
        System.DateTime LastModificationDateTime { get; }
        enDictationState State { get; set; }
        bool Locked { get; }
        string LastUserName { get; set; }
        bool Encrypted { get; }
        string Delivery { get; set; }
        /// <summary>
        /// An array of ints, so each entry can hold a combination of enNotificationStates bits.
        /// </summary>
        int[] SendNotifications { get; set; }
        bool AskForNotificationAttachments { get; set; }
        string[] NotificationReplyToAddresses { get; set; }

        //Author
        string Author { get; set; }
        string RevisionAuthor { get; set; }
        string Title { get; set; }
        string Keyword { get; set; }
        string Comment { get; set; }
        int Priority { get; set; }
        bool EOL { get; }
        string Keyword1 { get; set; }
        string Keyword2 { get; set; }
        string Keyword3 { get; set; }
        string Keyword4 { get; set; }
        string Keyword5 { get; set; }
        string Label1 { get; set; }
        string Label2 { get; set; }
        string Barcode { get; set; }
        DateTime DownloadDate { get; set; }

        int DictationPosition { get; set; }
        int TranscriptionPosition { get; set; }
        string Worktype { get; set; }
        string Transcriptionist { get; set; }
        string DictationId { get; set; }
        string Department { get; set; }
        string Custom1 { get; set; }
        string Custom2 { get; set; }
        string Custom3 { get; set; }
        string Custom4 { get; set; }
        string Custom5 { get; set; }
        string DictationHistory { get; set; }
        string MainDocumentFileName { get; set; }

        // SR Specific Properties
        string[] AttachedDocuments { get; }

        // DocumentTypes
        string[] DocumentTypePropertyIDs { get; }

        /// <summary>
        /// The members from here on relate to speech recognition and to routing a dictation through
        /// recognition and correction. They are all read-write, unlike the read-only file facts
        /// near the top.
        /// </summary>
        bool IsSrDictation { get; set; }
        bool IsQueuedForRecognition { get; set; }
        string QueuedForRecognitionBy { get; set; }
        int RecognitionPosition { get; set; }
        int CorrectionPosition { get; set; }
        string SRInformation { get; set; }
        RecordingSource RecordedWith { get; set; }
        bool WordAnalyzingDone { get; set; }
        string Category { get; set; }

        DictationType DictationType { get; set; }
        string EncryptedFields { get; set; }
        string DictationPluginID { get; set; }
        string ListColumn1Content { get; set; }
        string ListColumn2Content { get; set; }
        string ListColumn3Content { get; set; }
        string ListColumn4Content { get; set; }
        string ListColumn5Content { get; set; }
        string ListColumn6Content { get; set; }
        string ListColumn7Content { get; set; }
        string ListColumn8Content { get; set; }
        string ListColumn9Content { get; set; }
        string ListColumn10Content { get; set; }

        // Reporting-related properties
        int SRServerRecognitionResultCode { get; set; }
        string SRServerRecognitionResultText { get; set; }
        NumberOfSpeakers NumberOfSpeakers { get; set; }
        string SELiveLastDictationErrorText { get; set; }
        int SELiveLastDictationErrorCode { get; set; }
        string SELiveSpeechRecLanguageCode6Char { get; set; }
        int MasterDataImportStatusCode { get; set; }
        DateTime MasterDataImportAtDateTime { get; set; }
        string MasterDataImportSEOperation { get; set; }
        string MasterDataImportExtraInfo { get; set; }
        string SpeechKit_CreationLanguageAndTopic { get; set; }
        string SpeechKit_CreationProfileName { get; set; }
        int SpeechKit_OfflineSR_RetryCount { get; set; }
        string SpeechKit_OfflineSR_LastRecognitionServerHostName { get; set; }
        DateTime SpeechKit_OfflineSR_LastRecognitionStartedAtUTCDateTime { get; set; }
        DateTime SpeechKit_OfflineSR_LastRecognitionFinishedAtUTCDateTime { get; set; }
        string SpeechKit_DocumentID { get; set; }
    }

    /// <summary>
    /// Property Save Modes
    /// </summary>
    public enum enPropertySaveMode
    {
        /// <summary>
        /// Save_Normal is pinned to 0; the two later members follow implicitly as 1 and 2.
        /// </summary>
        Save_Normal = 0,
        Save_SetMandatoryValueTypeEmpty,
        Save_AllowMandatoryValueTypeEmpty
    }

    /// <summary>
    /// Interface for the dictationproperties
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("F1EA3018-9C21-42d7-8D30-C61C964976A2")]
    public interface IDictationPropertyInformation
    {
        /// <summary>
        /// Describes one property's metadata. Type picks the basic type, EnumIdentifier and
        /// EnumValues apply to enum-typed properties, Min and Max bound numeric values as doubles,
        /// and StringMaxLength with StringSimpleEdit govern string editing.
        /// </summary>
        string PropertyIdentifier { get; set; }
        string DisplayName { get; set; }
        enBasicTypes Type { get; set; }
        string EnumIdentifier { get; set; }
        IEnumDescription[] EnumValues { get; set; }
        bool EditableByAuthor { get; set; }
        bool EditableByTranscriptionist { get; set; }
        bool RequiredByAuthor { get; set; }
        bool RequiredByTranscriptionist { get; set; }

        bool CustomProperty { get; set; }
        bool DisplayedDirectly { get; set; }
        bool DPM2Property { get; set; }

        double Min { get; set; }
        double Max { get; set; }
        int StringMaxLength { get; set; }
        enStringEditTypes StringSimpleEdit { get; set; }
    }
    /// <summary>
    /// Interface for the dictation properties config
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("F1EA3014-9C21-42d7-8D30-C61C964976A2")]
    public interface IDictationPropertyConfiguration
    {
        /// <summary>
        /// The single-property lookup fills DictPropInfo through a ref parameter by identifier. The
        /// ForAll overloads fill an array, and the overload with bNoExeption takes a flag that
        /// governs whether lookup failures throw.
        /// </summary>
        void GetDictationPropertyInformation(string sIdentifier, ref IDictationPropertyInformation DictPropInfo);
        void GetDictationPropertyInformationForAll(ref IDictationPropertyInformation[] roInformation);
        void GetDictationPropertyInformationForAll(ref IDictationPropertyInformation[] roInformation, bool bNoExeption);
        /// <summary>
        /// Each Discard member clears one kind of table (property information, enum information,
        /// DPM2 mappings) so it can be refilled with the matching Add calls before
        /// SavePropertyConfiguration writes it out.
        /// </summary>
        void DiscardDictationPropertyInformation();
        void AddPropertyInformation(IDictationPropertyInformation oDictPropInformation);
        void CreateDictationPropertyInformationItem(ref IDictationPropertyInformation roInformation);

        void DiscardEnumInformation();
        /// <summary>
        /// An enum identifier is registered here, with its multi-select flag, before AddEnumItem
        /// attaches items to it through the same identifier.
        /// </summary>
        void AddEnumIdentifier(string sIdentifier, bool bIsMultiSelectEnum);
        void AddEnumItem(string sEnumIdentifier, string sItem, int iValue);

        void GetCompleteDPM2MappingInfo(ref IDPM2MappingInfo[] roDPM2MappingTable);
        void DiscardDPM2MappingInfo();
        void AddDPM2Mapping(string sNonDPM2Property, string sMappedProperty);

        void SavePropertyConfiguration();
        bool HasDictationProperty(string identifier);

        // Properties
        string DictationPropertyConfigurationFile { get; }
        string DictationPropertyConfigurationFileVersion { get; set; }
    }

    /// <summary>
    /// Interface IEnumDescription
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("F1EA3020-9C21-42d7-8D30-C61C964976A2")]
    public interface IEnumDescription
    {
        string Identifier { get; }
        int Value { get; }
    }
    /// <summary>
    /// Interface for the DictationProperty Control
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("F1EA3013-9C21-42d7-8D30-C61C964976A2")]
    public interface IDictationPropertyControl
    {
        /// <summary>
        /// Initialize takes the configuration file name; the other members presuppose it, and
        /// DeInitialize ends the session.
        /// </summary>
        void Initialize(string sConfigFileName);
        void GetDictationPropertyConfiguration(ref IDictationPropertyConfiguration rDictPropConfig);

        /// <summary>
        /// This method gets the DictationProperty information for all the files
        /// in the specified directory.
        /// </summary>
        /// <param name="sDirectoryName">The directory name(with) full path</param>
        /// <param name="rDictationProperties">An array containing the dictation properties
        /// of the files present in the sDirectoryName</param>
        void GetDictationPropertiesOfAllFiles(string sDirectoryName, ref IDictationProperty[] rDictationProperties);

        /// <summary>
        /// Returns the property object through a ref parameter; the overload at the end of this
        /// interface returns it directly for callers that do not use ref parameters.
        /// </summary>
        void GetDictationProperty(string sDictationFileName, ref IDictationProperty rDictationProperty);
        void GetDictationFileManager(ref IDictationFileManager rDictFileMgmt);

        void GetDirectoryController(ref IDirectoryController rDirectoryController);

        void GetDictationFileInformation(string sDictationFileName, ref IDictationFileInformation rDictFileInformation);
        void GetDictationFileAudioInformation(string sDictationFileName, ref IDictationFileAudioInformation rDictFileAudioInformation);

        /// <summary>
        /// The bool result reports whether the cache for the directory could be created.
        /// </summary>
        bool CreateDictationCacheForDirectory(string sDirectoryName);
        void DeInitialize();

        void EncryptDictation(string sDictationFileName, string sDestFileName, string sPassword, enEncryptMode mode);
        void DecryptDictation(string sDictationFileName, string sDestFileName, string sPassword);
        bool IsPasswordValidForDictation(string sDictationFileName, string sPassword);
        bool IsDictationEncrypted(string sDictationFileName);

        /// <summary>
        /// Setting FileSystemEventsEnabled controls whether the watcher events below are raised.
        /// </summary>
        bool SupportMixedEnvironment { get; set; }

        event NewDictationDelegate NewDictationEvent;
        event EditedDictationDelegate EditedDictationEvent;
        event DeletedDictationDelegate DeletedDictationEvent;
        event LockedDictationDelegate LockedDictationEvent;
        event UnlockedDictationDelegate UnlockedDictationEvent;
        event DeletedDirectoryDelegate DeletedDirectoryEvent;
        event ChangedStateDirectoryDelegate ChangedStateDirectoryEvent;

        event Action<int /*directory ID*/, enDirectoryEventType, string /*sFileName*/> SpeechExecLinkFileChangedEvent;
        bool FileSystemEventsEnabled { get; set; }

        IDictationProperty GetDictationProperty(string sDictationFileName);
    }

    /// <summary>
    /// Interface for the DirectoryController
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F1EA3021-9C21-42d7-8D30-C61C964976A2")]
    public interface IDirectoryController
    {
        /// <summary>
        /// The new directory's handle comes back through lDirectoryHandle, and RemoveDirectory and
        /// SetDirectoryPollingInterval take that same value later.
        /// </summary>
        void AddDirectory(ref int lDirectoryHandle, string sDirPath, bool bWatchSubDirectories);
        void RemoveDirectory(int lDirectoryID);
        void DeInitialize();

        /// <summary>
        /// PollingIntervall is a long, matching the pollingInterval parameters of the AddDirectory
        /// overloads below.
        /// </summary>
        long PollingIntervall { get; set; }
        bool PollingEnabled { get; set; }
        bool PollingWindowsNetworkFoldersEnabled { get; set; }

        /// <summary>
        /// These overloads additionally accept a snapshot of already known files and a
        /// per-directory polling interval.
        /// </summary>
        void AddDirectory(ref int lDirectoryHandle, string sDirPath, bool bWatchSubDirectories, SimpleFileInfo[] initialFileInfos);
        void AddDirectory(ref int lDirectoryHandle, string sDirPath, bool bWatchSubDirectories, SimpleFileInfo[] initialFileInfos, long pollingInterval);
        void SetDirectoryPollingInterval(int lDirectoryHandle, long pollingInterval);
    }

    public enum enRestriction
    {
        /// <summary>
        /// The values are distinct bits, but RestrictionNone is 0x01 rather than 0, and
        /// RestrictionAll is its own bit 0x10, not the union of the other four, which would be
        /// 0x0F. Code testing these bits must treat RestrictionAll as a separate flag.
        /// </summary>
        RestrictionNone = 0x01,
        RestrictionSoundFileNotEditable = 0x02,
        RestrictionDictPropNotEditable = 0x04,
        RestrictionNotDeletable = 0x08,
        RestrictionAll = 0x10,
    }

    /// <summary>
    /// IDictationPropertyCustomGetSet
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual),
         Guid("FEE1907C-2629-11DF-ADE4-819B55D89593")]
    public interface IDictationPropertyCustomGetSet
    {
        //General for custom properties
        void GetCustomProperty(string sIdentifier, ref object roValue);
        /// <summary>
        /// The base pair used for properties without a dedicated accessor; IDictationProperty
        /// redeclares both members.
        /// </summary>
        void SetCustomProperty(string sIdentifier, object oValue);
    }

    #endregion

    #region Structs

    /// <summary>
    /// Kept out of COM and filled from a sound file's header. Keywords come as five Usage/String
    /// pairs, and the length is held in milliseconds, so 90000 means a 90-second dictation.
    /// </summary>
    [ComVisible(false)]
    public struct SSoundFileDictationProperties
    {
        public ulong ulLicenseeId;                      // Licensee-id
        public string sAuthorId;                        // Author-id
        public ulong ulJobNumber;                       // Job number
        public bool bIsDictation;                       // Contains dictation
        public bool bEOL;                               // EndOfLetter
        public System.DateTime DictationStartDateTime;  // Start date time
        public System.DateTime DictationEndDateTime;    // End date time
        public byte byPriorityLevel;                    // Priority level
        public ushort usHeader2VersionID;                // Header version
        public ushort usUSBProductID;                    // USB Product ID of recorder
        public string sMACAddress;                      // MAC address of recorder
        public string sFirmwareVersion;                 // Firmware version
        public ushort usCompressionMode;                 // Compression mode
        public ulong ulLengthOfDictationInMSec;          // Length of dictation in milliseconds
        public System.DateTime DownloadDateTime;        // Download date and time
        public string sBarcodeString;                   // Barcode
        public string sKeyword1Usage;                   // Keyword 1 Usage
        public string sKeyword1String;                  // Keyword 1
        public string sKeyword2Usage;                   // Keyword 2 Usage
        public string sKeyword2String;                  // Keyword 2
        public string sKeyword3Usage;                   // Keyword 3 Usage
        public string sKeyword3String;                  // Keyword 3
        public string sKeyword4Usage;                   // Keyword 4 Usage
        public string sKeyword4String;                  // Keyword 4
        public string sKeyword5Usage;                   // Keyword 5 Usage
        public string sKeyword5String;                  // Keyword 5
        public string sUserString1;                     // User String 1
        public string sUserString2;                     // User String 2
        public string sWorktype;                        // Worktype
    }

    #endregion
}

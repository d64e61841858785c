// Stand-in for the enums, interfaces and delegates of the DPM COM control (PIA.DpmCtrlLib).
namespace PIA.DpmCtrlLib
{
    // The enums carry the control's numeric values; members are named only where callers name them.
    public enum dpmDeviceStatus { dpmDeviceStatusNoDevice = 0, dpmDeviceStatusConnectionOk = 1, dpmDeviceStatusConnected = 1 }
    // dpmDeviceType shares its values with the device types of the DPM library (enDpmDeviceType), which casts between them.
    public enum dpmDeviceType
    {
        dpmDeviceTypeNone = -1,
        dpmDevice9370 = 16, dpmDevice8970 = 17, dpmDevice9520 = 18, dpmDevice9620 = 19, dpmDevice8670 = 20,
        dpmDevice8770 = 26, dpmDevice8800 = 27, dpmDevice8500 = 28,
        dpm9750_Air = 4, dpm9450__POCKETMEMO = 7, dpm9450Plus__POCKETMEMO = 8, dpm9500_SpeechMike = 17, dpm9520_SpeechMike = 18,
        dpm9620Mobile = 19, dpm9600Mobile = 20, dpm9550Mobile = 21,
        dpm9550_Plus__SPEECHMIKE_ZENTEVIK_9540 = 40, dpm9540_SpeechMike_Premium_Zentevik_9540 = 41, dpm96xx4Mobile = 42,
        dpm9590Mobile = 43, dpm9790_Air_Pro__SPEECHAIR_ = 44, dpm9760_Air = 45,
        eDPM6000 = 29, eDPM7700 = 30, eDPM7200 = 31, dpmDevice9380 = 22,
        dpmDeviceType_DPM9220 = 6, dpmdtDPM9400 = 2, dpmdtDPM9400Nomic = 3, dpmDeviceType_DSS9850 = 11, dpmDeviceType_DSS9970 = 12,
        // Models the DPM library doesn't number:
        dpmdtDPM9820 = 50, dpmdtDPM9820Nomic = 51, dmpdtPowerMike1 = 52, dmpdtPowerMike1_Nomic = 53, dmpdtPowerMicLFH4220 = 54,
        dpmDouglasDealer = 55, dpmDpm3Embeded = 56, dpmDpm2PlusHpBackspace = 57, dpmDpm2PlusLfhBackspace = 58,
        dpmDpm3PlusHpBackspace = 59, dpmDpm3PlusLhfBackspace = 60
    }
    public enum dpmRecordingProfile { dpmRecordingProfileDictation, dpmRecordingProfileSpeechRecognition, dpmRecordingProfileMeeting, dpmRecordingProfilePersonal }
    public enum dpmDevicePosition { dpmDevicePositionHand, dpmDevicePositionTable, dpmDevicePositionMaster = 0, dpmDevicePositionSlave = 1 }
    public enum dpmSmartButtons { dpmSmartButtons1 = 1, dpmSmartButtons2, dpmSmartButtons3 }
    public enum dpmRecordingState { dpmRecordingStateStop, dpmRecordingStateStopNew, dpmRecordingStateStartNew, dpmRecordingStateStandByRecording, dpmRecordingStatePlayback }
    public enum dpmCompressionMode
    {
        dpmCompressionModeSP = 0, dpmCompressionModeLP = 1, dpmCompressionModeQP = 6, dpmCompressionModeHQ = 7, dpmCompressionModeXHQ = 8,
        dpmCompressionModeWAV = 9, dpmCompressionModeLEPCMDeprecated = 2,
        dpmCompressionModeStandardPlay = 0, dpmCompressionModeQualityPlay = 6, dpmCompressionModeHighQuality = 7,
        dpmCompressionModeExtraHighQuality = 8, dpmCompressionModeUncompressed = 9, dpmCompressionMode_QualityPlus = 6
    }
    public enum dpmMicrophoneSensitivity { dpmMicSensLow, dpmMicSensMedium, dpmMicSensHigh }
    public enum dpmMicrophoneDirectivity { }
    public enum dpmFilenamePrefixType { dpmFilenamePrefixType_Keyword1, dpmFilenamePrefixType_UserPrefix }
    public enum dpmAppearance { dpmAppearance_Simple, dpmAppearance_Advanced }
    public enum dpmTotalTimeType { dpmTotalTimeType_Used, dpmTotalTimeType_Remaining }
    public enum dpmDateTimeFormat { dpmDateTimeFmtEurope, dpmDateTimeFmtUSA }
    public enum dpmRequiredInputType
    {
        dpmRequiredInputTypeNone, dpmRequiredInputTypeKeyword, dpmRequiredInputTypeSpecialInstruction, dpmRequiredInputTypeUserDefinedLabel,
        dpmRequiredInputType_All
    }
    // dpmFunSettings shares its values with the additional function keys of the DPM library (enAdditionalFunctionKeys).
    public enum dpmFunSettings { dpmFunSettings_TaskFinished = 9 }
    public enum dpmFileCounterSource { dpmFileCounterSource_ContinueExisting, dpmFileCounterSource_StartNewAt }
    // dpmFourPosSwitch shares its values with the slide switch layouts of the DPM library (SlideSwitchMode).
    public enum dpmFourPosSwitch { dpmFourPosSwitch_Zentevik = 0, dpmFourPosSwitch_Grundig = 2, dpmFourPosSwitch_ZentevikClassic = 3 }
    public enum dpmBarcodeMode { dpmBarcodeMode_Event, dpmBarcodeMode_Keyboard }
    public enum dpmBarcodeScanButton { }
    public enum dpmLowerArea { dpmLowerArea_AuthorName, dpmLowerArea_Filename }
    public enum dpmDisplayAreaString
    {
        dpmdasOff, dpmdasKeyword1String, dpmdasKeyword2String, dpmdasKeyword3String, dpmdasKeyword4String, dpmdasBarcodeString,
        dpmdasCurrentDateTimeString, dpmdasCreationDateTimeString, dpmdasCaptionValue, dpmdasAuthorPinValue, dpmdasFilenameString,
        dpmdasUttUserString, dpmdasGroupAuthorString, dpmdasJobNumber
    }
    public enum dpmBacklight { }
    public enum dpmFootpedalMode { }
    public enum dpmEditMode { }
    // dpmVoiceCommandType: alphanumeric voice commands (up to five keywords) or keyword commands (two).
    public enum dpmVoiceCommandType { dpmVoiceCommandTypeAlbert, dpmVoiceCommandTypeKeyword }
    public enum dpmSmartButtonConfiguration { }

    public enum dpmOS { dpmOS_Win9x, dpmOS_WinMe, dpmOS_WinNT4, dpmOS_Win2000, dpmOS_WinXP }

    /// <summary>The stand-in's HRESULTs (numbered here in order, in the interface error range).</summary>
    public enum dpmCtrlError
    {
        DPMCERR_DEVICENOTFOUND = unchecked((int)0x80040201),
        DPMCERR_ACCESSDENIED,
        DPMCERR_FILENOTEXIST,
        DPMCERR_FILEALREADYEXIST,
        DPMCERR_SETTINGSFAILED
    }

    public delegate void _IDPMControlEvents_DPMEventDeviceReadyEventHandler(int deviceId);
    public delegate void _IDPMControlEvents_DPMEventErrorEventHandler(int deviceId, int errorCode);
    public delegate void _IDPMControlEvents_DPMEventBarcodeStringScannedEventHandler(int deviceId, ref string barcode);

    /// <summary>The control: the connected devices, capabilities per type and configuration files.</summary>
    public interface IDPMControl
    {
        dpmDeviceStatus DeviceStatus { get; }
        IDPMDevice get_DPMDevice(int index);
        IDPMDeviceCapabilities get_DPMCapabilities(dpmDeviceType deviceType);
        /// <summary>Reads a configuration file; null gives the default settings.</summary>
        IDPMDeviceSettings ImportConfigurationFile(string file);
        void ExportConfigurationFile(string file, IDPMDeviceSettings settings);
        void Deinitialize();
    }

    public interface IDPMDeviceCapabilities
    {
        int KeywordUsageMax { get; }
        int KeywordContentMax { get; }
        int UserStringMax { get; }
        bool KeywordBarcodeScan { get; }
        bool KeywordVoiceCommand { get; }
        bool KeywordMandatory { get; }
        bool Security { get; }
        bool Encryption { get; }
        bool KeywordsReadOnly { get; }
        /// <summary>The model number of the device type (9450 for a DPM 9450).</summary>
        int ProductId { get; }
        int DisplayModeCount { get; }
        bool Instruction { get; }
        bool RequiredInputType { get; }
        bool ProhibitFileAlteration { get; }
        bool ScanKeywordsFromBarcode { get; }
        bool LinkKeywords { get; }
        bool FunctionKey { get; }
        bool FourPosSwitch { get; }
        bool BarcodeEvent { get; }
        bool BarcodeScanButton { get; }
    }
    public delegate void _IDPMControlEvents_DPMEventDeviceDisconnectedEventHandler(int deviceId);

    public interface IDPMDevice
    {
        dpmDeviceType DeviceType { get; }
        string FirmwareVersion { get; }
        int BuildNumber { get; }
        object WelcomeScreenHash { get; }
        /// <summary>A copy of the device's settings; assigning it back writes them to the device.</summary>
        IDPMDeviceSettings DeviceSettings { get; set; }
        void SynchronizeDateTime();
        /// <summary>The root of the device's mass storage, which holds its dictations.</summary>
        string DriveLetter { get; }
        IDPMDeviceCapabilities DeviceCapacilities { get; }
        bool PUKSet { get; }
        /// <summary>Sets the PUK (write only).</summary>
        string PUK { set; }
        /// <summary>The device's serial number, which the control reports as its MAC address.</summary>
        string MACAddress { get; }
        void DisplaySymbol(object symbol);
        void DeleteFile(string fileName);
        /// <summary>Sets the PIN (the indexed property PIN[puk]); once a PUK is set, the PUK given must match it.</summary>
        void set_PIN(string puk, string pin);
        /// <summary>Sets the DSS Pro encryption password (EncryptionPassword[oldPassword]).</summary>
        void set_EncryptionPassword(string oldPassword, string newPassword);
        void ResetToFactoryDefaults();
    }

    public interface IDPMRecordingProfile
    {
        dpmCompressionMode RecordingMode { get; set; }
        dpmMicrophoneSensitivity MicrophoneSensitivity { get; set; }
        DevicePositionProperty MicrophoneDirectivity { get; }
    }

    public interface IDPMDeviceSettings
    {
        bool ProMode { get; set; }
        bool PCMEnabled { get; set; }
        dpmCompressionMode RecordingMode { get; set; }
        dpmMicrophoneSensitivity MicrophoneSensitivity { get; set; }
        dpmFilenamePrefixType FileNamePrefixType { get; set; }
        string FileNamePrefixString { get; set; }
        bool DLSButtonEnabled { get; set; }
        bool DeviceBeep { get; set; }
        bool NoiseReduction { get; set; }
        bool VoiceActivation { get; set; }
        bool OneFile { get; set; }
        bool RecordNotify { get; set; }
        dpmAppearance Appearance { get; set; }
        dpmTotalTimeType TotalTimeType { get; set; }
        dpmDateTimeFormat DateTimeFormat { get; set; }
        int UserStringCount { get; set; }
        dpmRequiredInputType RequiredInputType { get; set; }
        int DownloadMode { get; set; }
        int DownloadFilter { get; set; }
        string Keyword1String { get; set; }
        bool DeleteFilesAfterDownload { get; set; }
        bool EOLButtonEnabled { get; set; }
        bool InsertButtonEnabled { get; set; }
        bool DELButtonEnabled { get; set; }
        dpmFunSettings FunctionKey { get; set; }
        dpmFourPosSwitch FourPosSwitch { get; set; }
        dpmBarcodeMode BarcodeMode { get; set; }
        dpmBarcodeScanButton BarcodeScanButton { get; set; }
        bool ProtectDevice { get; set; }
        bool AppendMode { get; set; }
        int LockTime { get; set; }
        bool EnableUSBAudio { get; set; }
        bool USBHighPowerMode { get; set; }
        dpmLowerArea LowerArea { get; set; }
        bool CueReviewSound { get; set; }
        int SliderJumpBackTime { get; set; }
        bool MassStorageWriteProtection { get; set; }
        bool ObligatoryKeywordSelection { get; set; }
        dpmRecordingProfile ActiveRecordingProfile { get; set; }
        dpmBacklight Backlight { get; set; }
        dpmFootpedalMode FootpedalMode { get; set; }
        bool PlusButtonEnabled { get; set; }
        bool MinusButtonEnabled { get; set; }
        dpmEditMode EditMode { get; set; }
        bool IsAuthorPinListUsed { get; set; }
        bool LinkKeywords { get; set; }
        int FileCounter { get; set; }
        dpmFileCounterSource FileCounterSource { get; set; }
        bool ProhibitFileAlteration { get; set; }
        bool RecordLevelInd { get; set; }
        bool ScanKeywordsFromBarcode { get; set; }
        dpmOS OS { get; set; }
        /// <summary>The number of keyword usages and of contents per usage the settings hold.</summary>
        int KeywordUsageCount { get; }
        int KeywordContentCount { get; }
        IndexedSetting<string> KeywordUsageString { get; }
        /// <summary>KeywordContentString[usage, content].</summary>
        KeywordContentStrings KeywordContentString { get; }
        /// <summary>Makes target a copy of these settings, changed apart from them.</summary>
        void Clone(ref IDPMDeviceSettings target);
        IDPMRecordingProfile get_RecordingProfile(dpmRecordingProfile profile);
        dpmDisplayAreaString get_KeywordDisplayAreaStrings(int area);
        void set_KeywordDisplayAreaStrings(int area, dpmDisplayAreaString value);
        /// <summary>The per-keyword flags as indexed properties (KeywordBarcodeScan[keyword]).</summary>
        IndexedSetting<bool> KeywordBarcodeScan { get; }
        IndexedSetting<bool> KeywordVoiceCommand { get; }
        IndexedSetting<bool> KeywordMandatory { get; }
        bool get_KeywordBarcodeScan(int keyword);
        void set_KeywordBarcodeScan(int keyword, bool value);
        bool get_KeywordVoiceCommand(int keyword);
        void set_KeywordVoiceCommand(int keyword, bool value);
        bool get_KeywordMandatory(int keyword);
        void set_KeywordMandatory(int keyword, bool value);
        dpmVoiceCommandType get_VoiceCommandType(int index);
        void set_VoiceCommandType(int index, dpmVoiceCommandType value);
        string get_KeywordUsageString(int keyword);
        void set_KeywordUsageString(int keyword, string value);
        string get_KeywordContentString(int keyword, int content);
        void set_KeywordContentString(int keyword, int content, string value);
        dpmSmartButtonConfiguration get_SmartButtonConfiguration(dpmSmartButtons button, dpmRecordingState state);
        void set_SmartButtonConfiguration(dpmSmartButtons button, dpmRecordingState state, dpmSmartButtonConfiguration value);
    }
}

// Stand-in for the enums, interfaces and delegates of the DPM COM control (PIA.DpmCtrlLib).
namespace PIA.DpmCtrlLib
{
    // The enums carry the control's numeric values; members are named only where callers name them.
    public enum dpmDeviceStatus { dpmDeviceStatusNoDevice = 0, dpmDeviceStatusConnectionOk = 1 }
    public enum dpmDeviceType { dpmDevice8500 = 8500, dpmDevice8670 = 8670, dpmDevice8770 = 8770, dpmDevice8800 = 8800, dpmDevice8970 = 8970, dpmDevice9370 = 9370, dpmDevice9520 = 9520, dpmDevice9620 = 9620 }
    public enum dpmRecordingProfile { dpmRecordingProfileDictation, dpmRecordingProfileSpeechRecognition, dpmRecordingProfileMeeting, dpmRecordingProfilePersonal }
    public enum dpmDevicePosition { dpmDevicePositionHand, dpmDevicePositionTable }
    public enum dpmSmartButtons { dpmSmartButtons1 = 1, dpmSmartButtons2, dpmSmartButtons3 }
    public enum dpmRecordingState { dpmRecordingStateStop, dpmRecordingStateStopNew, dpmRecordingStateStartNew, dpmRecordingStateStandByRecording, dpmRecordingStatePlayback }
    public enum dpmCompressionMode { }
    public enum dpmMicrophoneSensitivity { }
    public enum dpmMicrophoneDirectivity { }
    public enum dpmFilenamePrefixType { }
    public enum dpmAppearance { }
    public enum dpmTotalTimeType { }
    public enum dpmDateTimeFormat { }
    public enum dpmRequiredInputType { }
    public enum dpmFunSettings { }
    public enum dpmFourPosSwitch { }
    public enum dpmBarcodeMode { }
    public enum dpmBarcodeScanButton { }
    public enum dpmLowerArea { }
    public enum dpmDisplayAreaString { }
    public enum dpmBacklight { }
    public enum dpmFootpedalMode { }
    public enum dpmEditMode { }
    public enum dpmVoiceCommandType { }
    public enum dpmSmartButtonConfiguration { }

    public delegate void _IDPMControlEvents_DPMEventDeviceReadyEventHandler(int deviceId);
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
        IDPMRecordingProfile get_RecordingProfile(dpmRecordingProfile profile);
        dpmDisplayAreaString get_KeywordDisplayAreaStrings(int area);
        void set_KeywordDisplayAreaStrings(int area, dpmDisplayAreaString value);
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

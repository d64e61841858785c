/*
 * Collects enumerations for display modes, recording purposes, file naming, previous recorders,
 * device models, wizard and configuration pages, button behaviour and microphone settings. A
 * second namespace holds tree-node, voice-command and function-key enums. Several enums tag each
 * member with a LocalizableDescription attribute that names a key and the Resources.DPMStrings
 * class. Members with explicit values keep those numbers wherever they are declared. Enums without
 * initializers number members from 0 in declaration order, so inserting or reordering members
 * there shifts every later value.
 */
namespace ValdeZa.SpeechExec.DPM.Enums
{
    #region DisplayMode

    /// <summary>
    /// No initializers, so Classic is 0 and Advanced is 1.
    /// </summary>
    public enum DisplayMode
    {
        Classic,
        Advanced
    }

    #endregion // DisplayMode

    #region MainPurposeType

    /// <summary>
    /// Values do not follow declaration order: SpeechRecognition is 1 and RecordingMeetings is 2
    /// although RecordingMeetings is listed first, so a cast from 1 yields SpeechRecognition.
    /// </summary>
    public enum MainPurposeType
    {
        #region Attributes

        [Core.Attributes.LocalizableDescription("RecordModeDictate", typeof(Resources.DPMStrings))]
        DictationCreation = 0,

        [Core.Attributes.LocalizableDescription("RecordModeMeeting", typeof(Resources.DPMStrings))]
        RecordingMeetings = 2,

        [Core.Attributes.LocalizableDescription("RecordModeSR", typeof(Resources.DPMStrings))]
        SpeechRecognition = 1,

        [Core.Attributes.LocalizableDescription("RecordModePersonal", typeof(Resources.DPMStrings))]
        Personal = 3

        #endregion // Attributes
    }

    #endregion // MainPurposeType

    #region FileCounterSource

    /// <summary>
    /// Only 0 and 1 are named; casting any other integer gives an unnamed value instead of
    /// throwing.
    /// </summary>
    public enum FileCounterSource
    {
        #region Attributes

        ContinueExistingFileCounter = 0,

        StartNewFileCounter = 1

        #endregion // Attributes
    }

    #endregion // FileCounterSource

    #region FileNamePrefixType

    public enum FileNamePrefixType
    {
        Keyword1 = 0,
        PrefixString = 1
    }

    #endregion // FileNamePrefixType

    #region PreviousRecorderType

    /// <summary>
    /// NoValue takes 0, the default of any field of this type, so an unassigned field reads as
    /// NoValue rather than First.
    /// </summary>
    public enum PreviousRecorderType
    {
        #region Attributes

        NoValue = 0,
        First = 1,
        TapeBasedRecorder = 2,
        ZentevikDigitalRecorder = 3,
        OtherRecorder = 4

        #endregion // Attributes
    }

    #endregion PreviousRecorderType

    #region DeviceSettingItems

    /// <summary>
    /// Starts at 1, not 0, so a default-initialized field of this type holds 0, which matches no
    /// member. Values run contiguously up to 36; the blank lines only group the button entries and
    /// the style entry.
    /// </summary>
    public enum DpmSettingItems
    {
        RecordingFormat = 1,
        PCMEnabled = 2,
        MicrophoneSensitivity = 3,
        ProMode = 4,
        FileNamePrefixType = 5,
        FileNamePrefixString = 6,
        DictationNumber = 7,
        FileCounterString = 8,
        SpecialInstruction = 9,
        DeviceBeep = 10,
        EnableNoiseReduction = 11,
        VoiceActivation = 12,
        OneFile = 13,
        RecordNotify = 14,
        Appearance = 15,
        TotalTimeType = 16,
        UsDateTimeFormat = 17,
        UserStringCount = 18,
        RequiredInputType = 19,
        ScanKeywordsFromBarcode = 20,
        LinkKeywords = 21,
        DownloadMode = 22,
        DownloadFilter = 23,
        Keyword1String = 24,
        DeleteFilesAfterDownload = 25,
        LowerArea = 26,
        AcousticFeedback = 27,
        ProtectDevice = 28,
        AppendMode = 29,
        ProhibitFileAlteration = 30,

        EOLButtonEnabled = 31,
        DELButtonEnabled = 32,
        InsertButtonEnabled = 33,

        FourPositionStyle = 34,

        BarcodeMode = 35,
        SliderJumpBackTime = 36
    }


    #endregion

    #region enDpmWizardPages

    /// <summary>
    /// Explicit values 0 to 11 match declaration order, from Welcome to Finish.
    /// </summary>
    public enum DpmWizardPages
    {
        Welcome = 0,
        DpmSettings = 1,
        Appearance = 2,
        RecordingFormats = 3,
        DpmFileNames = 4,
        KeywordDefinitions = 5,
        DownloadMode = 6,
        RecordingTime = 7,
        DpmButtons = 8,
        BarcodeSettings = 9,
        Protection = 10,
        Finish = 11
    }
    
    #endregion enDpmWizardPages

    #region Dpm4ConfigurationPages
    
    /// <summary>
    /// Implicit numbering: Display is 0 and Advanced is 5, so order alone decides each value.
    /// </summary>
    public enum Dpm4ConfigurationPages
    {
        Display,
        Downloading,
        Buttons,
        Keywords,
        DeviceSecurity,
        Advanced
    }
    
    #endregion Dpm4ConfigurationPages

    #region Dpm4WizardPages

    /// <summary>
    /// Implicit numbering from Start = 0 to Summary = 7; inserting a page shifts every value after
    /// it.
    /// </summary>
    public enum Dpm4WizardPages
    {
        Start,
        MyPreviousRecorder,
        Display,
        Purpose,
        Author,
        Worktype,
        Delivery,
        Summary
    }

    #endregion Dpm4WizardPages

    #region BacklightOption

    /// <summary>
    /// Explicit values 0 to 3; each description key is the member name prefixed with Backlight.
    /// </summary>
    public enum BacklightOption
    {
        [Core.Attributes.LocalizableDescription("BacklightAutomatic", typeof(Resources.DPMStrings))]
        Automatic = 0,
        [Core.Attributes.LocalizableDescription("BacklightSwitchOffAfter8Seconds", typeof(Resources.DPMStrings))]
        SwitchOffAfter8Seconds = 1,
        [Core.Attributes.LocalizableDescription("BacklightSwitchOffAfter20Seconds", typeof(Resources.DPMStrings))]
        SwitchOffAfter20Seconds = 2,
        [Core.Attributes.LocalizableDescription("BacklightAlwaysOn", typeof(Resources.DPMStrings))]
        AlwaysOn = 3
    }

    #endregion BacklightOption

    /// <summary>
    /// Values are explicit and non-contiguous (0, 6, 16, 15, 17), with PcmStereo numbered below
    /// PcmMono. Only the number, not the position, identifies a format, and a default field holds
    /// DssSp.
    /// </summary>
    public enum Dpm4RecordingFormat
    {
        [Core.Attributes.LocalizableDescription("Dpm4RecordingFormatDssSp", typeof(Resources.DPMStrings))]
        DssSp = 0,
        [Core.Attributes.LocalizableDescription("Dpm4RecordingFormatDssQp", typeof(Resources.DPMStrings))]
        DssQp = 6,
        [Core.Attributes.LocalizableDescription("Dpm4RecordingFormatPcmMono", typeof(Resources.DPMStrings))]
        PcmMono = 16,
        [Core.Attributes.LocalizableDescription("Dpm4RecordingFormatPcmStereo", typeof(Resources.DPMStrings))]
        PcmStereo = 15,
        [Core.Attributes.LocalizableDescription("Dpm4RecordingFormatMp3Stereo", typeof(Resources.DPMStrings))]
        Mp3Stereo = 17
    }

    /// <summary>
    /// Transcription is 0 and is therefore the value of an unassigned field.
    /// </summary>
    public enum HandsFreeFootControlOption
    {
        Transcription = 0,
        Dictation = 1
    }

    public enum SlideSwitchMode
    {
        Zentevik = 0,
        International = 1,
        Grundig = 2,
        Classic = 3
    }

    #region MicrophoneSensitivity

    /// <summary>
    /// Description keys equal the member names; Standard sits in the middle at 1, while the default
    /// 0 is Low.
    /// </summary>
    public enum MicrophoneSensitivity
    {
        [Core.Attributes.LocalizableDescription("Low", typeof(Resources.DPMStrings))]
        Low = 0,
        [Core.Attributes.LocalizableDescription("Standard", typeof(Resources.DPMStrings))]
        Standard = 1,
        [Core.Attributes.LocalizableDescription("High", typeof(Resources.DPMStrings))]
        High = 2
    }

    #endregion

    /// <summary>
    /// Explicit values 0 to 2; Overwrite is the default.
    /// </summary>
    public enum EditMode
    {
        Overwrite = 0,
        Insert = 1,
        Append = 2
    }

    /// <summary>
    /// Values 0 to 17 follow declaration order, with Disabled at 0 as the default. The four
    /// ShowKeyword members take 1 to 4, matching the digit in each name.
    /// </summary>
    public enum SmartButtonBehaviour
    {
        Disabled = 0,
        ShowKeyword1Value = 1,
        ShowKeyword2Value = 2,
        ShowKeyword3Value = 3,
        ShowKeyword4Value = 4,
        TogglePriority = 5,
        ToggleEol = 6,
        FileInformation = 7,
        RecordingProfile = 8,
        MainMenu = 9,
        SetIndex = 10,
        SetInstruction = 11,
        DeleteFile = 12,
        CreateNewFile = 13,
        ScanBarcode = 14,
        ChangeEditMode = 15,
        MuteSpeaker = 16,
        PlaybackSpeed = 17
    }

    /// <summary>
    /// Each description key is SmartButtonConfigMode followed by the member name; StopNew at 0 is
    /// the default.
    /// </summary>
    public enum SmartButtonMode
    {
        [Core.Attributes.LocalizableDescription("SmartButtonConfigModeStopNew", typeof(Resources.DPMStrings))]
        StopNew = 0,
        [Core.Attributes.LocalizableDescription("SmartButtonConfigModeStop", typeof(Resources.DPMStrings))]
        Stop = 1,
        [Core.Attributes.LocalizableDescription("SmartButtonConfigModeRecord", typeof(Resources.DPMStrings))]
        Record = 2,
        [Core.Attributes.LocalizableDescription("SmartButtonConfigModeRecordStandby", typeof(Resources.DPMStrings))]
        RecordStandby = 3,
        [Core.Attributes.LocalizableDescription("SmartButtonConfigModePlayback", typeof(Resources.DPMStrings))]
        Playback = 4
    }

    /// <summary>
    /// Implicit values: SmartButton1 is 0, so each value is one less than the digit in its name.
    /// </summary>
    public enum SmartButtonId
    {
        SmartButton1,
        SmartButton2,
        SmartButton3
    }

    /// <summary>
    /// Within 0 to 31 no member takes 15, and the DPM3 entries are not numbered in declaration
    /// order. For example, DPM3_9500 is 17 and DPM3_9620 is 19, yet both are listed after DPM3_9390
    /// at 23. A cast from an integer selects by value alone.
    /// </summary>
    public enum enDpmDeviceType
    {
        DPM_9350_00 = 0,
        DPM_9350_52 = 1,
        DPM_9400_00 = 2,
        DPM_9400_52 = 3,
        DTS_9750 = 4,
        DPM_9250 = 5,
        DPM_9220 = 6,
        DPM_9450_00 = 7,
        DPM_9450_52 = 8,
        DPM_9360_00 = 9,
        DPM_9360_52 = 10,
        DTS_9850_00 = 11,
        DTS_9850_52 = 12,
        D_5610_00 = 13,
        D_5610_52 = 14,
        DPM3_9370 = 16,
        DPM3_9380 = 22,
        DPM3_9390 = 23,
        DPM3_9375_SemiPro = 24,
        DPM3_9500 = 17,
        DPM3_9520 = 18,
        DPM3_955 = 21,
        DPM3_9600 = 20,
        DPM3_9620 = 19,
        Third_Party_Devices_1 = 25,
        DPM4_8000 = 26,
        DPM4_8200 = 27,
        DPM4_8500 = 28,
        DPM4_6000 = 29,
        DPM4_7000 = 30,
        DPM4_7200 = 31,
        // Numbered after the types of the DPM control (dpmDeviceType), which casts to and from these values,
        // so that none of these models is taken for one of the control's.
        DPM3_9200 = 61,
        DPM3_9200_52 = 62,
        DPM3_9300_52_0 = 63,
        DPM3_9300_52_1 = 64,
        DPM3_9600_52 = 65,
        DPM3_9620_52 = 66,
        DPM3_9600_52_AMBULANCE = 67,
        DPM3_9600_52_POLICE = 68,
        DPM3_9620_52_POLICE = 69,
        DPM3_9510 = 70,
        DPM3_9510_52 = 71,
        DPM5000 = 72,
        Grundig_9000 = 73,
        DPM9000 = 74,
        DPM9000L = 75,
        DPM9010SL = 76
    }

    #region SpeechAirDeviceType

    /// <summary>
    /// Values equal the numbers in the member names, 1100 and 2100, so neither is 0. A default
    /// field of this type holds 0, which names no member.
    /// </summary>
    public enum SpeechAirDeviceType
    {
        #region Attributes

        [Core.Attributes.LocalizableDescription("SpeechAirDeviceType1100", typeof(Resources.DPMStrings))]
        SpeechAir1100 = 1100,

        [Core.Attributes.LocalizableDescription("SpeechAirDeviceType2100", typeof(Resources.DPMStrings))]
        SpeechAir2100 = 2100

        #endregion // Attributes
    }

    #endregion // SpeechAirDeviceType

    #region MicrophoneDirectivity

    /// <summary>
    /// Declared out of numeric order: Directional, listed second, is 0 and so is the default, while
    /// Meeting_360 is 1.
    /// </summary>
    public enum MicrophoneDirectivity
    {
        #region Attributes

        [Core.Attributes.LocalizableDescription("Recording360", typeof(Resources.DPMStrings))]
        Meeting_360 = 1,

        [Core.Attributes.LocalizableDescription("Directional", typeof(Resources.DPMStrings))]
        Directional = 0

        #endregion // Attributes
    }

    #endregion // MicrophoneDirectivity
}

namespace ValdeZa.SpeechExec.DPM.Forms
{
#pragma warning disable 1591
    public enum enDpmFrmTreeNodes
    {
        // Configuration
        DPMCONFIGURATION_GENERAL,
        DPMCONFIGURATION_DISPLAY,
        DPMCONFIGURATION_ADVANCED,
        DPMCONFIGURATION_KEYWORD_DEFINITION,
        DPMCONFIGURATION_KEYWORD_OPTIONS,
        DPMCONFIGURATION_KEYWORD_OPTIONS_9450,
        DPMCONFIGURATION_DOWNLOAD_SETTINGS,
        DPMCONFIGURATION_BUTTON_CONFIGURATION,
        DPMCONFIGURATION_PROTECTION,
        DPMCONFIGURATION_DEVICE_SECURITY,
        DPMCONFIGURATION_DSS_PRO_ENCRYPTION
    }

    /// <summary>
    /// Internal, so visible only inside this assembly; ALPHANUMERIC is 0 and KEYWORD is 1.
    /// </summary>
    internal enum enVCTypes
    {
        ALPHANUMERIC = 0,
        KEYWORD = 1
    }

    /// <summary>
    /// Hex values run contiguously from NONE = 0x00 to BARCODE_TRIGGER = 0x0F, sixteen members in
    /// all, each one greater than the one before.
    /// </summary>
    internal enum enAdditionalFunctionKeys
    {
        NONE = 0x00,
        INSERT_OVERWRITE = 0x01,
        CALL_UP_KEYWORD_1 = 0x02,
        CALL_UP_KEYWORD_2 = 0x03,
        CALL_UP_KEYWORD_3 = 0x04,
        CALL_UP_KEYWORD_4 = 0x05,
        SET_OR_DELETE_MARKER = 0x06,
        DELETE_CURRENT_RECORDING = 0x07,
        SET_OR_CLEAR_PRIORITY = 0x08,
        SET_OR_CLEAR_EOL = 0x09,
        SET_OR_CLEAR_VA_MODE = 0x0A,
        TOGGLE_SOUND_FEEDBACK = 0x0B,
        MUTE_SPEAKER_OUTPUT = 0x0C,
        TOGGLE_SENSITIVITY = 0x0D,
        VOICE_COMMAND_TRIGGER = 0x0E,
        BARCODE_TRIGGER = 0x0F,
    }
#pragma warning restore 1591
}

/*
 * Groups enumerations for barcode scan buttons, symbols, disk states, download modes and filters,
 * setting properties, encryption types and instruction types. Every member has an explicit value,
 * so the numbers, not the declaration order, decide what each member converts to and from.
 */
namespace ValdeZa.SpeechExec.DPM
{
    /// <summary>
    /// Values run contiguously from NONE = 0 to PROGRAMMABLE = 11, so NONE is also the default of
    /// an unassigned field.
    /// </summary>
    public enum enBarcodeScanButtons
    {
        NONE = 0,
        INSERT = 1,
        EOL = 2,
        RECORD = 3,
        DLS = 4,
        DEL = 5,
        JOG_DIAL_UP = 6,
        JOG_DIAL_DOWN = 7,
        JOG_DIAL_PRESS = 8,
        SMART1 = 9,
        SMART2 = 10,
        PROGRAMMABLE = 11
    }

    public enum enSymbol
    {
        Transfer = 0,
        Successful = 1,
        Unsuccessful = 2,
        Connected = 3
    }

    /// <summary>
    /// DiskReady is 0, so an unassigned field of this type reads as DiskReady.
    /// </summary>
    public enum enDiskInfo
    {
        DiskReady = 0,
        DiskFull = 1,
        DiskWriteProtected = 2,
        NoDisk = 3
    }

    public enum enDownloadMode
    {
        AfterConnection = 0,
        DLButton = 1,
    }

    public enum enDownloadFilter
    {
        All = 0,
        EOL = 1,
        FileSelection = 2,
        SelectByKeyword = 3,
    }

    /// <summary>
    /// Numbers settings contiguously from 0 to 50. Members that share a name with DpmSettingItems
    /// carry different values there, e.g. PCMEnabled is 39 here and 2 in that enum. Casting a value
    /// from one enum to the other therefore selects a different setting.
    /// </summary>
    public enum enDpmSettProperties
    {
        RecordingFormat = 0,
        Appearance = 1,
        MicrophoneSensitivity = 2,
        FileNamePrefixType = 3,
        FileNamePrefixString = 4,
        DictationNumber = 5,
        FileCounterString = 6,
        UsDateTimeFormat = 7,
        SpecialInstruction = 8,
        DeviceBeep = 9,
        VoiceActivation = 10,
        OneFile = 11,
        RecordNotify = 12,
        UserStringCount = 13,
        TotalTimeType = 14,
        RequiredInputType = 15,
        EOLButtonEnabled = 16,
        InsertButtonEnabled = 17,
        DELButtonEnabled = 18,
        ScanKeywordsFromBarcode = 19,
        LinkKeywords = 20,
        VoiceCommandType = 21,
        DownloadMode = 22,
        DownloadFilter = 23,
        Keyword1String = 24,
        DeleteFilesAfterDownload = 25,
        ProtectDevice = 26,
        SetKeywordUsageString = 27,
        SetKeywordContentString = 28,
        EnableNoiseReduction = 29,
        BarcodeMode = 30,
        BarcodeScanButton = 31,
        AdditionalFunctionKey = 32,
        FourPositionStyle = 33,
        Encryption = 34,
        SelectedAuthorProfile = 35,
        ProhibitFileAlteration = 36,
        ProMode = 37,
        AppendMode = 38,
        PCMEnabled = 39,
        InactivityPeriod = 40,
        LowerArea = 41,
        SliderJumpBackTime = 42,
        Backlight = 43,
        PlusButtonEnabled = 44,
        MinusButtonEnabled = 45,
        FootpedalMode = 46,
        IsAuthorPinListUsed = 47,
        EditMode = 48,
        FileCounter = 49,
        ActiveRecordingProfile = 50
    }

    /// <summary>
    /// None (0) and NoEncryption (1) are separate members with distinct values, so a test against
    /// one never matches the other.
    /// </summary>
    public enum enEncryptionType
    {
        None = 0,
        NoEncryption = 1,
        MasterPasswordForEncryption = 2,
        AuthorProfileForEncryption = 3
    }

    /// <summary>
    /// Explicit values 0 to 3 in declaration order; SpecialInstruction at 0 is the default.
    /// </summary>
    public enum enInstructionType
    {
        SpecialInstruction = 0,
        SpokenInstruction = 1,
        IndexMarker = 2,
        IndexAndSpokenInstruction = 3
    }
}

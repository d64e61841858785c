/*
 * Defines the COM-visible enumerations that the dictation control's interfaces and events share.
 * They cover application and UI modes, audio states and channel modes, control devices and their
 * button events, error codes, menu commands, toolbar buttons and UI elements. Each enum carries a
 * fixed Guid and gives every member an explicit value, so changing a value changes what existing
 * COM clients receive. Some enums start at 1 with no member for 0, and a default-initialized field
 * of such a type then holds an unnamed value.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// The Guid fixes the enum's identity in an exported COM type library. Most types here use
    /// GUIDs that differ only in the first group, so a copied attribute needs a new value or two
    /// types collide.
    /// </summary>
    [Guid("F1EA2105-9C21-42d7-8D30-C61C964976A2")]
    public enum enAppMode
    {
        /// <summary>
        /// Player is 0, so a zero-initialized enAppMode means player mode.
        /// </summary>
        Player = 0,
        Recorder = 1
    }

    /// <summary>
    /// No member is 0, so default(enAudioChannelMode) is an unnamed value rather than Mono.
    /// </summary>
    [Guid("F1EA2121-9C21-42d7-8D30-C61C964976A2")]
    public enum enAudioChannelMode
    {
        Mono = 1,
        Stereo = 2,
        Left = 3,
        Right = 4
    };

    [Guid("F1EA2118-9C21-42d7-8D30-C61C964976A2")]
    public enum enAudioControlDevice
    {
        /// <summary>
        /// The devices start at 1; NoControlDevice (zero) is not a device and should not be passed
        /// to the device handling methods.
        /// </summary>
        NoControlDevice = 0,
        SpeechMike = 1,
        FootControl = 2,
        DPM = 3
    }

    /// <summary>
    /// Button events come in pairs, with Pressed on an odd value and Released on the next even one
    /// (DLSPressed 29, DLSReleased 30). Adding 1 turns a press into its release, and no member is
    /// 0.
    /// </summary>
    [Guid("F1EA2117-9C21-42d7-8D30-C61C964976A2")]
    public enum enAudioControlDeviceEvent
    {
        StopPressed = 1,
        StopReleased = 2,
        PlayPressed = 3,
        PlayReleased = 4,
        RecordPressed = 5,
        RecordReleased = 6,
        InsertPressed = 7,
        InsertReleased = 8,
        EOLPressed = 9,
        EOLReleased = 10,
        FastRewindPressed = 11,
        FastRewindReleased = 12,
        FastForwardPressed = 13,
        FastForwardReleased = 14,
        PriorityPressed = 15,
        PriorityReleased = 16,
        CommandPressed = 17,
        CommandReleased = 18,
        PlayStopTogglePressed = 19,
        PlayStopToggleReleased = 20,
        TriggerPressed = 21,
        TriggerReleased = 22,
        DirectStopPressed = 23,
        DirectStopReleased = 24,
        DirectPlayPressed = 25,
        DirectPlayReleased = 26,
        DirectRecordPressed = 27,
        DirectRecordReleased = 28,
        DLSPressed = 29,
        DLSReleased = 30,
        DELPressed = 31,
        DELReleased = 32,
        JogDialUpPressed = 33,
        JogdialUpReleased = 34,
        JogDialDownPressed = 35,
        JogDialDownReleased = 36,
        JogDialPressed = 37,
        JogDialReleased = 38,
        InsertRecordPressed = 39,
        InsertRecordReleased = 40,
        InstructionPressed = 41,
        InstructionReleased = 42,
        Function1Pressed = 43,
        Function1Released = 44,
        Function2Pressed = 45,
        Function2Released = 46,
        Function3Pressed = 47,
        Function3Released = 48,
        Function4Pressed = 49,
        Function4Released = 50,
        Smart1Pressed = 51,
        Smart1Released = 52,
        Smart2Pressed = 53,
        Smart2Released = 54,
        Programmable1Pressed = 55,
        Programmable1Released = 56,
        /// <summary>
        /// From 57 on, the pairs are state changes rather than presses, but they keep the odd/even
        /// rule: SMAOutOfRange 57 and SMABackInRange 58, then PickedUp 59 and LaidDown 60.
        /// </summary>
        SMAOutOfRange = 57,
        SMABackInRange = 58,
        PickedUp = 59,
        LaidDown = 60,
        /// <summary>
        /// Smart3 continues the press/release rule at 61 and 62 after the state pairs, so button
        /// events do not form one contiguous block.
        /// </summary>
        Smart3Pressed = 61,
        Smart3Released = 62,
    }

    /// <summary>
    /// The values are not contiguous (3 is followed by 6), so an int cast to this type needs
    /// Enum.IsDefined rather than a range test.
    /// </summary>
    [Guid("F1EA2120-9C21-42d7-8D30-C61C964976A2")]
    public enum enAudioResource
    {
        PSPMCIAudioDriver = 0,
        PSPMCIControlDriver = 1,
        AudioInputDevice = 2,
        AudioOutputDevice = 3,
        SpeechMikePro = 6, // speechmike pro with 3.5mm connector, not usb
        SpeechMikeProUSB = 7,
        FootControlUSBAdapter = 8,
        SpeechMikeClassicUSBInternational = 9,
        SpeechMikeClassicUSBAmerican = 10,
        SpeechMikeClassicInternational = 11,
        SpeechMikeClassicAmerican = 12,
        VECFootControlUSB = 13,
        DVIFootControlUSB = 14,
        SpeechMikeProUSBBarcode = 15,
        SpeechMikeClassicUSBBarcodeInternational = 16,
        SpeechMikeClassicUSBBarcodeAmerican = 17,
        FootControlUSB = 18,
        DPM2 = 19,
        SpeechMikeII = 20
    }

    [Guid("F1EA2116-9C21-42d7-8D30-C61C964976A2")]
    public enum enAudioState
    {
        /// <summary>
        /// The states start at 1; Undefined (zero) is the result for a state with no counterpart,
        /// and NoSoundFile reports that no file is loaded.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// This type is returned by ISpeechExecDictation.State and ISpecialInstruction.State and is
        /// carried by StateEvent and StateDelegate, so a new value reaches all four.
        /// </summary>
        Stop = 1,
        Playback = 2,
        FastForward = 3,
        FastRewind = 4,
        Record = 5,
        RecordSpecialInstruction = 6,
        PlaybackSpecialInstruction = 7,
        RecordSpokenInstruction = 8,
        RecordPause = 9,
        /// <summary>
        /// This state value 10 is unrelated to enError.NoSoundFile, which is the HRESULT
        /// 0x8004311C.
        /// </summary>
        NoSoundFile = 10,
        VORStop = 11,
        StopSpecialInstruction = 12
    }

    /// <summary>
    /// Toggled through SetCommand and GetCommand; the values run from 0 to 15 without gaps.
    /// </summary>
    [Guid("F1EA2110-9C21-42d7-8D30-C61C964976A2")]
    public enum enCommand
    {
        SpokenInstr = 0,
        SpecialInstr = 1,
        EditMarkBegin = 2,
        EditMarkEnd = 3,
        Delete = 4,
        Undo = 5,
        Send = 6,
        Finish = 7,
        Suspend = 8,
        Close = 9,
        Convert = 10,
        DictProperties = 11,
        InsOvr = 12,
        Unmark = 13,
        RecordIndexMarker = 14,
        /// <summary>New dictation.</summary>
        NewDictation = 15
    }

    /// <summary>
    /// Used by AddCustomToolbarButton and RemoveCustomToolbarButton. Its values 0 to 3 differ from
    /// the Custom1 to Custom4 buttons in enToolbarButton and enUIControlEvent, which are 8 to 11. A
    /// plain cast therefore maps Custom1 (0) to Send (0), and adding 8 gives the matching value.
    /// </summary>
    [Guid("F1EA2114-9C21-42d7-8D30-C61C964976A2")]
    public enum enCustomButtonId
    {
        Custom1 = 0,
        Custom2 = 1,
        Custom3 = 2,
        Custom4 = 3
    }

    /// <summary>
    /// The values are 32-bit COM HRESULTs. Literals above int.MaxValue need unchecked((int)...) to
    /// compile, so 0x80040A04 becomes -2147218940. Every code with the top bit set is negative and
    /// counts as a failure.
    /// </summary>
    [Guid("F1EA2119-9C21-42d7-8D30-C61C964976A2")]
    public enum enError
    {
        CouldNotCreateNewSoundFile = unchecked((int)0x80040A04),
        CouldNotOpenSoundFile = unchecked((int)0x80040A05),
        CouldNotSaveSoundFile = unchecked((int)0x80040A06),
        CouldNotStartPlayback = unchecked((int)0x80040A03),
        DiskspaceWarning = unchecked((int)0x80040A0A),
        DriverNotInstalled = unchecked((int)0x80040DF9),
        DriveWriteProtected = unchecked((int)0x80040DF7),
        FAIL = unchecked((int)0x80004005),
        FailureStop = unchecked((int)0x80040A0C),
        /// <summary>
        /// FALSE (1) and OK (0) are both success codes, so a failure test has to check for a
        /// negative value rather than for anything other than OK.
        /// </summary>
        FALSE = 0x1,
        FileExists = unchecked((int)0x80040DF1),
        FileInUse = unchecked((int)0x80040DF4),
        FileNotFound = unchecked((int)0x80040DE9),
        FileReadOnly = unchecked((int)0x80040DF3),
        IncorrectState = unchecked((int)0x80040A02),
        IncorrectUsage = unchecked((int)0x80040A0E),
        Internal = unchecked((int)0x800411CE),
        INVALIDARG = unchecked((int)0x80070057),
        InvalidFile = unchecked((int)0x80040DEB),
        MCIUnspecific = unchecked((int)0x80040DF8),
        NoMoreData = unchecked((int)0x80040A0F),
        NoSoundCard = unchecked((int)0x80040A07),
        NothingToUndo = unchecked((int)0x80040DF0),
        NOTIMPL = unchecked((int)0x80004001),
        NotInitialized = unchecked((int)0x80040A01),
        OK = 0x0,
        OutOfDiskspace = unchecked((int)0x80040A08),
        OutOfMemory = unchecked((int)0x80040DE8),
        OutOfRange = unchecked((int)0x80040DEA),
        PathNotFound = unchecked((int)0x80040DF2),
        POINTER = unchecked((int)0x80004003),
        RealtimeViolation = unchecked((int)0x80040A09),
        SpokenInstructionsNotSupported = unchecked((int)0x80040A10),
        Unexpected = unchecked((int)0x800411CF),
        UnsupportedFileFormat = unchecked((int)0x80040DF5),
        UnsupportedWaveFormat = unchecked((int)0x80040DF6),
        WaveInputDevicesInUse = unchecked((int)0x80040DED),
        WaveInputDevicesUnsuitable = unchecked((int)0x80040DEE),
        WaveOutputDevicesInUse = unchecked((int)0x80040DEC),
        WaveOutputDevicesUnsuitable = unchecked((int)0x80040DEF),
        AudioControlNotInitialized = unchecked((int)0x80043119),
        InvalidFileName = unchecked((int)0x80043111),
        CustomButtonAlreadyExists = unchecked((int)0x8004311A),
        EnumValueNotFound = unchecked((int)0x80043110),
        InvalidAudioFormat = unchecked((int)0x8004311E),
        IO = unchecked((int)0x80043116),
        KeyNotFound = unchecked((int)0x8004311B),
        NetworkAccessFailed = unchecked((int)0x8004311D),
        NoSoundFile = unchecked((int)0x8004311C),
        CannotPlayVBRMP3File = unchecked((int)0x8004313D),
        /// <summary>
        /// Argument repeats the value of INVALIDARG (0x80070057), so a received code can't tell the
        /// two names apart. Enum.ToString on that value may return either name.
        /// </summary>
        Argument = unchecked((int)0x80070057),
        ArgumentOutOfRange = unchecked((int)0x80131502),
        Arithmetic = unchecked((int)0x80070216),
        ArrayTypeMismatch = unchecked((int)0x80131503),
        Comemulate = unchecked((int)0x80131535),
        DivideByZero = unchecked((int)0x80020012),
        DllNotFound = unchecked((int)0x80131524),
        Exception = unchecked((int)0x80131500),
        IndexOutOfRange = unchecked((int)0x80131508),
        InvalidCast = unchecked((int)0x80004002),
        InvalidComObject = unchecked((int)0x80131527),
        InvalidFilterCriteria = unchecked((int)0x80131601),
        InvalidOperation = unchecked((int)0x80131509),
        MemberAccess = unchecked((int)0x8013151A),
        MethodAccess = unchecked((int)0x80131510),
        MissingField = unchecked((int)0x80131511),
        MissingManifestResource = unchecked((int)0x80131532),
        MissingMember = unchecked((int)0x80131512),
        MissingMethod = unchecked((int)0x80131513),
        MultiCastNotSupported = unchecked((int)0x80131514),
        NotSupported = unchecked((int)0x80131515),
        /// <summary>
        /// NullReference shares 0x80004003 with POINTER, with the same ambiguity as Argument and
        /// INVALIDARG.
        /// </summary>
        NullReference = unchecked((int)0x80004003),
        Overflow = unchecked((int)0x80131516),
        PlatformNotSupported = unchecked((int)0x80131539),
        SafeArrayRankMismatch = unchecked((int)0x80131538),
        SafeArrayTypeMismatch = unchecked((int)0x80131533),
        Security = unchecked((int)0x8013150A),
        Serialization = unchecked((int)0x8013150C),
        StackOverflow = unchecked((int)0x800703e9),
        UnauthorizedAccess = unchecked((int)0x80070005),
        UnsupportedFormat = unchecked((int)0x80131523),
        CurrentDeviceUsedDuringPlayback = unchecked((int)0x8004313F),
        CurrentDeviceUsedDuringRecording = unchecked((int)0x80043140),
        DeviceOpen = unchecked((int)0x80040DFA),
        Password = unchecked((int)0x80040A11)
    }

    /// <summary>
    /// Menus and their items share one numbering, with each menu followed by its items: File 0 with
    /// 1–6, Edit 7 with 8–12, Dictation 13 with 14–21, Instructions 22 with 23–30, Settings 31 with
    /// 32–39, View 40 with 41–42, and Help 43 with 44.
    /// </summary>
    [Guid("F1EA2112-9C21-42d7-8D30-C61C964976A2")]
    public enum enMenuCommand
    {
        File = 0,
        File_Send = 1,
        File_Convert = 2,
        File_Suspend = 3,
        File_Finish = 4,
        File_Close = 5,
        File_ExpandedMode_In_CompactMode = 6,


        Edit = 7,
        Edit_Mark_Begin = 8,
        Edit_Mark_End = 9,
        Edit_Delete = 10,
        Edit_Unmark = 11,
        Edit_Undo = 12,

        Dictation = 13,
        Dictation_Record = 14,
        Dictation_Play = 15,
        Dictation_Stop = 16,
        Dictation_Home = 17,
        Dictation_Fast_Rewind = 18,
        Dictation_Fast_Forward = 19,
        Dictation_End = 20,
        Dictation_InsOvr = 21,

        Instructions = 22,
        Instructions_Special_Instruction = 23,
        Instructions_Special_Instruction_Record = 24,
        Instructions_Special_Instruction_Play = 25,
        Instructions_Special_Instruction_Delete = 26,
        Instructions_Spoken_Instructions = 27,
        Instructions_Spoken_Instructions_Record = 28,
        Instructions_Spoken_Instructions_Previous = 29,
        Instructions_Spoken_Instructions_Next = 30,

        Settings = 31,
        Settings_Dictation_Properties = 32,
        Settings_Audio_Settings = 33,
        Settings_View_Special_Instruction = 34,
        Settings_View_Spoken_Instructions = 35,
        Settings_View_Edit = 36,
        Settings_Volume = 37,
        Settings_Speed = 38,
        Settings_Tone = 39,

        View = 40,
        View_Compact_View = 41,
        View_Toolbar = 42,

        Help = 43,
        Help_Index = 44,
        /// <summary>
        /// Values 45 to 47 come after Help_Index even though their names place them under Settings
        /// and Instructions. A range test such as 32–39 for Settings items would miss them.
        /// </summary>
        Settings_Audio_Device_Properties = 45,
        Settings_Recording_Volume = 46,
        Instructions_Record_Index_Marker = 47,
    }

    /// <summary>
    /// Starts at 1 with no member for 0, so a default value is not Insert; this is the type of
    /// ISpeechExecDictation.RecordMode.
    /// </summary>
    [Guid("F1EA2115-9C21-42d7-8D30-C61C964976A2")]
    public enum enRecordMode
    {
        Insert = 1,
        Overwrite = 2,
        Append = 3
    }

    /// <summary>
    /// Values 0 to 17 are contiguous. This type passes through RaiseUIControlEvent, the
    /// UIControlEvent event method, UIControlDelegate and the default UI handling get/set pair.
    /// </summary>
    [Guid("F1EA2109-9C21-42d7-8D30-C61C964976A2")]
    public enum enUIControlEvent
    {
        DictPropertyClicked = 0,
        FinishClicked = 1,
        SuspendClicked = 2,
        CloseClicked = 3,
        ConvertClicked = 4,
        EmailClicked = 5,
        EOLClicked = 6,
        ExitClicked = 7,
        CustomButton1Clicked = 8,
        CustomButton2Clicked = 9,
        CustomButton3Clicked = 10,
        CustomButton4Clicked = 11,
        MarkBeginningOfSelectionClicked = 12,
        MarkEndOfSelectionClicked = 13,
        DeleteSelectionClicked = 14,
        UndoDeleteClicked = 15,
        StartNewSequenceClicked = 16,
        /// <summary>The stop button of the player (the worklist handles it itself).</summary>
        StopClicked = 17
    }

    /// <summary>
    /// Used by GetUIElement, SetUIElement and SetUIElementsText; the values run from 0 to 14
    /// without gaps.
    /// </summary>
    [Guid("F1EA2111-9C21-42d7-8D30-C61C964976A2")]
    public enum enUIElement
    {
        StatusBar = 0,
        MainToolbar = 1,
        AudioToolbar = 2,
        AudioVolumeMeter = 3,
        UserLabel = 4,
        PositionInstrControl = 5,
        Finish = 6,
        Suspend = 7,
        Close = 8,
        SpecialInstruction = 9,
        SpokenInstructions = 10,
        DeleteSpecialInstruction = 11,
        Edit = 12,
        /// <summary>The volume and the speed controls.</summary>
        Volume = 13,
        Speed = 14
    }

    /// <summary>
    /// Standard is 0, so an unset enUIMode means the standard layout.
    /// </summary>
    [Guid("F1EA2107-9C21-42d7-8D30-C61C964976A2")]
    public enum enUIMode
    {
        Standard = 0,
        Compact = 1
    }

    /// <summary>
    /// Default is 0, so an unset value selects Default.
    /// </summary>
    [Guid("F1EA2108-9C21-42d7-8D30-C61C964976A2")]
    public enum enTitleBarText
    {
        Default = 0,
        None = 1,
        Custom = 2
    }

    /// <summary>
    /// Used by SetToolbarButton and GetToolbarButton; the values from 0 to 16 are contiguous, with
    /// Custom1 to Custom4 at 8 to 11.
    /// </summary>
    [Guid("F1EA2113-9C21-42d7-8D30-C61C964976A2")]
    public enum enToolbarButton
    {
        Send = 0,
        InsOvr = 1,
        DictationProperties = 2,
        AudioSettings = 3,
        Volume = 4,
        Speed = 5,
        Tone = 6,
        Help = 7,
        Custom1 = 8,
        Custom2 = 9,
        Custom3 = 10,
        Custom4 = 11,
        AudioDeviceProperties = 12,
        RecordingVolume = 13,
        PlaybackDevice = 14,
        RecordIndexMarker = 15,
        SwitchToCompactMode = 16
    }
}

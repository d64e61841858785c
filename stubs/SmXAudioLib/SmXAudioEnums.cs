// Stand-in for the enums of the SpeechMagic audio COM engine (ValdeZa.SpeechMagic.SmXAudioLib).
namespace ValdeZa.SpeechMagic.SmXAudioLib
{
    /// <summary>
    /// Engine state. The short names (Stop, Playback, ...) and the smx* names are the ones the
    /// callers of older and newer engine versions use; each pair stands for one state.
    /// </summary>
    public enum SmXAudioState
    {
        smxsIDLE = 0,
        smxNotInitialized = smxsIDLE,
        NoSoundFile = smxsIDLE,
        smxsSTOP = 1,
        smxStopped = smxsSTOP,
        Stop = smxsSTOP,
        smxsPLAY = 2,
        smxPlaying = smxsPLAY,
        Playback = smxsPLAY,
        smxsRECORD = 3,
        smxRecording = smxsRECORD,
        Record = smxsRECORD,
        smxsRECORDINSERT = 4,
        smxsRECORDSTANDBY = 5,
        smxPaused = smxsRECORDSTANDBY,
        RecordPause = smxsRECORDSTANDBY,
        smxsFASTFORWARD = 6,
        FastForward = smxsFASTFORWARD,
        smxsFASTREWIND = 7,
        FastRewind = smxsFASTREWIND,
        smxsVOICEACTIVATED = 8,
        VORStop = smxsVOICEACTIVATED,
        RecordSpokenInstruction = 9
    }

    /// <summary>
    /// Audio formats of the engine. The stand-in records and plays only the PCM ones.
    /// </summary>
    public enum SmXAudioFormat
    {
        smxfNONE = 0,
        smxfPCM,
        smxfPCM_11kHz,
        smxfDVI_ADPCM,
        smxfZENTEVIK_DVI_ADPCM,
        smxfMS_ADPCM,
        smxfZENTEVIK_GSM610,
        smxfZENTEVIK_RAPI_RTA,
        smxfZENTEVIK_SPM,
        smxfZENTEVIK_SPX,
        smxfZENTEVIK_OMA_STANDARD,
        smxfZENTEVIK_OMA_SPECIAL,
        smxfZENTEVIK_DS2,
        smxfZENTEVIK_ACELP_NET,
        smxfTRUTALK,
        smxfCCITT_G723_24,
        smxfCCITT_G723_24_PLUS,
        smxfCCITT_G723_40,
        smxfCCITT_G723_40_PLUS,
        smxfCCITT_G729
    }

    /// <summary>
    /// HRESULTs the engine fails with; they are the codes of the dictation API's error list.
    /// </summary>
    public enum SmXAudioError
    {
        E_INCORRECT_STATE = unchecked((int)0x80040A02),
        AERR_CANT_START_PLAYBACK = unchecked((int)0x80040A03),
        AERR_CANT_CREATE_NEW_SOUND_FILE = unchecked((int)0x80040A04),
        AERR_CANT_OPEN_SOUND_FILE = unchecked((int)0x80040A05),
        AERR_CANT_SAVE_SOUND_FILE = unchecked((int)0x80040A06),
        AERR_NO_SOUNDCARD = unchecked((int)0x80040A07),
        AERR_OUT_OF_DISKSPACE = unchecked((int)0x80040A08),
        AERR_REALTIME_VIOLATION = unchecked((int)0x80040A09),
        AERR_DISKSPACE_WARNING = unchecked((int)0x80040A0A),
        AERR_FAIL = unchecked((int)0x80040A0C),
        ZENTEVIK_ERR_AUDIOSTATE = unchecked((int)0x80040A0D),
        E_OUTOFMEMORY = unchecked((int)0x80040DE8),
        AERR_FILE_NOT_FOUND = unchecked((int)0x80040DE9),
        E_OUT_OF_RANGE = unchecked((int)0x80040DEA),
        ZENTEVIK_ERR_INVALID_AUDIO_FILE = unchecked((int)0x80040DEB),
        AERR_WAVEOUT_DEVICES_IN_USE = unchecked((int)0x80040DEC),
        AERR_WAVEIN_DEVICES_IN_USE = unchecked((int)0x80040DED),
        AERR_WAVEIN_DEVICES_UNSUITABLE = unchecked((int)0x80040DEE),
        AERR_WAVEOUT_DEVICES_UNSUITABLE = unchecked((int)0x80040DEF),
        AERR_NOTHING_TO_UNDO = unchecked((int)0x80040DF0),
        AERR_FILE_EXISTS = unchecked((int)0x80040DF1),
        AERR_PATH_NOT_FOUND = unchecked((int)0x80040DF2),
        AERR_FILE_READ_ONLY = unchecked((int)0x80040DF3),
        AERR_FILE_IN_USE = unchecked((int)0x80040DF4),
        AERR_UNSUPPORTED_FILE_FORMAT = unchecked((int)0x80040DF5),
        ZENTEVIK_ERR_INVALID_FORMAT = unchecked((int)0x80040DF6),
        AERR_DRIVE_WRITE_PROTECTED = unchecked((int)0x80040DF7),
        AERR_MCI = unchecked((int)0x80040DF8),
        AERR_DRIVER_NOT_INSTALLED = unchecked((int)0x80040DF9),
        AERR_USED_DEVICE = unchecked((int)0x80040DFA),
        E_INTERNAL = unchecked((int)0x800411CE),
        ZENTEVIK_ERR_IO = unchecked((int)0x80043116),
        E_INVALIDARG = unchecked((int)0x80070057)
    }

    /// <summary>
    /// Control devices the engine takes button events from. Same values as the dictation API's
    /// device list (SpeechMike 1, foot control 2).
    /// </summary>
    public enum SmXAudioControlDevice
    {
        SpeechMike = 1,
        smACD_Footcontrol = 2,
        SmXSoundCard = 4,
        SmXMike = 5,
        SmXKeyboard = 6
    }

    /// <summary>
    /// Button events of a control device; the values are those of the dictation API's device events.
    /// </summary>
    public enum SmXAudioControlDeviceEvent
    {
        EolButton = 9,
        CommandButton = 17,
        smACDE_SwitchIC = 63,
        smACDE_SwitchDoubleClick = 64
    }

    /// <summary>
    /// File type NewFile creates.
    /// </summary>
    public enum SmXFileType
    {
        smxUncompressedWave = 0
    }

    /// <summary>
    /// How Record treats the sound after the position.
    /// </summary>
    public enum SmXRecordMode
    {
        smxrmInsert = 1,
        smxrmOverwrite = 2
    }

    /// <summary>
    /// Audio resources whose presence the engine reports; same values as the dictation API's list.
    /// </summary>
    public enum SmXAudioResource
    {
        PSPMCIAudioDriver = 0,
        PSPMCIControlDriver = 1,
        AudioInputDevice = 2,
        AudioOutputDevice = 3
    }

    /// <summary>
    /// Channels the engine plays; same values as the dictation API's channel modes.
    /// </summary>
    public enum SmXChannelConfiguration
    {
        Mono = 1,
        Stereo = 2,
        Left = 3,
        Right = 4
    }
}

/*
 * Names the audio engine's result codes so that an engine error code cast to this enum reads as a
 * member. Most values are failure HRESULTs: the high bit is set and the facility is
 * interface-specific. A few standard Windows codes are included.
 */
namespace SpExec.Recorder.Types.Audio
{
    /// <summary>
    /// Errors of the audio engine, with the engine's HRESULT values (the audio manager casts the
    /// engine's error codes to this enum).
    /// </summary>
    public enum SmAudioErrors
    {
        /// <summary>
        /// S_OK and S_FALSE: both are success codes, so only the members below them mean failure.
        /// </summary>
        OK = 0x0,
        FALSE = 0x1,
        /// <summary>
        /// The unchecked cast is needed because 0x80040A01 is above int.MaxValue; it is stored as
        /// 2147748353 − 4294967296 = −2147218943.
        /// </summary>
        NotInitialized = unchecked((int)0x80040A01),
        IncorrectState = unchecked((int)0x80040A02),
        CouldNotStartPlayback = unchecked((int)0x80040A03),
        CouldNotCreateNewSoundFile = unchecked((int)0x80040A04),
        CouldNotOpenSoundFile = unchecked((int)0x80040A05),
        CouldNotSaveSoundFile = unchecked((int)0x80040A06),
        NoSoundCard = unchecked((int)0x80040A07),
        OutOfDiskspace = unchecked((int)0x80040A08),
        RealtimeViolation = unchecked((int)0x80040A09),
        DiskspaceWarning = unchecked((int)0x80040A0A),
        MMSYSERR_ERROR = unchecked((int)0x80040A0B),
        FailureStop = unchecked((int)0x80040A0C),
        /// <summary>
        /// No member has 0x80040A0D, so that code has no name here.
        /// </summary>
        IncorrectUsage = unchecked((int)0x80040A0E),
        NoMoreData = unchecked((int)0x80040A0F),
        PlaybackSpokenInstructionsNotSupported = unchecked((int)0x80040A10),
        InvalidPassword = unchecked((int)0x80040A11),
        OutOfMemory = unchecked((int)0x80040DE8),
        FileNotFound = unchecked((int)0x80040DE9),
        OutOfRange = unchecked((int)0x80040DEA),
        InvalidFile = unchecked((int)0x80040DEB),
        WaveOutputDevicesInUse = unchecked((int)0x80040DEC),
        WaveInputDevicesInUse = unchecked((int)0x80040DED),
        WaveInputDevicesUnsuitable = unchecked((int)0x80040DEE),
        WaveOutputDevicesUnsuitable = unchecked((int)0x80040DEF),
        NothingToUndo = unchecked((int)0x80040DF0),
        FileExists = unchecked((int)0x80040DF1),
        PathNotFound = unchecked((int)0x80040DF2),
        FileReadOnly = unchecked((int)0x80040DF3),
        /// <summary>
        /// This is an alias with the same value as FileReadOnly, so ToString on that value may
        /// return either name.
        /// </summary>
        ReadOnlyFile = FileReadOnly,
        FileInUse = unchecked((int)0x80040DF4),
        UnsupportedFileFormat = unchecked((int)0x80040DF5),
        UnsupportedWaveFormat = unchecked((int)0x80040DF6),
        DriveWriteProtected = unchecked((int)0x80040DF7),
        DriverNotInstalled = unchecked((int)0x80040DF9),
        UnwritableDestination = unchecked((int)0x80040DFA),
        Internal = unchecked((int)0x800411CE),
        CannotPlayVBRMP3File = unchecked((int)0x8004313D),
        /// <summary>
        /// E_NOTIMPL, E_POINTER, E_FAIL and E_INVALIDARG are the standard Windows HRESULTs, which
        /// the engine can also return.
        /// </summary>
        NOTIMPL = unchecked((int)0x80004001),
        POINTER = unchecked((int)0x80004003),
        FAIL = unchecked((int)0x80004005),
        INVALIDARG = unchecked((int)0x80070057)
    }
}

namespace SpExec.Recorder.Types.Audio
{
    /// <summary>
    /// State of the recorder's audio. Idle, Play, RecordStandby and VStop are the names the audio
    /// manager uses for NoSoundFile, Playback, RecordPause and VORStop.
    /// </summary>
    public enum AudioState
    {
        Undefined = 0,
        Stop = 1,
        Playback = 2,
        Play = Playback,
        FastForward = 3,
        FastRewind = 4,
        Record = 5,
        RecordSpecialInstruction = 6,
        PlaybackSpecialInstruction = 7,
        RecordSpokenInstruction = 8,
        RecordPause = 9,
        RecordStandby = RecordPause,
        NoSoundFile = 10,
        Idle = NoSoundFile,
        NoFileOpen = NoSoundFile,
        VORStop = 11,
        VStop = VORStop,
        StopSpecialInstruction = 12,
        RecordInsert = 13,
        SilenceStop = 14,
        PauseSpecialInstruction = 15,
        VirtualStop = 16,
        VirtualPlay = 17,
        VirtualRecord = 18,
        VirtualVStop = 19,
        // The correction player's modes (057's correction toolbar)
        Presentation = 20,
        Correction = 21,
        Admin = 22
    }
}

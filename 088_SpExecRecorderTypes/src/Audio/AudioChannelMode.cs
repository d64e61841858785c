namespace SpExec.Recorder.Types.Audio
{
    /// <summary>
    /// Channels the recorder records and plays (same values as the dictation API's channel modes).
    /// </summary>
    public enum AudioChannelMode
    {
        Mono = 1,
        Stereo = 2,
        Left = 3,
        Right = 4
    }
}

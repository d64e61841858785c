namespace FendaVik
{
    /// <summary>
    /// Recorder and player states reported through INotifySink.OnState.
    /// </summary>
    public enum State
    {
        Closed,
        Stopped,
        Playing,
        Recording,
        Rewinding,
        Winding,
        VAStopped,
        Pause,
        Sleeping
    }

    /// <summary>
    /// Recording quality reported through INotifySink.OnQuality.
    /// </summary>
    public enum Quality
    {
        OK,
        TooSoft,
        TooLoud,
        TooNoisy
    }

    /// <summary>
    /// Connection state of a named device, reported through INotifySink.OnDeviceStateChanged.
    /// </summary>
    public enum DeviceState
    {
        Connected,
        Disconnected
    }

    /// <summary>
    /// State of an audio device, reported through INotifySink.OnAudioDeviceStateChanged.
    /// </summary>
    public enum AudioDeviceState
    {
        UnknownDeviceState,
        Stop,
        Play,
        Record
    }

    /// <summary>
    /// Level of a log record passed to ILogger.Log.
    /// </summary>
    public enum LogLevel
    {
        None,
        Error,
        Warning,
        Info,
        Trace
    }
}

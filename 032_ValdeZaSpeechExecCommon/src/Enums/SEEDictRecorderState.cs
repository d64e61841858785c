namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// represents the state of the see dictation recorder(launch exe)
  /// </summary>
  public enum SEEDictRecorderState
  {
    /// <summary>
    /// recorder exe is currently not available..weird..
    /// </summary>
    RecorderNotAvailable,
    /// <summary>
    /// this mode indicated the recorder is avail for use..
    /// </summary>
    RecorderAvailable,
    /// <summary>
    /// indicates that the recorder user interface is current open..
    /// </summary>
    RecorderOpen
  }
}

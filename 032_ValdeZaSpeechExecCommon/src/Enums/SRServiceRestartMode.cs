namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// The system will restart the speech recognition service as defined
  /// </summary>
  public enum SRServiceRestartMode
  {
    /// <summary>
    /// Never restart the service
    /// </summary>
    Never,
    /// <summary>
    /// Restart the service every x minutes
    /// the user defines a value of x in minutes
    /// between 1 and 60
    /// </summary>
    AfterXMinutes
  }
}

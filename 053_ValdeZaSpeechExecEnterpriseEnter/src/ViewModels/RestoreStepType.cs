namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
  /// <summary>
  /// Possible restore process result type.
  /// </summary>
  public enum RestoreStepType
  {
    /// <summary>
    /// Fail message.
    /// </summary>
    Fail = 0,

    /// <summary>
    /// Success message.
    /// </summary>
    Success = 1
  }
}

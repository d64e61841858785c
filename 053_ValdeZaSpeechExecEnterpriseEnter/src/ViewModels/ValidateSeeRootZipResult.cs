namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
  /// <summary>
  /// Result of root zip validation checks.
  /// </summary>
  public enum ValidateSEERootZipResult
  {
    /// <summary>
    /// Root zip contents and TSM group match validation passed.
    /// </summary>
    Valid = 0,

    /// <summary>
    /// Root zip contents and TSM group match validation failed but was performed with user group name override flag.
    /// </summary>
    NotValidButUserOverride = 1,

    /// <summary>
    /// Root zip contents and TSM group match validation failed and reverted.
    /// </summary>
    NotValidAndRevert = 2
  }
}

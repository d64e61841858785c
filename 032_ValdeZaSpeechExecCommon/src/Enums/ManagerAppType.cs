namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// simple enum for manager app type
  /// </summary>
  public enum ManagerAppType
  {
    /// <summary>
    /// the type is not set.
    /// </summary>
    NONE,
    /// <summary>
    /// the app is enterprise manager
    /// </summary>
    ENTERPRISE_MANAGER,
    /// <summary>
    /// the app is workflow manager
    /// </summary>
    WORKFLOW_MANAGER,
    /// <summary>
    /// the app is license manager
    /// </summary>
    LICENSE_MANAGER
  }
}

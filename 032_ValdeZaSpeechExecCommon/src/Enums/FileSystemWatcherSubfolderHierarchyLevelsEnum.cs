namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// The values act as depth levels: 0 means the top level only, 1 also includes direct children,
  /// and 10000 works as a practical "unlimited" depth.
  /// </summary>
  public enum FileSystemWatcherSubfolderHierarchyLevelsEnum
  {
    /// <summary>
    /// normal mode, current one in spex - only top level;
    /// </summary>
    OnlyTopLevel = 0,
    /// <summary>
    /// default value, actually that was the target
    /// </summary>
    TopLevelAndFirstLevelChildren = 1,
    /// <summary>
    /// the old way...
    /// </summary>
    TopLevelWithAllSubfolders = 10000
  }
}

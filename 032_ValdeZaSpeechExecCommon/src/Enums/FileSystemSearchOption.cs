namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// interface way for file system search;
  /// used in TFSTask 115657: Class A Performance issue in SpeechExec 4.1.0 for FileSystem.FindFiles;
  /// </summary>
  public enum FileSystemSearchOption
  {
    /// <summary>
    /// default current search mode;
    /// </summary>
    TopDirectoryOnly,
    /// <summary>
    /// "old way" for each search;
    /// </summary>
    AllDirectories,
    /// <summary>
    /// given for better subfolder search in methods like 
    /// FindSubFolders method in FileSystem class;
    /// </summary>
    AllDirectoriesWithFiles
  }
}

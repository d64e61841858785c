namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// interface way for choosing methods for checking file exists
  /// used in 
  /// TFSTask 115418: Class A Performance Issue - GetAttributes is quite slow 
  /// for improved option;
  /// </summary>
  public enum FileExistsCheckMethod
  {
    /// <summary>
    /// default, current one
    /// </summary>
    FileExists,
    /// <summary>
    /// the younger, faster, better (in this case) one
    /// </summary>
    GetAttributes
  }
}

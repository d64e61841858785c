namespace ValdeZa.SpeechExec.Worklist.Helpers
{
  /// <summary>
  /// Represents the method that will handle the file operation events raised by the 
  /// file operation methods of the FileOperationHelper class.
  /// </summary>
  public delegate void FileOperationEventHandler(string fileName, int progressPercentage);
}

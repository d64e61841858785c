#region NameSpaces


#endregion NameSpaces

namespace ValdeZa.SpeechExec.Worklist {
  /// <summary>
  /// Identifies the L10N help files that are used by the worklist to
  /// display help content to the user.
  /// </summary>
  internal enum HelpFileType {
    /// <summary>
    /// The order gives the implicit values 0, 1 and 2, so inserting a member shifts every later
    /// value.
    /// </summary>
    WorklistDictate,
    WorklistTranscribe,
    SystemManagementCenter,
  }
}

namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// Simple Yes/No Enum..Not of much use except where necessary..
  /// </summary>
  public enum YesNoEnum
  {
    /// <summary>
    /// NO is 0 and YES is 1, so a cast from a bool-like int maps directly to these members.
    /// </summary>
    NO,
    YES
  }
}

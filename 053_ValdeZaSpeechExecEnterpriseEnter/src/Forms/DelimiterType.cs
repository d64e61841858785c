namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  /// <summary>
  /// Type of possible csv delimiters to select from.
  /// </summary>
  internal enum DelimiterType
  {
    /// <summary>
    /// Semicolon is selected.
    /// </summary>
    Semicolon = 0,

    /// <summary>
    /// Comma is selected.
    /// </summary>
    Comma = 1
  }
}

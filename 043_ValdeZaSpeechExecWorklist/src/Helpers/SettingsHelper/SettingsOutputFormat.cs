namespace ValdeZa.SpeechExec.Worklist.Helpers.SettingsHelper
{
  /// <summary>
  /// Enumerates the available formats supported by the SettingsHelper.
  /// </summary>
  public enum SettingsOutputFormat
  {
    /// <summary>
    /// Xml is the default value 0.
    /// </summary>
    Xml,
    Csv,
    Html
  }
}

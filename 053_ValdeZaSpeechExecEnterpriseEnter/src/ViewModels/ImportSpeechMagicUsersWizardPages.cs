namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
  /// <summary>
  /// Specifies possible Import Users From Speech Magic Groups wizard's pages.
  /// </summary>
  public enum ImportSpeechMagicUsersWizardPages
  {
    /// <summary>
    /// The welcome page.
    /// </summary>
    Welcome = 0,

    /// <summary>
    /// The select users page.
    /// </summary>
    SelectUsers = 1,

    /// <summary>
    /// The result page.
    /// </summary>
    Result = 2
  }
}

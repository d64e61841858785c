namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
  /// <summary>
  /// Sysadmin mode in which Enterprise Manager is executed.
  /// </summary>
  internal enum EMSysAdminStartupMode
  {
    /// <summary>
    /// Initial startup, normal execution.
    /// </summary>
    InitialStartup = 0,

    /// <summary>
    /// User has confirmed AD groups names match validation and AD group override is switched off -
    /// executed again.
    /// </summary>
    GroupNameOverrideConfirmationAlreadyAccepted = 1,
  }
}

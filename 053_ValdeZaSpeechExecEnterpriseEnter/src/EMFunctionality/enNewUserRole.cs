namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
  /// <summary>
  /// enumeration denoting the user Role
  /// </summary>
  internal enum enNewUserRole
  {
    /// <summary>
    /// value set if not a valid role
    /// </summary>
    NONE = -1,

    /// <summary>
    /// user is going to be a author
    /// </summary>
    AUTH,

    /// <summary>
    /// user is going to be a transcriptionist
    /// </summary>
    TRAN,

    /// <summary>
    /// user is going to be both author and transcriptionist
    /// </summary>
    BOTH
  }
}

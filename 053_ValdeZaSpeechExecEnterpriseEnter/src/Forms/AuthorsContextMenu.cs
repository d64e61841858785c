namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  /// <summary>
  /// Constants for Authors Right Click Menu Items
  /// </summary>
  internal enum AuthorsContextMenu
  {
    /// <summary>
    /// Creates New Group
    /// </summary>
    NewGroup = 0,

    /// <summary>
    /// Creates Author User
    /// </summary>
    CreateNewUsers,

    /// <summary>
    /// Creates User From AD
    /// </summary>
    CreateUsersFromAD
  }
}

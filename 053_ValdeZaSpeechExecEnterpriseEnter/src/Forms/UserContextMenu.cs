namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  /// <summary>
  /// User Right Click menu handlers
  /// </summary>
  internal enum UserContextMenu
  {
    /// <summary>
    /// Create User
    /// </summary>
    CreateNewUsers = 0,

    /// <summary>
    /// create user from AD
    /// </summary>
    CreateUsersFromAD,

    /// <summary>
    /// copy selected User
    /// </summary>
    CopyUser,

    /// <summary>
    /// Move Users from one group to other
    /// </summary>
    MoveUsers,

    /// <summary>
    /// delete selected users
    /// </summary>
    DeleteUsers,

    /// <summary>
    /// Edit the Selected User details
    /// </summary>
    EditUser,

    /// <summary>
    /// copy user names to clipboard
    /// </summary>
    CopyUserNames,

    /// <summary>
    /// copy user displayedNames to Clipboard
    /// </summary>
    CopyUserDisplayedNames
  }
}

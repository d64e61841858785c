namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  /// <summary>
  /// right click menu handlers for the Group
  /// </summary>
  internal enum GroupContextMenu
  {
    /// <summary>
    /// Creates new group
    /// </summary>
    NewGroup = 0,

    /// <summary>
    /// Edits Group Defaults
    /// </summary>
    EditGroupDefaults,

    /// <summary>
    /// Edits User Relations
    /// </summary>
    EditUserRelations,

    /// <summary>
    /// Edits Custom Dictionary Properties
    /// </summary>
    EditCustomDictProps,

    /// <summary>
    ///Copies Group
    /// </summary>
    CopyGroup,

    /// <summary>
    /// Renames Group
    /// </summary>
    RenameGroup,

    /// <summary>
    /// Deletes Group
    /// </summary>
    DeleteGroup
  }
}

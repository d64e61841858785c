namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  /// <summary>
  /// Link/Unlink Context Menu Commands for groups selection
  /// </summary>
  internal enum TransGroupsContextMenu
  {
    /// <summary>
    /// select all items from list in the Link popup
    /// </summary>
    SelectAll = 0,

    /// <summary>
    /// deselect all items from list in the Link popup
    /// </summary>
    DeselectAll
  }
}

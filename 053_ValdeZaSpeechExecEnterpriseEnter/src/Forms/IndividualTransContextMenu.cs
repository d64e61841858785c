namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  /// <summary>
  /// Link/Unlink Context Menu Commands for Transcriptionist selection
  /// </summary>
  internal enum IndividualTransContextMenu
  {
    /// <summary>
    /// select all items from list in the Link popup
    /// </summary>
    SelectAll = 0,

    /// <summary>
    /// deselect all items from list in the Link popup
    /// </summary>
    DeselectAll,

    /// <summary>
    /// Selection from the link popup goes to Selected groupbox
    /// </summary>
    Link,

    /// <summary>
    /// Deselection from the link popup goes to Un-Selected groupbox
    /// </summary>
    Unlink
  }
}

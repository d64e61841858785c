namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// Enumerates all device buttons
  /// </summary>
  public enum DeviceButton
  {
    /// <summary>
    /// first functional button
    /// </summary>
    FunctionButton1 = 1,
    /// <summary>
    /// second functional button
    /// </summary>
    FunctionButton2 = 2,
    /// <summary>
    /// third functional button
    /// </summary>
    FunctionButton3 = 3,
    /// <summary>
    /// 4th functional button
    /// </summary>
    FunctionButton4 = 4,
    /// <summary>
    /// end of line
    /// </summary>
    Eol = 5,
    /// <summary>
    /// insert/overwrite
    /// </summary>
    InsOvr = 6,
    /// <summary>
    /// instruction
    /// </summary>
    Instruction = 7,
    /// <summary>
    /// menu
    /// </summary>
    Menu = 8,
    /// <summary>
    /// fast forward
    /// </summary>
    FastForward = 9,
    /// <summary>
    /// fast rewind
    /// </summary>
    FastRewind = 10,
    /// <summary>
    /// stop, record and the barcode scan trigger
    /// </summary>
    Stop = 11,
    Record = 12,
    Scan = 13
  }
}

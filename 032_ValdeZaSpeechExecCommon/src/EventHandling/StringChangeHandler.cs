namespace ValdeZa.SpeechExec.Common.EventHandling
{
  /// <summary>
  /// A delegate to handle string change events..Mostly used bt the DataGrid
  /// </summary>
  public delegate void StringChangeHandler(string newValue);
}

namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
  /// <summary>
  ///   Last known value type of rows that show none.
  /// </summary>
  internal sealed class EmptyLastKnownValue
  {
  }
}

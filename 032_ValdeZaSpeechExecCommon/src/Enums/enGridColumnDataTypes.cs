namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// Made public for sep 2 2005 release...As we no longer support localisation of these column names..
  /// this enum is made public and accessible so applications outside this module can use it  as necessary..
  /// Not in line with the philosophy of IDataTables==>this cannot allow to be translated since its an enum used in code...
  /// Value of BOOLEAN spruced up from 0 as that value is used as bOverWrite..
  /// </summary>
  public enum enGridColumnDataTypes
  {
    /// <summary>
    /// Members are stored as their integer values, so existing numbers must not change even though
    /// they are out of order.
    /// </summary>
    BOOLEAN = 0,
    ENUM = 4,
    INTEGER = 7,
    FLOAT = 6,
    /// <summary>
    /// DATE has no explicit value and takes DATETIME + 1, which is 2. Changing DATETIME therefore
    /// moves DATE as well.
    /// </summary>
    DATETIME = 1,
    DATE,
    STRING = 9,
    MULTIENUM = 8,
    /// <summary>
    /// A column whose type is not set yet (GridColumn).
    /// </summary>
    UNKNOWN = -1,
    /// <summary>
    /// A duration column (the filter designer offers it the comparison operators).
    /// </summary>
    TIMESPAN = 10,
    /// <summary>
    /// A column with a value editor of its own (the Workflow Manager's criteria editor).
    /// </summary>
    CUSTOM = 11
  }
}

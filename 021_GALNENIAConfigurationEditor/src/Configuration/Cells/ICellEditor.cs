namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  using System;
  using System.ComponentModel;

  /// <summary>
  ///   Editor of one setting value in a row of the grid.
  /// </summary>
  internal interface ICellEditor<DATATYPE> : INotifyPropertyChanged
  {
    /// <summary>Resource prefix of the configuration, e.g. "OS" or "PDR".</summary>
    string PrefixText { get; }

    string PropertyName { get; }

    DATATYPE Value { get; set; }

    /// <summary>The value as loaded.</summary>
    DATATYPE OriginalValue { get; set; }

    DATATYPE DefaultValue { get; set; }

    void ResetToDefault();

    /// <summary>Returns null or "OK" for a valid value, else the validation result (the Editor_Error_ resource id).</summary>
    string Validate();

    /// <summary>Raised with a validation result (and details) that was found later than Validate returned.</summary>
    event Action<string, string> ValidationChanged;

    /// <summary>Why the current value is sensitive, or null.</summary>
    string WarningText { get; }

    string GetDisplayText(DATATYPE value);
  }

  /// <summary>
  ///   A list editor whose items may be set by the group configuration.
  /// </summary>
  internal interface IListItemsLockable<DATATYPE>
  {
    /// <summary>Selects the items of the value that the group does not set.</summary>
    void SelectNonLockedItems(DATATYPE value);

    /// <summary>Marks the items of the group's value as set by the group.</summary>
    void LockItems(DATATYPE groupValue);
  }
}

namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  ///   Editor of a number chosen from a list.
  /// </summary>
  internal class IntWithListCellEditor : CellEditorWithDropdownBase<int>
  {
    public IntWithListCellEditor(string prefixText, string propertyName, IEnumerable<int> items, Func<int, string> getDisplayTextFunc = null)
      : base(prefixText, propertyName, items, getDisplayTextFunc ?? (value => value.ToString()))
    {
    }
  }

  /// <summary>
  ///   Editor of an unsigned number (e.g. a list index) chosen from a list.
  /// </summary>
  internal class UIntWithListCellEditor : CellEditorWithDropdownBase<uint>
  {
    public UIntWithListCellEditor(string prefixText, string propertyName, IEnumerable<uint> items, Func<uint, string> getDisplayTextFunc = null)
      : base(prefixText, propertyName, items, getDisplayTextFunc ?? (value => value.ToString()))
    {
    }
  }

  /// <summary>
  ///   Editor of an optional number (e.g. the id of a stored file) chosen from a list; null means none.
  /// </summary>
  internal class NullableIntWithListCellEditor : CellEditorWithDropdownBase<int?>
  {
    public NullableIntWithListCellEditor(string prefixText, string propertyName, IEnumerable<int> items, Func<int, string> getDisplayTextFunc = null)
      : base(prefixText, propertyName, new int?[] { null }.Concat(items.Select(i => (int?)i)),
             value => value == null ? string.Empty : (getDisplayTextFunc != null ? getDisplayTextFunc(value.Value) : value.Value.ToString()))
    {
    }
  }
}

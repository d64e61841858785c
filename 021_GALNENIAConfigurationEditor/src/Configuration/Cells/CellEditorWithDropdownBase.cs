namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  ///   Editor that offers a fixed list of values. Without a display text function, a value is shown by the
  ///   resource "Settings_[prefix]_[property]_[value]".
  /// </summary>
  internal abstract class CellEditorWithDropdownBase<DATATYPE> : CellEditorBase<DATATYPE>
  {
    private readonly Func<DATATYPE, string> _GetDisplayTextFunc;

    protected CellEditorWithDropdownBase(string prefixText, string propertyName, IEnumerable<DATATYPE> items, Func<DATATYPE, string> getDisplayTextFunc)
      : base(prefixText, propertyName)
    {
      Items = items.ToList();
      _GetDisplayTextFunc = getDisplayTextFunc;
    }

    /// <summary>The values to choose from.</summary>
    public IList<DATATYPE> Items { get; private set; }

    public override string GetDisplayText(DATATYPE value)
    {
      if (_GetDisplayTextFunc != null)
        return _GetDisplayTextFunc(value);
      if (value == null)
        return string.Empty;
      return Res.GetString("Settings", PrefixText, PropertyName, value.ToString());
    }
  }
}

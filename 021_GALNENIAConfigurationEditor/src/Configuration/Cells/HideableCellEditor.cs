/*
 * Wraps another cell editor and forwards its values, validation and events unchanged. While
 * ReplacementText is set, it only changes the display text and reports itself as hidden.
 */
namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  using System;
  using System.ComponentModel;

  /// <summary>
  ///   Shows another editor, or a replacement text in its place while ReplacementText is set. The value stays
  ///   the inner editor's.
  /// </summary>
  internal class HideableCellEditor<DATATYPE> : ICellEditor<DATATYPE>
  {
    private string _ReplacementText;

    public HideableCellEditor(ICellEditor<DATATYPE> innerEditor)
    {
      InnerEditor = innerEditor;
      // Change events of the inner editor are re-raised with the wrapper as sender, so bindings on
      // the wrapper see them.
      InnerEditor.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(this, e);
    }

    public ICellEditor<DATATYPE> InnerEditor { get; private set; }

    /// <summary>Text shown instead of the editor; null shows the editor.</summary>
    public string ReplacementText
    {
      get { return _ReplacementText; }
      set
      {
        _ReplacementText = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ReplacementText)));
        // IsHidden is derived from the replacement text, so both notifications are raised on every
        // set, even when the value stays the same.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHidden)));
      }
    }

    public bool IsHidden
    {
      // An empty string also counts as hidden; only null shows the editor.
      get { return _ReplacementText != null; }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public string PrefixText => InnerEditor.PrefixText;
    public string PropertyName => InnerEditor.PropertyName;
    public DATATYPE Value { get => InnerEditor.Value; set => InnerEditor.Value = value; }
    public DATATYPE OriginalValue { get => InnerEditor.OriginalValue; set => InnerEditor.OriginalValue = value; }
    public DATATYPE DefaultValue { get => InnerEditor.DefaultValue; set => InnerEditor.DefaultValue = value; }
    public void ResetToDefault() => InnerEditor.ResetToDefault();
    public string Validate() => InnerEditor.Validate();
    /// <summary>
    /// Handlers are attached directly to the inner editor, so they receive its sender.
    /// </summary>
    public event Action<string, string> ValidationChanged { add => InnerEditor.ValidationChanged += value; remove => InnerEditor.ValidationChanged -= value; }
    public string WarningText => InnerEditor.WarningText;
    /// <summary>
    /// The replacement text is shown for every value while set.
    /// </summary>
    public string GetDisplayText(DATATYPE value) => _ReplacementText ?? InnerEditor.GetDisplayText(value);
  }
}

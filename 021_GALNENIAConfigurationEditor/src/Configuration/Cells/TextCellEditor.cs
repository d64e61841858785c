namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  using System.Collections.Generic;

  /// <summary>
  ///   Editor of a text of limited length.
  /// </summary>
  internal class TextCellEditor : CellEditorBase<string>
  {
    /// <summary>Validation results that the error texts may be replaced for.</summary>
    public const string TextLenghtIsOutOfRange = nameof(TextLenghtIsOutOfRange);
    public const string PINFormatIsInvalid = nameof(PINFormatIsInvalid);

    private readonly Dictionary<string, string> _ErrorReplacements;

    public TextCellEditor(string prefixText, string propertyName, int length, string disabledWhenConfigName = null)
      : base(prefixText, propertyName)
    {
      MaxLength = length;
      DisabledWhenConfigName = disabledWhenConfigName;
    }

    public TextCellEditor(string prefixText, string propertyName, uint length, string disabledWhenConfigName)
      : this(prefixText, propertyName, (int)length, disabledWhenConfigName)
    {
    }

    /// <param name="errorReplacements">validation result to the error id shown instead</param>
    public TextCellEditor(string prefixText, string propertyName, int length, Dictionary<string, string> errorReplacements)
      : this(prefixText, propertyName, length)
    {
      _ErrorReplacements = errorReplacements;
    }

    /// <summary>The most characters the text box takes.</summary>
    public int MaxLength { get; private set; }

    /// <summary>Name of the setting whose value disables this editor.</summary>
    public string DisabledWhenConfigName { get; private set; }

    /// <summary>Shown in the empty editor.</summary>
    public string HintText { get; set; }

    public override string Validate()
    {
      string result = base.Validate();
      string replacement;
      if (result != null && _ErrorReplacements != null && _ErrorReplacements.TryGetValue(result, out replacement))
        return replacement;
      return result;
    }
  }
}

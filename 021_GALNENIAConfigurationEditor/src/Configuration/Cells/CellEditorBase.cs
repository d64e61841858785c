/*
 * Keeps a cell's setting value and reports its changes: assigning Value raises a DisplayText
 * change and then ValueChanged, but only when SetValue returns true. Validate passes
 * SDKPropertyName and Value to the validator given through SetValidator. SDKPropertyName starts as
 * the property name until WithSDKPropertyName replaces it. Both setters return the editor, so they
 * can be chained after construction.
 */
namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  using System;
  using GALNENIA.Common.UI;

  /// <summary>
  ///   Common part of the cell editors: value, original and default value, and validation by a validator that
  ///   gets the SDK property name and the value.
  /// </summary>
  internal abstract class CellEditorBase<DATATYPE> : NotifyPropertyChangedObjectBase, ICellEditor<DATATYPE>
  {
    private DATATYPE _storageof_Value;
    private Func<string, DATATYPE, string> _Validator;

    protected CellEditorBase(string prefixText, string propertyName)
    {
      PrefixText = prefixText;
      PropertyName = propertyName;
      SDKPropertyName = propertyName;
    }

    public string PrefixText { get; private set; }

    public string PropertyName { get; private set; }

    /// <summary>The name the validator knows the setting by, e.g. "Authors" for "Author3".</summary>
    public string SDKPropertyName { get; private set; }

    /// <summary>Raised after Value changed.</summary>
    public event Action<DATATYPE> ValueChanged;

    public DATATYPE Value
    {
      get { return _storageof_Value; }
      set
      {
        // DisplayText is derived from Value, so its binding is refreshed here. An assignment that
        // SetValue rejects raises neither event.
        if (SetValue(ref _storageof_Value, value, nameof(Value)))
        {
          RaisePropertyChangedEvent(nameof(DisplayText));
          ValueChanged?.Invoke(value);
        }
      }
    }

    public string DisplayText
    {
      get { return GetDisplayText(Value); }
    }

    public DATATYPE OriginalValue { get; set; }

    public DATATYPE DefaultValue { get; set; }

    public void ResetToDefault()
    {
      // Goes through the Value setter, so a reset raises the same events as an edit.
      Value = DefaultValue;
    }

    public virtual string Validate()
    {
      // With no validator set, the result is null, which counts as valid.
      return _Validator?.Invoke(SDKPropertyName, Value);
    }

    public event Action<string, string> ValidationChanged;

    protected void RaiseValidationChanged(string validationResult, string errorDetails)
    {
      ValidationChanged?.Invoke(validationResult, errorDetails);
    }

    public virtual string WarningText
    {
      get { return null; }
    }

    public virtual string GetDisplayText(DATATYPE value)
    {
      // A null value shows as an empty string.
      return value?.ToString() ?? string.Empty;
    }

    public CellEditorBase<DATATYPE> SetValidator(Func<string, DATATYPE, string> validator)
    {
      _Validator = validator;
      return this;
    }

    public CellEditorBase<DATATYPE> WithSDKPropertyName(string sdkPropertyName)
    {
      SDKPropertyName = sdkPropertyName;
      return this;
    }
  }
}


namespace ValdeZa.SpeechExec.UICommon.Controls.DomainCombo
{
  /// <summary>
  /// This item class has a text part for the displayed text and a value part for the actual contents of the combo.
  /// </summary>
  public abstract class DomainComboItemBase
  {
    public string Text { get; protected set; }

    public virtual object Value { get; protected set; }

    public DomainComboItemBase(string sText)
    {
      Trace.LogEnter("DomainComboItemBase", "DomainComboItemBase", "{0}", sText);

      Text = sText;
    }

    #region Functions to implement

    /// <summary>
    /// True when the given value is greater than or equal to this item's value.
    /// </summary>
    public abstract bool IsBiggerOrEqualThanMyValue(object oValue);

    /// <summary>
    /// True when the given value is less than or equal to this item's value; DomainCombo uses it to
    /// pick the first item at or above a value.
    /// </summary>
    public abstract bool IsSmallerOrEqualThanMyValue(object oValue);

    #endregion
    

    public override string ToString()
    {
      return Text;
    }
  }
}

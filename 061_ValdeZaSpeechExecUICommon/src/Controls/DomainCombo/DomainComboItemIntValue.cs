
namespace ValdeZa.SpeechExec.UICommon.Controls.DomainCombo
{
  /// <summary>
  /// This class just offers a simple ovveride for int values
  /// </summary>
  public class DomainComboItemIntValue : DomainComboItemBase
  {
    protected int m_iIntValue = 0;
        
    
    /// <summary>
    /// Constructor for DomainComboItemIntValue
    /// </summary>
    /// <param name="iValue">The int value to put as the interal value</param>
    /// <param name="sText">The text to display as the text value</param>
    public DomainComboItemIntValue(int iValue, string sText):base(sText)
    {
      Trace.LogEnter("DomainComboItemIntValue", "DomainComboItemIntValue", "{0}, {1}", iValue, sText);
      IntValue = iValue;
    }

    public override bool IsBiggerOrEqualThanMyValue(object oValue)
    {
      Trace.LogEnter("DomainComboItemIntValue", "IsBiggerOrEqualThanMyValue"); 
      // The cast throws InvalidCastException unless the value is a boxed int, so a long or a
      // string fails here.
      return (int)oValue >= IntValue;
    }

    public override bool IsSmallerOrEqualThanMyValue(object oValue)
    {
      Trace.LogEnter("DomainComboItemIntValue", "IsSmallerOrEqualThanMyValue");
      // With items 10, 20, 30, a value of 15 makes this false for 10 and true for 20, so 20 is
      // selected.
      return (int)oValue <= IntValue;
    }
    
    public int IntValue
    {
      get
      {
        return m_iIntValue;
      }
      protected set
      {
        m_iIntValue = value;
        // Also stores the value through the base class so both copies stay equal; the Value getter
        // below always returns IntValue.
        Value = value;
      }
    }

    public override object Value 
    { 
      get 
      {
        return IntValue;
      } 
      protected set
      {
        base.Value = value;
      }
    }
  }
}

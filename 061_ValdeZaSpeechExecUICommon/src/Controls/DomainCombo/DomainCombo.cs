using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.DomainCombo
{
  /// <summary>
  /// The DomainCombo class will implement a simple combobox with the behaviour of 'DiscreetValue'. The value will be 
  /// seen as an item in the domain. The first item whose value is bigger than or equal to the given value will be selected.
  /// </summary>
  public class DomainCombo : System.Windows.Forms.ComboBox
  {
    /// <summary>
    /// Keeps the last value set even when nothing could be selected, so the getter returns it
    /// rather than the selected item.
    /// </summary>
    private object m_oDiscreetValue = null;

    public object DiscreetValue
    {
      get { return m_oDiscreetValue; }
      set { setDiscreetValue(value); }
    }

    protected virtual void setDiscreetValue(object value)
    {
      Trace.LogEnter("DomainCombo", "setDiscreetValue");
      
      m_oDiscreetValue = value;

      // A null value or an empty list leaves the current selection unchanged.
      if (value == null)
        return;

      if (Items.Count == 0)
        return;

      // try first item
      DomainComboItemBase first = Items[0] as DomainComboItemBase;
      // A value at or below the first item's value selects the first item without scanning.
      if (first != null && first.IsSmallerOrEqualThanMyValue(value))
      {
        this.SelectedItem = first;
        return;
      }

      // try last
      DomainComboItemBase last = Items[Items.Count - 1] as DomainComboItemBase;
      // A value at or above the last item's value selects the last item, so values past the top
      // clamp to it.
      if (last != null && last.IsBiggerOrEqualThanMyValue(value))
      {
        this.SelectedItem = last;
        return;
      }

      // we have to iterate.
      foreach (object oTemp in Items)
      {
        DomainComboItemBase temp = oTemp as DomainComboItemBase;
        if (temp != null && temp.IsSmallerOrEqualThanMyValue(value))
        {
          this.SelectedItem = temp;
          return;
        }
      }
    }

    public override int SelectedIndex
    {
      get
      {
        return base.SelectedIndex;
      }
      set
      {
        base.SelectedIndex = value;
      }
    }
    #region Constructors
    
    public DomainCombo()
    {
    }

    #endregion

  }
}

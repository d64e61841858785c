using System.ComponentModel;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
  /// <summary>
  /// The ComboBoxNonDropping class is a specialized ComboBox. It has a 
  /// new OnBeforeDropDown event that lets the user control whether or not the
  /// control should drop down its list of items. The event is fired when an 
  /// action occurs that would cause the control to drop down its list. In
  /// the Windows Forms ComboBox this is a button click in the drop down button,
  /// an ALT+DOWN ARROW or ALT+UP ARROW from the text box or a click to the text box.
  /// </summary>
  public class ComboBoxNonDropping : ComboBox
  {
    #region " Constants "

    /// <summary>
    /// User-defined message to tell the object to drop down.
    /// </summary>
    protected const int USER_DROPDOWN_MESSAGE = 1025;

    /// <summary>
    /// Left mouse button down message
    /// </summary>
    protected const int WM_LBUTTONDOWN        = 0x0201;

    /// <summary>
    /// Left mouse button double-click message.
    /// </summary>
    protected const int WM_LBUTTONDBLCLK      = 0x0203;

    /// <summary>
    /// Key up message.
    /// </summary>
    protected const int WM_KEYUP              = 0x0101;

    /// <summary>
    /// System key down message.
    /// </summary>
    protected const int WM_SYSKEYDOWN         = 0x0104;

    #endregion

    #region " Events "

    /// <summary>
    /// This event is fired before the drop down portion of the combo box is 
    /// shown.
    /// </summary>
    public event CancelEventHandler BeforeDropDown;

    /// <summary>
    /// Overrides functionality to call the OnBeforeDropDown method when a
    /// gesture that would result in the list dropping down is made. The 
    /// OnBeforeDropDown method can stop the gesture from dropping down the list.
    /// </summary>
    /// <param name="m">Window message to test.</param>
    protected override void WndProc( ref Message m )
    {
      Trace.LogEnter("ComboBoxNonDropping", "WndProc");

      int msgId = m.Msg;
      bool keyUp = false;
      // WM_LBUTTONDOWN may open the list after asking BeforeDropDown; double-click is always
      // swallowed.
      bool leftClick = ( msgId == WM_LBUTTONDOWN ) || ( msgId == WM_LBUTTONDBLCLK );
      if ( leftClick )
        keyUp = msgId == WM_LBUTTONDOWN;

      // Detect special cases that could lead to drop down.
      if ( !leftClick )
      {
        int key = unchecked( (int) m.WParam.ToInt64() );
        int lKey = unchecked( (int) m.LParam.ToInt64() );
        if ( msgId == WM_KEYUP )
        {
          // Enter is handled on key-up, with the same BeforeDropDown check as a click.
          if ( key == (int) System.Windows.Forms.Keys.Enter )
            leftClick = keyUp = true;
        }
        else if ( msgId == WM_SYSKEYDOWN )
        {
          // ALT + DOWN & ALT+ UP cases.
          if ( ( ( ( key == (int) System.Windows.Forms.Keys.Down ) &&
                   ( ( lKey == 0x21500001 ) || ( lKey == 0x20500001 ) )
                   )
                  || 
                  ( ( key == (int) System.Windows.Forms.Keys.Up ) 
                    && ( (lKey == 0x21480001 ) || ( lKey == 0x20480001  ) )
                  )
               ) )
          leftClick = keyUp = true;
        }
      }
      if ( leftClick )
      {
        if ( keyUp )
        {
          // Cancel starts as true, so without a handler that clears it the message is swallowed
          // and the list stays closed.
          CancelEventArgs e = new CancelEventArgs(true);
          OnBeforeDropDown( e );
          if ( e.Cancel )
            return ;
        }
        else
          return;
      }
      base.WndProc(ref m);
    }

    /// <summary>
    /// Raises the BeforeDropDown event.
    /// </summary>
    /// <param name="e">CancelEventArgs that contains event data.</param>
    protected virtual void OnBeforeDropDown( CancelEventArgs e )
    {
      Trace.LogEnter("ComboBoxNonDropping", "OnBeforeDropDown");
      if (BeforeDropDown != null)
        BeforeDropDown(this, e);
    }
    #endregion
  }
}

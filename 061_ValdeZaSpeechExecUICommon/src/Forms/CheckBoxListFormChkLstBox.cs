using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Forms {

public class CheckBoxListFormChkLstBox : CheckedListBox {

  public CheckBoxListFormChkLstBox() { Trace.LogEnter("CheckBoxListFormChkLstBox", "CheckBoxListFormChkLstBox"); }

  protected override void WndProc(ref System.Windows.Forms.Message m) {
    string str = m.ToString();

    if (!CheckOnClick) {

      if (m.Msg == 0x201 /*WM_LBUTTONDOWN*/) {
        Trace.LogDebug("CheckBoxListFormChkLstBox.WndProc({0})", m.Msg);      

        // To solve problem with clicking anywhere in ListBox cell
        // to check check box (not only clicking on one position, where is standard CheckBox
        Point point = PointToClient(Control.MousePosition);
        int index = IndexFromPoint(point);
        // A selected row is skipped, leaving the toggle to the base control.
        if (index != System.Windows.Forms.ListBox.NoMatches &&
          !GetSelected(index)) {
          // Only a click left of the check-box width toggles the mark; clicks further right just
          // select the row.
          if (point.X < SystemInformation.MenuCheckSize.Width) {
            SetItemChecked(index, !GetItemChecked(index));
          }
        }
        Console.WriteLine(str);
      }
    }
    // Always passed on, so selection and default handling still run after the manual toggle.
    base.WndProc(ref m);
  }
}
}

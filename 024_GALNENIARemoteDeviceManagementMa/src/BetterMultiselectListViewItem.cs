using System.Windows.Controls;
using System.Windows.Input;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  /// <summary>
  /// Moves selection from mouse-down to mouse-up so Ctrl and Shift multi-select in a ListView is
  /// not reset on press, and avoids capturing the mouse.
  /// </summary>
  public class BetterMultiselectListViewItem : ListViewItem
  {
    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
      // Do nothing because we don't want the list view item to capture the mouse.
    }

    protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
    {
      // base.OnMouseLeftButtonDown will select the item that is underneath
      // the mouse regardless which modifier key is pressed. (i.e. Control is 
      // being pressed).  By replacing OnMouseLeftButtonDown with OnMouseLeftButtonUp
      // we can avoid this issue.

      /* This method is what causes the built-in multi-select ListView issue */
      base.OnMouseLeftButtonDown(e);
    }
  }
}

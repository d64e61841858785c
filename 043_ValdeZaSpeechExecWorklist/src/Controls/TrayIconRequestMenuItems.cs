/*
 * Handler signature taking the menu item array by reference, so a handler may replace the whole
 * array.
 */
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Worklist.Controls
{
  internal delegate void TrayIconRequestMenuItems(ref MenuItem[] items);
}

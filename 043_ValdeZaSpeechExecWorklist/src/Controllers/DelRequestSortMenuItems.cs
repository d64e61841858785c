/*
 * Callback shape for sort menu item requests: one RequestSortMenuItemsEventArgs in, nothing
 * returned.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  internal delegate void DelRequestSortMenuItems(RequestSortMenuItemsEventArgs e);
}

/*
 * Handler signature taking one RequestColumnMenuItemsEventArgs; with a void return, any answer
 * goes through that object.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  internal delegate void DelRequestColumnMenuItems(RequestColumnMenuItemsEventArgs e);
}

/*
 * Callback shape carrying a RequestStateButtonCheckedStateEventArgs; the void return leaves any
 * answer to that object.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    internal delegate void DelRequestStateButtonCheckedState(RequestStateButtonCheckedStateEventArgs e);
}

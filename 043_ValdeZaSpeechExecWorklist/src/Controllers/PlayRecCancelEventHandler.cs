/*
 * Signature for play or record cancel notifications, receiving PlayRecCancelEventArgs and
 * returning void.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  internal delegate void PlayRecCancelEventHandler(PlayRecCancelEventArgs e);
}

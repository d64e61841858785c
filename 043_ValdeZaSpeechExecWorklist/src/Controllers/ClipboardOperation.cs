/*
 * Separates cut from copy, with Other covering any remaining clipboard action.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  internal enum ClipboardOperation
  {
    Cut = 0,
    Copy = 1,
    Other = 2,
  }
}

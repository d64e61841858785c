/*
 * Notification signature carrying the FunctionalityID that was added; it returns void.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
  internal delegate void DelFunctionalityAdded(FunctionalityID funcID);
}

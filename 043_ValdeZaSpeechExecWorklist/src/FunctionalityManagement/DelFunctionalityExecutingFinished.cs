/*
 * Notification signature carrying the FunctionalityID whose execution finished; it returns void.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
  internal delegate void DelFunctionalityExecutingFinished(FunctionalityID funcID);
}

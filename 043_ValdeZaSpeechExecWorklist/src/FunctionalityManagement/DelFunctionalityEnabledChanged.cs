/*
 * Notification signature passing a FunctionalityID and its new enabled state as a bool.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
  internal delegate void DelFunctionalityEnabledChanged(FunctionalityID funcID, bool bNewEnabledState);
}

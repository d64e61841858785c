/*
 * Notification signature passing a FunctionalityID together with its new locked state.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    internal delegate void DelFunctionalityLockedChanged(FunctionalityID funcID, bool bNewLockedState);
}

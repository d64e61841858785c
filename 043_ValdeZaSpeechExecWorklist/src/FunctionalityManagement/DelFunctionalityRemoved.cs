/*
 * Notification signature carrying the FunctionalityID that was removed; it returns void.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    internal delegate void DelFunctionalityRemoved(FunctionalityID funcID);
}

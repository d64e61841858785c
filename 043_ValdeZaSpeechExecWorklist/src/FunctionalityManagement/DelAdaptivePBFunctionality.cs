/*
 * Callback taking the FunctionalityID of an adaptive playback functionality; it returns nothing.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    internal delegate void DelAdaptivePBFunctionality(FunctionalityID funcID);
}

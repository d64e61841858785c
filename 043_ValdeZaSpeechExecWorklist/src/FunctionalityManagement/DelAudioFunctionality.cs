/*
 * Callback receiving the FunctionalityID of an audio functionality, with no return value.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    internal delegate void DelAudioFunctionality(FunctionalityID funcID);
}

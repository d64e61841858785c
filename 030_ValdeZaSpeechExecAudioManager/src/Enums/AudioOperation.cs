/*
 * Tags a failing call as playback or recording so its error text can differ.
 */
namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    internal enum AudioOperation
    {
        Playback = 1,
        Record = 2
    }
}

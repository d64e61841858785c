/*
 * Two audio modes; Playback is 1, so Record is 2.
 */
namespace ValdeZa.SpeechExec.Dictation.Enums
{
    internal enum AudioFunctionality
    {
        Playback = 1,
        Record
    }
}

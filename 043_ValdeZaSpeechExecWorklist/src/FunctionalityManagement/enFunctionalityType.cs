/*
 * Functionality kinds; Standard is 0, and the rest count up to RecordingVolume at 5.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    internal enum enFunctionalityType
    {
        Standard = 0,
        AdaptivePlayback,
        Volume,
        Speed,
        Tone,
        RecordingVolume
    }
}

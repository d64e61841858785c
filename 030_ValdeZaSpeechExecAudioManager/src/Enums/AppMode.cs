/*
 * Names the two modes the application can run in: player or recorder.
 */
namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    public enum AppMode
    {
        Player,
        Recorder
    }
}

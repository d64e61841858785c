/*
 * Exposes one read-only flag telling whether code runs under Terminal Services.
 */
namespace ValdeZa.SpeechExec.AudioManager.Interfaces
{
    public interface ISmAudioFunctionality
    {
        bool IsRunningInTerminalServices { get; }
    }
}

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    /// <summary>
    /// Audio resources whose presence the audio manager reports (same values as the dictation API's
    /// audio resources and the audio engine's).
    /// </summary>
    public enum AudioResource
    {
        PSPMCIAudioDriver = 0,
        PSPMCIControlDriver = 1,
        AudioInputDevice = 2,
        AudioOutputDevice = 3
    }
}

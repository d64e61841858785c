namespace SpExec.Recorder.Types.Audio
{
    /// <summary>
    /// Device that raised a control event or whose handling is set. SpeechMike and FootControl have
    /// the values of the dictation API's devices, the others those of the audio engine's devices.
    /// </summary>
    public enum AudioControlDeviceType
    {
        SpeechMike = 1,
        FootControl = 2,
        SoundCard = 4,
        Mike = 5,
        Keyboard = 6
    }
}

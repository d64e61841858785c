namespace SpExec.Recorder.Types.Audio
{
    /// <summary>
    /// What the audio manager asks of the application that hosts the recorder.
    /// </summary>
    public interface IAudioFeatures
    {
        /// <summary>Applies the application's audio settings to the audio control.</summary>
        void InitAudioControl();

        string DecryptString(string password);

        bool IsSequencedRecording { get; }

        bool IsCancelVisible { get; }
    }
}

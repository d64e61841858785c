namespace SpExec.Recorder.UI.Wpf.Windows
{
    /// <summary>Help topics of the recorder window (the dictation help's dictate and transcribe topics).</summary>
    public static class HelpIds
    {
        public const int Recorder = 3;
        public const int Player = 4;
    }
}

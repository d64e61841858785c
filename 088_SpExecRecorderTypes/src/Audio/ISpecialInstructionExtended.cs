namespace SpExec.Recorder.Types.Audio
{
    /// <summary>
    /// The special instruction (a second sound file recorded with a dictation) as the audio manager
    /// drives it.
    /// </summary>
    public interface ISpecialInstructionExtended
    {
        string FileName { get; set; }
        bool FileModified { get; }
        int FileLength { get; }
        int FilePosition { get; set; }
        AudioState State { get; }

        void New(string fileName);
        void Open(string fileName);
        void Save();
        void Close();
        void Delete();
        void Record();
        void Play();
        void PlayFromTo(int From, int To);
        void Stop();
    }
}

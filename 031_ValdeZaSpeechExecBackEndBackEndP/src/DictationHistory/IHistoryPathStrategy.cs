namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy.DictationHistory
{
    /// <summary>
    /// Interface for a strategy provides the path where the history files for a specific dictation are located.
    /// </summary>
    public interface IHistoryPathStrategy
    {
        /// <summary>
        /// Provides the path where the history files for a dictation are found.
        /// </summary>
        /// <returns>Fully qualified path or empty string if not found.</returns>
        string  HistoryFilesPath { get; }
    }
}

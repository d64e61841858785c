namespace ValdeZa.SpeechExec.Dictation.Preloader
{
    /// <summary>
    ///     Preloader Results
    /// </summary>
    public class PreloadResults : IPreloadResults
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public PreloadResults() : base() { }
    }
}

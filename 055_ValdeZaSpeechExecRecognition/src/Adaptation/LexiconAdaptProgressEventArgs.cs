namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    /// <summary>
    /// This class provides data for the PercentProgress event which is used during Lexicon Adaptation.
    /// </summary>
    public class LexiconAdaptProgressEventArgs : LexiconAdaptEventArgs
    {
        #region Instance Data

        /// <summary>
        /// Not range-checked; the value is stored exactly as the caller passes it.
        /// </summary>
        private int _percentage;

        #endregion //Instance Data


        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="documentFilePath"> The path to the dictation DCT file. </param>
        /// <param name="percentage"> The completed percentage of adaptation process. </param>
        public LexiconAdaptProgressEventArgs(string documentFilePath, int percentage)
            : base(documentFilePath)
        {
            // The base constructor has already stored the document path, so only the percentage is
            // added here.
            Trace.LogEnter("LexiconAdaptProgressEventArgs", "LexiconAdaptProgressEventArgs");

            _percentage = percentage;
        }

        #endregion //Construction


        #region Public Properties

        /// <summary>
        /// Gets the completed percentage of adaptation process.
        /// </summary>
        public int Percentage
        {
            get { return _percentage; }
        }

        #endregion //Public Properties
    }
}

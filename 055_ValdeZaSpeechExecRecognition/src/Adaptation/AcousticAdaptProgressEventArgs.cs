namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    /// <summary>
    /// This class provides data for the PercentProgress event which is used during Acoustic Adaptation.
    /// </summary>
    public class AcousticAdaptProgressEventArgs : AcousticAdaptEventArgs
    {
        #region Instance Data

        /// <summary>
        /// Not range-checked here; the value is passed through as given by the caller.
        /// </summary>
        private int _percentage;

        #endregion //Instance Data


        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="documentFilePath"> The path to the dictation DCT file. </param>
        /// <param name="soundFilePath"> The path to the sound WAV file. </param>
        /// <param name="percentage"> The completed percentage of adaptation process. </param> 

        public AcousticAdaptProgressEventArgs(string documentFilePath, string soundFilePath, int percentage)
            : base (documentFilePath, soundFilePath)
        {
            // The base constructor has already stored both paths before this line runs, so only
            // the percentage remains to be set.
            Trace.LogEnter("AcousticAdaptProgressEventArgs", "AcousticAdaptProgressEventArgs");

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

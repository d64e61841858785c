namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    /// <summary>
    /// This class provides data for ReadingWAV events and MessageDrivenDictationInfoEvents.
    /// Both are used during Acoustic Adaptation.
    /// </summary>
    public class AcousticAdaptEventArgs : AdaptationEventArgs
    {
        #region Instance Data

        /// <summary>
        /// Set once in the constructor; there is no setter, so the sound path stays fixed for the
        /// life of the event data.
        /// </summary>
        private string _soundFilePath;

        #endregion //Instance Data


        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="documentFilePath"> The path to the dictation DCT file. </param>
        /// <param name="soundFilePath"> The path to the sound WAV file. </param>

        public AcousticAdaptEventArgs(string documentFilePath, string soundFilePath)
        {
            // Only traces entry; the document path is stored through the base class property
            // because the base constructor takes no arguments.
            Trace.LogEnter("AcousticAdaptEventArgs", "AcousticAdaptEventArgs");            

            this.DocumentFilePath = documentFilePath;
            _soundFilePath = soundFilePath;
        }

        #endregion //Construction


        #region Public Properties

        /// <summary>
        /// Gets the path of the sound WAV file associated with the document DCT.
        /// </summary>
        public string SoundFilePath
        {
            get { return _soundFilePath; }
        }

        #endregion //Public Properties
    }
}

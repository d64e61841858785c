namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    /// <summary>
    /// This class provides data for events raised during Lexicon Adaptation.
    /// </summary>
    public class LexiconAdaptEventArgs : AdaptationEventArgs
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="documentFilePath"> The path to the dictation DCT file. </param>
        public LexiconAdaptEventArgs(string documentFilePath)
        {
            // The path is set through the inherited property because the base constructor takes no
            // arguments.
            Trace.LogEnter("LexiconAdaptEventArgs", "LexiconAdaptEventArgs");

            this.DocumentFilePath = documentFilePath;
        }

        #endregion //Construction
    }
}

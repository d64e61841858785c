using System;

namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    /// <summary>
    /// This class is the base class for all Adaptation-related "event argument" classes.
    /// </summary>
    public abstract class AdaptationEventArgs : EventArgs
    {
        #region Instance Data

        /// <summary>
        /// Stays null until a derived constructor assigns it, because the protected base
        /// constructor takes no path.
        /// </summary>
        private string _documentFilePath;

        #endregion //Instance Data


        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        protected AdaptationEventArgs()
        {
        }

        #endregion // Construction


        #region Public Properties

        /// <summary>
        /// Gets or sets the path of the DCT file associated with the adaptation.
        /// </summary>
        public string DocumentFilePath
        {
            get { return _documentFilePath; }
            // Public setter, so a handler can change the document path after the event data is
            // built.
            set { _documentFilePath = value; }
        }

        #endregion //Public Properties
    }
}

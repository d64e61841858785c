using System;

namespace ValdeZa.SpeechExec.UICommon.Exceptions.SR
{
    /// <summary>
    /// Exception thrown when a speech kit short keyword with that unique identifier has already been added to the vocabulary
    /// to indicate that the speeckkit vocabulary handler has the short keyword already.
    /// </summary>
    public class SpeechKitShortKeywordAlreadyExistsException : Exception
    {
        /// <summary>
        /// Constructs a new exception from base exception
        /// </summary>
        public SpeechKitShortKeywordAlreadyExistsException() : base()
        {
        }
    }
}

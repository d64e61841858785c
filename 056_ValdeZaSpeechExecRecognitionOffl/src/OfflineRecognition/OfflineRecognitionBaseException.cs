/*
 * Abstract exception base for offline recognition failures that hands a plain message, a localized
 * message and an optional inner exception on to RecognitionBaseException.
 */
using System;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public abstract class OfflineRecognitionBaseException : RecognitionBaseException
    {
        /// <summary>
        /// Both constructors are internal, so only types in this assembly can derive from this
        /// class.
        /// </summary>
        internal OfflineRecognitionBaseException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }

        internal OfflineRecognitionBaseException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }
}

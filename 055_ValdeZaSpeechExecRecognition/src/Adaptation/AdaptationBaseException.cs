/*
 * Abstract root of the adaptation exceptions that adds no state and forwards the plain message,
 * localized message and any inner exception to RecognitionBaseException.
 */
using System;


namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    /// <summary>
    /// Base class for all Adaptation/Voiceport specific exceptions.
    /// </summary>
    public abstract class AdaptationBaseException : RecognitionBaseException
    {
        /// <summary>
        /// Internal constructors let only types in this assembly derive from this class, though
        /// code anywhere can catch it.
        /// </summary>
        internal AdaptationBaseException(string message, string localizedMessage, System.Exception innerException) 
            : base(message, localizedMessage, innerException)
        {
        }

        internal AdaptationBaseException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }
    }
}

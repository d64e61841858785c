/*
 * Sealed exception in the adaptation hierarchy that passes a plain message and a localized
 * message, and optionally an inner exception, straight to AdaptationBaseException.
 */
using System;


namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    public sealed class AdaptationAddWordsException : AdaptationBaseException
    {
        public AdaptationAddWordsException(string message, string localizedMessage, System.Exception innerException) 
            : base(message, localizedMessage, innerException)
        {
        }

        public AdaptationAddWordsException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }
    }
}

/*
 * Sealed adaptation exception that passes a plain message and a localized message, with or without
 * an inner exception, to AdaptationBaseException.
 */
using System;


namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    public sealed class AdaptationCopyException : AdaptationBaseException
    {
        public AdaptationCopyException(string message, string localizedMessage, System.Exception innerException) 
            : base(message, localizedMessage, innerException)
        {
        }

        public AdaptationCopyException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }
    }
}

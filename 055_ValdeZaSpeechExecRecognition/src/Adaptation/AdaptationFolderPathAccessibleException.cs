/*
 * Sealed adaptation exception that adds nothing of its own and passes a plain message, a localized
 * message and an optional inner exception to AdaptationBaseException.
 */
using System;


namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    public sealed class AdaptationFolderPathAccessibleException : AdaptationBaseException
    {
        public AdaptationFolderPathAccessibleException(string message, string localizedMessage, System.Exception innerException) 
            : base(message, localizedMessage, innerException)
        {
        }

        public AdaptationFolderPathAccessibleException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }
    }
}

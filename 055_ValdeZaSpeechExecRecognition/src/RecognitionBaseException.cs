using System;
using System.Runtime.Serialization;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Recognition
{
    /// <summary>
    /// Base class of the speech recognition exceptions: a message for the log and a localized one for the user.
    /// </summary>
    [Serializable]
    public abstract class RecognitionBaseException : SpeechExecLocalizedException
    {
        protected RecognitionBaseException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }

        protected RecognitionBaseException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }

        protected RecognitionBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

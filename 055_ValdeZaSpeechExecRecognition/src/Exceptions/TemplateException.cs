/*
 * Carries a log message, a user-facing localized message and the underlying cause, and can be
 * rebuilt by serialization through the protected constructor.
 */
using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Recognition.Exceptions
{
    /// <summary>A document template could not be read into a recognition document.</summary>
    [Serializable]
    public class TemplateException : RecognitionBaseException
    {
        /// <summary>
        /// The only public constructor, so a cause must always be given.
        /// </summary>
        public TemplateException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }

        /// <summary>
        /// Deserialization calls this to rebuild the exception; derived types can chain to it.
        /// </summary>
        protected TemplateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

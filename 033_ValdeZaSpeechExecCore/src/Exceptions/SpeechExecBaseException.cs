/*
 * Abstract, serializable root for the component's exceptions. Every constructor is protected, so
 * instances come only from subclasses, which pass the message and cause on to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Core.Exceptions
{
    /// <summary>
    /// Base exception for all SpeechExec exceptions
    /// </summary>
    [Serializable]
    public abstract class SpeechExecBaseException : Exception
    {
        protected SpeechExecBaseException()
        {
        }

        protected SpeechExecBaseException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the caught exception as InnerException, so its stack trace survives the wrap.
        /// </summary>
        protected SpeechExecBaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used to deserialize the exception
        /// </summary>
        protected SpeechExecBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

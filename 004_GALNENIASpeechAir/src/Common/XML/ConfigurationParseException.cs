using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.Common.XML
{
    /// <summary>
    /// Represents failed configuration parsing. 
    /// </summary>
    [Serializable]
    public class ConfigurationParseException : Exception
    {
        /// <summary>Initializes a new instance of the ConfigurationParseException class. </summary>
        public ConfigurationParseException()
        { }

        /// <summary>Initializes a new instance of the ConfigurationParseException class with a specified error message.</summary>
        /// <param name="message">The message that describes the error.</param>
        public ConfigurationParseException(string message)
            : base(message)
        {}

        /// <summary>
        /// Initializes a new instance of the ConfigurationParseException class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception. 
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public ConfigurationParseException(string message, Exception inner)
            : base(message, inner)
        {}

        /// <summary>
        /// Initializes a new instance of the ConfigurationParseException class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected ConfigurationParseException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}

using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.Common.XML
{
    /// <summary>
    /// Represents invalid setting error. 
    /// </summary>
    [Serializable]
    public class InvalidSettingException : Exception
    {
        /// <summary>Initializes a new instance of the InvalidSettingException class. </summary>
        public InvalidSettingException()
        { }

        /// <summary>Initializes a new instance of the InvalidSettingException class with a specified error message.</summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidSettingException(string message)
            : base(message)
        {}

        /// <summary>
        /// Initializes a new instance of the InvalidSettingException class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception. 
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public InvalidSettingException(string message, Exception inner)
            : base(message, inner)
        {}

        /// <summary>
        /// Initializes a new instance of the InvalidSettingException class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected InvalidSettingException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Create new InvalidSettingException from id. Used when the format of the setting value is invalid.
        /// </summary>
        /// <param name="settingId">Setting Id.</param>
        /// <param name="innerException">Exception object.</param>
        /// <returns>New instance of InvalidSettingException type with initialized error message.</returns>
        public static InvalidSettingException CreateFromSettingId(string settingId, Exception innerException)
        {
            // Message format is "Setting parsing failed. Setting ID: <id>.", with the parse error
            // kept as the inner exception; a null id leaves the ID empty.
            return new InvalidSettingException("Setting parsing failed. Setting ID: " + settingId + ".", innerException);
        }
    }
}

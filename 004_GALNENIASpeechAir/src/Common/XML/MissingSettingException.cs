using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.Common.XML
{
    /// <summary>
    /// Represents empty setting error. 
    /// </summary>
    [Serializable]
    public class MissingSettingException : Exception
    {
        /// <summary>Initializes a new instance of the MissingSettingException class. </summary>
        public MissingSettingException()
        { }

        /// <summary>Initializes a new instance of the MissingSettingException class with a specified error message.</summary>
        /// <param name="message">The message that describes the error.</param>
        public MissingSettingException(string message)
            : base(message)
        {}

        /// <summary>
        /// Initializes a new instance of the MissingSettingException class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception. 
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public MissingSettingException(string message, Exception inner)
            : base(message, inner)
        {}

        /// <summary>
        /// Initializes a new instance of the MissingSettingException class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected MissingSettingException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Create new MissingSettingException from name or id. Used when required settings are not found.
        /// </summary>
        /// <param name="isId">Value indicating whether provided setting name is correct name or id.</param>
        /// <param name="settingNameOrId">Setting Name or Id.</param>
        /// <returns>New instance of MissingSettingException type with initialized error message.</returns>
        public static MissingSettingException CreateFromSettingId(bool isId, string settingNameOrId)
        {
            // isId only picks the label word, "id" or "name"; the value is inserted as given, with
            // no inner exception.
            return new MissingSettingException("Configuration parsing failed. Required setting is not found. Setting " + ((isId) ? @"id" : "name") + ": " + settingNameOrId + ".");
        }
    }
}

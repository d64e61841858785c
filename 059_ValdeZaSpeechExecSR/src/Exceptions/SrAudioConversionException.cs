using System;

namespace ValdeZa.SpeechExec.SR.Exceptions
{
    /// <summary>
    /// Sr exception indicates that Audio conversion error has occured.
    /// </summary>
    [Serializable()]
    public sealed class SrAudioConversionException : SrException
    {
        /// <summary>
        /// Initializes a new instance of the SrAudioConversionException class with its message and
        /// localized message strings.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="localizedMessages">Localized value of the message string.</param>
        public SrAudioConversionException(string message, string localizedMessages)
            : base(message, localizedMessages)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SrAudioConversionException class with its message and
        /// localized message strings.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="localizedMessages">Localized value of the message string.</param>
        /// <param name="innerException">The actual exception that caused SrAudioConversionException to be thrown.</param>
        public SrAudioConversionException(string message, string localizedMessages, Exception innerException)
            : base(message, localizedMessages, innerException)
        {
        }
    }
}

using System;

namespace ValdeZa.SpeechExec.SR.Exceptions
{
    /// <summary>
    /// Sr exception indicates that platform is not supported.
    /// </summary>
    [Serializable()]
    public sealed class PlatformNotSupportedException : SrException
    {
        /// <summary>
        /// Initializes a new instance of the PlatformNotSupportedException class with its message
        /// localized message strings.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="localizedMessages">Localized value of the message string.</param>
        public PlatformNotSupportedException(string message, string localizedMessages)
            : base(message, localizedMessages)
        {
        }
    }
}

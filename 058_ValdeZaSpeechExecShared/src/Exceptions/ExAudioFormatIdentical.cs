namespace ValdeZa.SpeechExec.Shared.Exceptions {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Audio format identical exception.
    /// </summary>
    /// <example>
    /// Exception that is thrown when conversion to be performed has the formats for source and dest file identical, hence no conversion possibility
    /// </example>
    [ComVisible(false)]
    public class ExAudioFormatIdentical : ExecBaseException {
        /// <summary>
        /// Initializes a new instance of the ExAudioFormatIdentical class.
        /// </summary>
        public ExAudioFormatIdentical() : base("AudioFormatIdenticalException") {
            // Every constructor calls Init so the error code is set no matter which overload is
            // used.
            Init();
        }

        /// <summary>
        /// Initializes a new instance with the given message.
        /// </summary>
        /// <param name="message">the error reason</param>
        public ExAudioFormatIdentical(string message) : base(message) {
            Init();
        }

        /// <summary>
        /// Create from a message and another exception, initializes the instance
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public ExAudioFormatIdentical(string message, Exception innerException) : base(message, innerException) {
            Init();
        }

        /// <summary>
        /// Shared function that initializes the object, since constructors are inherently unshared.
        /// </summary>
        private void Init() {
            // Gives this exception its own HRESULT, so callers, including COM clients, can
            // recognize the identical-format case by code rather than by message.
            base.SetErrorCode(_HResults.E_AUDIO_FORMAT_IDENTICAL_FOR_SOURCE_AND_DESTINATION);
        }

    }

}

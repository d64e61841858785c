using System;

namespace ValdeZa.SpeechExec.Shared.Exceptions {
    /// <summary>
    /// Exception thrown in situations if a required registry value does not exist.
    /// </summary>
    public class ExRegValueMissing : ExecBaseException {
        /// <summary>
        /// Default exception message, used in case no message is given.
        /// </summary>
        private const string const_sDefaultMessage = "Registry value is missed.";

        /// <summary>
        /// Generates a new instance of ExRegValueMissing with the default exception message.
        /// </summary>
        public ExRegValueMissing() : base( const_sDefaultMessage ) {
        }

        /// <summary>
        /// Generates a new instance of ExRegValueMissing.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public ExRegValueMissing(string message) : base( message ) {
        }

        /// <summary>
        /// Generates a new instance of ExRegValueMissing.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="inner">Inner exception.</param>
        public ExRegValueMissing(string message, Exception inner) : base( message, inner ) {
        }
    }
}

using System;

namespace ValdeZa.SpeechExec.Shared.Exceptions {
    /// <summary>
    /// Exception thrown in situations if a required registry key does not exist.
    /// </summary>
    public class ExRegKeyMissing : ExecBaseException {
        /// <summary>
        /// Default text used only by the parameterless constructor. The other constructors pass the
        /// caller's message through unchanged, so a null or empty message is never replaced by this
        /// text.
        /// </summary>
        private const string const_sDefaultMessage = "Registry key is missed.";

        /// <summary>
        /// Generates a new instance of ExRegKeyMissing with the default exception message.
        /// </summary>
        public ExRegKeyMissing() : base( const_sDefaultMessage ) {
        }

        /// <summary>
        /// Generates a new instance of ExRegKeyMissing.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public ExRegKeyMissing(string message) : base( message ) {
        }

        /// <summary>
        /// Generates a new instance of ExRegKeyMissing.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="inner">Inner exception.</param>
        public ExRegKeyMissing(string message, Exception inner) : base( message, inner ) {
        }
    }
}

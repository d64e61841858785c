using System;

namespace ValdeZa.SpeechExec.Shared.Exceptions {
    /// <summary>
    /// Exception thrown in registry update failure situations.
    /// </summary>
    public class ExRegUpdate : ExecBaseException {
        /// <summary>
        /// Generates a new instance of ExRegUpdate.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public ExRegUpdate(string message) : base( message ) {
        }

        /// <summary>
        /// Generates a new instance of ExRegUpdate.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="inner">Inner exception.</param>
        public ExRegUpdate(string message, Exception inner) : base( message, inner ) {
        }
    }
}

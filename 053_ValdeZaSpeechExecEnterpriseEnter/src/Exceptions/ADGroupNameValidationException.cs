/*
 * Exception that carries an ADGroupNameValidationError value, set once by its internal constructor
 * and read through Error.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions
{
    internal class ADGroupNameValidationException : Exception
    {
        public ADGroupNameValidationError Error { get; private set; }

        internal ADGroupNameValidationException(ADGroupNameValidationError error)
        {
            this.Error = error;
        }
    }
}

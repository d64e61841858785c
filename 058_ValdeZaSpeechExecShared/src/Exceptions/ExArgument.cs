/*
 * Argument exception whose Init sets HResult to COR_E_ARGUMENT, replacing the E_FAIL written by
 * ExecBaseException's constructor.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// This exception corresponds to the standard System.ArgumentException. 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExArgument : ExecBaseException
    {
        /// <summary>
        /// This constructor chains through both of the others, so Init runs three times here and
        /// writes the same code each time.
        /// </summary>
        public ExArgument() : this("InvalidArgumentException") { Init(); }

        public ExArgument(string message) : this(message, null) { Init(); }

        public ExArgument(string message, Exception ex) : base(message, ex) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.COR_E_ARGUMENT);
        }
    }
}

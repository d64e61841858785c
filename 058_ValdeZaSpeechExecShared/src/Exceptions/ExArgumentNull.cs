/*
 * Null-argument exception. Init, called in each constructor after the base one, replaces the
 * base's E_FAIL HResult with E_POINTER.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExArgumentNull.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExArgumentNull : ExecBaseException
    {
        public ExArgumentNull() : base("ArgumentNullException") { Init(); }
        public ExArgumentNull(string message) : base(message) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.E_POINTER);
        }
    }
}

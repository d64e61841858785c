/*
 * General internal-error exception. Its Init sets E_FAIL, the same HResult that
 * ExecBaseException's constructor has already written, so the reported code equals the base
 * default.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExInternalError.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExInternalError : ExecBaseException
    {
        public ExInternalError() : base("ExInternalError") { Init(); }
        public ExInternalError(string message) : base(message) { Init(); }
        public ExInternalError(string message, Exception innerException) : base(message, innerException) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.E_FAIL);
        }
    }
}

/*
 * License exception. Every constructor calls Init after ExecBaseException's constructor, so
 * HResult is SPX_E_INVALIDLICENSE rather than the base E_FAIL, and the inner-exception overload
 * keeps the underlying cause.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    // SPX_E_INVALIDLICENSE -- invalid license
    /// <summary>
    /// Summary description for ExInvalidLicense.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExInvalidLicense : ExecBaseException
    {
        public ExInvalidLicense() : base("ExInvalidLicense") { Init(); }
        public ExInvalidLicense(string message) : base(message) { Init(); }
        public ExInvalidLicense(string message, Exception innerException) : base(message, innerException) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_INVALIDLICENSE);
        }
    }
}

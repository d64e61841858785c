/*
 * Out-of-range exception. Each constructor calls Init after ExecBaseException has set E_FAIL, so
 * its HResult becomes COR_E_ARGUMENTOUTOFRANGE.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExArgumentOutOfRange.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExArgumentOutOfRange : ExecBaseException
    {
        public ExArgumentOutOfRange() : base("ArgumentOutOfRangeException") { Init(); }
        public ExArgumentOutOfRange(string message) : base(message) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.COR_E_ARGUMENTOUTOFRANGE);
        }
    }
}

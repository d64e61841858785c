/*
 * Index-out-of-range exception whose two constructors call Init, replacing the base E_FAIL HResult
 * with COR_E_INDEXOUTOFRANGE.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExIndexOutOfRange.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExIndexOutOfRange : ExecBaseException
    {
        public ExIndexOutOfRange() : base("IndexOutOfRangeException") { Init(); }
        public ExIndexOutOfRange(string message) : base(message) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.COR_E_INDEXOUTOFRANGE);
        }
    }
}

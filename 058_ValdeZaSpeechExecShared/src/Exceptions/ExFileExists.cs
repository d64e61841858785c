/*
 * Exception for a file that already exists. Each of its three constructors calls Init after the
 * base constructor, so HResult becomes SPX_E_FILEXISTS rather than E_FAIL.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExFileExists.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExFileExists : ExecBaseException
    {
        public ExFileExists() : base("FileExistsException") { Init(); }
        public ExFileExists(string message) : base(message) { Init(); }
        public ExFileExists(string message, Exception ex) : base(message, ex) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_FILEXISTS);
        }
    }
}

/*
 * Read-only-file exception. Each constructor runs Init after ExecBaseException has set E_FAIL, so
 * the HResult it reports is SPX_E_FILEREADONLY.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExFileReadOnly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExFileReadOnly : ExecBaseException
    {
        public ExFileReadOnly() : base("FileReadOnlyException") { Init(); }
        public ExFileReadOnly(string message) : base(message) { Init(); }
        public ExFileReadOnly(string message, System.Exception ex) : base(message, ex) { Init(); }
        
        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_FILEREADONLY);
        }
    }
}

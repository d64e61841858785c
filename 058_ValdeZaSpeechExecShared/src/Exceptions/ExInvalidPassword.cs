/*
 * Password exception whose constructors all run Init after the base constructor, replacing E_FAIL
 * with SPX_E_INVALIDPASSWORD as HResult. The third constructor also keeps an inner exception as
 * the cause.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    // SPX_E_INVALIDPASSWORD -- invalid password
    /// <summary>
    /// Summary description for ExInvalidPassword.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExInvalidPassword : ExecBaseException
    {
        public ExInvalidPassword() : base("ExInvalidPassword") { Init(); }
        public ExInvalidPassword(string message) : base(message) { Init(); }
        public ExInvalidPassword(string message, System.Exception innerException) 
                               : base(message, innerException) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_INVALIDPASSWORD);
        }
    }
}

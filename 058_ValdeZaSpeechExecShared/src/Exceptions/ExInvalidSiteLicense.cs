/*
 * Site-license exception. Init, called by each constructor after ExecBaseException has written
 * E_FAIL, sets HResult to SPX_E_INVALIDSITELICENSE, and the two-argument constructor keeps an
 * inner exception as the cause.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    //SPX_E_INVALIDSITELICENSE -- invalid server license
    /// <summary>
    /// Summary description for ExInvalidSiteLicense.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExInvalidSiteLicense : ExecBaseException
    {
        public ExInvalidSiteLicense() : base("ExInvalidSiteLicense") { Init(); }
        public ExInvalidSiteLicense(string message) : base(message) { Init(); }
        public ExInvalidSiteLicense(string message, System.Exception innerException) 
                                 : base(message, innerException) { Init(); }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_INVALIDSITELICENSE);
        }
    }
}

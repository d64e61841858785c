namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    // SPX_E_CANTCONNECTSITELICENSESERVER -- invalid license
    /// <summary>
    /// Summary description for ExCantConnectSiteLicenseServer.
    /// 
    /// This exception occurs if the Dictate or Transcribe 
    /// application looks for the enterprise license file 
    /// for the Zentevik Speech Processing server and 
    /// finds it but the server cannot be connected to 
    /// because it is down
    /// or the licensemanager is not running on it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExCantConnectSiteLicenseServer : ExecBaseException
    {
        /// <summary>
        /// The default message is the class name.
        /// </summary>
        public ExCantConnectSiteLicenseServer() : base("ExCantConnectSiteLicenseServer") { Init(); }
        public ExCantConnectSiteLicenseServer(string message) : base(message) { Init(); }
        public ExCantConnectSiteLicenseServer(string message, System.Exception innerException) 
                                : base(message, innerException) { Init(); }

        private void Init()
        {
            // A separate code from the license-server-not-specified case, so the two can be told
            // apart.
            SetErrorCode(_HResults.SPX_E_CANTCONNECTSITELICENSESERVER);
        }
    }
}

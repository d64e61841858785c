namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    // SPX_E_ENTLICSERVERNOTSPECIFIED -- invalid license
    /// <summary>
    /// Summary description for ExEnterpriseLicenseServerNotSpecified.
    /// This exception occurs if the Dictate or Transcribe
    /// application looks for the enterprise license file
    /// for the Zentevik Speech Processing server and
    /// fails to do so.
    /// </summary>
    public class ExEnterpriseLicenseServerNotSpecified : ExecBaseException
    {
        /// <summary>
        /// The default message is a key-like text, not a sentence for users.
        /// </summary>
        public ExEnterpriseLicenseServerNotSpecified() : base("ExEnterpriseLicenseError") { Init(); }
        public ExEnterpriseLicenseServerNotSpecified(string message) : base(message) { Init(); }
        public ExEnterpriseLicenseServerNotSpecified(string message, System.Exception innerException) 
                            : base(message, innerException) { Init(); }

        private void Init()
        {
            // Replaces the base E_FAIL code set in the base constructor.
            SetErrorCode(_HResults.SPX_E_ENTLICSERVERNOTSPECIFIED);
        }
    }
}

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
    /// <summary>
    /// Checks the key an administrator gives to install the demo licence.
    /// </summary>
    internal static class AdminUIPasswordHelper
    {
        /// <summary>
        /// No demo key is shipped with this code, so no key is valid and the demo licence is not installed.
        /// </summary>
        public static bool ValidateKey(string password)
        {
            Trace.LogEnter("AdminUIPasswordHelper", "ValidateKey");
            return false;
        }
    }
}

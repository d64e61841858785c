using ValdeZa.SpeechExec.Enterprise.LicenseClient.UserBasedWebLicenseClients;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    /// <summary>
    /// Contains the factory to create mobile server license clients
    /// </summary>
    public class MobileServerLicenseFactory
    {
        /// <summary>
        /// Creates a license client for the mobile server
        /// </summary>
        /// <param name="serverAddress">Address of the license server</param>
        /// <param name="serverPort">Port of the license server</param>
        /// <returns>MobileServerLicenseClient instance</returns>
        public IMobileServerLicenseClient Create(string serverAddress, int serverPort)
        {
            Trace.LogEnter(nameof(MobileServerLicenseFactory), nameof(Create), "{0}, {1}", serverAddress, serverPort);
            // Initialize is static, so each call changes the server address and port for every
            // client instance, not only the one returned here.
            MobileServerLicenseClient.Initialize(serverAddress, serverPort);
            // The returned client depends on the Initialize call above having run first.
            return new MobileServerLicenseClient();
        }
    }
}

/*
 * An administrative license client. Its constructor stores the admin password in the inherited
 * field before calling `InitInstance`, and that password selects the admin-login path, which
 * produces the session id. The constructor implicitly runs the protected base constructor, which
 * throws unless `WebLicenseClient.Initialize` has started the ping thread. Every other method
 * passes that session id, together with its own arguments, directly to the matching
 * `LicenseServer` call. None of them catch errors or touch the local session store.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    public sealed class WebAdminLicenseClient : WebLicenseClient
    {
        public WebAdminLicenseClient(string adminPassword)
        {
            Trace.LogEnter(GetType().Name, "WebAdminLicenseClient");

            // The password must be set before `InitInstance`, because a non-null `m_adminPassword`
            // is what selects `AdminLogin` instead of `RequestLicense`.
            m_adminPassword = adminPassword;
            InitInstance();
        }

        public void DeleteSession(ulong deletableSessionId)
        {
            Trace.LogEnter(GetType().Name, "DeleteSession");

            // The admin's own `m_sessionId` identifies the caller, and `deletableSessionId` is the
            // session to be freed on the server.
            LicensingGlobals.LicenseServer.AdminFreeSession(m_sessionId, deletableSessionId, true);
        }

        public ServerInfoDS GetServerInfo()
        {
            Trace.LogEnter(GetType().Name, "GetServerInfo");

            return LicensingGlobals.LicenseServer.GetServerInfo(m_sessionId);
        }

        /// <summary>
        /// The license file bytes go to the server unchanged; no validation is done on the client
        /// side.
        /// </summary>
        public void InstallLicense(byte[] licenseFileBinary)
        {
            Trace.LogEnter(GetType().Name, "InstallLicense");

            LicensingGlobals.LicenseServer.InstallLicense(m_sessionId, licenseFileBinary);
        }

        public byte[] ExportLicense()
        {
            Trace.LogEnter(GetType().Name, "ExportLicense");

            return LicensingGlobals.LicenseServer.ExportLicense(m_sessionId);
        }


        /// <summary>
        /// Unlike the constructor's login password, these codes are passed through without
        /// `LicensingGlobals.EncodePassword`.
        /// </summary>
        public void AdminChangePassword(string oldPasswordCode, string newPasswordCode)
        {
            Trace.LogEnter(GetType().Name, "AdminChangePassword");

            LicensingGlobals.LicenseServer.AdminChangePassword(m_sessionId, oldPasswordCode, newPasswordCode);
        }

        public void InstallDemoLicense(string password)
        {
            Trace.LogEnter(GetType().Name, "InstallDemoLicense");

            LicensingGlobals.LicenseServer.InstallDemoLicense(m_sessionId, password);
        }

        public ClientInfoDS GetClientInfo()
        {
            Trace.LogEnter(GetType().Name, "GetClientInfo");

            return LicensingGlobals.LicenseServer.GetClientInfo(m_sessionId);
        }
    }
}

/*
 * Wraps a license server interface obtained from LicensingGlobals when the client is constructed,
 * and forwards EMS license reads and writes, admin login and session release to it. Reading the
 * EMS license info runs through TaskHelper under the timeout from the injected provider, while the
 * set, login and free calls go straight to the server. Admin login gathers the workstation id,
 * machine name and domain-qualified user of the current process and encodes the password before
 * calling the server. Any login failure other than a SpeechExecLocalizedException is rethrown
 * wrapped in an EnterpriseLicenseNetworkException.
 */
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Core.Exceptions;
using System;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
   /// <summary>
   /// Implements the license client for the MobileService license server 
   /// </summary>
    public class MobileServiceLicenseClient
    {
        ILicenseServer _LicenseServer;
        ITaskHelperTaskTimeoutProvider _taskTimeoutProvider;

        public MobileServiceLicenseClient(string serverName, int serverPort, ITaskHelperTaskTimeoutProvider taskTimeoutProvider)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseClient), nameof(MobileServiceLicenseClient), "{0}, {1}", serverName, serverPort);
            // The third argument is passed as null, and the returned server object is kept for the
            // life of this client and used by every call below.
            _LicenseServer = LicensingGlobals.InitializeLicensingInterface(serverName, serverPort, null);
            _taskTimeoutProvider = taskTimeoutProvider;
        }

        /// <summary>
        /// Gets the EMS license info.
        /// </summary>
        /// <returns></returns>
        public EMSLicenseInfo GetEMSLicenseInfo()
        {
            Trace.LogEnter(nameof(MobileServiceLicenseClient), nameof(GetEMSLicenseInfo));
            // The server call is wrapped in a lambda so TaskHelper can bound its duration with the
            // provider's timeout.
            return new TaskHelper().DoActionWithTimeout(() => { return _LicenseServer.GetEMSLicenseInfo(); }, _taskTimeoutProvider);

        }

        /// <summary>
        /// Sets the EMS license info.
        /// </summary>
        /// <param name="currentUserList">The current user list.</param>
        /// <param name="clientLicenseInfoVersion">The client license info version.</param>
        /// <returns></returns>
        public EMSLicenseResult SetEMSLicenseInfo(string[] currentUserList, string clientLicenseInfoVersion)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseClient), nameof(SetEMSLicenseInfo));
            return _LicenseServer.SetEMSLicenseInfo(currentUserList, clientLicenseInfoVersion);
        }

        public ClientInfoDS AdminLogin(string password)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseClient), nameof(AdminLogin));
            try
            {
                string workstationId = LicensingGlobals.GetWorkstationId();
                string machineName = Environment.MachineName;
                string loginUserName = string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName);
                string loginUserDomain = loginUserName;
                string encodedPwd = LicensingGlobals.EncodePassword(password);
                // A leading 0, LicensingGlobals.Version and the local current time are sent along
                // with the identity fields and the encoded password.
                return _LicenseServer.AdminLogin(0, workstationId, machineName, loginUserName, loginUserDomain, encodedPwd, LicensingGlobals.Version, System.DateTime.Now);
            }
            catch (Exception ex)
            {
                if (ex is SpeechExecLocalizedException)
                {
                    throw;
                }
                else
                {
                    throw new EnterpriseLicenseNetworkException(ex);
                }
            }
        }

        public void FreeSession(ulong sessionID)
        {
            Trace.LogEnter(nameof(MobileServiceLicenseClient), nameof(FreeSession));
            _LicenseServer.FreeSession(sessionID);
        }
    }
}

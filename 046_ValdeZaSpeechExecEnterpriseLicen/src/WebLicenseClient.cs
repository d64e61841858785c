/*
 * Client-side licensing for web hosts. The static `Initialize` method creates the server interface
 * and starts a background ping thread. Each instance obtains a license session from the server
 * when it is constructed, records it in a static store shared by all clients, and keeps the
 * session id. `RequestLicense` only checks the local store, and `FreeLicense` releases the session
 * through that store. About every two minutes the ping thread validates the store and removes
 * invalid entries, until `DeInitialize` stops it and frees all stored licenses.
 */
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Models;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    public class WebLicenseClient
    {

        #region Constructors
        private uint m_licenseId = 0;
        protected ulong m_sessionId = 0;
        private int m_requestTimeout = 0;
        protected string m_adminPassword = null;
        /// <summary>
        /// The protected constructor treats a non-null ping thread as proof that `Initialize` has
        /// run; `StopPingThread` resets it to null.
        /// </summary>
        private static Thread m_pingThread = null;
        /// <summary>
        /// This var shows, how many minutes from the last call of RequestLicense() the client is allowed to make the next call of RequestLicense().
        /// This is the way how StEE distinguishes between these cases:
        /// - GUI Web users were in StEE client in the past but they closed the client. But there is valid webLicenceSession in License server. We want to remove the session but we don't want to remove sessions of futher web calls service users.
        /// - One call of webLicenceSession does a lot of per use call of RequestLicense(). We can't see from the code when the session should be removed.
        /// </summary>
        private const int FORCED_LICENSE_EXIPIRATION_TIME_IF_NO_REQUEST_LICENSE_CALLED_IN_MINUTES = 60;
        /// <summary>
        /// The store is static, so it is shared by every client instance and by the ping thread.
        /// </summary>
        protected static WebLicenseSessionStore m_webLicenseSessionStore = new WebLicenseSessionStore();
        /// <summary>
        /// The value is in milliseconds: 120000 ms is 2 minutes between validation passes.
        /// </summary>
        private static int m_refreshInterval = 120000;
        /// <summary>
        /// This is null unless the web-call constructor is used; then `InternalAddLicenseToList`
        /// takes the domain and user from the process identity.
        /// </summary>
        private IISUserInfoForWebLicence _IISUserInfo;
        /// <summary>
        /// `StopPingThread` sets this event so the ping thread wakes immediately instead of waiting
        /// out the interval.
        /// </summary>
        private static ManualResetEvent m_threadStopCommand;

        protected WebLicenseClient()
        {
            Trace.LogEnter("WebLicenseClient", "WebLicenseClient");

            if (m_pingThread == null)
                throw new EnterpriseLicensingNotInitializedException();

        }
        /// <summary>
        /// Chaining to `this()` runs the initialization check before any server request is made.
        /// </summary>
        public WebLicenseClient(uint licenseId, int requestTimeout) : this()
        {
            Trace.LogEnter("WebLicenseClient", "WebLicenseClient", "{0}, {1}", licenseId, requestTimeout);

            m_requestTimeout = requestTimeout;
            m_licenseId = licenseId;
            InitInstance();
        }

        /// <summary>
        /// Use for web calls
        /// </summary>
        public WebLicenseClient(uint licenseId, int requestTimeout, IISUserInfoForWebLicence iisUserInfo)
        {
            // `iisUserInfo.IISSessionID` is read here, so a null `iisUserInfo` throws at this
            // point.
            Trace.LogEnter("WebLicenseClient", "WebLicenseClient", "iisSessionId: {0}", iisUserInfo.IISSessionID);

            m_requestTimeout = requestTimeout;
            m_licenseId = licenseId;
            _IISUserInfo = iisUserInfo;
            // This setting is applied to the one store shared by all clients, not only to this
            // instance's session.
            m_webLicenseSessionStore.SetForcedLicenseExpirationTimeInMinutes(FORCED_LICENSE_EXIPIRATION_TIME_IF_NO_REQUEST_LICENSE_CALLED_IN_MINUTES);
            InitInstance();
        }
        #endregion
        #region Properties

        public ulong SessionId { get { return m_sessionId; } }
        #endregion
        #region Methods

        /// <summary>
        /// With `m_adminPassword` null this takes the user license path; `WebAdminLicenseClient`
        /// sets the password first to take the admin-login path.
        /// </summary>
        protected void InitInstance()
        {
            Trace.LogEnter("WebLicenseClient", "InitInstance");

            m_sessionId = InternalAddLicenseToList(m_licenseId, m_adminPassword, _IISUserInfo);
        }

        /// <summary>
        /// No server call is made here; it throws `EnterpriseLicenseInvalidSessionException` if the
        /// session was freed or dropped by the ping thread's validation.
        /// </summary>
        public void RequestLicense()
        {
            Trace.LogEnter("WebLicenseClient", "RequestLicense");

            InternalCheckSession(m_sessionId);
        }

        public void FreeLicense()
        {
            Trace.LogEnter("WebLicenseClient", "FreeLicense");

            InternalFreeSession(m_sessionId);

        }

        public static void Initialize(string serverName, int serverPort)
        {
            Trace.LogEnter("WebLicenseClient", "Initialize", "{0}, {1}", serverName, serverPort);

            // The licensing interface is created before any running ping thread is stopped.
            // `DeInitialize` also frees every stored license, so a second `Initialize` call
            // discards existing sessions.
            LicensingGlobals.CreateLicensingInterface(serverName, serverPort, null);


            if (m_pingThread != null && m_pingThread.IsAlive)
                DeInitialize();

            m_threadStopCommand = new ManualResetEvent(false);
            m_pingThread = new Thread(PingThread);
            m_pingThread.Name = "SpeechExec WebLicenseClient Ping Thread";
            m_pingThread.IsBackground = true;
            m_pingThread.Start();
        }

        private static void StopPingThread()
        {
            Trace.LogEnter("WebLicenseClient", "StopPingThread");

            if (m_pingThread != null && m_pingThread.IsAlive)
            {
                m_threadStopCommand.Set();
                // `Join` blocks until the thread has left its loop. Clearing the field afterwards
                // makes new client constructors throw until `Initialize` runs again.
                m_pingThread.Join();
                m_pingThread = null;
            }
        }

        public static void DeInitialize()
        {
            Trace.LogEnter("WebLicenseClient", "DeInitialize");

            StopPingThread();

            m_webLicenseSessionStore.FreeAllLicenses();
        }

        private static void PingThread()
        {
            Trace.LogEnter("WebLicenseClient", "PingThread");
            WaitHandle[] events = { m_threadStopCommand };

            while (true)
            {
                // `WaitAny` returns index 0 when the stop event is set, or `WaitTimeout` after 2
                // minutes have passed without a signal.
                switch (WaitHandle.WaitAny(events, m_refreshInterval, false))
                {
                    case 0: //m_threadStopCommand
                        return;
                    case WaitHandle.WaitTimeout:
                        break;
                    default:
                        Trace.Log("Unknown state in wait");
                        break;

                }
                // Validation runs after every timeout and after any unexpected wait result, but it
                // does not run after a stop signal.
                m_webLicenseSessionStore.ValidateStoredLicensesAndRemoveInvalidOnes();
            }
        }
        #endregion
        #region Static Helper Methods
        private static ulong InternalAddLicenseToList(uint licenseId, string adminPassword, IISUserInfoForWebLicence iisUserInfo = null)
        {
            Trace.LogEnter("WebLicenseClient", "InternalAddLicenseToList");

            try
            {
                ClientInfoDS clientInfos = null;
                string workstationId = LicensingGlobals.GetWorkstationId();
                string machineName = System.Environment.MachineName;
                if (adminPassword == null)
                {
                    bool iisUserInfoIsNotNull = iisUserInfo != null;
                    string iisUserIdPrefix = iisUserInfo == null ? "" : iisUserInfo.IISSessionID?.ToString() + "_";
                    string domainName = iisUserInfoIsNotNull ? iisUserInfo.ADUserDomain?.ToString() : Environment.UserDomainName;
                    string userName = iisUserInfoIsNotNull ? iisUserInfo.ADUserName?.ToString() : Environment.UserName;
                    string userAndDomainName = string.Format("{0}{1}\\{2}", iisUserIdPrefix, domainName, userName);
                    clientInfos = LicensingGlobals.LicenseServer.RequestLicense(0, workstationId, machineName, userAndDomainName, userAndDomainName,
                                                                     licenseId, null, LicensingGlobals.Version, DateTime.Now);
                }
                else
                {
                    string userAndDomainName = string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName);
                    // The admin path always uses the process identity, and the password is encoded
                    // before `AdminLogin` receives it.
                    adminPassword = LicensingGlobals.EncodePassword(adminPassword);

                    clientInfos = LicensingGlobals.LicenseServer.AdminLogin(0, workstationId, machineName, userAndDomainName, userAndDomainName,
                                                                  adminPassword, LicensingGlobals.Version, DateTime.Now);
                }

                // The session is stored before its id is returned, so `InternalCheckSession` can
                // find it right away; the id comes from the first row of `ClientInfo`.
                m_webLicenseSessionStore.AddLicence(clientInfos);

                return clientInfos.ClientInfo[0].SessionId;
            }
            catch (EnterpriseLicenseException)
            {
                throw;
            }
            catch (SocketException ex)
            {
                throw new EnterpriseLicenseNetworkException(ex);
            }
            catch (Exception ex)
            {
                throw new EnterpriseLicenseException(ex);
            }
        }

        private static void InternalCheckSession(ulong sessionId)
        {
            Trace.LogEnter("WebLicenseClient", "InternalCheckSession");

            if (!m_webLicenseSessionStore.IsLicenseAvailableInTheStoredList(sessionId))
            {
                throw new EnterpriseLicenseInvalidSessionException();
            }
        }

        private static void InternalFreeSession(ulong sessionId)
        {
            Trace.LogEnter("WebLicenseClient", "InternalFreeSession");

            // The release is handed to the shared store, which `InternalCheckSession` consults
            // afterwards.
            m_webLicenseSessionStore.FreeLicense(sessionId);
        }
        #endregion


    }
}

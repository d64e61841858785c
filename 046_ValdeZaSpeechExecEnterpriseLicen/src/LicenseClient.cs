/*
 * Keeps a licence from a licence server for one client session and reports its state to callers.
 * The constructors store the settings and call Init, which first tries to restore a licence cached
 * as an encrypted value under the current user's registry key and then starts a background thread.
 * That thread asks the server for the licence, stores the result, saves it to the cache and
 * signals the request-finished event, then revalidates the session on a timer or on ForceRefresh,
 * backing off after failures, until FreeLicense signals it to stop. RequestLicense blocks on the
 * finished or stopped event and switches the codec driver on or off to match, while
 * GetCurrentLicense reads a snapshot. The licence flags, the client info and the last error are
 * shared between the thread and callers under _ThreadLockObject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Core.Communication.Remoting;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    public sealed class LicenseClient : ILicenseClient
    {
        /// <summary>
        /// The numbers are the ids exchanged with the server, and ranges matter: ids 201 to 799 are
        /// never cached, so MobileServer (201) through WebRecorderSDKCAL (204) are not cached,
        /// while SDK (200) and Universal (1000) are.
        /// </summary>
        public enum LicenseId : uint
        {
            // The license server's id of a session that holds no licence, such as an administrator's.
            Admin = 0,
            Dictate = 1,
            Transcribe = 2,
            SpeechMagicCALForSEE = 3,
            EmisCALForSEE = 4,
            SRServiceForDragon = 5,
            EnterpriseMobileServiceCAL = 6,
            NuanceSpeechKitSRCAL = 7,
            SRServiceForSpeechKit = 8,
            EnterpriseManager = 100,
            WebDirector = 101,
            WorkflowManager = 102,
            StatisticsCAL = 103,
            SDK = 200,
            MobileServer = 201,
            MobileServerUserCAL = 202,
            PRDMServer = 203,
            WebRecorderSDKCAL = 204,
            Universal = 1000
        };

        public const string SpeechMagicCALToken = "SpeechMagicCAL";
        public const string SpeechKitCALToken = "SpeechKitCAL";
        public const string EmisCALToken = "EmisCAL";
        public const string SRServiceToken = "SRService";
        public const string SRServiceForSpeechKitToken = "SRServiceForSpeechKit";
        public const string MobileServiceCALToken = "MobileServiceCAL";
        public const string MobileServerToken = "MobileServer";
        public const string MobileServerUserCALToken = "MobileServerUserCAL";
        public const string PRDMServerToken = "PRDMServer";
        public const string WebRecorderSDKCALToken = "WebRecorderSDKCAL";

        public static readonly List<LicenseId> ServerTypeLicenses = new()
        {
            LicenseId.WorkflowManager, LicenseId.MobileServer
        };

        private string _appName;

        /// <summary>
        /// Starts at 0 and is sent with the first request; the thread then replaces it with the
        /// session id the server returns, which FreeLicense later frees.
        /// </summary>
        private ulong _sessionId;

        private string _ServerName;

        private int _ServerPort;

        /// <summary>
        /// Written into the cached ServerAddress and compared on load, so a cache written for
        /// another server is rejected while differences in letter case are ignored.
        /// </summary>
        private string _ServerNameToLowered;

        private string _AdminPassword;

        /// <summary>
        /// Kept as a raw uint: it is cast to LicenseId for the codec check and compared numerically
        /// against the no-cache range.
        /// </summary>
        private uint _LicenseId;

        /// <summary>
        /// In seconds; RequestLicense multiplies it by 1000, so the default of 20 waits 20000 ms.
        /// </summary>
        private int _RequestTimeout;

        private Thread _LicenseThread;

        /// <summary>
        /// Manual reset, set by FreeLicense; it stays signalled so the thread's next wait returns
        /// at index 1 and the thread exits.
        /// </summary>
        private ManualResetEvent _ThreadStopCommand;

        /// <summary>
        /// Auto reset, so each Set wakes exactly one wait of the thread and causes one validation.
        /// </summary>
        private AutoResetEvent _ForceRefreshCommand;

        /// <summary>
        /// Set in the thread's finally block, so waiters wake whether the thread stopped on command
        /// or ended with an error.
        /// </summary>
        private ManualResetEvent _ThreadStoppedEvent;

        /// <summary>
        /// Manual reset and set once a licence is known, from the cache or from the server;
        /// RequestLicense waits on it.
        /// </summary>
        private ManualResetEvent _LicenseRequestFinishedEvent;

        /// <summary>
        /// Seconds between validations; 120 gives 120000 ms, with a backoff ceiling of ten times
        /// that.
        /// </summary>
        private int _LicenseCheckInterval;

        /// <summary>
        /// Guards the licence flags, _ClientInfo and _LicenseError between the licence thread and
        /// the calling threads.
        /// </summary>
        private object _ThreadLockObject;

        /// <summary>
        /// True when a licence is held either from the cache or from the server.
        /// </summary>
        private bool _HasValidLicense;

        /// <summary>
        /// True only after the server granted the licence; GetCurrentLicense reports Offline when
        /// it is false.
        /// </summary>
        private bool _HasValidServerLicense;

        private ClientInfoDS _ClientInfo;

        /// <summary>
        /// Set by the thread when it ends with an error; RequestLicense throws it and
        /// GetCurrentLicense copies its message.
        /// </summary>
        private Exception _LicenseError;

        private const int c_NoCacheLicenseIdMin = 201;

        private const int c_NoCacheLicenseIdMax = 799;

        /// <summary>
        /// Key under HKEY_CURRENT_USER; the value name is _appName, so each application keeps its
        /// own cache entry.
        /// </summary>
        private const string c_CacheRegistryPath = "Software\\Zentevik Speech";

        /// <summary>
        /// Entry point of the codec driver; EnableCodec calls it only after checking that the
        /// driver file exists in the system folder.
        /// </summary>
        [DllImport("PSPGRU.ACM", EntryPoint = "DriverProc", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern long CodecDriverProc(UInt32 dwDriverID, IntPtr hDriver, UInt16 wMessage, Int32 lParam1,
            Int32 lParam2);

        /// <summary>
        /// Every shorter constructor chains to the six-argument one, defaulting the timeout to 20
        /// seconds and the password and app name to null; its own trace line runs after the thread
        /// has already been started.
        /// </summary>
        public LicenseClient(string serverAddress, int serverPort, uint licenseId, string adminPassword)
            : this(serverAddress, serverPort, licenseId, 20, adminPassword)
        {
            Trace.LogEnter("LicenseClient", nameof(LicenseClient), "{0}", serverAddress);
        }

        public LicenseClient(string serverAddress, int serverPort, uint licenseId)
            : this(serverAddress, serverPort, licenseId, 20, null)
        {
            Trace.LogEnter("LicenseClient", nameof(LicenseClient), "{0}, {1}", serverAddress, licenseId);
        }

        public LicenseClient(string serverAddress, int serverPort, uint licenseId, int requestTimeout)
            : this(serverAddress, serverPort, licenseId, requestTimeout, null)
        {
            Trace.LogEnter("LicenseClient", nameof(LicenseClient), "{0}, {1}, {2}", serverAddress, licenseId,
                requestTimeout);
        }

        public LicenseClient(string serverAddress, int serverPort, uint licenseId, int requestTimeout,
            string adminPassword)
            : this(serverAddress, serverPort, licenseId, requestTimeout, adminPassword, null)
        {
            Trace.LogEnter("LicenseClient", nameof(LicenseClient), "{0}, {1}", serverAddress, requestTimeout);
        }

        /// <summary>
        /// When this constructor returns, the licence thread is running and the server request may
        /// still be in flight.
        /// </summary>
        public LicenseClient(string serverAddress, int serverPort, uint licenseId, int requestTimeout,
            string adminPassword, string appName)
        {
            Trace.LogEnter("LicenseClient", nameof(LicenseClient), "{0}, {1}", serverAddress, requestTimeout);
            // A null app name falls back to the global name, which is also used as the registry
            // value name.
            _appName = appName ?? LicensingGlobals.AppName;
            _LicenseCheckInterval = 120;
            _RequestTimeout = requestTimeout;
            Init(serverAddress, serverPort, licenseId, adminPassword);
        }

        /// <summary>
        /// Request a license with the given timeout.
        /// </summary>
        public void RequestLicense()
        {
            Trace.LogEnter("LicenseClient", "RequestLicense");
            RequestLicense(_RequestTimeout);
        }

        /// <summary>
        /// Waits up to timeout seconds for either a licence or the end of the thread; if the thread
        /// has already ended, the wait returns at once and the stored error or an invalid-state
        /// exception is thrown.
        /// </summary>
        public void RequestLicense(int timeout)
        {
            Trace.LogEnter("LicenseClient", "RequestLicense", "{0}", timeout);
            if (WaitHandle.WaitAny(new WaitHandle[] { _LicenseRequestFinishedEvent, _ThreadStoppedEvent },
                    timeout * 1000,
                    false) == WaitHandle.WaitTimeout)
            {
                Trace.Log("LicenseClient.RequestLicense() timed out");
                // On a timeout only the codec licences disable the driver; every licence id still
                // gets the timeout exception.
                if (IsCodecEnabledForLicenseId((LicenseId)_LicenseId))
                {
                    EnableCodec(false);
                }

                throw new EnterpriseLicenseTimeoutException();
            }

            // A licence restored from the cache counts as valid here even while the server request
            // is still running or after it failed with a network error.
            lock (_ThreadLockObject)
            {
                Trace.Log($"LicenseClient.RequestLicense/HasValidLicense={(_HasValidLicense ? "true" : "false")}");
                if (IsCodecEnabledForLicenseId((LicenseId)_LicenseId))
                {
                    EnableCodec(_HasValidLicense);
                }

                if (!_HasValidLicense)
                {
                    if (_LicenseError != null)
                        throw _LicenseError;
                    throw new EnterpriseLicenseInvalidStateException();
                }
            }
        }

        /// <summary>
        /// Builds a copy from the first client row under the lock, so callers never hold a
        /// reference into _ClientInfo.
        /// </summary>
        public LicenseInfo GetCurrentLicense()
        {
            Trace.LogEnter("LicenseClient", "GetCurrentLicense");
            lock (_ThreadLockObject)
            {
                Trace.Log($"LicenseClient.GetCurrentLicense/HasValidLicense={(_HasValidLicense ? "true" : "false")}");
                if (_HasValidLicense)
                {
                    var clientInfo = _ClientInfo.ClientInfo[0];
                    var licenseInfo = new LicenseInfo
                    {
                        Schema = (LicenseSchema)clientInfo.Schema,
                        SessionId = clientInfo.SessionId,
                        ValidUntil = clientInfo.ValidUntil,
                        LicenseId = clientInfo.LicenseId,
                        LicenseName = clientInfo.LicenseName,
                        CustomerName = clientInfo.CustomerName
                    };
                    // Nullable columns are copied only when set, because reading a null typed
                    // DataSet column throws.
                    if (!clientInfo.IsCustomerAddressNull())
                    {
                        licenseInfo.CustomerAddress = clientInfo.CustomerAddress;
                    }
                    licenseInfo.ProductId = clientInfo.ProductId;
                    licenseInfo.ProductName = clientInfo.ProductName;
                    if (!clientInfo.IsWarningMessageNull())
                    {
                        licenseInfo.WarningMessage = clientInfo.WarningMessage;
                    }
                    licenseInfo.Offline = !_HasValidServerLicense;
                    if (_LicenseError != null)
                    {
                        licenseInfo.ErrorMessage = _LicenseError.Message;
                        if (_LicenseError.InnerException != null)
                        {
                            // An inner error is appended in brackets, for example "Network error
                            // (Connection refused)".
                            licenseInfo.ErrorMessage += string.Format(" ({0})", _LicenseError.InnerException.Message);
                        }
                    }
                    return licenseInfo;
                }
                else
                {
                    throw new EnterpriseLicenseNotAvailableException();
                }
            }
        }

        /// <summary>
        /// The stop must be signalled and awaited before the session is freed, so the thread cannot
        /// request or validate again afterwards; the wait blocks until the thread has finished its
        /// current server call.
        /// </summary>
        public void FreeLicense()
        {
            Trace.LogEnter("LicenseClient", "FreeLicense");
            _ThreadStopCommand.Set();
            _ThreadStoppedEvent.WaitOne();
            try
            {
                Trace.Log($"LicenseClient.FreeLicense/HasValidServerLicense={(_HasValidServerLicense ? "true" : "false")}");
                // A licence held only from the cache has no server session to free; a second call
                // finds the flag cleared and does not contact the server.
                if (_HasValidServerLicense)
                {
                    LicensingGlobals.LicenseServer.FreeSession(_sessionId);
                }
            }
            catch (Exception e)
            {
                // Socket errors become network exceptions and everything else is wrapped, and the
                // finally block still clears both flags.
                Exception exceptionToThrow;
                if (e is System.Net.Sockets.SocketException)
                {
                    exceptionToThrow = new EnterpriseLicenseNetworkException(e);
                }
                else
                {
                    exceptionToThrow = new EnterpriseLicenseException(e);
                }

                throw exceptionToThrow;
            }
            finally
            {
                _HasValidLicense = false;
                _HasValidServerLicense = false;
            }
        }

        /// <summary>
        /// Wakes the thread's wait so validation runs at once; if the thread has not reached its
        /// loop yet, the auto-reset event stays signalled until the first wait.
        /// </summary>
        public void ForceRefresh()
        {
            Trace.LogEnter("LicenseClient", "ForceRefresh");
            if (_ForceRefreshCommand != null)
            {
                _ForceRefreshCommand.Set();
            }
            else
            {
                throw new EnterpriseLicenseInvalidStateException();
            }
        }

        /// <summary>
        /// The order matters: the lock object and the finished event must exist before
        /// LoadLicenceFile and the cache check use them, and the stop, stopped and refresh events
        /// must exist before the thread starts.
        /// </summary>
        private void Init(string serverName, int serverPort, uint licenseId, string adminPassword)
        {
            Trace.LogEnter("LicenseClient", "Init", "{0}, {1}, {2}", serverName, serverPort, licenseId);

            _ServerName = serverName;
            _ServerPort = serverPort;
            _ServerNameToLowered = serverName.ToLower();
            _AdminPassword = adminPassword;

            _ThreadLockObject = new object();

            _HasValidLicense = false;
            _HasValidServerLicense = false;

            _LicenseId = licenseId;

            _LicenseRequestFinishedEvent = new ManualResetEvent(false);
            if (LoadLicenceFile())
            {
                lock (_ThreadLockObject)
                {
                    bool isValid;
                    try
                    {
                        // The cache is accepted only if its product id equals the requested id, it
                        // has not expired and its last access time is earlier than 15 minutes from
                        // now; missing rows throw, which counts as invalid.
                        isValid = _ClientInfo.ClientInfo[0].ProductId == _LicenseId &&
                                  _ClientInfo.ClientInfo[0].ValidUntil > DateTime.Now &&
                                  _ClientInfo.ClientCacheInfo[0].LastAccessTime < DateTime.Now.AddMinutes(15);
                    }
                    catch
                    {
                        isValid = false;
                    }

                    if (isValid)
                    {
                        // Whole days, truncated: 5 days 3 hours gives 5 and a warning, while 10
                        // hours gives 0 and is shown as 1 day.
                        long daysLeft = _ClientInfo.ClientInfo[0].ValidUntil.Subtract(DateTime.Now).Days;
                        if (daysLeft <= 5)
                        {
                            if (daysLeft == 0)
                                daysLeft++;
                            _ClientInfo.ClientInfo[0].WarningMessage =
                                LicensingGlobals.GetString("WARNING_OFFLINE_LICENSE_EXPIRE", daysLeft);
                        }

                        _HasValidLicense = true;
                        // Lets RequestLicense return at once with the cached licence while the
                        // server request continues on the thread.
                        _LicenseRequestFinishedEvent.Set();
                    }
                }
            }

            _ThreadStopCommand = new ManualResetEvent(false);
            _ThreadStoppedEvent = new ManualResetEvent(false);
            _ForceRefreshCommand = new AutoResetEvent(false);

            // A background thread does not keep the process alive, and below-normal priority keeps
            // the periodic checks out of the way.
            _LicenseThread = new Thread(LicenseThreadProc) { Name = "EnterpriseLicenseThread", IsBackground = true, Priority = ThreadPriority.BelowNormal };

            _LicenseThread.Start();
        }

        public void DeInitialize()
        {
            Trace.LogEnter("LicenseClient", "DeInitialize");
            FreeLicense();
        }

        /// <summary>
        /// Runs for the lifetime of the licence: it connects, requests the licence with the current
        /// session id, stores the result and then loops on validation until it is stopped or an
        /// error escapes.
        /// </summary>
        private void LicenseThreadProc()
        {
            Trace.LogEnter("LicenseClient", "LicenseThreadProc");
            try
            {
                try
                {
                    LicensingGlobals.CreateLicensingInterface(_ServerName, _ServerPort, _AdminPassword);
                    Trace.Log("LicenseClient.LicenseThreadProc / LicensingGlobals.CreateLicensingInterface");
                    //
                    // Get the license
                    //
                    var licenseResult = LicensingGlobals.RequestLicense(_LicenseId, _sessionId);

                    // The session id comes from the server's reply and is used by FreeLicense and,
                    // through _ClientInfo, by each validation.
                    _sessionId = licenseResult.ClientInfo[0].SessionId;
                    Trace.Log("LicenseClient.LicenseThreadProc / LicensingGlobals.RequestLicense");

                    lock (_ThreadLockObject)
                    {
                        _HasValidLicense = true;
                        _HasValidServerLicense = true;
                        _ClientInfo = licenseResult;
                        // SaveLicenceFile takes the same lock again; C# locks are re-entrant on
                        // the same thread, so the nested lock does not block.
                        SaveLicenceFile();
                        _LicenseRequestFinishedEvent
                            .Set(); // set event synchronized because maybe we have loaded valid license from file
                    }

                    // With the 120 second interval the waits start at 120000 ms and cap at 1200000
                    // ms.
                    int defaultWaitMilliseconds = _LicenseCheckInterval * 1000;
                    int maxWaitMilliseconds = _LicenseCheckInterval * 1000 * 10;
                    var waitmilliseconds = defaultWaitMilliseconds;

                    while (true)
                    {
                        // The array order gives the indexes: 0 is force refresh and 1 is stop;
                        // when both are signalled WaitAny returns 0, so a pending refresh runs
                        // before the stop is seen.
                        int waitresult = WaitHandle.WaitAny(new WaitHandle[] { _ForceRefreshCommand, _ThreadStopCommand },
                            waitmilliseconds, false);
                        switch (waitresult)
                        {
                            case 1: //stop command
                                return;
                            case 0: //force refresh command
                            case WaitHandle.WaitTimeout: //interval timeout
                                break;
                            default:
                                Trace.Log("unknown state in wait");
                                break;
                        }

                        //
                        // Validate the license (e.g. check if the client is still alive)
                        //
                        try
                        {
                            // A validation exception escapes to the outer handler, which drops the
                            // licence and the cache; any other error is treated as transient and
                            // the loop continues.
                            LicensingGlobals.LicenseServer.ValidateLicense(_ClientInfo.ClientInfo[0].SessionId);
                            Trace.Log("LicenseClient.LicenseThreadProc / LicensingGlobals.LicenseServer.ValidateLicense");
                            waitmilliseconds = defaultWaitMilliseconds;
                        }
                        catch (EnterpriseLicenseValidationException)
                        {
                            throw;
                        }
                        catch (Exception e) //timeout / network / other errors
                        {
                            Trace.Log($"ERROR in LicenseThreadProc:{e.Message}");

                            // Only WorkflowManager is marked offline on a transient failure; the
                            // other licence ids keep their server flag.
                            if (_LicenseId == (uint)LicenseId.WorkflowManager)
                            {
                                lock (_ThreadLockObject)
                                {
                                    _HasValidServerLicense = false;
                                }
                            }

                            // Each failure doubles the wait until it reaches the cap: 120000,
                            // 240000, 480000, 960000, then 1920000 ms, because 960000 is still
                            // below 1200000; a success resets it to the default.
                            if (waitmilliseconds < maxWaitMilliseconds)
                            {
                                waitmilliseconds *= 2;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Exception exceptionToThrow;
                    // Licence exceptions are kept as they are, and for the four rejection kinds
                    // the licence is cleared and SaveLicenceFile deletes the cached value; errors
                    // during that cleanup are ignored.
                    if (e is EnterpriseLicenseException)
                    {
                        try
                        {
                            if (e is EnterpriseLicenseNotAvailableException
                                || e is EnterpriseLicenseTypeNotAvailableException
                                || e is EnterpriseLicenseValidationException
                                || e is EnterpriseLicenseInvalidPasswordException)
                            {
                                lock (_ThreadLockObject)
                                {
                                    _HasValidLicense = false;
                                    _HasValidServerLicense = false;
                                    SaveLicenceFile();
                                }
                            }
                        }
                        catch
                        {
                        }

                        exceptionToThrow = e;
                    }
                    else if (e is System.Net.Sockets.SocketException)
                    {
                        exceptionToThrow = new EnterpriseLicenseNetworkException(e);
                    }
                    else
                    {
                        exceptionToThrow = new EnterpriseLicenseException(e);
                    }

                    // The thread ends after storing the error, and the finally block sets the
                    // stopped event so any waiting RequestLicense wakes and throws it.
                    lock (_ThreadLockObject)
                    {
                        _LicenseError = exceptionToThrow;
                    }

                    return;
                }
            }
            finally
            {
                _ThreadStoppedEvent.Set();
            }
        }

        /// <summary>
        /// Skips ids 201 to 799, tries up to five times with 200 ms pauses, and only logs failures;
        /// after the last failure the cache is left as it was.
        /// </summary>
        private void SaveLicenceFile()
        {
            Trace.LogEnter("LicenseClient", "SaveLicenceFile");
            if (_LicenseId < c_NoCacheLicenseIdMin || _LicenseId > c_NoCacheLicenseIdMax)
            {
                const int retryCount = 5;
                const int retryWaitInMs = 200;

                // try to save license file 5 times
                for (int tryCount = 0; tryCount < retryCount; tryCount++)
                {
                    try
                    {
                        lock (_ThreadLockObject)
                        {
                            RegistryKey licenseKey = Registry.CurrentUser.CreateSubKey(c_CacheRegistryPath);
                            if (_HasValidLicense)
                            {
                                // Merging into a new DataSet means clearing the warning and
                                // setting the server address change only the cached copy, not
                                // _ClientInfo.
                                var logLicenseInfo = new ClientInfoDS();
                                logLicenseInfo.Merge(_ClientInfo);
                                if (logLicenseInfo.ClientInfo.Count > 0)
                                {
                                    logLicenseInfo.ClientInfo[0].SetWarningMessageNull();
                                    logLicenseInfo.ClientInfo[0].ServerAddress = _ServerNameToLowered;
                                }

                                var now = DateTime.Now;
                                if (logLicenseInfo.ClientCacheInfo.Count > 0)
                                {
                                    logLicenseInfo.ClientCacheInfo[0].LastAccessTime = now;
                                }
                                else
                                {
                                    // A missing cache row is created with now as both of its
                                    // times, so the next load finds the row it requires.
                                    logLicenseInfo.ClientCacheInfo.AddClientCacheInfoRow(now, now);
                                }

                                var writeStream = new MemoryStream();
                                var cryptedStream = new MemoryStream();
                                logLicenseInfo.WriteXml(writeStream);
                                // WriteXml leaves the stream at its end, so it must be rewound
                                // before Encrypt reads it.
                                writeStream.Position = 0;
                                CryptoHelper.Encrypt(writeStream, cryptedStream, 1);
                                licenseKey.SetValue(_appName, cryptedStream.ToArray());
                            }
                            else
                            {
                                // The false argument stops DeleteValue from throwing when no
                                // cached value exists.
                                licenseKey.DeleteValue(_appName, false);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.LogError(@"saving client license:" + e.Message);
                        Thread.Sleep(retryWaitInMs);
                        continue;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Reads, decrypts and parses the cached value, trying up to five times with 200 ms pauses
        /// when an exception occurs; a missing value, a value that is not a byte array or an empty
        /// client table gives false.
        /// </summary>
        private bool LoadLicenceFile() // returns true if license file has valid information
        {
            Trace.LogEnter("LicenseClient", "LoadLicenceFile");
            bool isValidLicense = true;
            const int retryCount = 5;
            const int retryWaitInMs = 200;

            // try to load license file 5 times
            for (int tryCount = 0; tryCount < retryCount; tryCount++)
            {
                try
                {
                    // CreateSubKey opens the key, creating it when it does not exist, so the first
                    // run reads a null value instead of throwing.
                    object obj = Registry.CurrentUser.CreateSubKey(c_CacheRegistryPath).GetValue(_appName);
                    if (obj != null)
                    {
                        if (obj is byte[] array)
                        {
                            lock (_ThreadLockObject)
                            {
                                var readStream = new MemoryStream(array);
                                var decryptedStream = new MemoryStream();
                                CryptoHelper.Decrypt(readStream, decryptedStream);
                                var licenseInfo = new ClientInfoDS();
                                licenseInfo.ReadXml(decryptedStream);
                                // Rejects caches for ids 201 to 799, caches without a cache row
                                // and caches written for another server address, leaving
                                // _ClientInfo untouched.
                                if (licenseInfo.ClientInfo[0].LicenseId is >= c_NoCacheLicenseIdMin
                                        and <= c_NoCacheLicenseIdMax ||
                                    licenseInfo.ClientCacheInfo.Count == 0 ||
                                    licenseInfo.ClientInfo[0].ServerAddress != _ServerNameToLowered)
                                {
                                    isValidLicense = false;
                                }
                                else
                                {
                                    isValidLicense = true;
                                    _ClientInfo = licenseInfo;
                                }
                            }
                        }
                        else //should never happen
                        {
                            isValidLicense = false;
                        }
                    }
                    else
                    {
                        isValidLicense = false;
                    }
                }
                catch (Exception e)
                {
                    Trace.LogError(@"Loading client license :" + e.Message);
                    isValidLicense = false;
                    Thread.Sleep(retryWaitInMs);
                    continue;
                }

                break;
            }

            return isValidLicense;
        }

        /// <summary>
        /// Only these five licence ids drive the codec driver; every other id leaves it untouched.
        /// </summary>
        private bool IsCodecEnabledForLicenseId(LicenseId licenseId)
        {
            List<LicenseId> codecEnableLicenses = new()
            {
                LicenseId.Dictate,
                LicenseId.Transcribe,
                LicenseId.SDK,
                LicenseId.Universal,
                LicenseId.MobileServer
            };
            return codecEnableLicenses.Contains(licenseId);
        }

        /// <summary>
        /// The file check avoids calling into a driver library that is not installed.
        /// </summary>
        private void EnableCodec(bool enable)
        {
            Trace.LogEnter("LicenseClient", "EnableCodec", "{0}", enable);
            //add checker, whether ACM is installed
            if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System),
                    "PSPGRU.ACM")))
            {
                CodecDriverProc(0, IntPtr.Zero,
                    0x4001, //ACM_NOTIFY_LS_LICENSESTATE & ~WM_USER
                    enable ? 1 : 0, 0);
            }
        }

        /// <summary>
        /// Sets the language for the global licensing resources, including the offline-expiry
        /// warning built in Init, and stores it in the remoting session data.
        /// </summary>
        public static void SetLanguage(string language)
        {
            Trace.LogEnter("LicenseClient", "SetLanguage", "{0}", language);
            LicensingGlobals.SetResourceLanguage(language);
            // save changed data in session data
            RemotingContextData.SetSessionData(new RemotingContextData(language));
        }
    }
}

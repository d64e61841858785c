/*
 * Runs licensing checks on one background thread that takes operations from a blocking queue.
 * Other threads post operations there: database connected, license server change and stop. When
 * the queue stays empty for the check interval, the thread re-checks the current license. Each
 * check reads the license server from the database and requests a license from it. It then sets
 * the shared mode, an int swapped with Interlocked, to Enterprise, Dedicated or Error. After the
 * database connects, incoming requests stay blocked until the first check completes or a
 * five-second wait expires. Server changes are serialized by a mutex and handed back through an
 * auto-reset event and a result field.
 */
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    public class EnterpriseLicenseManager
    {

        /// <summary>
        /// Single shared instance; the constructor is private, so every caller goes through this
        /// property.
        /// </summary>
        public static EnterpriseLicenseManager I { get; } = new EnterpriseLicenseManager();




        private EnterpriseLicenseManager()
        {
            // The queue is the only channel through which other threads hand work to ThreadProc;
            // the mutex starts unowned and both events start unsignalled.
            _ThreadOperation = new BlockingCollection<object>();
            _TryChangeLicenseMutex = new Mutex(false);
            _TryChangeLicenseFinishedEvent = new AutoResetEvent(false);
            _LicenseRequestCompleted = new ManualResetEventSlim(false);
        }

        public void Start()
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(Start));
            // A second Start would put a second consumer on the same queue, so it is rejected.
            if (_Thread != null)
                throw new InvalidOperationException("INTERNAL ERROR: EnterpriseLicenseManager.Start called multiple times");

            // As a background thread it does not keep the process alive if Stop is never called.
            _Thread = new Thread(ThreadProc) { Name = "License", IsBackground = true };
            _Thread.Start();
        }


        public void DatabaseConnected()
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(DatabaseConnected));
            // Queued rather than run here, so database reads and mode changes all happen on the
            // license thread.
            _ThreadOperation.Add(new ThreadOperation.DatabaseConnected());
        }


        public void Stop()
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(Stop));
            // The stop item goes to the back of the queue, so operations queued earlier still run
            // before the thread returns; Join then blocks until it does. Stop requires Start to
            // have run, since _Thread is only set there.
            _ThreadOperation.Add(new ThreadOperation.StopThread());
            _Thread.Join();
            Trace.LogDebug("EnterpriseLicenseManager stopped");
        }



        private void ThreadProc()
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(ThreadProc));

            while (true)
            {
                try
                {
                    // TryTake waits up to LicenseCheckTime (two minutes); false means nothing
                    // arrived in that time, which triggers the periodic check. With no operations
                    // posted, a check runs about every two minutes plus the time the check itself
                    // takes.
                    if (!_ThreadOperation.TryTake(out object operation, LicenseCheckTime))
                    {
                        //Check license periodically
                        CheckCurrentLicense();
                        continue;
                    }

                    Trace.LogInfo("executing licensing operation: " + operation?.GetType().ToString());
                    switch (operation)
                    {
                        // Returning ends the loop; any operations queued behind the stop item are
                        // not processed.
                        case ThreadOperation.StopThread _:
                            Trace.LogInfo("stopping EnterpriseLicenseManager.ThreadProc");
                            return;


                        case ThreadOperation.DatabaseConnected _:
                            //We can now read from the database
                            //Licensing mode is undetermined until the first license request has completed
                            ChangeLicensingMode(LicensingMode.NotYetDetermined);
                            // Order matters: the mode is set to NotYetDetermined and the wait
                            // starts before the check runs. That lets the wait task tell whether
                            // CheckCurrentLicense decided a mode in time; the check's finally sets
                            // the completion event.
                            BeginWaitForLicenseRequest();
                            CheckCurrentLicense();
                            break;


                        case ThreadOperation.TryChangeLicenseServer changeServer:
                            // The finally always wakes the caller waiting in
                            // TryChangeLicenseServer; the result field is written before Set so
                            // the caller reads it after waking.
                            try
                            {
                                //check license server
                                //if license obtained, save in DB
                                //if license obtained, change mode to Enterprise
                                //if license obtained, remove old errors


                                //check license server
                                if (CheckLicenseServer(changeServer.ServerAddress, changeServer.ServerPort, out Exception checkLicenseServerError))
                                {
                                    //if license obtained, save in DB
                                    if (SaveLicenseServer(changeServer.ServerAddress, changeServer.ServerPort, true, out Exception saveError))
                                    {
                                        //if license obtained, change mode to Enterprise
                                        ChangeLicensingMode(LicensingMode.Enterprise);
                                        //if license obtained, remove old errors
                                        ClearLicensingErrors();
                                        // Null tells TryChangeLicenseServer the change succeeded;
                                        // when the check or the save fails, the mode is left as it
                                        // was.
                                        _TryChangeLicenseResult = null;
                                    }
                                    else
                                    {
                                        _TryChangeLicenseResult = saveError;
                                    }
                                }
                                else
                                {
                                    _TryChangeLicenseResult = checkLicenseServerError;
                                }
                            }
                            finally
                            {
                                _TryChangeLicenseFinishedEvent.Set();
                            }
                            
                            break;

                        default:
                            Trace.LogError("INTERNAL ERROR: unexpected operation: " + operation?.GetType().ToString());
                            break;
                    }
                }
                catch (Exception error)
                {
                    // Exceptions are logged and the loop continues, so one failing operation does
                    // not end the license thread.
                    Trace.LogException(error, "in EnterpriseLicenseManager.ThreadProc");
                }
            }
        }


        /// <summary>
        /// Writes address, port and acquired flag into the single SystemInfo row inside a
        /// transaction. Errors come back as false plus the exception rather than a throw, so the
        /// caller can pass them on.
        /// </summary>
        private static bool SaveLicenseServer(string serverAddress, int serverPort, bool licenseAcquired, out Exception error)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(SaveLicenseServer), null, serverAddress, serverPort);
            try
            {
                //-------------------------------
                //Save license server in database
                //-------------------------------
                using (SqlConnection cn = Database.Connection)
                using (SqlTransaction tran = cn.BeginTransaction())
                {
                    var systemInfo = new SystemInfoDataTable();
                    var systemInfoAdapter = new GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                    systemInfoAdapter.SetConnection(cn, tran);
                    systemInfoAdapter.Fill(systemInfo);
                    // Single throws unless exactly one row exists, which lands in the catch and
                    // returns false.
                    var systemInfoRow = systemInfo.Single();
                    systemInfoRow.LicenseServerAddress = serverAddress;
                    systemInfoRow.LicenseServerPort = serverPort;
                    systemInfoRow.LicenseAcquired = licenseAcquired;
                    systemInfoAdapter.Update(systemInfo);                    
                    // Without Commit, disposing the transaction would roll the update back.
                    tran.Commit();
                }

                //No error if reached here
                error = null;
                return true;
            }
            catch (Exception error2)
            {
                Trace.LogException(error2, "failed to save license server");
                error = error2;
                return false;
            }

        }


        /// <summary>
        /// Blocks incoming requests for up to 5 seconds while the first license request is pending.
        /// </summary>
        public void BeginWaitForLicenseRequest()
        {
            // Reset comes first so a Set left over from an earlier check cannot end the new wait
            // at once.
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(BeginWaitForLicenseRequest));
            _LicenseRequestCompleted.Reset();

            //Do not allow incoming requests for a while unless license request finishes
            BlockIncomingRequests.ChangeBlocking(true);

            //BeginWaitForLicenseRequest() must not block the calling thread in any case.
            Task.Run(() => 
            {
                try
                {
                    // Returns after five seconds or as soon as CheckCurrentLicense sets the event,
                    // whichever is first; the return value is not needed because the mode decides
                    // what follows.
                    _LicenseRequestCompleted.Wait(WaitTimeForFirstLicenseRequest);

                    //If the licensing mode is still undetermined we need to move to error mode so that future requests can start working
                    if (Interlocked.CompareExchange(ref _storageOf_CurrentMode, (int)LicensingMode.Error, (int)LicensingMode.NotYetDetermined) == (int)LicensingMode.NotYetDetermined)
                    {
                        // Reached only when the CompareExchange swapped NotYetDetermined for
                        // Error, so a mode the check already chose is kept; a check that finishes
                        // later still replaces Error with its own result.
                        Trace.LogError("License request timed out during initial license request");
                        Trace.LogInfo("current licensing mode changed to " + LicensingMode.Error);
                        // This stored exception is what LastLicenseCheckErrorMessage formats for
                        // display.
                        Interlocked.Exchange(ref _storageof_LastLicenseCheckException, new RemoteDeviceManagementStartupLicenseRequestTimeoutException());
                    }
                }
                catch (Exception error)
                {
                    Trace.LogException(error, nameof(BeginWaitForLicenseRequest) + " (IGNORED)");
                }
                finally
                {
                    //Wait finished either because a response has been received or a timeout has occurred
                    //Allow incoming requests
                    BlockIncomingRequests.ChangeBlocking(false);
                }
            });
        }



        public LicensingMode CurrentMode
        {
            get
            {
                // Read once into a local so the check and the return use the same value even if
                // another thread changes the mode in between.
                int mode = _storageOf_CurrentMode;
                if (mode == (int)LicensingMode.NotYetDetermined)
                {
                    Trace.LogError("Licensing not initialized yet");
                    // Throws while the mode is NotYetDetermined, which lasts from the
                    // DatabaseConnected operation until a check or the startup wait decides a
                    // mode.
                    throw new InvalidOperationException("INTERNAL ERROR: licensing not initialized yet");
                }

                return (LicensingMode)mode;
            }
        }


        /// <summary>
        /// Decides the mode in this order. No database gives Dedicated, and a failed read counts as
        /// a failure. No stored server gives Error if a license was acquired before, otherwise
        /// Dedicated. Otherwise a request to the stored server gives Enterprise or counts as a
        /// failure.
        /// </summary>
        private void CheckCurrentLicense()
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(CheckCurrentLicense));
            try
            {
                if (!Database.Configured)
                {
                    Trace.LogInfo("No database: " + Database.DatabaseStartupError?.Message);
                    ChangeLicensingMode(LicensingMode.Dedicated);
                    ClearLicensingErrors();
                    return;
                }


                //read license server from database
                string licenseServerAddress;
                int licenseServerPort;
                try
                {
                    // _LicenseAcquiredPreviously is refreshed from the database on every check;
                    // the no-server branch and HandleLicenseRequestError then use it.
                    ReadLicenseFromDatabase(out licenseServerAddress, out licenseServerPort, out _LicenseAcquiredPreviously);
                    Trace.LogInfo($"license server: {licenseServerAddress} {licenseServerPort} {_LicenseAcquiredPreviously}");
                }
                catch (Exception error)
                {
                    HandleLicenseRequestError(error, "failed to read license info from database");
                    return;
                }


                //if license server is missing then use dedicated licensing only
                if (licenseServerAddress == null)
                {
                    // Example: a system that once held an enterprise license and whose server
                    // entry was later cleared goes to Error instead of Dedicated.
                    ChangeLicensingMode(_LicenseAcquiredPreviously ? LicensingMode.Error : LicensingMode.Dedicated);
                    ClearLicensingErrors();
                    return;
                }


                //attempt to request enterprise license
                if (!CheckLicenseServer(licenseServerAddress, licenseServerPort, out Exception error2))
                {
                    //license request failed, remain or switch to error-licensing mode
                    HandleLicenseRequestError(error2, "license request failed");
                    // One failure does not change the mode; only the third consecutive one does,
                    // in HandleLicenseRequestError.
                    return;
                }
                else
                {
                    //license request succeeded, remain or switch to enterprise-licensing mode
                    ChangeLicensingMode(LicensingMode.Enterprise);
                    ClearLicensingErrors();

                    //Update database if enterprise license was not acquired before
                    if (!_LicenseAcquiredPreviously)
                    {
                        _LicenseAcquiredPreviously = true;
                        // Written only when the stored flag was false, so repeated successful
                        // checks do not update the database each time; a failed write is only
                        // logged.
                        SetLicenseAcquiredInDatabase();
                    }
                }
            }
            finally
            {
                // Set on every exit path, including the early returns, so the startup wait ends as
                // soon as any outcome is recorded.
                _LicenseRequestCompleted.Set();
            }
        }


        /// <summary>
        /// True means the server answered. Either a license was granted and freed again, or the
        /// server reported none available through EnterpriseLicenseNotAvailableException. Any other
        /// exception gives false.
        /// </summary>
        private static bool CheckLicenseServer(string serverAddress, int serverPort, out Exception error)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(CheckLicenseServer), null, serverAddress, serverPort);
            try
            {
                //false positive, it's a static method
                WebLicenseClient.Initialize(serverAddress, serverPort);

                const int maxAttempts = 0;
                var licenseClient = new WebLicenseClient(PRDMServerLicenseId, maxAttempts);
                // A throw here skips FreeLicense and DeInitialize and goes straight to the catch
                // blocks below.
                licenseClient.RequestLicense();
                Trace.LogInfo("license requested successfully (1)");
                try
                {
                    // Failures while freeing or deinitializing are only logged, because the
                    // license was already granted and the check counts as passed.
                    licenseClient.FreeLicense();
                }
                catch (Exception error2)
                {
                    Trace.LogException(error2, "FreeLicense failed (IGNORED)");
                }

                try
                {
                    //Not really needed but nice for completeness
                    WebLicenseClient.DeInitialize();
                }
                catch (Exception error2)
                {
                    Trace.LogException(error2, "DeInitialize failed (IGNORED)");
                }

                error = null;
                return true;
            }
            catch (ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions.EnterpriseLicenseNotAvailableException)
            {
                // Counted as success: the server was reached and responded, even though it had no
                // license to give.
                Trace.LogInfo("license requested successfully (2)");
                error = null;
                return true;
            }
            catch (Exception error2)
            {
                Trace.LogException(error2, "check license failed");
                error = error2;
                return false;
            }
        }



        private static void ReadLicenseFromDatabase(
            out string licenseServerAddress, 
            out int licenseServerPort, 
            out bool licenseAcquiredPreviously)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(ReadLicenseFromDatabase));

            using (var cn = Database.Connection)
            {
                var systemInfo = new GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                systemInfo.SetConnection(cn);
                // Single requires exactly one SystemInfo row; any other count throws to
                // CheckCurrentLicense, which records a failure.
                var systemInfoRow = systemInfo.GetData().Single();
                licenseAcquiredPreviously = systemInfoRow.LicenseAcquired;
                // Address and port must both be set; if either is null the server counts as
                // missing and the caller gets a null address and port 0.
                if (systemInfoRow.IsLicenseServerAddressNull() || systemInfoRow.IsLicenseServerPortNull())
                {
                    licenseServerAddress = null;
                    licenseServerPort = 0;
                    return;
                }

                licenseServerAddress = systemInfoRow.LicenseServerAddress;
                licenseServerPort = systemInfoRow.LicenseServerPort;
            }
        }


        /// <summary>
        /// Should only be called if license server has been specified
        /// </summary>
        private static void SetLicenseAcquiredInDatabase()
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(SetLicenseAcquiredInDatabase));

            try
            {
                using (SqlConnection cn = Database.Connection)
                using (SqlTransaction tran = cn.BeginTransaction())
                {
                    var systemInfo = new GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters.SystemInfoTableAdapter();
                    systemInfo.SetConnection(cn, tran);
                    // Only the acquired flag is updated; the stored address and port stay as they
                    // are.
                    systemInfo.SetLicenseAcquired();
                    tran.Commit();
                }
            }
            catch (Exception error)
            {
                // Errors are swallowed so a failed write does not turn a successful license check
                // into a failure.
                Trace.LogException(error, "failed to update licensing state in database (IGNORED)");
            }
        }


        private void ChangeLicensingMode(LicensingMode newMode)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(ChangeLicensingMode), null, newMode);
            // Exchange returns the previous value, so the log line appears only on a real change.
            // The int field is used because Interlocked works on int, not on the enum.
            int oldMode = Interlocked.Exchange(ref _storageOf_CurrentMode, (int)newMode);

            if (newMode != (LicensingMode)oldMode)
            {
                Trace.LogInfo($"current licensing mode changed from {(LicensingMode)oldMode} to {newMode}");
            }
        }


        /// <summary>
        /// Resets the license request error state
        /// </summary>
        private void ClearLicensingErrors()
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(ClearLicensingErrors));
            // With the count reset, three new consecutive failures are needed before the mode
            // changes again.
            _SubsequentLicenseFailureCount = 0;
            Interlocked.Exchange(ref _storageof_LastLicenseCheckException, null);
        }


        public string LastLicenseCheckErrorMessage
        {
            get
            {
                // Gives an empty string when no error is stored, since AddException returns at
                // once on null.
                return GetErrorText(_storageof_LastLicenseCheckException);
            }
        }


        private void HandleLicenseRequestError(Exception ex, string location)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(HandleLicenseRequestError), null, ex?.GetType().ToString(), location);
            // Example: with the count at 2, a third failure raises it to 3, which meets
            // MaxAllowedSubsequentErrorCount and switches the mode. The first two failures only
            // record the exception and keep the previous mode.
            _SubsequentLicenseFailureCount++;
            Interlocked.Exchange(ref _storageof_LastLicenseCheckException, ex);
            Trace.LogInfo($"SubsequentLicenseFailureCount={_SubsequentLicenseFailureCount}");

            //If consecutive error count high switch to error-licensing-mode
            if (_SubsequentLicenseFailureCount >= MaxAllowedSubsequentErrorCount)
            {
                Trace.LogInfo($"{nameof(MaxAllowedSubsequentErrorCount)} reached");
                // Same rule as a missing server: Error if a license was held before, otherwise
                // Dedicated.
                ChangeLicensingMode(_LicenseAcquiredPreviously ? LicensingMode.Error : LicensingMode.Dedicated);
            }
        }



        /// <summary>
        /// Given an exception this function creates an error text with nice formatting which is suitable for showing to the user
        /// </summary>
        private static string GetErrorText(Exception sourceException)
        {
            //Simple string replacement is sufficient until people decide to fix this inconsistency
            string ReplaceLicenseServerName(string original)
            {
                return original.Replace("License server", "License Server");
            }
            
            // Collects one line per exception, indented two spaces per level of inner exception.
            var result = new StringBuilder();

            void AddException(Exception currentException, int indent)
            {
                if (currentException == null)
                    return;

                switch (currentException)
                {
                    case AggregateException aggregateException:
                        // An aggregate adds no line of its own; its flattened inner exceptions are
                        // written at the indent the aggregate would have used.
                        foreach (var exceptionLocal in aggregateException.Flatten().InnerExceptions)
                            AddException(exceptionLocal, indent);

                        break;

                    case ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions.EnterpriseLicenseException enterpriseLicenseException:
                        // License-client exceptions show only their message, without the type name
                        // the default case appends.
                        result.AppendLine(new string(' ', indent * 2) + ReplaceLicenseServerName(enterpriseLicenseException.Message));
                        AddException(enterpriseLicenseException.InnerException, indent + 1);
                        break;

                    default:
                        // Example: an exception with message A wrapping one with message B gives
                        // "A (TypeName)" and then "  B (InnerTypeName)", indented two spaces.
                        result.AppendLine(new string(' ', indent * 2) + ReplaceLicenseServerName(currentException.Message) + " (" + currentException.GetType().ToString() + ")");
                        AddException(currentException.InnerException, indent + 1);
                        break;
                }
            }

            AddException(sourceException, 0);
            return result.ToString();
        }


        /// <summary>
        /// Tries to change the license server and waits for the outcome.
        /// Only one change operation can be done an a time. Concurrent calls to this function will be rejected.
        /// </summary>
        public ChangeLicenseServerReponse TryChangeLicenseServer(string serverAddress, int serverPort)
        {
            Trace.LogEnter(nameof(EnterpriseLicenseManager), nameof(TryChangeLicenseServer), null, serverAddress, serverPort);

            // WaitOne(0) does not wait: if another caller holds the mutex, this call fails at once
            // with the concurrency exception instead of queuing behind it.
            if (!_TryChangeLicenseMutex.WaitOne(0))
                throw new RemoteDeviceManagementLicenseServerChangeConcurrencyException();

            try
            {
                // The change runs on the license thread, which may first finish a periodic check
                // or other queued work.
                _ThreadOperation.Add(new ThreadOperation.TryChangeLicenseServer() { ServerAddress = serverAddress, ServerPort = serverPort });

                // On the three-minute timeout the current mode is returned, and the queued
                // operation may still run and change the server later.
                if (!_TryChangeLicenseFinishedEvent.WaitOne(TimeSpan.FromMinutes(3)))
                {
                    Trace.LogError("check license server timeout");
                    return new ChangeLicenseServerReponse { NewMode = CurrentMode, ErrorMessage = GetErrorText(new TimeoutException()) };
                }

                // Read after the event was signalled, so it holds what the license thread wrote
                // for this request.
                if (_TryChangeLicenseResult != null)
                {
                    return new ChangeLicenseServerReponse { NewMode = CurrentMode, ErrorMessage = GetErrorText(_TryChangeLicenseResult) };
                }

                //No error, license change succeeded
                return new ChangeLicenseServerReponse { NewMode = CurrentMode, ErrorMessage = null };
            }
            finally
            {
                // Released in finally on the same thread that acquired it, as a Mutex requires, so
                // an exception does not block later changes.
                _TryChangeLicenseMutex.ReleaseMutex();
            }
        }



        /// <summary>
        /// Idle time after which the license thread runs a periodic check.
        /// </summary>
        private readonly static TimeSpan LicenseCheckTime = TimeSpan.FromMinutes(2);
        private readonly static TimeSpan WaitTimeForFirstLicenseRequest = TimeSpan.FromSeconds(5);
        private const int PRDMServerLicenseId = 203;
        /// <summary>
        /// Number of consecutive failures before the mode changes; compared with
        /// _SubsequentLicenseFailureCount.
        /// </summary>
        private const ulong MaxAllowedSubsequentErrorCount = 3;
        private Thread _Thread;
        private readonly BlockingCollection<object> _ThreadOperation;        
        private readonly ManualResetEventSlim _LicenseRequestCompleted;

        /// <summary>
        /// Holds a LicensingMode as an int so Interlocked can be used on it. The license thread and
        /// the startup wait task write it; CurrentMode reads it.
        /// </summary>
        private int _storageOf_CurrentMode;
        private bool _LicenseAcquiredPreviously;
        /// <summary>
        /// Failures since the last success or cleared state; raised and reset only in code reached
        /// from ThreadProc.
        /// </summary>
        private ulong _SubsequentLicenseFailureCount;
        private Exception _storageof_LastLicenseCheckException;

        private readonly Mutex _TryChangeLicenseMutex;
        private readonly AutoResetEvent _TryChangeLicenseFinishedEvent;
        /// <summary>
        /// Written by the license thread and read by the TryChangeLicenseServer caller after the
        /// finished event; null means success.
        /// </summary>
        private Exception _TryChangeLicenseResult;


        /// <summary>
        /// Queue item types: ThreadProc matches on the nested types, and the abstract base only
        /// groups them.
        /// </summary>
        private abstract class ThreadOperation
        {
            protected ThreadOperation() { }

            public class StopThread { }
            public class DatabaseConnected { }
            public class TryChangeLicenseServer
            {
                public string ServerAddress { get; set; }
                public int ServerPort { get; set; }
            }
        }

    }
}

/*
 * Runs a license server that keeps its settings and license data in an encrypted local dataset
 * tied to this machine's server id, and serves remote clients over .NET Remoting. The constructor
 * loads and checks the store, advances the start counter and saves it. Start then runs a
 * background session-checking loop, registers TCP channels and the remoting services, sets the
 * enabled flag and starts the health scanner. Stop undoes this in reverse order. License installs,
 * from an encrypted file or a built-in demo, merge tables into the dataset under one lock and
 * rewrite the encrypted file; export produces an encrypted copy of the current state.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using System.Collections.Generic;
using System.Threading;

using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;

using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerInterface.Configuration;
using TORDALOR.Enterprise.HealthScannerServer;
using TORDALOR.Enterprise.HealthScannerServer.Server;

using ValdeZa.SpeechExec.Enterprise.LicenseServer.HealthScannerServerRemoting;

using ValdeZa.SpeechExec.Enterprise.LicenseServer.LicenseExpirationNotification;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer {
  // invariant: _ServerEnabled => no exception is thrown on system calls on other classes
  internal class LicenseServer {
    /// <summary>
    /// Created only in Start, so Stop depends on Start having run first.
    /// </summary>
    private HealthScannerManager HSManager;

    /// <summary>
    /// The thread and its stop event are created in Start; the thread loops until Stop sets the
    /// event.
    /// </summary>
    private Thread _CheckSessionsThread;
    private ManualResetEvent _CheckSessionsThread_StopCommand;
    /// <summary>
    /// Used as a flag rather than as a wait: it starts unset, is set at the end of Start, is reset
    /// first thing in Stop, and CheckEnabled polls it.
    /// </summary>
    private ManualResetEvent _ServerEnabled;
    private SessionManager _SessionManager;

    /// <summary>
    /// In-memory copy of the encrypted store file; every change is written back through
    /// SaveDatabase.
    /// </summary>
    private LicenseServerDS _LicenseServerDB;
    /// <summary>
    /// Guards the dataset; Monitor locks are reentrant, so the nested InstallLicense and
    /// SaveDatabase calls that lock it again from the same thread don't block.
    /// </summary>
    private object          _ServerDBLockObj;

    /// <summary>
    /// Replaced with a fresh instance in Start and on every license install; the session thread
    /// reads it on each cycle.
    /// </summary>
    public LicenseExpirationCheckStatus LicenseExpirationCheckStatus { get; set; }

    #region Access methods
    public LicenseServer() {
      Trace.LogEnter("LicenseServer", "LicenseServer");
      try {
        // SaveDatabase writes to the same path; if the file is missing, the dataset stays empty
        // and the first-start branch below seeds it.
        String filename = LicensingGlobals.MakePath("SpeechExec.Enterprise.local");

        _LicenseServerDB = new LicenseServerDS();
        if (File.Exists(filename)) {
          using (var sourceStream = File.OpenRead(filename)) {
            MemoryStream readStream = new MemoryStream();
            // The whole file is decrypted into memory; the stream must then be rewound, or ReadXml
            // would start reading at its end.
            CryptoHelper.Decrypt(sourceStream, readStream);

            readStream.Position = 0;
            _LicenseServerDB.ReadXml(readStream);
          }
        }
        // Must exist before the retail reinstall below, because InstallLicense locks on it.
        _ServerDBLockObj = new Object();

        ushort startId;
        // A missing settings row marks a first start: defaults are seeded and the start id begins
        // at 1.
        if (_LicenseServerDB.Settings.Rows.Count == 0) {
          // Normal start
          startId = 1;

          LicenseServerDS.SettingsRow setRow = _LicenseServerDB.Settings.NewSettingsRow();
          setRow.PasswordCode = LicensingGlobals.DefaultPasswordCode;
          setRow.ServerStartId = startId;
          setRow.PurgeEnabled = false;
          setRow.ServerId = ServerGlobals.GetServerId();
          _LicenseServerDB.Settings.AddSettingsRow(setRow);
        }
        else {
          // Normal restart

          //
          // Consistency checks
          //

          // Check the serverId matches the hardware serverId
          // Server MAC address or CPU may have changed
          if (_LicenseServerDB.Settings[0].ServerId != ServerGlobals.GetServerId()) {
            // A mismatch means the store was written for other hardware, so construction fails and
            // the server never starts.
            Trace.LogError("ERROR:Database ServerId mismatch");
            throw new EnterpriseLicenseInvalidStateException();
          }


          // Check the startup counter has not rolled over
          startId = _LicenseServerDB.Settings[0].ServerStartId;
          // The counter wraps past 0 on purpose; for example 65535 becomes 1, and 7 becomes 8.
          if (startId == ushort.MaxValue) {
            // non-0 value required (counters get set to ChallengeId == 0 to ignore in reset)
            startId = 1;
          }
          else {
            startId++;
          }
          // The new value is persisted by the SaveDatabase call after the checks and is also
          // handed to the SessionManager.
          _LicenseServerDB.Settings[0].ServerStartId = startId;

          // Check existence and consistency of license and license data
          if (_LicenseServerDB.LicenseInfo.Count > 0) {
            // License installed
            if (_LicenseServerDB.LicenseInfo[0].CustomerName.IndexOf("[DEMO]") >= 0) {
              // Demo license installed
              if (_LicenseServerDB.LicenseFile.Count != 0) {
                // A demo is recognised only by the "[DEMO]" marker in the customer name, and demo
                // installs never store a license file, so a stored file alongside a demo is
                // inconsistent.
                Trace.LogError("ERROR:DEMO license and installed retail license");
                throw new EnterpriseLicenseInvalidStateException();
              }
            }
            else {
              // Retail license
              if (_LicenseServerDB.LicenseFile.Count == 0) {
                Trace.LogError("ERROR:Retail license without license file");
                throw new EnterpriseLicenseInvalidStateException();
              }
              // The stored retail file is installed again on every restart with session id 0. This
              // repeats integrity verification and the server-id check and rebuilds the license
              // tables from the file.
              InstallLicense(0, _LicenseServerDB.LicenseFile[0].LicenseFile);
            }
          }
          else {
            // No license installed
            if (_LicenseServerDB.LicenseList.Count > 0) {
              Trace.LogError("ERROR:LicenseList without installed license");
              throw new EnterpriseLicenseInvalidStateException();
            }
          }
        }
        // Saves the incremented start id before the server can be enabled.
        SaveDatabase();

        // The server starts disabled; only Start enables it.
        _ServerEnabled = new ManualResetEvent(false);
        _SessionManager = new SessionManager(startId);
      }
      catch (EnterpriseLicenseException ex) { // Any exception already packaged
        Trace.LogError(ex);
        throw;
      }
      catch (Exception ex) { // Any other exception
        Trace.LogError(ex);
        throw new EnterpriseLicenseException(ex);
      }
    }

    /// <summary>
    /// Requires the constructor to have succeeded. Startup order: usage header, session thread,
    /// channels and services, enable flag, language, then the health scanner.
    /// </summary>
    public void Start() {
      Trace.LogEnter("LicenseServer", "Start");

      // Stop might not be called when the service terminates, or the service might be started again quickly,
      // and as those calls are normally always made by the same thread, it would be enough to check server
      // status here; however, to be cleaned, all of the stop functionality should be at the start here. This
      // would only happen after some illegal kind of misuse, so it didn't seem to be  worth repeating that
      // functionality here.

      Trace.LogUsage("***SERVER_HEADER_BEGIN***");
      // The separators are escaped so the fixed layout holds in any culture. The first 10
      // characters are then the date, and from index 11 onward the time, skipping the space.
      string date = DateTime.Now.ToString("yyyy\\-MM\\-dd HH\\:mm\\:ss");
      Trace.LogUsage("***DATE: " + date.Substring(0, 10));
      Trace.LogUsage("***TIME: " + date.Substring(11));
      // One usage line per license type: id, quantity, used and remaining. For example, quantity
      // 20 with 5 used logs a remaining count of 15.
      foreach (LicenseServerDS.LicenseListRow licenseRow in _LicenseServerDB.LicenseList) {
        Trace.LogUsage("***LICENSE: " + licenseRow.LicenseId.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                                        licenseRow.Quantity.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                                        licenseRow.Used.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                                        (licenseRow.Quantity - licenseRow.Used).ToString(System.Globalization.CultureInfo.InvariantCulture));
      }
      Trace.LogUsage("***SERVER_HEADER_END***");

      try {
        // With custom errors off, remoting returns full exception details to remote callers, so
        // clients receive the server's actual exception types.
        RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;

        LicenseExpirationCheckStatus = new LicenseExpirationCheckStatus();

        // One synchronous check runs with the startup flag true before the thread exists; the
        // thread is then started with false, so its cycles are ordinary ones.
        _SessionManager.CheckSessions(true);
        _CheckSessionsThread_StopCommand = new ManualResetEvent(false);
        _CheckSessionsThread = new Thread(this.CheckSessionsThread);
        _CheckSessionsThread.Name = "CheckSessions";
        _CheckSessionsThread.Priority = ThreadPriority.BelowNormal;
        // As a background thread it cannot keep the process alive by itself; Stop still signals it
        // and joins it.
        _CheckSessionsThread.IsBackground = true;
        _CheckSessionsThread.Start(false);
        Trace.Log("LicenseServer.ctor / CheckSessions thread started");

        // Start listening to connections
        int port = 0;
        try {
          // A read failure leaves port at 0, and the check below turns 0 into the default.
          port = LicensingGlobals.GetConfigIntValue("port");
        }
        catch (Exception) {
          Trace.Log("Couldn't read server port from registry, using default (13667).");
        }

        if (port == 0) {
          port = 13667;
        }

        // Create and configure a server sink provider
        IDictionary props = new Hashtable();
        // Leaves assembly version information out of serialized type names, for both formatter
        // sinks that share these properties.
        props["includeVersions"] = false;
        // Binary, as the clients of LicensingGlobals speak it (under Mono the SOAP formatter can carry neither a
        // DateTime argument nor an exception); SOAP clients are served by the next sink.
        BinaryServerFormatterSinkProvider binFormatter =
            new BinaryServerFormatterSinkProvider(props, null);
        // Both sinks in the chain use the Low type filter level.
        binFormatter.TypeFilterLevel = TypeFilterLevel.Low;
        binFormatter.Next = new SoapServerFormatterSinkProvider(props, null) { TypeFilterLevel = TypeFilterLevel.Low };

        // Bind to all available IPv4 addresses
        props = new Hashtable();
        props["name"] = "EnterpriseLicenseServerChannelIPv4";
        props["port"] = port;
        props["bindTo"] = "0.0.0.0";
        // A failure on the IPv4 channel propagates and aborts Start; only the IPv6 attempt below
        // is allowed to fail quietly.
        ChannelServices.RegisterChannel(new TcpServerChannel(props, binFormatter), false);

        // Bind to all available IPv6 addresses
        try {
          props = new Hashtable();
          props["name"] = "EnterpriseLicenseServerChannelIPv6";
          props["port"] = port;
          props["bindTo"] = "[::]";
          // The same binary-then-SOAP sink chain serves both channels; each channel needs its own
          // distinct name to register.
          ChannelServices.RegisterChannel(new TcpServerChannel(props, binFormatter), false);
        }
        catch (Exception ex) {
          Trace.LogError("Failed to create tcp channel for IPv6 connections.");
          Trace.LogError(ex);
        }

        // SingleCall creates a new object for every call, so those objects hold no state between
        // calls; shared state lives in this class.
        RemotingConfiguration.RegisterWellKnownServiceType(typeof(ServerInterface), "SpeechExecEnterpriseLicenseServer", WellKnownObjectMode.SingleCall);
        RemotingConfiguration.RegisterWellKnownServiceType(typeof(HealthScannerServerRemoting.HealthScannerServerRemoting), HealthScannerRemotingConfiguration.c_HealthScannerServerInterfaceName, WellKnownObjectMode.SingleCall);

        // Remoting registered
        Trace.Log("LicenseServer.ctor / remoting started");

        // Enabling comes after registration, so calls that arrive between registration and this
        // point are rejected by CheckEnabled.
        _ServerEnabled.Set();
        Trace.Log("LicenseServer.ctor / server enabled");

        // Sync up the language from registry
        try {
          // If this call fails (for whatever reason), just ignore it
          String lang = LicensingGlobals.GetConfigValue("Language");
          if (lang != null) {
            // Only applied when a value exists; any failure reading or applying it is ignored.
            LicensingGlobals.SetResourceLanguage(lang);
            Trace.Log("LicenseServer.ctor / set language to " + lang);
          }
        }
        catch (Exception) {
        }
      }
      catch (EnterpriseLicenseException ex) { // Any exception already packaged
        Trace.LogError(ex);
        throw;
      }
      catch (Exception ex) { // Any other exception
        Trace.LogError(ex);
        throw new EnterpriseLicenseException(ex);
      }

      // Start Health Scanner Server
      HSManager = new HealthScannerManager(new LicenseServerSettingsStore(ValdeZa.SpeechExec.Enterprise.LicenseServer.Properties.Settings.Default));
      HSManager.Start();
    }

    /// <summary>
    /// Order: disable first so new calls are refused, then stop the health scanner, then signal and
    /// join the session thread, then wait 5 seconds.
    /// </summary>
    public void Stop() {
      Trace.LogEnter("LicenseServer", "Stop");
      try {
        _ServerEnabled.Reset();
        Trace.Log("LicenseServer.ctor / server disabled");

        HSManager.Stop();

        // Setting the event wakes the thread's 60-second wait at once; Join then waits only for
        // the cycle in progress.
        _CheckSessionsThread_StopCommand.Set();
        Trace.Log("LicenseServer.ctor / CheckSessions thread stopping");
        _CheckSessionsThread.Join();
        Trace.Log("LicenseServer.ctor / CheckSessions thread stopped");

        // Pause before returning (gives a chance for currently executing calls to finish)
        Thread.Sleep(5000);
      }
      catch (EnterpriseLicenseException ex) { // Any exception already packaged
        Trace.LogError(ex);
        throw;
      }
      catch (Exception ex) { // Any other exception
        Trace.LogError(ex);
        throw new EnterpriseLicenseException(ex);
      }
    }

    /// <summary>
    /// Each cycle checks sessions and then the license expiration. It then waits up to 60000 ms on
    /// the stop event; WaitOne returns true once the event is set, which ends the loop. The body
    /// always runs at least once.
    /// </summary>
    private void CheckSessionsThread(object isStartup) {
      Trace.LogEnter("LicenseServer", "CheckSessionsThread");
      do {
        _SessionManager.CheckSessions((bool)isStartup);
        Trace.Log("LicenseServer.CheckSessionsThread / CheckSessions");

        // A new manager is made each cycle; whether it acts depends on the shared
        // LicenseExpirationCheckStatus, which Start and InstallLicense replace.
        LicenseExpirationCheckManager licenseExpirationCheckManager = new LicenseExpirationCheckManager();
        if (licenseExpirationCheckManager.NeedToRunLicenseExpirationCheckTask(LicenseExpirationCheckStatus)) {
          licenseExpirationCheckManager.StartCheckExpirationTask();
        }
      } while (!_CheckSessionsThread_StopCommand.WaitOne(60000, false));
      Trace.Log("LicenseServer.CheckSessionsThread / stopping");
    }

    public void CheckEnabled() {
      Trace.LogEnter("LicenseServer", "CheckEnabled");
      // A zero timeout tests the event state without blocking.
      if (!_ServerEnabled.WaitOne(0, false)) {
        // Server paused
        throw new EnterpriseLicenseServerNotEnabledException();
      }
    }

    /// <summary>
    /// The dataset is handed out directly; any code that changes it should hold ServerDBLockObj, as
    /// the methods here do.
    /// </summary>
    public SessionManager SessionManager => _SessionManager;

    public LicenseServerDS LicenseServerDB {
      get {
        return _LicenseServerDB;
      }
    }

    public object ServerDBLockObj {
      get {
        return _ServerDBLockObj;
      }
    }

    /// <summary>
    /// Errors writing the file are logged, not thrown. AcceptChanges runs in finally in every case,
    /// so the row states are committed in memory even when the file write fails. Rows marked
    /// deleted during a merge are only removed from their tables at this point.
    /// </summary>
    public void SaveDatabase() {
      Trace.LogEnter("LicenseServer", "SaveDatabase");

      lock (_ServerDBLockObj) {
        try {
          saveServerDBFile();
        }
        catch (Exception ex) {
          Trace.LogErrorC(ex, "SaveDatabase");
        }
        finally {
          _LicenseServerDB.AcceptChanges();
        }
      }
    }

    private void saveServerDBFile() {

      string filename = LicensingGlobals.MakePath("SpeechExec.Enterprise.local");

      // Despite its name, this stream holds the plain XML to be encrypted; it is rewound so
      // encryption reads from its start.
      MemoryStream readStream = new MemoryStream();
      _LicenseServerDB.WriteXml(readStream);
      readStream.Position = 0;

      MemoryStream writeStream = new MemoryStream();
      CryptoHelper.Encrypt(readStream, writeStream, 1);

      // File.Create truncates any existing file, and Flush(true) pushes the data through to disk
      // before the stream is closed.
      using (FileStream targetStream = File.Create(filename)) {
        byte[] buffer = writeStream.ToArray();
        targetStream.Write(buffer, 0, buffer.Length);
        targetStream.Flush(true);
        targetStream.Close();
      }
    }

    /// <summary>
    /// The lock is held across decrypting, merging and storing, so no other dataset access can
    /// interleave with an install.
    /// </summary>
    internal void InstallLicense(UInt64 sessionId, byte[] licenseFileBinary) {
      Trace.LogEnter("LicenseServer", "InstallLicense");
      lock (_ServerDBLockObj) {
        // VerifyDecrypt will perform integrity checks, it will thrown an exception if it isn't OK
        MemoryStream readStream = new MemoryStream(licenseFileBinary);
        MemoryStream writeStream = new MemoryStream();
        // Verification happens before anything is parsed or merged, so a file that fails it leaves
        // the dataset untouched.
        CryptoHelper.VerifyDecrypt(readStream, writeStream);

        LicenseFileDS licenseFile;
        licenseFile = new LicenseFileDS();

        // The decrypted license data read, it is parsed and merged as a whole
        // => license data with a formal error will not be read (EnterpriseLicenseInvalidLicenseFileException is thrown)
        licenseFile.ReadXml(writeStream);

        // Install license data
        InstallLicense(sessionId, licenseFile);

        // Keep a backup of the license file
        if (_LicenseServerDB.LicenseFile.Count > 0) {
          _LicenseServerDB.LicenseFile.Clear();
        }
        _LicenseServerDB.LicenseFile.AddLicenseFileRow(licenseFileBinary);

        // The inner install has already saved once; this second save persists the new LicenseFile
        // row.
        SaveDatabase();
      }
    }

    /// <summary>
    /// Allowed only when no license is installed or the current one is a demo, so a demo can be
    /// reinstalled to restart its 30-day period.
    /// </summary>
    internal void InstallDemoLicense(UInt64 sessionId) {
      Trace.LogEnter("LicenseServer", "InstallDemoLicense");

      lock (_ServerDBLockObj) {

        // Reaching this branch means no retail license is installed, so by the constructor's rule
        // no license file is stored, and the demo adds none.
        if (_LicenseServerDB.LicenseInfo.Count == 0 || _LicenseServerDB.LicenseInfo[0].CustomerName.IndexOf("[DEMO]") >= 0) {
          LicenseFileDS licenseFile = new LicenseFileDS();

          LicenseFileDS.LicenseInfoRow licenseInfo = licenseFile.LicenseInfo.NewLicenseInfoRow();
          licenseInfo.Schema = LicenseSchema.SpeechKit.ToString();
          licenseInfo.ReleaseDate = DateTime.Now;
          licenseInfo.CustomerName = LicensingGlobals.GetString("DEMO_CUSTOMER_NAME");
          // The marker is appended if the localized name lacks it, because demo detection here and
          // in the constructor depends on it.
          if (licenseInfo.CustomerName.IndexOf("[DEMO]") < 0) {
            licenseInfo.CustomerName = licenseInfo.CustomerName + " [DEMO]";
          }
          licenseInfo.ServerId = ServerGlobals.GetServerId();
          // Expires 30 days from today's date; the lease length is also set to 30.
          licenseInfo.ExpirationDate = DateTime.Today.AddDays(30);
          licenseInfo.LicenseLeaseLength = 30;
          licenseFile.LicenseInfo.AddLicenseInfoRow(licenseInfo);

          LicenseFileDS.LicenseListRow licenseList;
          // The Universal row becomes the parent of substitution rows for Dictate and Transcribe;
          // the other types have no substitutions.
          licenseList = licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.UniversalClient, "Universal", 20);
          licenseFile.Substitution.AddSubstitutionRow(licenseList, (uint)LicenseType.DictateClient, "Dictate");
          licenseFile.Substitution.AddSubstitutionRow(licenseList, (uint)LicenseType.TranscribeClient, "Transcribe");
          licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.SpeechKitClient, "SpeechKitCAL", 20);
          licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.WorkflowManagerClient, "WorkflowManager", 1);
          licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.StatisticsClient, "StatisticsCAL", 1);
          licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.SpeechRecognitionServer, "SRService", 1);
          licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.SpeechRecognitionForSpeechKitServer, "SRServiceForSpeechKit", 1);
          licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.MobileClient, "MobileServiceCAL", 5);
          licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.MobileServer, "MobileServer", 1);
          licenseFile.LicenseList.AddLicenseListRow((uint)LicenseType.MobileUser, "MobileServerUserCAL", 20);

          // The demo passes through the same merge path as a retail file, including the server-id
          // check, which always matches because the id was just taken from this machine.
          InstallLicense(sessionId, licenseFile);
        }
        else {
          // We aren't going to install a demo license over a retail license
          Trace.LogError("ERROR:Cannot install demo over retail license");
          throw new EnterpriseLicenseInvalidLicenseFileException();
        }
      }
    }

    /// <summary>
    /// Merges a parsed license into the dataset. Info, extra info and email tables are replaced;
    /// license types are added, updated or removed while each type's Used count is kept;
    /// substitutions are rebuilt. The result is then saved.
    /// </summary>
    private void InstallLicense(UInt64 sessionId, LicenseFileDS licenseFile) {
      Trace.LogEnter("LicenseServer", "InstallLicense");
      lock (_ServerDBLockObj) {
        // Only the first LicenseInfo row is consulted.
        if (licenseFile.LicenseInfo[0].ServerId != ServerGlobals.GetServerId()) {
          // Reject license files that do not match the actual server
          Trace.LogError("ERROR:Invalid ServerId");
          throw new EnterpriseLicenseInvalidLicenseFileException();
        }

        // With nothing installed, the current schema counts as SpeechMake, so a first install of
        // any other schema also drops every session except the caller's.
        LicenseSchema oldSchema = CurrentSchema;
        LicenseSchema newSchema = (LicenseSchema)Enum.Parse(typeof(LicenseSchema), licenseFile.LicenseInfo[0].Schema);
        if (oldSchema != newSchema) {
          // Currently schema differ; Force logout of clients that hold the wrong logins
          _SessionManager.DeleteAllOtherSessions(sessionId);
        }

        // Merge the LicenseInfo table (there imported rows will overwrite the existing ones, or be added)
        _LicenseServerDB.LicenseInfo.Clear();
        // Clearing first means the merge replaces the info row rather than adding a second one.
        _LicenseServerDB.Merge(licenseFile.LicenseInfo);

        try {
          // Merge the ExtraInfo table (there imported rows will overwrite the existing ones, or be added)
          if (licenseFile.LicenseExtraInfo != null && licenseFile.LicenseExtraInfo.Rows.Count > 0) {
            _LicenseServerDB.LicenseExtraInfo.Clear();
            _LicenseServerDB.Merge(licenseFile.LicenseExtraInfo);
          }
        }
        catch (Exception ex) {
          Trace.LogError(ex);
        }

        try {
          // Merge the email list (there imported rows will overwrite the existing ones, or be added)
          if (licenseFile.EmailAddresses != null && licenseFile.EmailAddresses.Rows.Count > 0) {
            _LicenseServerDB.EmailAddresses.Clear();
            _LicenseServerDB.Merge(licenseFile.EmailAddresses);
          }
        }
        catch (Exception ex) {
          Trace.LogError(ex);
        }

        // First update the expiration check status with the local time as the DateTime.Now could be different to the one in the license files
        LicenseExpirationCheckStatus = new LicenseExpirationCheckStatus();

        // Merge the LicenseList table (new LicenseTypes will be added, and modified ones will replace the old ones)
        foreach (LicenseFileDS.LicenseListRow licenseFileRow in licenseFile.LicenseList) {
          // Existing types keep their Used count; new types start at 0 used.
          LicenseServerDS.LicenseListRow licenseServerRow = _LicenseServerDB.LicenseList.FindByLicenseId(licenseFileRow.LicenseId);
          if (licenseServerRow == null) {
            // New license type
            _LicenseServerDB.LicenseList.AddLicenseListRow(licenseFileRow.LicenseId, licenseFileRow.LicenseName, licenseFileRow.Quantity,0);
            // if it is EMS license then create the UserBasedLicenseDetails table entry.
            if(licenseFileRow.LicenseId == (uint)LicenseType.MobileClient || licenseFileRow.LicenseId == (uint)LicenseType.MobileUser) {
              LicenseServerDS.UserBasedLicenseDetailsRow userBasedLicenseDetailsRow = _LicenseServerDB.UserBasedLicenseDetails.NewUserBasedLicenseDetailsRow();
              userBasedLicenseDetailsRow.LicenseId=licenseFileRow.LicenseId;
              // Each new mobile type gets a fresh info version and an empty allowed-user list.
              userBasedLicenseDetailsRow.LicenseInfoVersion=LicensingGlobals.GenerateNewUserBasedLicenseInfoVersion();
              userBasedLicenseDetailsRow.AllowedUserNameList="";
              _LicenseServerDB.UserBasedLicenseDetails.AddUserBasedLicenseDetailsRow(userBasedLicenseDetailsRow);
            }
          }
          else {
            // Handles a quantity that drops below current use. For example, Used 12 against a new
            // Quantity of 10 throws for the two mobile types; for any other type, every session
            // except the caller's is dropped instead.
            if (licenseServerRow.Used > licenseFileRow.Quantity) {
              if (licenseServerRow.LicenseId == (uint)LicenseType.MobileClient || licenseServerRow.LicenseId == (uint)LicenseType.MobileUser) {
                throw new EnterpriseLicenseEMSTooManyUsersException();
              }
              else {
                _SessionManager.DeleteAllOtherSessions(sessionId);
              }
            }
            // LicenseId and LicenseUsed are like an index
            licenseServerRow.LicenseName = licenseFileRow.LicenseName;
            licenseServerRow.Quantity = licenseFileRow.Quantity;
          }
        }

        // Remove all licenses removed in new file too
        foreach (LicenseServerDS.LicenseListRow licenseRow in _LicenseServerDB.LicenseList) {
          // A type missing from the new file is marked deleted, and any sessions using it are
          // dropped first. The row only leaves the table when SaveDatabase calls AcceptChanges.
          if (licenseFile.LicenseList.FindByLicenseId(licenseRow.LicenseId) == null) {
            //Kick all remote users (ie. any one who holds a license of this type is doomed to fail later, so I'll do it now).
            if (licenseRow.Used > 0) {
              _SessionManager.DeleteAllOtherSessions(sessionId);
            }
            licenseRow.Delete();
          }
        }

        // Merge the Substitution table (old rows are discarded; substitutions rarely changes)
        _LicenseServerDB.Substitution.Clear();
        foreach (LicenseFileDS.SubstitutionRow licenseFileRow in licenseFile.Substitution) {
          LicenseServerDS.SubstitutionRow newRow = _LicenseServerDB.Substitution.NewSubstitutionRow();

          newRow.LicenseId = licenseFileRow.LicenseId;
          newRow.SubstitutionId = licenseFileRow.SubstitutionId;
          newRow.SubstitutionName = licenseFileRow.SubstitutionName;

          _LicenseServerDB.Substitution.AddSubstitutionRow(newRow);
        }

        SaveDatabase();
      }
    }

    /// <summary>
    /// Rebuilds a license file from the current dataset and encrypts it the same way the store is
    /// encrypted.
    /// </summary>
    public byte[] ExportLicense(UInt64 sessionId) {
      Trace.LogEnter("LicenseServer", "ExportLicense");

      // (sessionId ignored)

      byte[] encrypted;

      lock (_ServerDBLockObj) {
        LicenseFileDS licenseFile = new LicenseFileDS();

        if (_LicenseServerDB.LicenseInfo.Count > 0) {
          // Server installed with a license

          licenseFile.Merge(_LicenseServerDB.LicenseInfo);
          licenseFile.Merge(_LicenseServerDB.EmailAddresses);

          // Substitutions are found through each license row's child relation and re-attached to
          // the newly added export row.
          foreach (LicenseServerDS.LicenseListRow licenseRow in _LicenseServerDB.LicenseList) {
            LicenseFileDS.LicenseListRow row = licenseFile.LicenseList.AddLicenseListRow(licenseRow.LicenseId, licenseRow.LicenseName, licenseRow.Quantity);

            foreach (LicenseServerDS.SubstitutionRow subsRow in licenseRow.GetSubstitutionRows()) {
              licenseFile.Substitution.AddSubstitutionRow(row, subsRow.SubstitutionId, subsRow.SubstitutionName);
            }
          }
        }
        else {
          // Server installed without a license

          LicenseFileDS.LicenseInfoRow licenseInfo = licenseFile.LicenseInfo.NewLicenseInfoRow();
          // With no license installed, the export holds only this machine's server id.
          licenseInfo.ServerId = ServerGlobals.GetServerId();
          licenseFile.LicenseInfo.AddLicenseInfoRow(licenseInfo);
        }

        MemoryStream plainStream = new MemoryStream();
        MemoryStream cipherStream = new MemoryStream();

        licenseFile.WriteXml(plainStream);

        plainStream.Position = 0;

        CryptoHelper.Encrypt(plainStream, cipherStream, 1);

        encrypted = cipherStream.ToArray();
      }
      return encrypted;
    }

    /// <summary>
    /// Reports the version of the process entry assembly, not of this class's assembly.
    /// </summary>
    public String Version => Assembly.GetEntryAssembly().GetName().Version.ToString();

    /// <summary>
    /// Gives SpeechMake when the dataset is missing or holds no info row; otherwise the stored name
    /// is parsed, and Enum.Parse throws if the name is unknown.
    /// </summary>
    public LicenseSchema CurrentSchema {
      get {
        if (_LicenseServerDB != null) {
          return _LicenseServerDB.LicenseInfo.Count == 0
            ? LicenseSchema.SpeechMake
            : (LicenseSchema)Enum.Parse(typeof(LicenseSchema), _LicenseServerDB.LicenseInfo[0].Schema);
        }
        return LicenseSchema.SpeechMake;
      }
    }
    #endregion
  }
}

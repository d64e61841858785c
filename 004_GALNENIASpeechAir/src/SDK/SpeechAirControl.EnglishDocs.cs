/*
 * Runs the SDK: Initialize checks the mode, takes a session-wide named mutex for MasterLockEnabled
 * mode, captures the caller's SynchronizationContext, forwards SDK logs and starts the native
 * library with DeviceCallback. Native device events are posted to that context, where AddNewDevice
 * and RemoveDevice keep an ordered device list. SelectNewActiveDevice makes the first entry whose
 * configuration parses the pending device, and its connected event is raised through the context,
 * after a 500 ms delay in MasterLockDisabled mode. Deinitialize and the finalizer close the native
 * library and the mutex. The hash and firmware-version helpers work on files and need no
 * initialization.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using GALNENIA.SpeechAir.Common.Device;

namespace GALNENIA.SpeechAir.SDK
{

   /// <summary>This class is the main control instance of the SDK</summary>
    public sealed class SpeechAirControl : ISDKContext
    {
        /// <summary>
        /// Shared by all instances and set in the static constructor.
        /// </summary>
        private static readonly ILogger logger;

        /// <summary>
        /// SDK logging is initialised before the factory is asked for this class's logger, so the
        /// logger comes from a configured factory.
        /// </summary>
        static SpeechAirControl()
        {
            SDKLogInitalizer.Init();
            logger = SDKLog.Factory.GetCurrentClassLogger();
        }
        #region Init methods

        /// <summary>
        /// Set only as the last step of a successful Initialize and cleared first in Deinitialize;
        /// ThrowIfNotInitialized reads it for most public members.
        /// </summary>
        private bool _IsInitalized; // false means not initalized yet

        /// <summary>
        /// Holds the named mutex only in MasterLockEnabled mode; null in any other mode.
        /// </summary>
        private Mutex _MasterLockEnabledModeMutex;

        /// <summary>Initializes the SDK</summary>
        /// <param name="mode">SDK operating mode</param>
        public void Initialize(SpeechAirControlMode mode)
        {
            // Every failure is logged and rethrown; the catch also gives back a mutex taken
            // earlier in this call, so a failed Initialize does not lock other processes out.
            try
            {
                SDKLog.Enter(logger, "Initialize", null, mode);                

                // A second Initialize without Deinitialize throws here instead of starting a
                // second native library.
                if (_IsInitalized)
                {
                    throw new System.InvalidOperationException("SpeechAirControl is already initialized");
                }
                // Rejects mode values that are not defined members of the enum, such as an integer
                // cast to SpeechAirControlMode.
                if (new EnumValidator<SpeechAirControlMode>().Validate(mode, true) != ValidationResult.OK)
                {
                    throw new System.ArgumentException("Invalid mode specified");
                }

                if (mode == SpeechAirControlMode.MasterLockEnabled)
                {
                    logger.Debug("creating mutex for MasterLockEnabled mode");

                    bool exclusive;
                    // With initiallyOwned true, exclusive comes back true only when this call
                    // created the named mutex; if another process or instance already holds the
                    // name, exclusive is false.
                    var mutex = new Mutex(true, "SpeechAirControlMasterLockEnabledMode", out exclusive);
                    if (!exclusive)
                    {
                        // The handle that was opened but not owned is closed before throwing, so
                        // it does not keep the name alive.
                        mutex.Dispose();
                        throw new MasterLockEnabledModeNotAllowedException();
                    }
                    _MasterLockEnabledModeMutex = mutex;
                }

                // Captured on the calling thread, so Initialize must run where a context exists
                // (normally the UI thread); device and log events are later posted to it.
                _SynchronizationContext = SynchronizationContext.Current;
                if (_SynchronizationContext == null) { throw new NotSupportedException("SynchronizationContext.Current returned null"); }

                logger.Debug("subscribing for log events");
                // Subscribed before the native library is created, so logs written while it starts
                // also reach LogCreated subscribers.
                SDKLog.LogCreated += RaiseLogCreated;

                InitializeNativeLibrary();

                // Set last so that any exception above leaves the object uninitialized.
                _Mode = mode;
                _IsInitalized = true;
            }
            catch (Exception ex)
            {
                // On the "already initialized" path _IsInitalized is true, so the mutex belonging
                // to the live initialization is kept.
                if (!_IsInitalized && _MasterLockEnabledModeMutex != null)
                {
                    // Released on the same thread that took it in this call, as ReleaseMutex
                    // requires of an owned mutex.
                    _MasterLockEnabledModeMutex.ReleaseMutex();
                    _MasterLockEnabledModeMutex.Dispose();
                    _MasterLockEnabledModeMutex = null;
                }
                SDKLog.Exception(logger, ex);
                throw;
            }
        }

        /// <summary>
        /// Used as the first check of public members that need a running SDK.
        /// </summary>
        private void ThrowIfNotInitialized()
        {
            SDKLog.Enter(logger, "ThrowIfNotInitialized");
            if (!_IsInitalized)
            {
                throw new System.InvalidOperationException("SpeechAirControl is not initialized");
            }
        }

        /// <summary>Deinitializes the SDK</summary>
        public void Deinitialize()
        {
            try
            {
                SDKLog.Enter(logger, "Deinitialize");

                ThrowIfNotInitialized();
                // Cleared before teardown, so members reached during or after it see the SDK as
                // not initialized.
                _IsInitalized = false;

                logger.Debug("unsubscribing for log events");
                SDKLog.LogCreated -= RaiseLogCreated;

                // Disposes the native library and drops the device list and any pending device.
                CloseNativeLibrary();

                if (_MasterLockEnabledModeMutex != null)
                {
                    logger.Debug("destroying mutex in Deinialize");
                    // Once every handle to the name is closed, a later Initialize in
                    // MasterLockEnabled mode can create the mutex exclusively again.
                    _MasterLockEnabledModeMutex.Dispose();
                    _MasterLockEnabledModeMutex = null;
                }
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                throw;
            }
        }

        /// <summary>Destructor, automatically called when the object is destroyed.</summary>
        ~SpeechAirControl()
        {
            // Exceptions are only logged here, since an exception escaping a finalizer ends the
            // process; CloseNativeLibrary does nothing harmful if Deinitialize already ran.
            try
            {
                SDKLog.Enter(logger, "~SpeechAirControl");
                CloseNativeLibrary();

                if (_MasterLockEnabledModeMutex != null)
                {
                    logger.Debug("destroying mutex in finalizer");
                    _MasterLockEnabledModeMutex.Dispose();
                }
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
            }
        }

        private SpeechAirControlMode _Mode;
        /// <summary>
        /// Created by InitializeNativeLibrary and null whenever the SDK is not initialized.
        /// </summary>
        private NativeLibrary _NativeLibrary;


        /// <summary>SDK operating mode</summary>
        /// <returns>SDK operating mode</returns>
        public SpeechAirControlMode Mode {
            // Throws when not initialized, even though _Mode still holds the last mode.
            get {
                try
                {
                    SDKLog.Enter(logger, "Mode", null, _Mode);
                    ThrowIfNotInitialized();
                    return _Mode;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        #endregion


        #region Device connect/disconnect handling

        /// <summary>The delegate functions of this fields are called when new SpeechAir device is connected</summary>
        public event Action<ISpeechAirDevice> DeviceConnected;

        /// <summary>The delegate functions of this field are called when currently active SpeechAir device is disconnected</summary>
        public event Action DeviceDisconnected;

        /// <summary>
        /// One entry per native device instance reported as connected; Device is set only when the
        /// entry becomes the active device, so a non-null Device marks the active entry.
        /// </summary>
        class DeviceInfo
        {
            public DeviceInfo(uint instanceId, string rootPath, ushort LFHNumber)
            {
                SDKLog.Enter(logger, "DeviceInfo", null, instanceId, rootPath);

                InstanceId = instanceId;
                RootPath = rootPath;
                this.LFHNumber = LFHNumber;
            }

            public uint InstanceId { get; private set; }
            public string RootPath { get; private set; }
            public SpeechAirDevice Device { get; set; }
            public ushort LFHNumber { get; private set; }
        }

        /// <summary>
        /// Keeps connection order; SelectNewActiveDevice tries entries from the front. Null while
        /// not initialized.
        /// </summary>
        private List<DeviceInfo> _DeviceList;

        // Entry chosen by SelectNewActiveDevice whose connected event has not run yet.
        private DeviceInfo _PendingDevice;

        /// <summary>The currently active SpeechAir device</summary>
        public ISpeechAirDevice ConnectedDevice
        {
            get
            {
                SDKLog.Enter(logger, "ConnectedDevice");
                ThrowIfNotInitialized();
                // At most one entry is expected to have Device set; if more than one did,
                // SingleOrDefault would throw.
                SpeechAirDevice d = _DeviceList.SingleOrDefault(device => device.Device != null)?.Device;
                if (d != null)
                {
                    logger.Debug("ConnectedDevice:SerialNumber=" + d.SerialNumber);
                }
                else
                {
                    logger.Debug("ConnectedDevice:no device");
                }
                return d;
            }
        }

        // here, when a new SpeechAir device is plugged in, the NativeLibrary calls DeviceCallback
        // the DeviceCallback then calls SynchronizationContext.Post to AddNewDevice
        // which is executed on the thread that the SpeechAirControl was created on (normally the UI thread) and
        // we have access to objects there.
        private SynchronizationContext _SynchronizationContext;

        /// <summary>Calculates the hash from a SpeechAir file</summary>
        /// <param name="path">Path of the SpeechAir file</param>
        /// <returns>Byte array of the file hash</returns>
        public byte[] CalculateHashFromFile(string path)
        {
            try
            {
                SDKLog.Enter(logger, "CalculateHashFromFile", null, path);

                byte[] hash;
                // The extension is compared case-insensitively, so "fw.safw" and "FW.SAFW" both
                // take the firmware path, and the contents decide the hash.
                if (string.Compare(System.IO.Path.GetExtension(path), ".SAFW", ignoreCase: true) == 0)
                {
                    // firmware file
                    hash = new FirmwareFile(path).Hash;
                }
                else if (string.Compare(System.IO.Path.GetExtension(path), ".JPG", ignoreCase: true) == 0
                         || string.Compare(System.IO.Path.GetExtension(path), ".PNG", ignoreCase: true) == 0
                         || string.Compare(System.IO.Path.GetExtension(path), ".CER", ignoreCase: true) == 0
                         || string.Compare(System.IO.Path.GetExtension(path), ".CRT", ignoreCase: true) == 0
                    )
                {
                    // picture file, SSL CA cert file
                    using (var fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        // Images and certificates are hashed over their raw bytes; FileShare.Read
                        // lets other readers open the file but blocks writers while hashing.
                        hash = HashGenerator.CalculateHashFromStream(fileStream);
                    }
                }
                else
                {
                    // A path without an extension, where GetExtension returns an empty string,
                    // also ends here.
                    throw new ArgumentException("Invalid file extension. The following file extensions are accepted only: jpg, png, cer, crt, spfw.", nameof(path));
                }

                // The hash is logged as hex without dashes, e.g. bytes 0x0A, 0xFF give "0AFF".
                logger.Debug("Hash of '" + path + "' is " + BitConverter.ToString(hash).Replace("-", ""));

                return hash;
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                throw;
            }
        }

        /// <summary>Retrieves Firmware version string from .SAFW file with checksum validation</summary>
        /// <param name="path">Path of the SAFW file</param>
        /// <returns>Version string of the provided firmware</returns>
        public string GetFirmwareVersion(string path)
        {
            try
            {
                SDKLog.Enter(logger, "GetFirmwareVersion", null, path);

                // No initialization check, so this works before Initialize, like
                // CalculateHashFromFile.
                string ret = new FirmwareFile(path).Version;

                logger.Debug("Version of '" + path + "' is " + ret);

                return ret;
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                throw;
            }
        }

        /// <summary>
        /// Objects given this context call it before changing a value; it throws unless
        /// initialized.
        /// </summary>
        void ISDKContext.ThrowIfNotMutable()
        {
            SDKLog.Enter(logger, "ThrowIfNotMutable");
            if (!_IsInitalized)
            {
                throw new InvalidOperationException("Setting the value is not possible, because the SpeechAirControl is not initialized");
            }
        }

        private void InitializeNativeLibrary()
        {
            SDKLog.Enter(logger, "InitializeNativeLibrary");

            // Prevents a second native library from replacing one that still exists.
            if (_NativeLibrary != null)
            {
                throw new InvalidOperationException("INTERNAL ERROR: InitializeNativeLibrary in invalid state");
            }

            // The list exists before the native library is created with DeviceCallback, so posted
            // device events always find a list.
            _DeviceList = new List<DeviceInfo>();
            _NativeLibrary = new NativeLibrary(DeviceCallback);
        }
        private void CloseNativeLibrary()
        {
            SDKLog.Enter(logger, "CloseNativeLibrary");
            if (_NativeLibrary != null)
            {
                _NativeLibrary.Dispose();
                _NativeLibrary = null;
            }
            _DeviceList = null;
            _PendingDevice = null;
        }
        /// <summary>
        /// May run on any thread the native library uses; it changes no state itself and posts the
        /// work to the captured context, so the device list is only changed on that thread.
        /// </summary>
        private void DeviceCallback(NativeLibrary.DeviceEvent eventId, uint instanceId, string rootPath)
        {
            SDKLog.Enter(logger, "DeviceCallback", null, eventId, instanceId, rootPath);

            switch (eventId)
            {
                case NativeLibrary.DeviceEvent.Connected:
                    _SynchronizationContext.Post((object _) => {
                        try
                        {
                            // The LFH number is read when the posted work runs on the context
                            // thread; if this fails, the error is logged and the connection is
                            // dropped.
                            var LFHNumber = _NativeLibrary.GetLFHNumber(instanceId);
                            AddNewDevice(new DeviceInfo(instanceId, rootPath, LFHNumber));
                        }
                        catch (Exception ex) { SDKLog.Exception(logger, ex); }
                    }, null);
                    break;
                case NativeLibrary.DeviceEvent.Disconnected:
                    _SynchronizationContext.Post((object _) => RemoveDevice(instanceId), null);
                    break;
                default:
                    logger.Error($"INTERNAL ERROR: unknown event '{eventId}' in {nameof(DeviceCallback)}");
                    break;
            }
        }
        /// <summary>
        /// A new device is selected only when there is neither an active device nor one waiting for
        /// its connected event; otherwise it waits in the list until those are removed.
        /// </summary>
        private void AddNewDevice(DeviceInfo deviceListItem)
        {
            try
            {
                SDKLog.Enter(logger, "AddNewDevice", null, deviceListItem.InstanceId, deviceListItem.RootPath);

                _DeviceList.Add(deviceListItem);

                if (ConnectedDevice == null && _PendingDevice == null)
                {
                    SelectNewActiveDevice();
                }
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
            }
        }

        private void RemoveDevice(uint instanceId)
        {
            try
            {
                SDKLog.Enter(logger, "RemoveDevice", null, instanceId);

                // Single throws if the id is not in the list, for instance after
                // SelectNewActiveDevice removed it as invalid; the catch below logs it.
                DeviceInfo d = _DeviceList.Single(dev => dev.InstanceId == instanceId);

                if (d.Device != null)
                {
                    logger.Debug("active device disconnected");
                    // Code still holding the old device object sees it as disconnected from this
                    // point on.
                    d.Device.IsConnected = false;
                    _DeviceList.Remove(d);

                    // Posted, so DeviceDisconnected runs after this method returns and is queued
                    // before any connected event that SelectNewActiveDevice posts next.
                    _SynchronizationContext.Post((object _) =>
                    {
                        try { logger.Debug("raising disconnected event"); DeviceDisconnected?.Invoke(); }
                        catch (Exception ex) { SDKLog.Exception(logger, ex, "from DeviceDisconnected event"); }
                    }, null);

                    SelectNewActiveDevice();
                }
                else
                {
                    _DeviceList.Remove(d);
                    // Clearing the pending entry makes its already posted connected callback
                    // return early, and the next entry in the list is tried.
                    if (d == _PendingDevice)
                    {
                        _PendingDevice = null;
                        SelectNewActiveDevice();
                    }
                }
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
            }
        }

        private void SelectNewActiveDevice()
        {
            SDKLog.Enter(logger, "SelectNewActiveDevice");

            // Invalid entries are removed from the front until one parses or the list is empty;
            // e.g. [A invalid, B valid] removes A and makes B pending.
            while (_DeviceList.Any())
            {
                DeviceInfo d = _DeviceList.First();
                logger.Debug($"checking device {d.InstanceId}");

                // A fresh device object is built for each check and thrown away if parsing fails.
                var device = new SpeechAirDevice(this, d.RootPath, d.LFHNumber);
                bool isValidDevice;
                try
                {
                    isValidDevice = device.ParseConfigurations();
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex, "from configuration parsingisValidDevice = false");
                    isValidDevice = false;
                }
                if (!isValidDevice)
                {
                    // no sense of inform the device about the connection
                    // because configuration parsing may failed because the device is
                    // very old with latest SDK
                    logger.Error($"ignoring device: InstanceId={d.InstanceId} Path={d.RootPath} Serial={device.SerialNumber}");
                    _DeviceList.Remove(d);
                }
                else
                {
                    // Stays pending until the posted connected callback runs, which stops
                    // AddNewDevice from selecting another device meanwhile.
                    _PendingDevice = d;
                    if (Mode == SpeechAirControlMode.MasterLockDisabled)
                    {
                        // In MasterLockDisabled mode the connected event is reported only after a
                        // 500 ms delay.
                        RaiseDelayedConnectedEvent(d, device);
                    }
                    else
                    {
                        RaiseConnectedEvent(d, device);
                    }
                    break;
                }
            }
        }

        private void RaiseConnectedEvent(DeviceInfo deviceInList, SpeechAirDevice device)
        {
            try
            {
                // Failures of the native notification are ignored so the connected event is still
                // raised; the firmware version is sent as empty when the configuration is not
                // accessible.
                _NativeLibrary.DeviceConnected(device.LFHNumber, device.SerialNumber,
                    device.IsConfigurationAccessible ? device.SpeechAirOSConfiguration.Firmware.Version : string.Empty);
            }
            catch (Exception) { /* discarded */ }

            _SynchronizationContext.Post((object _) =>
            {
                try
                {
                    // Skips the event if the entry stopped being pending meanwhile, e.g. it was
                    // unplugged during the delay, so a stale device never becomes active.
                    if (_PendingDevice != deviceInList) { return; }
                    _PendingDevice = null;
                    deviceInList.Device = device;
                    logger.Debug("raising connected event");

                    DeviceConnected?.Invoke(device);
                }
                catch (Exception ex) { SDKLog.Exception(logger, ex, "from DeviceConnected event"); }
            }, null);
        }

        private void RaiseDelayedConnectedEvent(DeviceInfo deviceInList, SpeechAirDevice device)
        {
            Timer t = null;
            // The Timer(TimerCallback) constructor starts with an infinite due time, so the
            // callback cannot run before t is assigned and can dispose it.
            t = new Timer((_) => {
                RaiseConnectedEvent(deviceInList, device);
                t.Dispose();
            });
            // Fires once after 500 ms; an infinite period means no repeat.
            t.Change(500, Timeout.Infinite);
        }

        #endregion

        #region Log handling
        /// <summary>The delegate functions of this fields are called when a new SDK log is available</summary>
        public event Action<LogLevel, string> LogCreated
        {
            // Handlers are stored in the private _InternalLogCreated event; RaiseLogCreated reads
            // that event.
            add
            {
                SDKLog.Enter(logger, "add_LogCreated");
                _InternalLogCreated += value;
            }

            remove
            {
                SDKLog.Enter(logger, "remove_LogCreated");
                _InternalLogCreated -= value;
            }
        }

        // to hide the implicit delegate handling function from the user with Event Designer in Visual Studio,
        // the event LogCreated has custom addaccessor and removeaccessor
        // and thus a separate _InternalLogCreated event needs to be defined
        // see: https://stackoverflow.com/questions/7399414/how-do-i-register-delegates-to-the-default-event-handlers-in-c-sharp
        private event Action<LogLevel, string> _InternalLogCreated;


        /// <summary>Raises LogCreated with the log level parsed from its string representation</summary>
        /// <param name="logLevelString">String representation of the log level</param>
        /// <param name="message">Log message string</param>
        /// <pre>logLevelString is a valid string representation of a log level</pre>
        /// <pre>message is a not null pointer</pre>
        private void RaiseLogCreated(string logLevelString, string message)
        {
            // Taking a local copy keeps an unsubscribe between the null check and the call from
            // yielding null; the handlers present now are the ones invoked later.
            var handler = _InternalLogCreated;
            if (handler != null)
            {
                // Log entries whose level string does not name a LogLevel are dropped after an
                // error log.
                if (! Enum.TryParse(logLevelString, ignoreCase:true, out LogLevel logLevel))
                {
                    logger.Error("Unknown log level: " + logLevelString);
                    return;
                }

                // Posted so subscribers always run on the context thread, whichever thread wrote
                // the log.
                _SynchronizationContext.Post((object _) =>
                {
                    try { handler(logLevel, message); }
                    catch (Exception ex) { SDKLog.Exception(logger, ex, "from LogCreated"); }
                }, null);
            }
        }

        /// <summary>
        /// Every error is discarded, including the NullReferenceException thrown when no native
        /// library exists because the SDK is not initialized.
        /// </summary>
        void ISDKContext.TrackCallCount(string eventName)
        {
            try
            {
                _NativeLibrary.TrackCallCount(eventName);
            }
            catch (Exception)
            {
                /* discarded */
            }
        }

        /// <summary>
        /// Read through the interface only; written through the internal setter below and SDKMode
        /// until then.
        /// </summary>
        SpeechAirControlAccessMode ISDKContext.AccessMode
        {
            get
            {
                SDKLog.Enter(logger, "AccessMode", null, _StorageOf_AccessMode);
                return _StorageOf_AccessMode;
            }
        }

        private SpeechAirControlAccessMode _StorageOf_AccessMode = SpeechAirControlAccessMode.SDKMode;
        internal SpeechAirControlAccessMode AccessMode
        {
            set
            {
                SDKLog.Enter(logger, "AccessMode", null, value);
                _StorageOf_AccessMode = value;
            }
        }

        /// <summary>Enables or disables sending Call Count events</summary>
        public bool AnonymousUsageTracking
        {
            // A static NativeLibrary property, so the setting is process-wide, shared by every
            // instance and usable without Initialize.
            get
            {
                return GALNENIA.SpeechAir.Common.Device.NativeLibrary.AnonymousUsageTracking;
            }
            set
            {
                GALNENIA.SpeechAir.Common.Device.NativeLibrary.AnonymousUsageTracking = value;
            }
        }

        #endregion
    }
}

/*
 * Runs the lifecycle of a SpeechAir SDK session and offers a few file helpers. Initialize
 * validates the mode, takes a named mutex for MasterLockEnabled so that a second such session is
 * refused, captures the caller's SynchronizationContext, subscribes RaiseLogCreated to
 * SDKLog.LogCreated and starts the native library. It sets the initialized flag only at the end,
 * so a failure can be rolled back. Deinitialize and the finalizer release the same resources.
 * Mode, ConnectedDevice and Deinitialize need a prior Initialize, while the hash and firmware
 * helpers, the access mode and AnonymousUsageTracking do not check for it.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using GALNENIA.SpeechAir.Common.Device;
using NLogDll = NLog;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// SpeechAir Device を制御するクラスです。
    /// </summary>
    public sealed partial class SpeechAirControl : ISDKContext
    {
        /// <summary>
        /// Shared by all instances and assigned once by the static constructor.
        /// </summary>
        static NLogDll.ILogger logger;
        static SpeechAirControl()
        {
            SDKLogInitalizer.Init();
            logger = SDKLog.Factory.GetCurrentClassLogger();
        }

        #region *** SpeechAirConfigurationのlock状態管理 (MasterLockEnabledの管理含む) ***

        /// <summary>
        /// Starts as SDKMode; only the internal AccessMode setter changes it, and
        /// ISDKContext.AccessMode reads it without any initialization check.
        /// </summary>
        private SpeechAirControlAccessMode _StorageOf_AccessMode = SpeechAirControlAccessMode.SDKMode;

        /// <summary>
        /// True only between a successful Initialize and the start of Deinitialize; Mode,
        /// ConnectedDevice, Deinitialize and ISDKContext.ThrowIfNotMutable depend on it.
        /// </summary>
        private bool _IsInitalized = false;

        /// <summary>
        /// Non-null only while this instance holds the MasterLockEnabled mutex; Deinitialize, the
        /// finalizer or the Initialize failure path disposes it.
        /// </summary>
        private Mutex _MasterLockEnabledModeMutex = null;

        private SpeechAirControlMode _StorageOf_Mode;

        /// <summary>
        /// SpeechAirControlを初期化します。
        /// </summary>
        /// <param name="mode">MasterLock動作のモードを指定します。</param>
        public void Initialize(SpeechAirControlMode mode)
        {
            try
            {
                SDKLog.Enter(logger, "Initialize", null, mode);
                // A second Initialize on the same instance throws here, and because the flag is
                // already true, the catch below leaves the running session's mutex and log
                // subscription alone.
                if (_IsInitalized)
                {
                    throw new InvalidOperationException("SpeechAirControl is already initialized");
                }

                // Any mode that EnumValidator does not report as OK raises ArgumentException
                // before any resource is taken.
                if (new EnumValidator<SpeechAirControlMode>().Validate(mode, true) != ValidationResult.OK)
                {
                    throw new ArgumentException("Invalid mode specified");
                }

                if (mode == SpeechAirControlMode.MasterLockEnabled)
                {
                    logger.Debug("creating mutex for MasterLockEnabled mode");

                    bool createdNew;
                    // This asks for initial ownership of a named system mutex. createdNew is false
                    // when the name already exists, whether another instance in this process or
                    // another process holds it, and in that case this caller gets no ownership.
                    var mutex = new Mutex(true, @"SpeechAirControlMasterLockEnabledMode", out createdNew);
                    if (!createdNew)
                    {
                        mutex.Dispose();
                        throw new MasterLockEnabledModeNotAllowedException();
                    }

                    _MasterLockEnabledModeMutex = mutex;
                }

                // SynchronizationContext.Current is null on threads without a context, such as a
                // plain console or thread-pool thread, so Initialize has to be called from a
                // thread that has one, for example a WinForms or WPF UI thread.
                _SynchronizationContext = SynchronizationContext.Current;
                if (_SynchronizationContext == null)
                {
                    throw new NotSupportedException("SynchronizationContext.Current returned null");
                }

                logger.Debug("subscribing for log events");
                SDKLog.LogCreated += RaiseLogCreated;

                // Runs after the mutex, context and log subscription are in place; if it throws,
                // the catch removes the subscription and disposes the mutex.
                InitializeNativeLibrary();

                // Both assignments come last, so any earlier exception leaves the instance
                // uninitialized and the catch rolls back the partial work.
                _StorageOf_Mode = mode;
                _IsInitalized = true;
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                // Cleanup runs only when this call did not finish; the already-initialized case
                // skips it so that an active session is not taken apart.
                if (!_IsInitalized)
                {
                    SDKLog.LogCreated -= RaiseLogCreated;
                    if (_MasterLockEnabledModeMutex != null)
                    {
                        _MasterLockEnabledModeMutex.Dispose();
                        _MasterLockEnabledModeMutex = null;
                    }
                }
                throw;
            }
        }

        private void ThrowIfNotInitialized()
        {
            SDKLog.Enter(logger, "ThrowIfNotInitialized");
            if (!_IsInitalized)
            {
                throw new InvalidOperationException("SpeechAirControl is not initialized");
            }
        }

        public void Deinitialize()
        {
            try
            {
                SDKLog.Enter(logger, "Deinitialize");
                ThrowIfNotInitialized();

                // The flag is cleared before teardown, so the instance counts as uninitialized
                // from here on even if CloseNativeLibrary or the mutex disposal throws.
                _IsInitalized = false;

                logger.Debug("unsubscribing for log events");
                SDKLog.LogCreated -= RaiseLogCreated;

                CloseNativeLibrary();

                // The field is set to null after disposal, so the finalizer does not dispose it a
                // second time.
                if (_MasterLockEnabledModeMutex != null)
                {
                    logger.Debug("destroying mutex in Deinialize");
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

        // finalizerは不安定になりやすいのでこちらでは例外もトラップ
        ~SpeechAirControl()
        {
            // Calls CloseNativeLibrary whether or not Deinitialize already did; the mutex is
            // disposed only if Deinitialize has not already cleared the field.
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

        /// <summary>
        /// Returns the mode given to the last successful Initialize; before Initialize, or after
        /// Deinitialize, it throws InvalidOperationException.
        /// </summary>
        public SpeechAirControlMode Mode
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "Mode", null, _StorageOf_Mode);
                    ThrowIfNotInitialized();

                    return _StorageOf_Mode;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        #endregion

        #region *** Device接続 ***
        public event Action<ISpeechAirDevice> DeviceConnected;
        public event Action DeviceDisconnected;

        public ISpeechAirDevice ConnectedDevice
        {
            get
            {
                SDKLog.Enter(logger, "ConnectedDevice");
                ThrowIfNotInitialized();

                // SingleOrDefault returns null when no entry has a Device and throws
                // InvalidOperationException if more than one does, so at most one list entry may
                // carry a device.
                var activeDevice = _DeviceList.SingleOrDefault(d => d.Device != null)?.Device;
                if (activeDevice != null)
                {
                    logger.Debug("ConnectedDevice:SerialNumber=" + activeDevice.SerialNumber);
                }
                else
                {
                    logger.Debug("ConnectedDevice:no device");
                }

                return activeDevice;
            }
        }
        #endregion

        #region *** ファイル情報取得関数 ***
        /// <summary>
        /// Picks the hash source by extension, compared case-insensitively: "update.safw" is hashed
        /// through FirmwareFile, "logo.Png" by reading the raw file stream, and a path with no
        /// extension, any other extension or null throws ArgumentException. No initialization is
        /// required.
        /// </summary>
        public byte[] CalculateHashFromFile(string path)
        {
            try
            {
                SDKLog.Enter(logger, "CalculateHashFromFile", null, path);
                byte[] hash;

                // SAFWファイルの場合
                if(string.Compare(System.IO.Path.GetExtension(path), ".SAFW", true) == 0)
                {
                    // For firmware packages the hash is the one FirmwareFile reports, not one
                    // computed over the file bytes here.
                    hash = new FirmwareFile(path).Hash;
                }
                else if(
                    string.Compare(System.IO.Path.GetExtension(path), ".JPG", true) == 0 ||
                    string.Compare(System.IO.Path.GetExtension(path), ".PNG", true) == 0 ||
                    string.Compare(System.IO.Path.GetExtension(path), ".CER", true) == 0 ||
                    string.Compare(System.IO.Path.GetExtension(path), ".CRT", true) == 0
                )
                {
                    // The file is opened read-only and shared for reading; the using block closes
                    // the stream even when hashing throws.
                    using (System.IO.FileStream inputStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        hash = HashGenerator.CalculateHashFromStream(inputStream);
                    }
                }
                else
                {
                    throw new ArgumentException("Invalid file extension. The following file extensions are accepted only: jpg, png, cer, crt, spfw.", "path");
                }

                logger.Debug("Hash of '" + path + "' is " + BitConverter.ToString(hash).Replace("-", ""));
                return hash;
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                throw;
            }
        }
        /// <summary>
        /// Reads the version through FirmwareFile with neither an extension check nor an
        /// initialization check; any failure is logged and rethrown.
        /// </summary>
        public string GetFirmwareVersion(string path)
        {
            try
            {
                SDKLog.Enter(logger, "GetFirmwareVersion", null, path);

                string version = new FirmwareFile(path).Version;

                logger.Debug("Version of '" + path + "' is " + version);
                return version;
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                throw;
            }
        }
        #endregion

        #region *** SDKConfiguration用Property群, thread-safeで呼び出しても動作に問題ないもの ***
        /// <summary>
        /// As an explicit ISDKContext member it can be reached only through the interface; it
        /// allows changes whenever the control is initialized, whatever the access mode.
        /// </summary>
        void ISDKContext.ThrowIfNotMutable()
        {
            SDKLog.Enter(logger, "ThrowIfNotMutable");
            if (!_IsInitalized)
            {
                throw new InvalidOperationException("Setting the value is not possible, because the SpeechAirControl is not initialized");
            }
        }

        // Get-only property, Initializeが呼び出される前(MasterLock解除確認のイベント発生時含む)にアクセスが可能である必要がある
        // Initializeで値に依存した動作をしないためthrow禁止
        SpeechAirControlAccessMode ISDKContext.AccessMode
        {
            get
            {
                SDKLog.Enter(logger, "AccessMode", null, _StorageOf_AccessMode);
                return _StorageOf_AccessMode;
            }
        }

        /// <summary>
        /// Internal and set-only; the value can be read back only through the
        /// ISDKContext.AccessMode getter above.
        /// </summary>
        internal SpeechAirControlAccessMode AccessMode
        {
            set
            {
                SDKLog.Enter(logger, "AccessMode", null, value);
                _StorageOf_AccessMode = value;
            }
        }

        // デフォルトはSDKミドル側で管理
        public bool AnonymousUsageTracking
        {
            // Passes straight through to NativeLibrary, without the initialization check or entry
            // logging used elsewhere.
            get
            {
                return NativeLibrary.AnonymousUsageTracking;
            }
            set
            {
                NativeLibrary.AnonymousUsageTracking = value;
            }
        }
        #endregion
    }
}

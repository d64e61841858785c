/*
 * Wraps a DPM COM control and the one dictation device it reports, and keeps an in-memory
 * DeviceSettings object that dialogs edit and that is read from or written to that device. The
 * connect, disconnect and ready callbacks update shared state: the connected and ready flags, the
 * cached device, the device type and the drive letter. They then raise public events, and most
 * properties and methods check this state before touching the device. Settings come from defaults,
 * configuration files or the device into m_deviceSettings. A copy is edited in a WinForms or WPF
 * dialog, replaces m_deviceSettings when accepted, and can be pushed through
 * TransferKnownDPMSettingsToDevice, which writes every field back in one assignment. DPM4 devices
 * take a separate path with their own view models, a keyword-only transfer and a wizard that
 * resets the device before writing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Exceptions;
using ValdeZa.SpeechExec.DPM.Interfaces;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;
using System.IO;

using ValdeZa.SpeechExec.DPM.Forms;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpeechExec.Core.UI.WinForms.Forms;


namespace ValdeZa.SpeechExec.DPM
{
    /// <summary>
    /// EventHandler for DeviceConnected-Events.
    /// </summary>
    public delegate void DeviceConnectedEvent(int deviceId);

    /// <summary>
    /// EventHandler for DeviceDisconnected-Events.
    /// </summary>
    public delegate void DeviceDisconnectedEvent(int deviceId);

    /// <summary>
    /// EventHandler for DeviceReady-Events.
    /// </summary>
    public delegate void DeviceReadyEvent(int deviceId);
	
    /// <summary>
    /// EventHandler for TransferEncryptionSetting-Events.
    /// </summary>
    public delegate bool TransferEncryptionSettingEvent(enEncryptionType encType, string authorProfileName);

    /// <summary>
    /// EventHandler for BarcodeStringScanned-Events.
    /// </summary>
    public delegate void BarcodeStringScannedEvent(int deviceId, string lPtr);

    /// <summary>
    /// Used when going to transfer keywords to DPM:
    ///  Filters can not be transferred to some DPM devices.
    /// </summary>
    public delegate void TransferKeywordsEvent(bool success);

    /// <summary>
    /// Event for discarding encryption settings changes.
    /// </summary>
    public delegate bool EncryptionCheckedEvent();

    // Used when going to transfer settings to DPM: DPM devicetype may have been changed
    public delegate bool DifferentDeviceTypeEvent(Enums.enDpmDeviceType devType);


    /// <summary>
    /// Works with one device at a time: every device access goes through ConnectedDPMDevice, which
    /// returns the device cached when the connect callback fetched index 0 from the control, so
    /// other indexes of the control are never used here.
    /// </summary>
    public class DpmHandler : IDpmHandler
    {
        #region Constants

        /// <summary>
        /// Base name for the settings resources and the temp file: ResetDevice drops its last four
        /// characters to get "dpm_default", and getTempSettFile inserts "_temp" before the
        /// extension to get "dpm_default_temp.ini".
        /// </summary>
        public const string DPM_DEFAULT_SETT_FILE_NAME = "dpm_default.ini";
        /// <summary>
        /// Fallback resource that ResetDevice uses when no resource exists for the device's LFH
        /// string and the device type name contains "_52".
        /// </summary>
        private const string DPM_DEFAULT_DPM2_GRUNDIG_SETT_RESOURCE_NAME = "dpm_default_DPM2_Grundig";
        /// <summary>
        /// Fallback resource that ResetDevice uses in the same case when the device type name does
        /// not contain "_52".
        /// </summary>
        private const string DPM_DEFAULT_DPM2_ZENTEVIK_SETT_RESOURCE_NAME = "dpm_default_DPM2_Zentevik";
        #endregion

        #region Members

        /// <summary>
        /// COM control instance. Deinitialize sets it to null, after which ImportSettings,
        /// ExportSettings and the transfer methods throw ExNotInitialized, and the live-device
        /// properties fall back or return empty values.
        /// </summary>
        private DPMControlClass m_dpmCtrl;
        /// <summary>
        /// Device cached by OnConnected and cleared by OnDisconnected. ConnectedDPMDevice returns
        /// it without asking the control again, so it is null whenever no device has been fetched.
        /// </summary>
        private IDPMDevice m_dpmDevice;
        /// <summary>
        /// Set once the connect callback has obtained a device object. The ready flag below is set
        /// only later, by OnDeviceReady, and both flags are cleared on disconnect.
        /// </summary>
        private bool m_bConnected = false;
        /// <summary>
        /// Gate for most live reads. While it is false, MACAddress, FirmwareVersion and
        /// FirmwareBuildNumber return empty strings, and ProMode falls back to the in-memory
        /// settings.
        /// </summary>
        private bool m_bReady = false;
        /// <summary>
        /// Initialize throws ExNotInitialized while this is false; Deinitialize clears it before
        /// doing anything else.
        /// </summary>
        private bool m_bInitialized = false;
        /// <summary>
        /// Copied into each dialog copy by InitDeviceSettings, so it only affects dialogs opened
        /// after it has been set.
        /// </summary>
        private bool m_bSettingsReadOnly = false;
        /// <summary>
        /// In-memory settings that dialogs edit and that are transferred to or from the device.
        /// They stay null until CreateDeviceSettingsObject, a dialog or the DeviceSettings setter
        /// assigns them, and the download and keyword properties throw ExNotInitialized while they
        /// are null.
        /// </summary>
        private DeviceSettings m_deviceSettings = null;
        /// <summary>
        /// Current device type. OnDeviceReady, ApplyDefaultSettings and the classic dialogs
        /// overwrite it, and DpmDeviceType, IsDpm3Connected and IsDpm4Connected read it. It
        /// survives disconnect.
        /// </summary>
        private dpmDeviceType m_deviceType = dpmDeviceType.DPM2_Zentevik_Generic;
        /// <summary>
        /// OnDeviceReady resets it to 10 whenever a control exists; callers read and change it
        /// through PINChangeAttemptNumber.
        /// </summary>
        private int m_iPINChangeAttemptNumber = 10;
        /// <summary>
        /// Decides whether the firmware warning dialog appears. The dialog's own result overwrites
        /// it, and Deinitialize stores it under strFrmFirmareWarning.
        /// </summary>
        private bool m_bShowFirmwareWarning = true;
        /// <summary>
        /// When true, Deinitialize also flushes the local preferences through safeUpdatePreferences
        /// after storing the firmware warning flag.
        /// </summary>
        private bool m_bLocalPrefManager = false;
        /// <summary>
        /// Drive letter of the ready device. It is cleared on disconnect and before each read in
        /// OnDeviceReady, and IsDpmFile treats the empty value as having no device drive.
        /// </summary>
        private string m_DpmDriveLetter = "";
        private const string strFrmFirmareWarning = "FrmFirmwareWarning";

        private object m_syncLock = new object();

        #endregion

        #region Destructor/Deconstructor Stuff for clean up

        [System.Runtime.InteropServices.DllImport("DPMCtrl.dll")]
        private static extern void Dispose();

        ~DpmHandler()
        {
        }

        /// <summary>
        /// Raised from OnConnected after the device has been cached, so handlers can already use
        /// it. Exceptions thrown by handlers are logged and swallowed.
        /// </summary>
        public event DeviceConnectedEvent DeviceConnected;
        /// <summary>
        /// Raised after the cached device, both flags and the drive letter have been cleared, so
        /// handlers see IsConnected and IsReady as false.
        /// </summary>
        public event DeviceDisconnectedEvent DeviceDisconnected;
        /// <summary>
        /// Raised last in OnDeviceReady, after the device type, the drive letter and the PIN
        /// attempt counter have been updated. Handler exceptions are logged, not rethrown.
        /// </summary>
        public event DeviceReadyEvent DeviceReady;
        /// <summary>
        /// Raised inside OnDeviceReady with analytics built from the control's device at index 0,
        /// before the device type is refreshed. Failures while building the analytics are only
        /// logged.
        /// </summary>
        public event Action<IDPMAnalyticsInfo> DeviceReadyWithAnalyticsInfo;
        /// <summary>
        /// Forwarded from the WinForms settings dialog, or raised with a null sender by
        /// ConfigurePINPUKSetting once it has confirmed that exactly one DPM4 device is connected.
        /// </summary>
        public event EventHandler ConfigurePINCodeButtonClicked;
        /// <summary>
        /// Same routing as the PIN event, for the PUK button.
        /// </summary>
        public event EventHandler ConfigurePUKCodeButtonClicked;
        /// <summary>
        /// Subscribers decide the result. With no subscriber the forwarding handler returns false.
        /// </summary>
        public event TransferEncryptionSettingEvent AcceptEncryptionSettingButtonClicked;
        /// <summary>
        /// Raised by OnDPMEventBarcodeStringScanned with the device id and the scanned text.
        /// </summary>
        public event BarcodeStringScannedEvent BarcodeStringScanned;
        public event TransferKeywordsEvent TransferKeywordsButtonClicked;
        /// <summary>
        /// With no subscriber the forwarding handler returns false, so no change is discarded.
        /// </summary>
        public event EncryptionCheckedEvent DiscardEncryptionChanges;
        /// <summary>
        /// Consulted only when a device is ready, a device is cached and the requested type differs
        /// from the connected device's type; in every other case the forwarder returns false
        /// without raising it.
        /// </summary>
        public event DifferentDeviceTypeEvent DiscardTransferSettingsToDifferentDeviceType;
        /// <summary>
        /// Receives the error type string passed on from the settings dialog or the classic wizard.
        /// </summary>
        public event SpeechExec.Common.EventHandling.TemplatedVoidDelegate<string> ErrorDuringTransferSettings;
        /// <summary>
        /// Invoked without a null check by the DPM4 keyword transfer, the DPM4 transfer callbacks
        /// and the PIN/PUK check, so a handler must be subscribed first. A result above 1 blocks
        /// the operation with a multiple-devices message.
        /// </summary>
        public event Func<int> RequestNumberOfDpms;

        #endregion

        #region Methods

        /// <summary>
        /// Writes the first keyword's usage string into m_deviceSettings and, with one exception,
        /// its first content string as well. It throws ExNotInitialized before writing anything
        /// when m_bInitialized is false. Errors from the setters are logged and not rethrown.
        /// </summary>
        public void Initialize(string strKeyword1UsageString, string strKeyword1ContentString)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "Initialize", "{0}, {1}",
               strKeyword1UsageString, strKeyword1ContentString);

            if (!m_bInitialized)
            {
                throw new ExNotInitialized("DpmCtrl creation failed!");
            }

            try
            {
                setKeywordUsageString(0, strKeyword1UsageString);

                // The content string is skipped only when the application level is PROFESSIONAL
                // and the cached type is Third_Party_Devices_1; the usage string above is written
                // in both cases.
                if (!(SpExec.Common.Environment.ApplicationInfo.I.Level == SpExec.Common.Environment.ApplicationLevel.PROFESSIONAL &&
                    this.DpmDeviceType == Enums.enDpmDeviceType.Third_Party_Devices_1))
                {
                    setKeywordContentString(0, 0, strKeyword1ContentString);
                }
            }
            catch (Exception ex)
            {
                Common.Utility.Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Clears m_bInitialized first, then stores the firmware warning flag, then shuts down and
        /// drops the control. Each stage has its own try, so a preference failure does not keep the
        /// control from being deinitialized.
        /// </summary>
        public void Deinitialize()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "Deinitialize");
            this.m_bInitialized = false;

            try
            {
                LocalPreferencesManager.I.storeAutoSelectFormInfo(strFrmFirmareWarning, m_bShowFirmwareWarning, 0);
                if (m_bLocalPrefManager)
                {
                    // We don't want to crash here if we couldn't store the prefs.
                    LocalPreferencesManager.safeUpdatePreferences();
                }
            }
            catch (Exception ex)
            {
                Common.Utility.Trace.LogError(ex);
            }

            if (m_dpmCtrl != null)
            {
                try
                {
                    m_dpmCtrl.Deinitialize();
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("Exception Deinitializing DPM Control:" + ex.Message);
                }
                // Set to null even when Deinitialize threw, so later calls treat the handler as
                // uninitialized.
                m_dpmCtrl = null;
            }
        }

        #endregion

        #region Event OnConnected

        /// <summary>
        /// Ignores deviceId when fetching and always asks the control for index 0. If that call
        /// throws or returns null, the method returns without changing any state or raising
        /// DeviceConnected.
        /// </summary>
        private void OnConnected(int deviceId)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "OnConnected", "{0}", deviceId);
            IDPMDevice newDpmDevice = null;
            try
            {
                newDpmDevice = m_dpmCtrl.get_DPMDevice(0);
            }
            catch (Exception ex)
            {
                Common.Utility.Trace.LogError(ex);
            }
            if (newDpmDevice == null)
                return;

            // The device is stored before the flag is set and the event raised, so DeviceConnected
            // handlers can already reach it through ConnectedDPMDevice.
            m_dpmDevice = newDpmDevice;
            m_bConnected = true;
            try
            {
                if (DeviceConnected != null)
                {
                    DeviceConnected(deviceId);
                }
            }
            catch (Exception ex)
            {
                Common.Utility.Trace.LogError("Exception in DeviceConnected event");
                Common.Utility.Trace.LogError(ex);
            }
        }

        #endregion

        #region Event OnDisconnected

        /// <summary>
        /// Clears the cached device, both flags and the drive letter before raising
        /// DeviceDisconnected. m_deviceType and m_deviceSettings are kept, so DpmDeviceType still
        /// reports the last type afterwards.
        /// </summary>
        private void OnDisconnected(int deviceId)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "OnDisconnected", "{0}", deviceId);
            m_dpmDevice = null;

            m_bConnected = false;
            m_bReady = false;

            m_DpmDriveLetter = "";

            try
            {
                if (DeviceDisconnected != null)
                {
                    DeviceDisconnected(deviceId);
                }
            }
            catch (Exception ex)
            {
                Common.Utility.Trace.LogError("Exception in DeviceDisconnected event");
                Common.Utility.Trace.LogError(ex);
            }
        }
        #endregion

        #region DPMEventDeviceReady not language-dependent event
        public event SpeechExec.Common.EventHandling.TemplatedVoidDelegate<int> DPMEventDeviceReady;
        /// <summary>
        /// Passes the control's ready notification on unchanged as DPMEventDeviceReady. It does
        /// none of the state updates of OnDeviceReady and does not catch handler exceptions.
        /// </summary>
        private void m_dpmCtrl_DPMEventDeviceReady(int deviceId)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "m_dpmCtrl_DPMEventDeviceReady", "{0}", deviceId);
            if (DPMEventDeviceReady != null)
            {
                DPMEventDeviceReady(deviceId);
            }
        }
        #endregion


        #region Event OnDeviceReady
        /// <summary>
        /// Works in stages. With a control, it raises DeviceReadyWithAnalyticsInfo for device index
        /// 0 and copies the cached device's type into m_deviceType. It then sets m_bReady, and with
        /// a control it also resets the PIN attempt counter to 10 and reads the drive letter.
        /// DeviceReady is raised last, even when there is no control.
        /// </summary>
        public void OnDeviceReady(int deviceId)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "OnDeviceReady", "{0}", deviceId);
            IDPMDevice device = null;
            if (m_dpmCtrl != null)
            {
                // raise version event as it's available after DPMReady
                try
                {
                    device = m_dpmCtrl.get_DPMDevice(0);
                    DPMAnalyticsInfoFactory analyticsInfoFactory = new DPMAnalyticsInfoFactory(device);
                    DeviceReadyWithAnalyticsInfo?.Invoke(analyticsInfoFactory.CreateDPMAnalyticsInfo());
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogErrorC(ex, "OnDeviceReady");
                }

                // Switches from the index-0 device to the device cached on connect. If none was
                // cached, device becomes null, m_deviceType keeps its old value and the drive
                // letter below stays empty.
                device = ConnectedDPMDevice();
                if (device != null)
                {
                    m_deviceType = device.DeviceType;
                }
            }

            // Set whether or not a control or device exists, so IsReady can be true while
            // ConnectedDPMDevice returns null.
            m_bReady = true;

            if (m_dpmCtrl != null)
            {
                // Cleared before the read, so a failed DriveLetter call leaves an empty letter
                // rather than the previous device's one.
                m_DpmDriveLetter = "";

                m_iPINChangeAttemptNumber = 10;

                try
                {
                    if (device != null)
                    {
                        m_DpmDriveLetter = device.DriveLetter;
                    }
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("could not get DriveLetter");
                    Common.Utility.Trace.LogError(ex);
                }
            }

            try
            {
                if (DeviceReady != null)
                {
                    DeviceReady(deviceId);
                }
            }
            catch (Exception ex)
            {
                Common.Utility.Trace.LogError("Exception in DeviceReady event");
                Common.Utility.Trace.LogError(ex);
            }
        }
        #endregion

        #region Event OnDPMEventError

        /// <summary>
        /// Only traces the device id and the error code. No state changes and no event is raised.
        /// </summary>
        private void m_dpmCtrl_DPMEventError(int deviceId, int ErrorCode)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "m_dpmCtrl_DPMEventError",
                       "{0}, {1}", deviceId, ErrorCode);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Replaces the whole settings object reference without any device transfer; dialogs opened
        /// later start from whatever is assigned here.
        /// </summary>
        public DeviceSettings DeviceSettings
        {
            get { return m_deviceSettings; }
            set { this.m_deviceSettings = value; }
        }

        public bool IsRecordingFormatQP
        {
            get
            {
                // Reads m_deviceSettings without a null check, so the settings must be assigned
                // first. It is true only for DPMCM_16kHzQualityPlus, the format that
                // SetRecordingFormatToQP writes.
                return this.m_deviceSettings.RecordingFormat == (int)dpmCompressionMode.DPMCM_16kHzQualityPlus;
            }
        }

        public bool IsConnected
        {
            get { return m_bConnected; }
        }

        public bool IsReady
        {
            get { return m_bReady; }
        }

        /// <summary>
        /// Empty until OnDeviceReady reads a letter from the device, and empty again after
        /// disconnect.
        /// </summary>
        public string DriveLetter
        {
            get { return m_DpmDriveLetter; }
        }


        /// <summary>
        /// Built from the cached device through DPMAnalyticsInfoFactory, but only while ready and
        /// while the control exists; otherwise it returns an empty string. Exceptions from the
        /// factory are not caught here.
        /// </summary>
        public string MACAddress
        {
            get
            {
                if (m_bReady && m_dpmCtrl != null)
                {
                    DPMAnalyticsInfoFactory _analyticsInfoFactory = new DPMAnalyticsInfoFactory(m_dpmDevice);
                    return _analyticsInfoFactory.CreateDPMAnalyticsInfo().MACAddress;
                }

                return "";
            }
        }

        /// <summary>
        /// Same gating as MACAddress: the firmware version comes from the analytics factory when
        /// ready, and an empty string is returned otherwise.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if (m_bReady && m_dpmCtrl != null)
                {
                    DPMAnalyticsInfoFactory _analyticsInfoFactory = new DPMAnalyticsInfoFactory(this.m_dpmDevice);
                    return _analyticsInfoFactory.CreateDPMAnalyticsInfo().FirmwareVersion;
                }

                return "";
            }
        }

        /// <summary>
        /// Converts the device's build number with NumberHelper.intToInnerString. It returns an
        /// empty string when not ready, when no device is cached, or when the read throws, and the
        /// failure is logged.
        /// </summary>
        public string FirmwareBuildNumber
        {
            get
            {
                if (m_bReady && m_dpmCtrl != null)
                {
                    try
                    {
                        IDPMDevice device = ConnectedDPMDevice();
                        if (device != null)
                        {
                            return Common.Utility.NumberHelper.intToInnerString(device.BuildNumber);
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.Utility.Trace.LogError("could not get FirmwareVersion");
                        Common.Utility.Trace.LogError(ex);
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// Returns the cached type without touching the device, so it reflects the last value set
        /// by OnDeviceReady, ApplyDefaultSettings or a dialog, even after disconnect.
        /// </summary>
        public enDpmDeviceType DpmDeviceType
        {
            get
            {
                return m_deviceType;
            }
        }

        /// <summary>
        /// Not gated by m_bReady: the cached device, which may be null, is handed to the factory,
        /// and DPMEnumToLFH produces the string.
        /// </summary>
        public string LFHString
        {
            get
            {
                DPMAnalyticsInfoFactory _analyticsInfoFactory = new DPMAnalyticsInfoFactory(m_dpmDevice);
                return _analyticsInfoFactory.DPMEnumToLFH();
            }
        }

        /// <summary>
        /// Reports DTS_9850_00 in place of DTS_9750 when the MAC address string converts to a
        /// number above 100000. For example, a converted value of 100001 gives DTS_9850_00, while
        /// 100000 keeps DTS_9750. Every other type is returned unchanged.
        /// </summary>
        public enDpmDeviceType DpmDeviceTypeUI
        {
            get
            {
                if (DpmDeviceType == enDpmDeviceType.DTS_9750 && NumberHelper.innerStringToInt(MACAddress) > 100000)
                {
                    return enDpmDeviceType.DTS_9850_00;
                }
                else
                {
                    return m_deviceType;
                }
            }
        }

        /// <summary>
        /// Casts the stored integer to enDownloadMode (a C# enum cast does no range check) and
        /// throws ExNotInitialized while m_deviceSettings is null.
        /// </summary>
        public enDownloadMode DownloadMode
        {
            get
            {
                if (m_deviceSettings == null)
                {
                    throw new ExNotInitialized("Device Settings not initialized!");
                }

                return (enDownloadMode)m_deviceSettings.DownloadMode;
            }
        }

        public enDownloadFilter DownloadFilter
        {
            get
            {
                if (m_deviceSettings == null)
                {
                    throw new ExNotInitialized("Device Settings not initialized!");
                }

                return (enDownloadFilter)m_deviceSettings.DownloadFilter;
            }
        }

        /// <summary>
        /// Reads the keyword string held in memory, not the device's value.
        /// </summary>
        public string Keyword1String
        {
            get
            {
                if (m_deviceSettings == null)
                {
                    throw new ExNotInitialized("Device Settings not initialized!");
                }

                return m_deviceSettings.Keyword1String;
            }
        }

        public bool DeleteFilesAfterDownload
        {
            get
            {
                if (m_deviceSettings == null)
                {
                    throw new ExNotInitialized("Device Settings not initialized!");
                }

                return m_deviceSettings.DeleteFilesAfterDownload;
            }
        }

        /// <summary>
        /// Prefers the live value from the device when ready. If the device, its settings or the
        /// read is unavailable, it falls back to m_deviceSettings, which must be assigned or
        /// ExNotInitialized is thrown.
        /// </summary>
        public bool ProMode
        {
            get
            {
                if (m_dpmCtrl != null && m_bReady)
                {

                    try
                    {
                        IDPMDevice device = ConnectedDPMDevice();
                        if (device != null)
                        {
                            IDPMDeviceSettings devSettings = device.DeviceSettings;
                            if (devSettings != null)
                            {
                                return devSettings.ProMode;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.Utility.Trace.LogError("could not get ProMode");
                        Common.Utility.Trace.LogError(ex);
                    }
                }

                if (m_deviceSettings == null)
                {
                    throw new ExNotInitialized("Device Settings not initialized!");
                }

                return m_deviceSettings.ProMode;
            }
        }

        public bool SettingsReadOnly
        {
            get
            {
                return m_bSettingsReadOnly;
            }

            set
            {
                m_bSettingsReadOnly = value;
            }
        }

        public int PINChangeAttemptNumber
        {
            get { return m_iPINChangeAttemptNumber; }
            set { m_iPINChangeAttemptNumber = value; }
        }

        /// <summary>
        /// Matches on the "DPM3" prefix of the enum name and ignores m_bReady, so for example
        /// DPM3_955 gives true and DTS_9400 gives false, even after disconnect.
        /// </summary>
        public bool DPMDeviceTypeIsDPM3
        {
            get
            {
                if (m_deviceType.ToString().StartsWith("DPM3"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Maps Environment.OSVersion to a dpmOS value for the device. On Win32Windows, a minor
        /// version below 90 gives Win95 and anything else Win98. On Win32NT, major 4 gives NT4, and
        /// every other major version looks only at the minor number: 0 gives Win2k and anything
        /// else WinXP. For example, 6.1 gives WinXP and 10.0 gives Win2k, and any other platform
        /// also gives Win2k.
        /// </summary>
        internal dpmOS CurrentOS
        {
            get
            {
                // Get OS info
                OperatingSystem os = System.Environment.OSVersion;
                Version ver = os.Version;

                if (os.Platform == PlatformID.Win32Windows)
                {
                    if (ver.Minor < 90)
                    {
                        return dpmOS.dpmOSWin95;
                    }
                    return dpmOS.dpmOSWin98;
                }
                else if (os.Platform == PlatformID.Win32NT)
                {
                    switch (ver.Major)
                    {
                        case 4: return dpmOS.dpmOSWinNT4;
                        default:
                            switch (ver.Minor)
                            {
                                case 0: return dpmOS.dpmOSWin2k;
                                default: return dpmOS.dpmOSWinXP;
                            }
                    }
                }
                return dpmOS.dpmOSWin2k;
            }
        }

        /// <summary>
        /// Returns the device's PUKSet flag, or false when no device is cached. If reading PUKSet
        /// itself fails, the inner catch returns false without logging; only failures outside it
        /// are logged.
        /// </summary>
        public bool HasPUK
        {
            get
            {
                try
                {
                    IDPMDevice device = ConnectedDPMDevice();
                    if (device != null)
                    {
                        try
                        {
                            return device.PUKSet;
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("could not get HasPUK");
                    Common.Utility.Trace.LogError(ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Reads the security capability from the cached device without checking m_bReady. A null
        /// device or any exception gives false.
        /// </summary>
        public bool Security
        {
            get
            {
                try
                {
                    IDPMDevice device = ConnectedDPMDevice();
                    if (device != null)
                    {
                        return device.DeviceCapacilities.Security;
                    }
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("could not get Security");
                    Common.Utility.Trace.LogError(ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the device value when ready. Otherwise it throws ExNotInitialized if no
        /// in-memory settings exist, and returns false if they do.
        /// </summary>
        public bool MassStorageWriteProtection
        {
            get
            {
                if (m_bReady && m_dpmCtrl != null)
                {
                    try
                    {
                        IDPMDevice device = ConnectedDPMDevice();
                        if (device != null)
                        {
                            IDPMDeviceSettings devSettings = device.DeviceSettings;
                            if (devSettings != null)
                            {
                                return devSettings.MassStorageWriteProtection;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.Utility.Trace.LogError("could not get MassStorageWriteProtection");
                        Common.Utility.Trace.LogError(ex);
                    }
                }

                if (m_deviceSettings == null)
                {
                    throw new ExNotInitialized("Device Settings not initialized!");
                }

                return false;
            }
        }

        /// <summary>
        /// True only while ready and while the cached type is Third_Party_Devices_1. After
        /// disconnect m_bReady is false, so the leftover type no longer counts.
        /// </summary>
        public bool IsThirdPartyDeviceConnected
        {
            get
            {
                return m_bReady && DpmDeviceType == Enums.enDpmDeviceType.Third_Party_Devices_1;
            }
        }

        /// <summary>
        /// Reads the live device settings without a ready check. A null device, null settings or an
        /// exception all give false.
        /// </summary>
        public bool IsAuthorPinListUsed
        {
            get
            {
                try
                {
                    IDPMDevice device = ConnectedDPMDevice();
                    if (device != null && device.DeviceSettings != null)
                    {
                        return device.DeviceSettings.IsAuthorPinListUsed;
                    }
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("could not get IsAuthorPinListUsed");
                    Common.Utility.Trace.LogError(ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the IsDpm3 extension on the cached type and is gated by m_bReady, unlike
        /// DPMDeviceTypeIsDPM3, which also answers after disconnect.
        /// </summary>
        public bool IsDpm3Connected
        {
            get
            {
                return m_bReady && DpmDeviceType.IsDpm3();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Acts only when ready and a control exists. Any exception, including one caused by a
        /// missing cached device, is caught and logged as not executed.
        /// </summary>
        public void SynchronizeDateTime()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "SynchronizeDateTime");
            if (m_bReady && m_dpmCtrl != null)
            {
                try
                {
                    ConnectedDPMDevice().SynchronizeDateTime();
                }
                catch (Exception)
                {
                    Common.Utility.Trace.Log("SynchronizeDateTime() not executed!");
                }
            }
        }

        /// <summary>
        /// Shows the symbol on the cached device if one exists; any exception is logged and
        /// swallowed.
        /// </summary>
        public void DisplaySymbol(enSymbol symbolToShow)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "DisplaySymbol");
            if (m_bReady || m_dpmCtrl != null)
            {
                try
                {
                    IDPMDevice connectedDevice = ConnectedDPMDevice();
                    if (connectedDevice != null)
                    {
                        connectedDevice.DisplaySymbol(symbolToShow);
                    }
                }
                catch (Exception)
                {
                    Common.Utility.Trace.Log("DisplaySymbol() not executed!");
                }
            }
        }

        /// <summary>
        /// Reads a configuration file through the control into a COM settings object. It then
        /// either writes that object to the device by wrapping it in a new DeviceSettings and
        /// calling TransferKnownDPMSettingsToDevice, or swaps it into m_deviceSettings.Settings
        /// without touching the device. A null import result does nothing. COM errors become
        /// ExFileNotFound for a missing file and ExDpmComException naming the file otherwise.
        /// </summary>
        public void ImportSettings(string strFile, bool bImportToDPM)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "ImportSettings", "{0}, {1}", strFile, bImportToDPM);
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }

            IDPMDeviceSettings importSettings;
            try
            {
                importSettings = m_dpmCtrl.ImportConfigurationFile(strFile);

                if (importSettings != null)
                {
                    if (bImportToDPM)
                    {
                        // Wraps the imported values with the current device type. Passing null
                        // makes TransferKnownDPMSettingsToDevice read the device's current
                        // settings as the base, and that method throws a plain Exception when no
                        // device is cached.
                        DeviceSettings importDevSett = new DeviceSettings(m_dpmCtrl, m_deviceType, importSettings, this.IsConnected);

                        //import to dpm
                        // Pass NULL because settings are not available from DPM Device
                        TransferKnownDPMSettingsToDevice(importDevSett, null);
                    }
                    else
                    {
                        //import to PSIP
                        m_deviceSettings.Settings = importSettings;
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                if (ex.ErrorCode == unchecked((int)dpmCtrlError.DPMCERR_FILENOTEXIST))
                {
                    throw new ExFileNotFound("Configuration File not found: ", strFile);
                }

                throw new ExDpmComException(string.Format(Resources.DPMStrings.MESSAGE_ERROR_IMPORT_DPM_SETTINGS_FAILED, System.IO.Path.GetFileName(strFile)), ex.ErrorCode);
            }
        }

        /// <summary>
        /// Before exporting, rewrites the file name prefix and every keyword usage and content
        /// string of m_deviceSettings back through the setters. It then exports either the device's
        /// live settings or m_deviceSettings.Settings. COM errors are mapped to file-exists,
        /// file-not-found or a generic export exception.
        /// </summary>
        public void ExportSettings(string strFile, bool bExportFromDPM)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "ExportSettings", "{0}, {1}", strFile, bExportFromDPM);
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }

            try
            {
                // Avoid space and hyphen characters in dictation prefix
                // Bug #29355

                string prefix = m_deviceSettings.Settings.FileNamePrefixString;

                // Writing the prefix back unchanged tests whether the control accepts it. On a
                // COMException it is cleaned with getValidStringForDPM and the last argument set
                // to false, and if that is refused too, with true. A COMException from the third
                // write reaches the outer catch.
                try
                {
                    // Just try to set it and see if the allowed characters are used.
                    m_deviceSettings.Settings.FileNamePrefixString = prefix;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    try
                    {
                        prefix = StringHelper.getValidStringForDPM(prefix, null, false);
                        m_deviceSettings.Settings.FileNamePrefixString = prefix;
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        prefix = StringHelper.getValidStringForDPM(prefix, null, true);
                        m_deviceSettings.Settings.FileNamePrefixString = prefix; ;
                    }
                }

                string content;

                // Rewrites each usage string and each of its content strings through the instance
                // setters. For example, 2 usages with 3 content slots give 2 usage writes and 6
                // content writes.
                for (int i = 0; i < m_deviceSettings.Settings.KeywordUsageCount; i++)
                {
                    content = m_deviceSettings.Settings.get_KeywordUsageString(i);

                    setKeywordUsageString(i, content);

                    for (int j = 0; j < m_deviceSettings.Settings.KeywordContentCount; j++)
                    {
                        content = m_deviceSettings.Settings.get_KeywordContentString(i, j);
                        setKeywordContentString(i, j, content);
                    }
                }

                // With bExportFromDPM set and no cached device or no device settings, nothing is
                // exported and no error is raised, although the prefix and keyword rewrites above
                // have already run.
                if (bExportFromDPM)
                {
                    IDPMDevice connectedDevice = ConnectedDPMDevice();
                    if (connectedDevice != null)
                    {
                        IDPMDeviceSettings devSett = connectedDevice.DeviceSettings;
                        if (devSett != null)
                        {
                            //export all dpm settings
                            m_dpmCtrl.ExportConfigurationFile(strFile, devSett);
                        }
                    }
                }
                else
                {
                    //export dpm settings
                    m_dpmCtrl.ExportConfigurationFile(strFile, m_deviceSettings.Settings);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // File-exists and file-missing errors get their own exception types; every other
                // COM error becomes ExDpmComException with the file name and the control's error
                // code.
                if (ex.ErrorCode == unchecked((int)dpmCtrlError.DPMCERR_FILEALREADYEXIST))
                {
                    throw new ExFileExists("Configuration File exists: " + strFile);
                }
                else if (ex.ErrorCode == unchecked((int)dpmCtrlError.DPMCERR_FILENOTEXIST))
                {
                    throw new ExFileNotFound("Configuration File not found: ", strFile);
                }

                throw new ExDpmComException(
                    "Exporting settings to " + System.IO.Path.GetFileName(strFile) + " failed!\nDPM error code:", ex.ErrorCode);
            }
        }

        /// <summary>
        /// Single access point to the device: it returns the device cached by OnConnected without
        /// asking the control, so it is null before connect and after disconnect.
        /// </summary>
        private IDPMDevice ConnectedDPMDevice()
        {
            return m_dpmDevice;
        }

        /// <summary>
        /// Requires a control and a ready device, and otherwise throws ExNotInitialized or
        /// ExDpmComException with DPMCERR_DEVICENOTFOUND. It then replaces the settings and device
        /// type in m_deviceSettings with the device's live values. A missing device or null device
        /// settings leaves m_deviceSettings untouched without error.
        /// </summary>
        public void TransferSettingsFromDevice()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "TransferSettingsFromDevice");
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }

            if (!m_bReady)
            {
                throw new ExDpmComException("Device not ready!", unchecked((int)dpmCtrlError.DPMCERR_DEVICENOTFOUND));
            }

            try
            {
                IDPMDevice connectedDevice = ConnectedDPMDevice();
                if (connectedDevice != null)
                {
                    IDPMDeviceSettings devSett = connectedDevice.DeviceSettings;

                    if (devSett != null)
                    {
                        m_deviceSettings.Settings = devSett;
                        m_deviceSettings.DeviceType = connectedDevice.DeviceType;
                    }

                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExDpmComException("TransferSettingsFromDevice failed!", ex.ErrorCode);
            }
        }

        /// <summary>
        /// Public entry point. It passes null, so TransferKnownDPMSettingsToDevice always reads the
        /// device's current settings as the base.
        /// </summary>
        public bool TransferSettingsToDevice()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "TransferSettingsToDevice");
            return TransferSettingsToDeviceNew(null);
        }

        /// <summary>
        /// Returns false without writing when the connected device's type differs from
        /// m_deviceSettings.DeviceType, and true otherwise, including when no device is cached.
        /// When existingSettingsFromDPMDevice is given, that object is modified and written, which
        /// spares a second read from the device.
        /// </summary>
        private bool TransferSettingsToDeviceNew(IDPMDeviceSettings existingSettingsFromDPMDevice = null)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "TransferSettingsToDeviceNew");
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }

            if (m_bReady == false)
            {
                throw new ExNotInitialized("Device not ready!");
            }

            try
            {
                IDPMDevice connectedDevice = ConnectedDPMDevice();
                if (connectedDevice != null)
                {
                    // A type mismatch is reported through the return value rather than an
                    // exception; the DPM4 configuration callback shows its not-same-device message
                    // for false.
                    if (connectedDevice.DeviceType != m_deviceSettings.DeviceType)
                    {
                        //changed device type
                        return false;
                    }
                    TransferKnownDPMSettingsToDevice(m_deviceSettings, existingSettingsFromDPMDevice);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Logs the COM error code as a dpmCtrlError name before rethrowing it as
                // ExDpmComException with the same code.
                Common.Utility.Trace.LogError("TransferSettingsToDevice failed: " + (dpmCtrlError)ex.ErrorCode);
                throw new ExDpmComException("TransferSettingsToDevice failed!", ex.ErrorCode);
            }

            return true;
        }

        #region Methods for setting Defaults (incl. device specific settings)

        /// <summary>
        /// Forces ProMode off in m_deviceSettings.Settings unless Dpm3Helper classifies the type as
        /// DPM3 or DPM4; bDSSProEnabled is only traced. It runs on the live settings before the
        /// dialog copy is made.
        /// </summary>
        private void checkDSSModeForSynchronization(enDpmDeviceType deviceType, bool bDSSProEnabled)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "checkDSSModeForSynchronization",
                                          "{0}", bDSSProEnabled);
            if (!Helpers.Dpm3Helper.IsDpm3Device(deviceType) && !Helpers.Dpm3Helper.IsDpm4Device(deviceType))
            {
                //ProMode for synchronization user only allowed on Push Button devices
                m_deviceSettings.Settings.ProMode = false;
            }
        }

        /// <summary>
        /// Clears PCMEnabled for every type except DPM3_955, which keeps whatever value it already
        /// has.
        /// </summary>
        private void checkPCMEnabled(enDpmDeviceType deviceType)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "checkPCMEnabled");
            if (deviceType != enDpmDeviceType.DPM3_955)
            {
                m_deviceSettings.Settings.PCMEnabled = false;    //not set for DPM3-955
            }
        }

        #endregion

        /// <summary>
        /// Takes the device type from args unless a device is ready, in which case the cached type
        /// wins, and sends DPM4 types to the WPF configuration window. For other types it
        /// normalizes the settings, edits a DeviceSettings copy in FrmDPMAdvSett, and replaces
        /// m_deviceSettings with a new object built from that copy only on OK. Cancel therefore
        /// leaves the previous object in place.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowSettingsDialog(DpmSettingsDialogArgs args)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "ShowSettingsDialog");

            dpmDeviceType devType = args.DeviceType;
            if (m_bReady)
            {
                devType = m_deviceType;
            }


            if (devType.IsDpm4())
            {
                return ShowDpm4SettingsDialog(args, devType);
            }
            else
            {
                checkDSSModeForSynchronization(args.DeviceType, args.DSSProEnabledInSpeechExec);
                checkPCMEnabled(args.DeviceType);
                // m_deviceType is switched to the chosen type before the dialog opens and stays
                // switched even if the user cancels.
                m_deviceType = devType;
                // Create a copy of actual settings and handle this copy
                DeviceSettings devSettCopy = new DeviceSettings(m_dpmCtrl, devType, m_deviceSettings.Settings, this.IsConnected);

                InitDeviceSettings(ref devSettCopy, devType);

                string tabPagekey;

                // Only DownloadSettings opens a specific page; any other requested page opens the
                // general page.
                if (args.AdvancedSettingsPage == UICommon.Controls.SettingsClasses.DPMAdvancedSettingsPage.DownloadSettings)
                {
                    tabPagekey = enDpmFrmTreeNodes.DPMCONFIGURATION_DOWNLOAD_SETTINGS.ToString();
                }
                else
                {
                    tabPagekey = enDpmFrmTreeNodes.DPMCONFIGURATION_GENERAL.ToString();
                }


                using (FrmDPMAdvSett frm = new FrmDPMAdvSett(devSettCopy, args.AuthorProfileColl, tabPagekey, args.KeywordMappings))
                {
                    // The form's events are routed to private forwarders that re-raise this
                    // class's public events, so subscribers only need to know the handler.
                    frm.ConfigurePINCodeButtonClicked += new EventHandler(dpmSettingsDialog_ConfigurePINCodeButtonClicked);
                    frm.ConfigurePUKCodeButtonClicked += new EventHandler(dpmSettingsDialog_ConfigurePUKCodeButtonClicked);
                    frm.AcceptEncryptionSettingButtonClicked += new TransferEncryptionSettingEvent(dpmSettingsDialog_AcceptEncryptionSettingButtonClicked);
                    frm.TransferKeywordsButtonClicked += new TransferKeywordsEvent(dpmSettingsDialog_TransferKeywordsButtonClicked);
                    frm.DiscardEncryptionChanges += new EncryptionCheckedEvent(dpmSettingsDialog_DiscardEncryptionChanges);
                    frm.DiscardTransferSettingsToDifferentDeviceType += new DifferentDeviceTypeEvent(dpmSettingsDialog_DiscardTransferSettingsToDifferentDeviceType);
                    frm.ErrorDuringTransferSettings += dpmSettingsDialog_ErrorDuringTransferSetting;

                    // The firmware warning is raised by the settings copy, not by the form.
                    // DeviceSettings_FirmwareWarning shows it only until the user switches it off.
                    devSettCopy.FirmwareWarning += new FirmwareWarningEvent(DeviceSettings_FirmwareWarning);

                    // Modal call. The using block disposes the form after the result has been read
                    // and m_deviceSettings possibly replaced.
                    DialogResult dpmResult = frm.ShowDialog(args.Owner);

                    if (DialogResult.OK == dpmResult)
                    {
                        m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, devSettCopy.Settings, this.IsConnected);
                    }

                    return dpmResult;
                }
            }
        }

        /// <summary>
        /// Follows the same steps as ShowSettingsDialog, but the DPM4 wizard is chosen by
        /// IsDpm4Connected, so it opens only when a DPM4 device is ready. The classic wizard
        /// forwards only the type-mismatch and error events, and m_deviceSettings is replaced only
        /// on OK.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowWizardDialog(DpmSettingsDialogArgs args)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "ShowWizardDialog");

            dpmDeviceType devType = args.DeviceType;
            if (m_bReady)
            {
                devType = m_deviceType;
            }


            if (IsDpm4Connected)
            {
                return ShowDpm4Wizard(args, devType);
            }
            else
            {
                checkDSSModeForSynchronization(args.DeviceType, args.DSSProEnabledInSpeechExec);
                checkPCMEnabled(args.DeviceType);
                m_deviceType = devType;
                // Create a copy of actual settings and handle this copy
                DeviceSettings devSettCopy = new DeviceSettings(m_dpmCtrl, devType, m_deviceSettings.Settings, this.IsConnected);

                InitDeviceSettings(ref devSettCopy, devType);

                DpmWizard wiz = new DpmWizard(devSettCopy, args.KeywordMappings);
                wiz.DiscardTransferSettingsToDifferentDeviceType += new DifferentDeviceTypeEvent(dpmSettingsDialog_DiscardTransferSettingsToDifferentDeviceType);
                wiz.ErrorDuringTransferSettings += dpmSettingsDialog_ErrorDuringTransferSetting;

                devSettCopy.FirmwareWarning += new FirmwareWarningEvent(DeviceSettings_FirmwareWarning);

                DialogResult dpmResult = wiz.ShowDialog(args.Owner);

                if (DialogResult.OK == dpmResult)
                {
                    m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, devSettCopy.Settings, this.IsConnected);

                }

                return dpmResult;
            }
        }

        /// <summary>
        /// Sets m_deviceType, replaces m_deviceSettings with a fresh object from the control, and
        /// applies common defaults followed by type-specific defaults. It then fills the keyword
        /// usage strings, the first content string and the worktype list. Without a control,
        /// CreateDeviceSettingsObject assigns nothing and the existing m_deviceSettings is modified
        /// instead.
        /// </summary>
        public void ApplyDefaultSettings(enDpmDeviceType deviceType, StringCollection collKeywordUsageStrings,
                                        string strKeyword1ContentString, StringCollection collWorktypes)
        {
            Trace.LogEnter("DpmHandler", "ApplyDefaultSettings", "deviceType = {0}, strKeyword1ContentString = {1}",
                                          deviceType, strKeyword1ContentString);

            this.m_deviceType = deviceType;

            CreateDeviceSettingsObject();

            // Common defaults for every type. Cases below override some of them; for example, the
            // DPM3 palmtop group sets UsDateTimeFormat back to false.
            m_deviceSettings.UsDateTimeFormat = true;
            m_deviceSettings.SpecialInstruction = false;
            m_deviceSettings.DownloadMode = (int)enDownloadMode.DOWNLOAD_MODE_NORMAL;

            // Types not listed, and the DTS groups with empty cases, keep only the common
            // defaults.
            switch (deviceType)
            {
                case enDpmDeviceType.DPM2_Zentevik_Generic:
                    m_deviceSettings.Appearance = (int)dpmAppearance.DPMA_Wedge;
                    m_deviceSettings.TotalTimeType = (int)dpmTotalTimeType.DPMTTT_Managed;
                    break;

                // DPM3 palmtop group: gets a full set of recording, button, keyword and download
                // defaults, including the SP format and the palmtop appearance.
                case enDpmDeviceType.DPM3_9370_Generic:
                case enDpmDeviceType.DPM3_840:
                case enDpmDeviceType.DPM3_7370:
                case enDpmDeviceType.DPM3_955:
                case enDpmDeviceType.DPM3_8700_A:
                case enDpmDeviceType.DPM3_8700_C:
                    m_deviceSettings.RecordingFormat = (int)dpmCompressionMode.DPMCM_SP;
                    m_deviceSettings.Appearance = (int)dpmAppearance.DPMA_Palmtop;
                    m_deviceSettings.MicrophoneSensitivity = (int)dpmMicrophoneSensitivity.DPMMS_Medium;
                    m_deviceSettings.FileNamePrefixType = (int)dpmFilenamePrefixType.DPMFPT_20Char;
                    m_deviceSettings.DictationNumber = (int)dpmFileCounterSource.DPMFCS_File;

                    m_deviceSettings.UsDateTimeFormat = false;
                    m_deviceSettings.SpecialInstruction = false;
                    m_deviceSettings.DeviceBeep = true;
                    m_deviceSettings.VoiceActivation = false;
                    m_deviceSettings.OneFile = false;
                    m_deviceSettings.RecordNotify = false;
                    m_deviceSettings.UserStringCount = 0;
                    m_deviceSettings.TotalTimeType = (int)dpmTotalTimeType.DPMTTT_Managed;
                    m_deviceSettings.RequiredInputType = (int)dpmRequiredInputType.DPMRIT_Keyword;
                    m_deviceSettings.EOLButtonEnabled = false;
                    m_deviceSettings.InsertButtonEnabled = true;
                    m_deviceSettings.DELButtonEnabled = true;
                    m_deviceSettings.ScanKeywordsFromBarcode = false;
                    m_deviceSettings.LinkKeywords = false;
                    m_deviceSettings.DownloadMode = (int)enDownloadMode.DOWNLOAD_MODE_NORMAL;
                    m_deviceSettings.DownloadFilter = (int)enDownloadFilter.DOWNLOAD_FILTER_NEW;
                    m_deviceSettings.DeleteFilesAfterDownload = false;
                    m_deviceSettings.ProtectDevice = false;
                    break;

                case enDpmDeviceType.DTS_9650:
                case enDpmDeviceType.DTS_9750:
                case enDpmDeviceType.DTS_9750_00:
                case enDpmDeviceType.DTS_9850:
                case enDpmDeviceType.DTS_9850_00:
                    break;

                case enDpmDeviceType.DTS_9900:
                    break;

                case enDpmDeviceType.DTS_9400:
                case enDpmDeviceType.DTS_9310:
                case enDpmDeviceType.DTS_9320:
                    break;

                // Types in this group only lose the insert and delete buttons and otherwise keep
                // the common defaults.
                case enDpmDeviceType.DPM3_95_Generic:
                case enDpmDeviceType.DPM3_80_Generic:
                case enDpmDeviceType.DPM4_300:
                case enDpmDeviceType.DPM4_6400:
                case enDpmDeviceType.DPM4_6410:
                    m_deviceSettings.InsertButtonEnabled = false;
                    m_deviceSettings.DELButtonEnabled = false;
                    break;

                case enDpmDeviceType.DPM3_8800:
                case enDpmDeviceType.DPM3_9500:
                    m_deviceSettings.RecordingFormat = (int)dpmCompressionMode.DPMCM_16kHzQualityPlus;
                    m_deviceSettings.EnableNoiseReduction = true;
                    m_deviceSettings.InsertButtonEnabled = false;
                    m_deviceSettings.DELButtonEnabled = false;
                    m_deviceSettings.AdditionalFunctionKey = (int)dpmFunSettings.DPMFUNS_Keyword;
                    m_deviceSettings.SpecialInstruction = true;
                    break;

                case enDpmDeviceType.DPM3_9550:
                    m_deviceSettings.RecordingFormat = (int)dpmCompressionMode.DPMCM_16kHzEP;
                    m_deviceSettings.MicrophoneSensitivity = (int)dpmMicrophoneSensitivity.DPMMS_High;
                    m_deviceSettings.EnableNoiseReduction = true;
                    m_deviceSettings.InsertButtonEnabled = false;
                    m_deviceSettings.DELButtonEnabled = false;
                    break;

                case enDpmDeviceType.DPM3_9375_PRO:
                    // Replaces the caller's first keyword content with a localized resource
                    // string, which the keyword loop below then writes to usage 0, content 0.
                    strKeyword1ContentString = UICommon.Resources.UICommonStrings.DPM_DEVTYPE_ITEM_DPM3_9375_SemiPro;
                    m_deviceSettings.RecordingFormat = (int)dpmCompressionMode.DPMCM_16kHzQualityPlus;
                    m_deviceSettings.DeviceBeep = true;
                    m_deviceSettings.EnableNoiseReduction = true;
                    m_deviceSettings.SpecialInstruction = true;
                    break;
            }

            // collKeywordUsageStrings must have at least KeywordUsageCount entries, or its indexer
            // throws. Only usage 0 gets a content string, and usage 1 gets one worktype per
            // content slot; for example, three worktypes fill slots 0 to 2 of usage 1.
            for (int i = 0; i < m_deviceSettings.KeywordUsageCount; i++)
            {
                this.setKeywordUsageString(i, collKeywordUsageStrings[i]);

                switch (i)
                {
                    case 0:
                        if (!(SpExec.Common.Environment.ApplicationInfo.I.Level == SpExec.Common.Environment.ApplicationLevel.PROFESSIONAL &&
                            this.DpmDeviceType == Enums.enDpmDeviceType.Third_Party_Devices_1))
                        {
                            this.setKeywordContentString(0, 0, strKeyword1ContentString);
                        }
                        break;

                    case 1:
                        for (int j = 0; j < collWorktypes.Count; j++)
                        {
                            setKeywordContentString(1, j, collWorktypes[j]);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The instance form writes into m_deviceSettings; the static overload writes into whatever
        /// DeviceSettings object it is given.
        /// </summary>
        public void setKeywordUsageString(int indexUsage, string usageString)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "setKeywordUsageString", "{0}, {1}", indexUsage, usageString);
            setKeywordUsageString(m_deviceSettings, indexUsage, usageString);
        }
        internal static void setKeywordUsageString(DeviceSettings devSettings, int indexUsage, string usageString)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "setKeywordUsageString", "{0}, {1}", indexUsage, usageString);
            devSettings.SetKeywordUsageString(indexUsage, usageString);
        }

        /// <summary>
        /// Same pattern for content strings, addressed by usage index and content index.
        /// </summary>
        public void setKeywordContentString(int indexUsage, int indexContent, string contentString)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "setKeywordContentString", "{0}, {1}, {2}", indexUsage, indexContent, contentString);
            setKeywordContentString(m_deviceSettings, indexUsage, indexContent, contentString);
        }
        internal static void setKeywordContentString(DeviceSettings devSettings, int indexUsage, int indexContent, string contentString)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "setKeywordContentString", "{0}, {1}, {2}", indexUsage, indexContent, contentString);
            devSettings.SetKeywordContentString(indexUsage, indexContent, contentString);
        }

        /// <summary>
        /// Passes the PUK first and the new PIN second to set_PIN. With no cached device nothing
        /// happens, and COM errors become a plain Exception naming the dpmCtrlError value.
        /// </summary>
        public void setPIN(string strNewPIN, string strPUK)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "setPIN");

            try
            {
                IDPMDevice connectedDevice = ConnectedDPMDevice();
                if (connectedDevice != null)
                {
                    connectedDevice.set_PIN(strPUK, strNewPIN);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new Exception("setPIN failed! (" + (dpmCtrlError)ex.ErrorCode + ")");
            }
        }

        /// <summary>
        /// Writes the PUK to the cached device; without a device nothing happens. COM errors become
        /// a plain Exception with the error name.
        /// </summary>
        public void setPUK(string strPUK)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "setPUK");

            try
            {
                IDPMDevice connectedDevice = ConnectedDPMDevice();
                if (connectedDevice != null)
                {
                    connectedDevice.PUK = strPUK;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new Exception("setPUK failed! (" + (dpmCtrlError)ex.ErrorCode + ")");
            }
        }

        /// <summary>
        /// Changes the device's encryption password from strOldKey to strNewKey through the cached
        /// device, mapping COM errors the same way as setPIN.
        /// </summary>
        public void setEncryptionKey(string strOldKey, string strNewKey)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "setEncryptionKey");

            try
            {
                IDPMDevice connectedDevice = ConnectedDPMDevice();
                if (connectedDevice != null)
                {
                    connectedDevice.set_EncryptionPassword(strOldKey, strNewKey);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new Exception("setEncryptionKey failed! (" + (dpmCtrlError)ex.ErrorCode + ")");
            }
        }

        /// <summary>
        /// Builds the temp path as the preference folder plus "dpm_default" + "_temp" + ".ini". No
        /// separator is added here, so the folder value has to end with one.
        /// </summary>
        public string getTempSettFile()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "getTempSettFile");
            return DirectoryHelper.LOCAL_USER_PREF_FOLDER +
                   System.IO.Path.GetFileNameWithoutExtension(DPM_DEFAULT_SETT_FILE_NAME) +
                   "_temp" +
                   System.IO.Path.GetExtension(DPM_DEFAULT_SETT_FILE_NAME);
        }

        /// <summary>
        /// This transfers settings to device, where we know all of the matching names and their types.
        /// This uses the current DPM device type
        /// </summary>
        /// <param name="knownSettings">Settings to transfer</param>
        /// <param name="existingSettingsFromDPMDevice">Existing settings, if provided, these will be used. If null, device will be read instead.</param>
        private void TransferKnownDPMSettingsToDevice(DeviceSettings knownSettings,
                                                      IDPMDeviceSettings existingSettingsFromDPMDevice)
        {
            // Throws a plain Exception when no device is cached. It copies every general field
            // from knownSettings into one COM settings object, then the keyword flags, then either
            // the DPM4-only data or the classic keyword strings, and writes the object to the
            // device in one assignment at the end. Nothing reaches the device before that last
            // line.
            Common.Utility.Trace.LogEnter("DpmHandler", "TransferKnownDPMSettingsToDevice");

            // The stopwatch only feeds the trace lines that time the device read, the keyword
            // copies and the final write.
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            Common.Utility.Trace.Log("---- before get conn device" + sw.ElapsedMilliseconds);
            IDPMDevice connectedDevice = ConnectedDPMDevice();
            Common.Utility.Trace.Log("---- after  get conn device" + sw.ElapsedMilliseconds);

            if (connectedDevice == null)
            {
                throw new Exception("connectedDevice is null");
            }

            // Reuses the caller's settings object when one is given. Otherwise the device's
            // current settings are the base, so any field not copied below keeps its device value.
            IDPMDeviceSettings dpmSettings = existingSettingsFromDPMDevice ??
                                             connectedDevice.DeviceSettings;


            // General settings

            dpmSettings.RecordingMode = unchecked((dpmCompressionMode)knownSettings.RecordingFormat);
            dpmSettings.Appearance = unchecked((dpmAppearance)knownSettings.Appearance);
            dpmSettings.MicrophoneSensitivity = unchecked((dpmMicrophoneSensitivity)knownSettings.MicrophoneSensitivity);
            dpmSettings.FileNamePrefixType = unchecked((dpmFilenamePrefixType)knownSettings.FileNamePrefixType);
            dpmSettings.FileNamePrefixString = knownSettings.FileNamePrefixString;
            dpmSettings.FileCounterSource = unchecked((dpmFileCounterSource)knownSettings.DictationNumber);
            // Convert.ToInt32 throws FormatException for a non-numeric FileCounterString, and the
            // transfer then stops before anything is written to the device.
            dpmSettings.FileCounter = Convert.ToInt32(knownSettings.FileCounterString);
            // The boolean selects the date format: true gives DPMDTF_US and false gives DPMDTF_UK.
            dpmSettings.DateTimeFormat = knownSettings.UsDateTimeFormat ? dpmDateTimeFormat.DPMDTF_US : dpmDateTimeFormat.DPMDTF_UK;
            dpmSettings.DLSButtonEnabled = knownSettings.SpecialInstruction;
            dpmSettings.DeviceBeep = knownSettings.DeviceBeep;
            dpmSettings.VoiceActivation = knownSettings.VoiceActivation;
            dpmSettings.OneFile = knownSettings.OneFile;
            dpmSettings.RecordNotify = knownSettings.RecordNotify;
            dpmSettings.UserStringCount = knownSettings.UserStringCount;
            dpmSettings.TotalTimeType = unchecked((dpmTotalTimeType)knownSettings.TotalTimeType);
            dpmSettings.RequiredInputType = unchecked((dpmRequiredInputType)knownSettings.RequiredInputType);
            dpmSettings.EOLButtonEnabled = knownSettings.EOLButtonEnabled;
            dpmSettings.InsertButtonEnabled = knownSettings.InsertButtonEnabled;
            dpmSettings.DELButtonEnabled = knownSettings.DELButtonEnabled;
            dpmSettings.LinkKeywords = knownSettings.LinkKeywords;
            dpmSettings.ScanKeywordsFromBarcode = knownSettings.ScanKeywordsFromBarcode;
            // Voice command type 0 is set to none before the per-keyword flags are copied and set
            // to the stored value right after, so the keyword flags are written while the type is
            // none.
            dpmSettings.set_VoiceCommandType(0, dpmVoiceCommandType.DPMVCT_None);


            Common.Utility.Trace.Log("---- before set common kw settings (mandatory, VC, barcode)" + sw.ElapsedMilliseconds);
            // Copies the voice command, barcode and mandatory flags for each keyword, each guarded
            // separately.
            SetDPMKeywordSettingItemsSafe(knownSettings, dpmSettings);
            Common.Utility.Trace.Log("---- after  set common kw" + sw.ElapsedMilliseconds);

            dpmSettings.set_VoiceCommandType(0, unchecked((dpmVoiceCommandType)knownSettings.VoiceCommandType));

            dpmSettings.DownloadMode = knownSettings.DownloadMode;
            dpmSettings.DownloadFilter = knownSettings.DownloadFilter;

            dpmSettings.Keyword1String = knownSettings.Keyword1String;
            dpmSettings.DeleteFilesAfterDownload = knownSettings.DeleteFilesAfterDownload;
            dpmSettings.ProtectDevice = knownSettings.ProtectDevice;
            dpmSettings.NoiseReduction = knownSettings.EnableNoiseReduction;

            dpmSettings.BarcodeMode = unchecked((dpmBarcodeMode)knownSettings.BarcodeMode);
            dpmSettings.BarcodeScanButton = unchecked((dpmBarcodeScanButton)knownSettings.BarcodeScanButton);
            dpmSettings.FunctionKey = unchecked((dpmFunSettings)knownSettings.AdditionalFunctionKey);
            dpmSettings.FourPosSwitch = unchecked((dpmFourPosSwitch)knownSettings.FourPositionStyle);
            dpmSettings.ProhibitFileAlteration = knownSettings.ProhibitFileAlteration;
            dpmSettings.ProMode = knownSettings.ProMode;
            dpmSettings.AppendMode = knownSettings.AppendMode;

            dpmSettings.PCMEnabled = knownSettings.PCMEnabled;

            dpmSettings.LockTime = knownSettings.InactivityPeriod;

            dpmSettings.LowerArea = unchecked((dpmLowerArea)knownSettings.LowerArea);

            dpmSettings.CueReviewSound = knownSettings.AcousticFeedback;
            dpmSettings.SliderJumpBackTime = knownSettings.SliderJumpBackTime;

            // The OS field comes from the running machine through CurrentOS, not from
            // knownSettings.
            dpmSettings.OS = CurrentOS;
            dpmSettings.RecordLevelInd = knownSettings.RecordLevelIndicator;

            // IsDpm4Connected looks at the ready device's type, not at knownSettings, so the DPM4
            // branch depends on what is actually attached.
            if (IsDpm4Connected)
            {
                dpmSettings.Backlight = unchecked((dpmBacklight)knownSettings.Backlight);
                dpmSettings.PlusButtonEnabled = knownSettings.PlusButtonEnabled;
                dpmSettings.MinusButtonEnabled = knownSettings.MinusButtonEnabled;
                dpmSettings.FootpedalMode = unchecked((dpmFootpedalMode)knownSettings.FootpedalMode);
                dpmSettings.EditMode = unchecked((dpmEditMode)knownSettings.EditMode);

                Common.Utility.Trace.Log("---- before set DPM4 kw" + sw.ElapsedMilliseconds);
                // DeviceSettings copies the DPM4 keywords, display strings, smart buttons and
                // recording profiles itself; the active profile is set before the profile
                // collection is copied.
                knownSettings.CopyKeywordsToDpm4DeviceSettings(dpmSettings);
                Common.Utility.Trace.Log("---- after  set DPM4 kw" + sw.ElapsedMilliseconds);
                knownSettings.CopyDisplayAreaStringsToDpm4DeviceSettings(dpmSettings);
                knownSettings.CopySmartButtonConfigurationToDpm4DeviceSettings(dpmSettings);
                dpmSettings.ActiveRecordingProfile = unchecked((dpmRecordingProfile)knownSettings.ActiveRecordingProfile);
                knownSettings.CopyRecordingProfilesToDpm4DeviceSettings(dpmSettings);
            }
            else
            {
                // Non-DPM4 devices get their usage and content strings through the guarded helper,
                // limited to the smaller keyword counts of both objects.
                SetDPMKeywordUsageAndContentSettingItemsSafe(knownSettings, dpmSettings);
            }


            Common.Utility.Trace.Log("---- before transfer" + sw.ElapsedMilliseconds);
            // This single assignment sends all the changes to the device; COM errors here
            // propagate to the caller.
            connectedDevice.DeviceSettings = dpmSettings;
            Common.Utility.Trace.Log("---- after  transfer" + sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Copies the usage strings and their content strings for the index range both objects
        /// support: count is the smaller usage count and countContent the smaller content count.
        /// For example, 4 usages in memory against 3 on the device copy usages 0 to 2. Each set
        /// call is guarded separately, so a rejected string is logged and the rest are still
        /// copied.
        /// </summary>
        private void SetDPMKeywordUsageAndContentSettingItemsSafe(DeviceSettings knownSettings, IDPMDeviceSettings newSettings)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "SetDPMKeywordUsageAndContentSettingItemsSafe");
            int count = Math.Min(knownSettings.Settings.KeywordUsageCount, newSettings.KeywordUsageCount);
            int countContent = Math.Min(knownSettings.Settings.KeywordContentCount, newSettings.KeywordContentCount);

            for (int usageIndex = 0; usageIndex < count; usageIndex++)
            {
                try
                {
                    newSettings.set_KeywordUsageString(usageIndex, knownSettings.GetKeywordUsageString(usageIndex));
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("Error when setting DPM KeywordUsageString" + ex.ToString());
                }

                for (int contentIndex = 0; contentIndex < countContent; contentIndex++)
                {
                    try
                    {
                        newSettings.set_KeywordContentString(usageIndex, contentIndex,
                                                        knownSettings.GetKeywordContentString(usageIndex, contentIndex));
                    }
                    catch (Exception ex)
                    {
                        Common.Utility.Trace.LogError("Error when setting DPM KeywordContentString" + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Copies the voice command, barcode scan and mandatory flags from knownSettings.Settings
        /// for each usage index up to the smaller usage count. A failure on one flag is logged and
        /// does not stop the other flags or later indexes.
        /// </summary>
        private void SetDPMKeywordSettingItemsSafe(DeviceSettings knownSettings, IDPMDeviceSettings newSettings)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "SetDPMKeywordSettingItemsSafe");
            int count = Math.Min(knownSettings.Settings.KeywordUsageCount, newSettings.KeywordUsageCount);

            for (int usageIndex = 0; usageIndex < count; usageIndex++)
            {
                try
                {
                    // Set voice command
                    newSettings.set_KeywordVoiceCommand(usageIndex,
                                                        knownSettings.Settings.get_KeywordVoiceCommand(usageIndex));
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("Error when setting DPM KeywordVoiceCommand" + ex.ToString());
                }


                try
                {
                    // Set barcode
                    newSettings.set_KeywordBarcodeScan(usageIndex, knownSettings.Settings.get_KeywordBarcodeScan(usageIndex));
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("Error when setting DPM KeywordBarcodeScan" + ex.ToString());
                }

                try
                {
                    //Set mandatory
                    newSettings.set_KeywordMandatory(usageIndex, knownSettings.Settings.get_KeywordMandatory(usageIndex));
                }
                catch (Exception ex)
                {
                    Common.Utility.Trace.LogError("Error when setting DPM KWMandatory" + ex.ToString());
                }
            }
        }


        /// <summary>
        /// Returns false without changes when the device has security and a PUK set. DPM4 types use
        /// the device's factory reset. Other types get a settings file from resources, chosen by
        /// LFH string with a fallback, which is written to the temp file and imported to the
        /// device. Devices with security then get "0000" as both arguments of set_PIN. Errors are
        /// mapped to DeviceNotFoundException, ExDpmComException or DeviceResetException.
        /// </summary>
        public bool ResetDevice()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "ResetDevice");
            string strTempFile = "";

            try
            {
                IDPMDevice connectedDevice = ConnectedDPMDevice();
                // A missing device throws a plain Exception, which the last catch turns into
                // DeviceResetException.
                if (connectedDevice == null)
                {
                    throw new Exception("connectedDevice is null");
                }
                bool deviceHasSecurity = connectedDevice.DeviceCapacilities.Security;

                if (deviceHasSecurity && connectedDevice.PUKSet)
                {
                    //PIN is blocked:
                    //reset not possible
                    return false;
                }

                enDpmDeviceType deviceType = m_deviceType;

                if (deviceType.IsDpm4())
                {
                    //DPM4: use DPM factory reset function
                    connectedDevice.ResetToFactoryDefaults();
                    return true;
                }

                string strDpmLFH = "";


                DPMAnalyticsInfoFactory analyticsInfoFactory = new DPMAnalyticsInfoFactory(m_dpmDevice);
                strDpmLFH = analyticsInfoFactory.DPMEnumToLFH();



                strTempFile = getTempSettFile();

                // The resource name is the settings file name without its four-character
                // extension, then "_", then the LFH string: "dpm_default" + "_" + LFH.
                string cfgRessName = DPM_DEFAULT_SETT_FILE_NAME.Substring(0, DPM_DEFAULT_SETT_FILE_NAME.Length - 4);

                cfgRessName += "_";
                cfgRessName += strDpmLFH;

                string settContent = Properties.Resources.ResourceManager.GetString(
                                              cfgRessName,
                                              Properties.Resources.Culture);

                // A missing or empty LFH-specific resource falls back to one of the two DPM2
                // resources, chosen by whether the type name contains "_52".
                if (String.IsNullOrEmpty(settContent))
                {
                    cfgRessName = IsGrundigDPM2Device(deviceType) ?
                                               DPM_DEFAULT_DPM2_GRUNDIG_SETT_RESOURCE_NAME :
                                               DPM_DEFAULT_DPM2_ZENTEVIK_SETT_RESOURCE_NAME;
                    settContent = Properties.Resources.ResourceManager.GetString(
                                                 cfgRessName,
                                                 Properties.Resources.Culture);
                }

                // The content goes through a file because ImportSettings reads its settings from a
                // file path.
                StreamWriter wr = new StreamWriter(strTempFile);
                wr.Write(settContent);

                wr.Flush();
                wr.Close();

                // Imports with bImportToDPM set to true, so the defaults are transferred to the
                // device and m_deviceSettings is left as it was.
                ImportSettings(strTempFile, true);


                if (deviceHasSecurity)
                {
                    connectedDevice.set_PIN("0000", "0000");
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                dpmCtrlError ex2 = (dpmCtrlError)ex.ErrorCode;

                // Device-not-found, transaction, SCSI and settings failures become
                // DeviceNotFoundException; any other COM error is reported as a failed reset with
                // the error code.
                if (ex2 == dpmCtrlError.DPMCERR_DEVICENOTFOUND ||
                   ex2 == dpmCtrlError.DPMCERR_TRANSACTIONFAILED ||
                   ex2 == dpmCtrlError.DPMCERR_SCSIERROR ||
                   ex2 == dpmCtrlError.DPMCERR_SETTINGSFAILED)

                {
                    throw new DeviceNotFoundException();
                }
                throw new ExDpmComException("Device reset failed.\n",
                                            DPMStrings.DEVICE_RESET_FAILED +
                                            System.Environment.NewLine, ex.ErrorCode);
            }
            catch (UnauthorizedAccessException ex)
            {
                string extraInfo = DPMStrings.DEVICE_RESET_FAILED;
                // The temp path is added to the message only if it was already assigned, so an
                // access error raised before getTempSettFile runs names no path.
                if (!string.IsNullOrWhiteSpace(strTempFile))
                {
                    extraInfo +=
                        System.Environment.NewLine +
                        string.Format(
                            Common.Resources.CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED +
                            " ({0})", strTempFile);
                }

                throw new Exceptions.DeviceResetException(
                    "Device reset failed.\n" + ex.Message,
                    extraInfo);
            }
            catch (Exception ex)
            {
                throw new Exceptions.DeviceResetException("Device reset failed.\n" + ex.Message,
                                            DPMStrings.DEVICE_RESET_FAILED);
            }
            return true;
        }

        /// <summary>
        /// Temporarily loads the device's settings into m_deviceSettings and sets ProMode and the
        /// QualityPlus format. It pushes them through TransferSettingsToDevice, then restores the
        /// previous Settings and DeviceType from the copy made first. If the transfer throws, the
        /// restore lines are skipped and m_deviceSettings keeps the device's settings.
        /// </summary>
        public void SetRecordingFormatToQP()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "SetRecordingFormatToQP");
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }

            if (m_bReady == false)
            {
                throw new ExDpmComException("Device not ready!", unchecked((int)dpmCtrlError.DPMCERR_DEVICENOTFOUND));
            }

            IDPMDevice connectedDevice = ConnectedDPMDevice();

            if (connectedDevice != null)
            {
                //read complete settings from device:
                DeviceSettings origDevSett = new DeviceSettings(m_dpmCtrl, m_deviceSettings.DeviceType, m_deviceSettings.Settings, this.IsConnected);

                // The overwrite happens only after origDevSett has captured the in-memory
                // settings, which is what lets them be put back after the transfer.
                m_deviceSettings.Settings = connectedDevice.DeviceSettings;
                m_deviceSettings.DeviceType = connectedDevice.DeviceType;

                //change settings:
                m_deviceSettings.ProMode = true;
                m_deviceSettings.RecordingFormat = (int)dpmCompressionMode.DPMCM_16kHzQualityPlus;

                //write it back to DPM:
                TransferSettingsToDevice();

                //write back original settings to PSIP:
                m_deviceSettings.Settings = origDevSett.Settings;
                m_deviceSettings.DeviceType = origDevSett.DeviceType;
            }
        }

        /// <summary>
        /// Reduces the path to its file name before asking the device to delete it, and uses the
        /// original string if GetFileName throws. With no cached device nothing happens.
        /// DPMCERR_SETTINGSFAILED maps to a message naming the file; other COM errors map to a
        /// generic one.
        /// </summary>
        public void DeleteFile(string audioFileName)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "DeleteFile", "{0}", audioFileName);
            string fileName = audioFileName;

            try
            {
                IDPMDevice connectedDevice = ConnectedDPMDevice();
                if (connectedDevice != null)
                {
                    //only delete file name
                    try
                    {
                        fileName = System.IO.Path.GetFileName(fileName);
                    }
                    catch
                    {
                    }

                    connectedDevice.DeleteFile(fileName);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                if (ex.ErrorCode == unchecked((int)dpmCtrlError.DPMCERR_SETTINGSFAILED))
                {
                    throw new ExDpmComException(string.Format("The file '{0}' cannot be deleted from the DPM!", fileName),
                                                SpeechExec.Common.Resources.CommonErrorStrings.ERROR_DELETE_HAS_FAILED, ex);
                }
                throw new ExDpmComException("Special DPM file delete failed.\n",
                        "Special DPM file delete failed.\n"
                        , ex);
            }
        }

        /// <summary>
        /// Returns false at once when no drive letter is known. Otherwise it compares the
        /// lower-cased root of the given path with the lower-cased drive letter, after passing both
        /// through addMissingBackslash.
        /// </summary>
        public bool IsDpmFile(string sFileSpec)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "IsDpmFile", "{0}", sFileSpec);
            string dpmDriveLetter = m_DpmDriveLetter.ToLower();
            if (dpmDriveLetter == "")
            {
                return false;
            }
            if (
                DirectoryHelper.addMissingBackslash(Path.GetPathRoot(sFileSpec).ToLower()) ==
                DirectoryHelper.addMissingBackslash(dpmDriveLetter.ToLower()))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Creates settings without reading the device. Any exception from the constructor is
        /// reported as ExMissingComponent naming dpmctrl.dll, and nothing is assigned when the
        /// control is null.
        /// </summary>
        private void CreateDeviceSettingsObject()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "CreateDeviceSettingsObject");
            try
            {
                if (m_dpmCtrl != null)
                {
                    // Pass NULL for settings because the settings should not
                    // be read from DPM at this point
                    m_deviceSettings = new DeviceSettings(m_dpmCtrl, m_deviceType, this.IsConnected);
                }
            }
            catch (Exception)
            {
                throw new ExMissingComponent("Incorrect version of DPM COM Control!", "dpmctrl.dll");
            }
        }

        /// <summary>
        /// Prepares a dialog copy: it applies the read-only flag, and for each keyword it switches
        /// off the barcode scan, voice command and mandatory flags that the copy's capabilities
        /// report as unsupported. DTS_9400 is forced to the Pushbutton3 appearance.
        /// </summary>
        private void InitDeviceSettings(ref DeviceSettings devSettings, dpmDeviceType deviceType)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "InitDeviceSettings");
            devSettings.SettingsReadOnly = m_bSettingsReadOnly;

            for (int i = 0; i < devSettings.KeywordUsageCount; i++)
            {
                // disable capabilites if necessary

                if (!devSettings.Caps.KeywordBarcodeScan)
                {
                    devSettings.SetKeywordBarcodeScan(i, false);
                }

                if (!devSettings.Caps.KeywordVoiceCommand)
                {
                    devSettings.SetKeywordVoiceCommand(i, false);
                }

                if (!devSettings.Caps.KeywordMandatory)
                {
                    devSettings.SetKeywordMandatory(i, false);
                }
            }

            if (deviceType == enDpmDeviceType.DTS_9400)
            {
                devSettings.Appearance = (int)dpmAppearance.DPMA_Pushbutton3;
            }
        }

        /// <summary>
        /// Returns the second underscore-separated part of the enum name, or an empty string when
        /// there is none; for example, DTS_9400 gives "9400".
        /// </summary>
        private string DPMEnumToLFH(enDpmDeviceType dpmDevice)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "DPMEnumToLFH");
            string[] sections = dpmDevice.ToString().Split(new char[] { '_' });

            try
            {
                return sections[1];
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// True when the type's enum name contains "_52"; ResetDevice uses it to pick between its
        /// two fallback resources.
        /// </summary>
        private bool IsGrundigDPM2Device(enDpmDeviceType dpmDevice)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "IsGrundigDPM2Device");
            return dpmDevice.ToString().Contains("_52");
        }

        /// <summary>
        /// Shows the firmware warning only while m_bShowFirmwareWarning is true, then stores the
        /// dialog's ShowFirmwareWarning value, so once that is false no further warning appears
        /// until the flag changes. The icon is shown only when a parent form is given.
        /// </summary>
        private void DeviceSettings_FirmwareWarning(string strFirmwareVersion, Form parentForm)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "DeviceSettings_FirmwareWarning", "{0}", strFirmwareVersion);

            if (m_bShowFirmwareWarning)
            {
                FirmwareWarning dlg = new FirmwareWarning();

                dlg.ShowIcon = (parentForm != null);

                dlg.ShowDialog(parentForm);
                m_bShowFirmwareWarning = dlg.ShowFirmwareWarning;
            }
        }

        /// <summary>
        /// Forwards with the original sender; ConfigurePINPUKSetting calls it with a null sender
        /// and empty arguments.
        /// </summary>
        private void dpmSettingsDialog_ConfigurePINCodeButtonClicked(object sender, System.EventArgs e)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "dpmSettingsDialog_ConfigurePINCodeButtonClicked");
            if (ConfigurePINCodeButtonClicked != null)
            {
                ConfigurePINCodeButtonClicked(sender, e);
            }
        }

        private void dpmSettingsDialog_ConfigurePUKCodeButtonClicked(object sender, System.EventArgs e)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "dpmSettingsDialog_ConfigurePUKCodeButtonClicked");
            if (ConfigurePUKCodeButtonClicked != null)
            {
                ConfigurePUKCodeButtonClicked(sender, e);
            }
        }

        /// <summary>
        /// Returns false when nobody has subscribed, and otherwise the delegate's result, which for
        /// several subscribers is the last one's.
        /// </summary>
        private bool dpmSettingsDialog_AcceptEncryptionSettingButtonClicked(enEncryptionType encType, string authorProfileName)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "dpmSettingsDialog_AcceptEncryptionSettingButtonClicked", "{0}", authorProfileName);
            return (AcceptEncryptionSettingButtonClicked != null) && (AcceptEncryptionSettingButtonClicked(encType, authorProfileName));
        }

        /// <summary>
        /// The scanned string arrives by ref but is passed on by value, so handlers cannot change
        /// the caller's copy.
        /// </summary>
        private void OnDPMEventBarcodeStringScanned(int deviceId, ref string lPtr)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "OnDPMEventBarcodeStringScanned", "{0}, {1}", deviceId, lPtr);
            if (BarcodeStringScanned != null)
            {
                BarcodeStringScanned(deviceId, lPtr);
            }
        }

        private void dpmSettingsDialog_TransferKeywordsButtonClicked(bool success)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "dpmSettingsDialog_TransferKeywordsButtonClicked", "{0}", success);
            if (TransferKeywordsButtonClicked != null)
            {
                TransferKeywordsButtonClicked(success);
            }
        }

        private bool dpmSettingsDialog_DiscardEncryptionChanges()
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "dpmSettingsDialog_DiscardEncryptionChanges");
            return (DiscardEncryptionChanges != null) && (DiscardEncryptionChanges());
        }
        /// <summary>
        /// Raises the public event only when ready, a device is cached, the requested type differs
        /// from the device's type as integers, and someone has subscribed; every other case returns
        /// false. COM errors while reading the device type become ExDpmComException.
        /// </summary>
        private bool dpmSettingsDialog_DiscardTransferSettingsToDifferentDeviceType(enDpmDeviceType devType)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "dpmSettingsDialog_DiscardTransferSettingsToDifferentDeviceType");
            if (m_bReady && m_dpmCtrl != null)
            {
                try
                {
                    IDPMDevice connectedDevice = ConnectedDPMDevice();
                    if ((connectedDevice != null) && ((int)devType != (int)connectedDevice.DeviceType) && DiscardTransferSettingsToDifferentDeviceType != null)
                    {
                        return DiscardTransferSettingsToDifferentDeviceType(devType);
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExDpmComException("DiscardTransferSettingsToDifferentDeviceType failed!", ex.ErrorCode);
                }
            }

            return false;
        }

        /// <summary>
        /// Passes the error type on unchanged when someone has subscribed.
        /// </summary>
        private void dpmSettingsDialog_ErrorDuringTransferSetting(string errorType)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "dpmSettingsDialog_ErrorDuringTransferSetting", "{0}", errorType);
            if (ErrorDuringTransferSettings != null)
            {
                ErrorDuringTransferSettings(errorType);
            }
        }

        #endregion



        #region DPM4 methods

        /// <summary>
        /// Gated by m_bReady, so after disconnect it is false even though m_deviceType may still
        /// hold a DPM4 type.
        /// </summary>
        public bool IsDpm4Connected
        {
            get { return m_bReady && DpmDeviceType.IsDpm4(); }
        }

        /// <summary>
        /// Call this if IsDpm4Connected is false, to set DPM4 specific settings
        /// </summary>
        public void ApplyDefaultSettingsForDpm4(enDpmDeviceType deviceType,
            StringCollection collKeywordUsageStrings,
            string strKeyword1ContentString,
            StringCollection collWorktypes)
        {
            // Fills the keywords like ApplyDefaultSettings but works on the existing
            // m_deviceSettings, without creating it or applying type defaults; deviceType is only
            // traced.
            Common.Utility.Trace.LogEnter("DpmHandler.Dpm4", "ApplyDefaultSettingsForDpm4",
                                          "{0} {1}", deviceType, strKeyword1ContentString);

            //general keywords (0..2)
            for (int i = 0; i < m_deviceSettings.KeywordUsageCount; i++)
            {
                // Usage index 3 always gets the localized delivery keyword, so
                // collKeywordUsageStrings must have entries for every other index below
                // KeywordUsageCount.
                if (i == 3)
                {
                    //delivery keyword
                    setKeywordUsageString(i, DPMStrings.KeywordDelivery);
                }
                else
                {
                    setKeywordUsageString(i, collKeywordUsageStrings[i]);
                }

                switch (i)
                {
                    case 0:
                        if (!(SpExec.Common.Environment.ApplicationInfo.I.Level == SpExec.Common.Environment.ApplicationLevel.PROFESSIONAL &&
                            this.DpmDeviceType == Enums.enDpmDeviceType.Third_Party_Devices_1))
                        {
                            setKeywordContentString(0, 0, strKeyword1ContentString);
                        }
                        break;

                    case 1: // worktype
                        for (int j = 0; j < collWorktypes.Count; j++)
                        {
                            setKeywordContentString(1, j, collWorktypes[j]);
                        }
                        break;
                }
            }

        }



        /// <summary>
        ///  This must be called right after templating wizard, since the profiles are not available outside of the
        ///  wizard!
        /// </summary>
        /// <param name="deviceType">Current device type, for which profiles should be set.</param>
        /// <param name="dpmFirmware">If not null, method attempts to apply settings that are only existing for this particular <c>dpmFirmware</c> (implemented if required).</param>
        public void ApplyRecordingProfileDefaultsForDpm4(enDpmDeviceType deviceType, string dpmFirmware = null)
        {
            // Logs and returns for non-DPM4 types. A firmware string is only logged as
            // unsupported, and the defaults are still applied.
            Trace.LogEnter("DpmHandler.Dpm4", "ApplyRecordingProfileDefaultsForDpm4", "deviceType: {0}, dpmFirmware:{1} ", deviceType, dpmFirmware??"<NULL>");
            if (!deviceType.IsDpm4())
            {
                Trace.LogError($"{nameof(ApplyRecordingProfileDefaultsForDpm4)}() is only supported for DPM4 devices, not for: {deviceType}.");
                return;
            }

            if (!string.IsNullOrEmpty(dpmFirmware))
            {
                Trace.LogError($"Specific DPM firmware {dpmFirmware} is not yet supported when calling {nameof(ApplyRecordingProfileDefaultsForDpm4)}()!");
            }
            // Local function: for one profile of m_deviceSettings.Settings, sets the microphone
            // directivity to omnidirectional at the top and front positions.
            void setDefaultRecordMode(
                dpmRecordingProfile _profileIndexer)
            {
                IDPMRecordingProfile _profile = (m_deviceSettings.Settings.get_RecordingProfile(_profileIndexer));

                new dpmDevicePosition[] { dpmDevicePosition.dpmDevicePosition_Top, dpmDevicePosition.dpmDevicePosition_Front }.ForEach(
                    _positionIndexer =>
                    {
                        _profile.set_MicrophoneDirectivity(_positionIndexer, dpmMicrophoneDirectivity.dpmMicrophoneDirectivity_Omnidirectional);
                    }
                    );
            }

            // Set DPM default profile for each profile
            var recProfilesCollection = new[] { dpmRecordingProfile.dpmRecordingProfile_StandardQuality, dpmRecordingProfile.dpmRecordingProfile_PCM };
            // Applied to the StandardQuality and PCM profiles only; the other profiles are left as
            // they are.
            recProfilesCollection.ForEach(setDefaultRecordMode);
        }


        private void TransferKeywordsToDpm4(
            ViewModels.Dpm4.Configuration.KeywordsConfigPageVM keywordsConfigPageVM,
            System.Windows.Window parentWindow)
        {
            // Writes only the keyword part of a DPM4 configuration to the connected device and
            // reports the outcome in an auto-dismiss window. It refuses with an error when no
            // device is connected, when the device is not in the same DPM4 series as the edited
            // settings, or when more than one DPM is reported. The wait cursor is restored in the
            // finally block on every path, including the early returns.
            Common.Utility.Trace.LogEnter("DpmHandler", "TransferKeywordsToDpm4");

            try
            {
                //set WAIT cursor
                parentWindow.Cursor = System.Windows.Input.Cursors.Wait;

                Windows.WndAutoDismiss wnd = new Windows.WndAutoDismiss()
                {
                    Title = DPMStrings.TransferKeywordsTitle,
                    IsCancelButtonVisible = false
                };


                IDPMDevice connectedDevice = ConnectedDPMDevice();
                // LFH number of the edited type. The messages show it rounded down to the thousand
                // through integer division; for example, 6410 becomes (6410 / 1000) * 1000 = 6000.
                int lfh = keywordsConfigPageVM.DeviceSettings.DeviceType.ToLfhNumber();


                if (!IsConnected || connectedDevice == null)
                {
                    wnd.Image = System.Drawing.SystemIcons.Error;
                    wnd.Text = DPMStrings.TransferKeywordsErrorNoDpmConnected;
                }
                else if (!this.DpmDeviceType.IsTheSameDpm4Series(keywordsConfigPageVM.DeviceSettings.DeviceType))
                {
                    wnd.Image = System.Drawing.SystemIcons.Error;
                    wnd.Text = string.Format(DPMStrings.TransferKeywordsErrorNotDpm4Connected, (lfh / 1000) * 1000);
                }
                else if (RequestNumberOfDpms.Invoke() > 1)
                {
                    wnd.Image = System.Drawing.SystemIcons.Error;
                    wnd.Text = string.Format(DPMStrings.TransferKeywordsErrorMultipleDpmConnected, (lfh / 1000) * 1000);
                }
                else
                {
                    IDPMDeviceSettings devSettings = connectedDevice.DeviceSettings;
                    bool isLinkedKeywords = devSettings.LinkKeywords;
                    bool isAuthorPinListUsed = devSettings.IsAuthorPinListUsed;
                    // Linked keywords together with an author PIN list stop the transfer with a
                    // warning naming the affected keywords. With only one of the two, the transfer
                    // goes ahead and the success text adds a partial warning.
                    if (isLinkedKeywords && isAuthorPinListUsed)
                    {
                        //cannot transfer
                        string s = DPMStrings.TransferKeywordsWarningAllCannotBeTransferred + Environment.NewLine + Environment.NewLine;
                        s += string.Format(DPMStrings.TransferKeywordsWarningLinkedKeywords,
                                          keywordsConfigPageVM.Keywords.Keyword2.Usage.DisplayValue,
                                          keywordsConfigPageVM.Keywords.Keyword4.Usage.DisplayValue) + Environment.NewLine;
                        s += string.Format(DPMStrings.TransferKeywordsWarningAuthorPinList,
                                           keywordsConfigPageVM.Keywords.Keyword1.Usage.DisplayValue);

                        wnd.Text = s;
                        wnd.Image = System.Drawing.SystemIcons.Error;

                        wnd.ShowDialog(parentWindow);
                        return;
                    }


                    try
                    {
                        // The keywords are copied into the settings just read from the device, so
                        // every other device setting is written back unchanged.
                        keywordsConfigPageVM.DeviceSettings.CopyKeywordsToDpm4DeviceSettings(devSettings);

                        connectedDevice.DeviceSettings = devSettings;

                        string s = DPMStrings.SettingsSavedToDpm;
                        if (isLinkedKeywords || isAuthorPinListUsed)
                        {
                            s += Environment.NewLine + Environment.NewLine + DPMStrings.TransferKeywordsWarningSomeCannotBeTransferred + Environment.NewLine + Environment.NewLine;
                            s += isLinkedKeywords ? string.Format(DPMStrings.TransferKeywordsWarningLinkedKeywords,
                                                              keywordsConfigPageVM.Keywords.Keyword2.Usage.DisplayValue,
                                                              keywordsConfigPageVM.Keywords.Keyword4.Usage.DisplayValue) :
                                string.Format(DPMStrings.TransferKeywordsWarningAuthorPinList,
                                              keywordsConfigPageVM.Keywords.Keyword1.Usage.DisplayValue);
                            // A success with a warning stays 5 seconds and a plain success 3; the
                            // error paths do not set a dismiss time.
                            wnd.AutoDismissTimeInSeconds = 5;
                        }
                        else
                        {
                            wnd.AutoDismissTimeInSeconds = 3;
                        }

                        //successfully transferred
                        wnd.Image = System.Drawing.SystemIcons.Information;
                        wnd.Text = s;
                    }
                    catch
                    {
                        // Any failure while copying or writing is shown as a generic save error
                        // and is not logged.
                        wnd.Image = System.Drawing.SystemIcons.Error;
                        wnd.Text = DPMStrings.ErrorDurringSettingsSavingToDpm;
                    }
                }

                wnd.ShowDialog(parentWindow);
                return;
            }
            finally
            {
                // set arrow cursor
                parentWindow.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Checks the same preconditions as the keyword transfer, except that the type check is
        /// IsDpm4Connected rather than a series comparison. Only when all checks pass does it raise
        /// the PIN or PUK event, leaving the change itself to subscribers; the message window
        /// appears only for errors.
        /// </summary>
        private void ConfigurePINPUKSetting(
            System.Windows.Window parentWindow, bool configurePIN)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "ConfigurePINPUKSetting");

            Windows.WndAutoDismiss wnd = new Windows.WndAutoDismiss()
            {
                Title = configurePIN ? DPMStrings.ChangePinTitle : DPMStrings.ChangePukTitle,
                IsCancelButtonVisible = false
            };


            IDPMDevice connectedDevice = ConnectedDPMDevice();


            if (!IsConnected || connectedDevice == null)
            {
                wnd.Image = System.Drawing.SystemIcons.Error;
                wnd.Text = DPMStrings.ChangePinPukErrorNoDpmConnected;
                wnd.ShowDialog(parentWindow);
            }
            else if (!IsDpm4Connected)
            {
                wnd.Image = System.Drawing.SystemIcons.Error;
                wnd.Text = DPMStrings.ChangePinPukErrorNotDpm4Connected;
                wnd.ShowDialog(parentWindow);
            }
            else if (RequestNumberOfDpms.Invoke() > 1)
            {
                wnd.Image = System.Drawing.SystemIcons.Error;
                wnd.Text = DPMStrings.ChangePinPukErrorMultipleDpmConnected;
                wnd.ShowDialog(parentWindow);
            }
            else
            {
                if (configurePIN)
                {
                    dpmSettingsDialog_ConfigurePINCodeButtonClicked(null, EventArgs.Empty);
                }
                else
                {
                    dpmSettingsDialog_ConfigurePUKCodeButtonClicked(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Edits a DeviceSettings copy in a WPF configuration window through Dpm4ConfigurationVM,
        /// with the PIN, PUK, encryption, keyword transfer and discard callbacks wired to this
        /// class. The TransferSettings callback writes to the device when the copy is marked
        /// connected, or otherwise only adopts the copy as m_deviceSettings. A true window result
        /// becomes DialogResult.OK, and anything else becomes Cancel.
        /// </summary>
        private System.Windows.Forms.DialogResult ShowDpm4SettingsDialog(DpmSettingsDialogArgs args, dpmDeviceType devType)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "ShowDpm4SettingsDialog", "{0}", devType);
            // Create a copy of actual settings and handle this copy
            DeviceSettings copyOfSettings = new DeviceSettings(m_dpmCtrl, devType, m_deviceSettings.Settings, this.IsConnected);
            ViewModels.Dpm4.Configuration.Dpm4ConfigurationVM vm = new ViewModels.Dpm4.Configuration.Dpm4ConfigurationVM(copyOfSettings);

            if (args.AuthorProfileColl != null)
            {
                // Copies the author profile collection into an array for the security page; with a
                // null collection the page's property is not set.
                List<SpExec.Common.Profiles.AuthorProfile> authorProfiles = new List<SpExec.Common.Profiles.AuthorProfile>();
                foreach (SpExec.Common.Profiles.AuthorProfile a in args.AuthorProfileColl)
                {
                    authorProfiles.Add(a);
                }
                vm.SecurityConfigPageVM.AuthorProfiles = authorProfiles.ToArray();
            }

            Windows.WndDpmConfiguration wnd = new Windows.WndDpmConfiguration(vm);
            vm.SecurityConfigPageVM.ConfigurePinClicked += delegate (System.Windows.Window parentWindow)
            {
                ConfigurePINPUKSetting(parentWindow, true);
            };

            vm.SecurityConfigPageVM.ConfigurePukClicked += delegate (System.Windows.Window parentWindow)
            {
                ConfigurePINPUKSetting(parentWindow, false);
            };

            vm.SecurityConfigPageVM.TransferEncryptionSettingClicked += dpmSettingsDialog_AcceptEncryptionSettingButtonClicked;

            vm.KeywordsConfigPageVM.TransferKeywordsRequested += delegate (ViewModels.Dpm4.Configuration.KeywordsConfigPageVM keywordsConfigPageVM, System.Windows.Window parentWindow)
            {
                TransferKeywordsToDpm4(keywordsConfigPageVM, parentWindow);
            };

            vm.DiscardEncryptionChanges += dpmSettingsDialog_DiscardEncryptionChanges;
            // Asks the user to confirm discarding profile changes; only Yes returns true.
            vm.AdvancedConfigPageVM.DiscardProfileChangesRequested += (System.Windows.Window parWindow) =>
            {
                if (System.Windows.MessageBox.Show(parWindow, DPMStrings.ConfigAdvancedPageDiscardChangesConfirmation, parWindow.Title, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question)
                    == System.Windows.MessageBoxResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            };

            // DisplaySettings and DownloadSettings choose a start page; any other value leaves the
            // view model's own current page.
            switch (args.AdvancedSettingsPage)
            {
                case UICommon.Controls.SettingsClasses.DPMAdvancedSettingsPage.DisplaySettings:
                    vm.CurrentPageVM = vm.DisplayConfigPageVM;
                    break;
                case UICommon.Controls.SettingsClasses.DPMAdvancedSettingsPage.DownloadSettings:
                    vm.CurrentPageVM = vm.DownloadConfigPageVM;
                    break;
            }

            vm.TransferSettings += delegate (System.Windows.Window parentWindow)
            {
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                Common.Utility.Trace.Log("DPM: Start writing new settings.");

                try
                {
                    //set WAIT cursor
                    parentWindow.Cursor = System.Windows.Input.Cursors.Wait;

                    Windows.WndAutoDismiss transWnd = new Windows.WndAutoDismiss()
                    {
                        Title = parentWindow.Title,
                        IsCancelButtonVisible = false
                    };

                    // LFH number of the edited type, used in the messages; the series and
                    // multiple-device messages round it down to the thousand.
                    int requestedDpm = devType.ToLfhNumber();
                    bool isLinkedKeywords = false;
                    bool isAuthorPinListUsed = false;

                    // Connected comes from the copy, which was built with IsConnected when the
                    // dialog opened; a device lost since then is caught by the IsConnected and
                    // null checks below.
                    if (vm.DeviceSettings.Connected)
                    {
                        IDPMDevice connectedDevice = ConnectedDPMDevice();
                        if (!IsConnected || connectedDevice == null)
                        {
                            //cannot transfer
                            transWnd.Image = System.Drawing.SystemIcons.Error;
                            transWnd.Text = DPMStrings.ConfigSettingsCannotBeSavedNoDpmConnectedWarning;
                        }
                        else if (!this.DpmDeviceType.IsTheSameDpm4Series(devType))
                        {
                            //cannot transfer
                            transWnd.Image = System.Drawing.SystemIcons.Error;
                            transWnd.Text = string.Format(DPMStrings.ConfigSettingsCannotBeSavedNotDpm4ConnectedWarning, (requestedDpm / 1000) * 1000);
                        }
                        else if (RequestNumberOfDpms.Invoke() > 1)
                        {
                            //cannot transfer
                            transWnd.Image = System.Drawing.SystemIcons.Error;
                            transWnd.Text = string.Format(DPMStrings.ConfigSettingsCannotBeSavedMultipleDpmConnectedWarning, (requestedDpm / 1000) * 1000);
                        }
                        else
                        {
                            IDPMDeviceSettings devSettings = connectedDevice.DeviceSettings;
                            isLinkedKeywords = devSettings.LinkKeywords;
                            isAuthorPinListUsed = devSettings.IsAuthorPinListUsed;

                            try
                            {
                                //save profile settings from the page VM into the settings:
                                Trace.Log("before VM recordmodes save: " + sw.ElapsedMilliseconds);
                                // Profile edits stay in the page view model until SaveChanges
                                // pushes them into the settings copy, which has to happen before
                                // m_deviceSettings is rebuilt from that copy.
                                vm.AdvancedConfigPageVM.RecordModes.SaveChanges();
                                Trace.Log("after VM recordmodes save: " + sw.ElapsedMilliseconds);

                                //tell cupp interface (DeviceSettings) class to do a full transfer to dpm device:
                                //(keep in mind, that this button if not defaulted in the UI, so it will end up in the caller Form as DialogResult.Cancel,..)
                                m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, copyOfSettings.Settings, this.IsConnected);
                                Trace.Log("after creating new in-mem devsettings: " + sw.ElapsedMilliseconds);

                                // m_deviceSettings was replaced just before this call, so it holds
                                // the edits even if the transfer throws or returns false. The
                                // settings read above are passed in to be modified instead of
                                // reading the device again, and false means the connected type
                                // differs from the type stored in the new m_deviceSettings.
                                bool res = TransferSettingsToDeviceNew(devSettings);
                                Trace.Log("after transfering settings to device : " + sw.ElapsedMilliseconds);

                                if (res)
                                {
                                    string s = DPMStrings.SettingsSavedToDpm;
                                    if (isLinkedKeywords || isAuthorPinListUsed)
                                    {
                                        s += Environment.NewLine + Environment.NewLine + DPMStrings.TransferKeywordsWarningSomeCannotBeTransferred + Environment.NewLine + Environment.NewLine;
                                        s += isLinkedKeywords ? string.Format(DPMStrings.TransferKeywordsWarningLinkedKeywords,
                                                                          vm.KeywordsConfigPageVM.Keywords.Keyword2.Usage.DisplayValue,
                                                                          vm.KeywordsConfigPageVM.Keywords.Keyword4.Usage.DisplayValue) :
                                            string.Format(DPMStrings.TransferKeywordsWarningAuthorPinList,
                                                          vm.KeywordsConfigPageVM.Keywords.Keyword1.Usage.DisplayValue);
                                        transWnd.AutoDismissTimeInSeconds = 5;
                                    }
                                    else
                                    {
                                        transWnd.AutoDismissTimeInSeconds = 3;
                                    }
                                    transWnd.Image = System.Drawing.SystemIcons.Information;
                                    transWnd.Text = s;
                                }
                                else
                                {
                                    //cannot transfer
                                    transWnd.Image = System.Drawing.SystemIcons.Error;
                                    transWnd.Text = string.Format(DPMStrings.ConfigSettingsCannotBeSavedNotSameDpm4ConnectedWarning, requestedDpm);
                                }
                                Trace.Log("DPM: End writing new settings " + sw.ElapsedMilliseconds);
                            }
                            catch (Exception ex)
                            {
                                Common.Utility.Trace.LogError("Error when writing new settings to DPM!", ex);
                                transWnd.Image = System.Drawing.SystemIcons.Error;
                                transWnd.Text = DPMStrings.ErrorDurringSettingsSavingToDpm;
                            }
                        }
                        // Shown modally over the owner form's handle rather than over the WPF
                        // window.
                        transWnd.ShowDialog(args.Owner.Handle);

                        // The configuration window closes with a true result only when a positive
                        // dismiss time is set; the success paths set 3 or 5 seconds.
                        if (transWnd.AutoDismissTimeInSeconds > 0)
                        {
                            parentWindow.DialogResult = true;
                            parentWindow.Close();
                        }
                    }
                    else
                    {
                        //save profile settings from the page VM into the settings:
                        vm.AdvancedConfigPageVM.RecordModes.SaveChanges();

                        //tell cupp interface (DeviceSettings) class to do a full transfer to dpm device:
                        //(keep in mind, that this button if not defaulted in the UI, so it will end up in the caller Form as DialogResult.Cancel,..)
                        m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, copyOfSettings.Settings, this.IsConnected);

                        // Close dialog
                        parentWindow.DialogResult = true;
                        // Without a connected device the edits are only kept in memory:
                        // m_deviceSettings is rebuilt from the copy and the window closes with a
                        // true result, which the caller receives as OK.
                        parentWindow.Close();
                    }
                }
                finally
                {
                    // set arrow cursor
                    parentWindow.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            };


            return wnd.ShowDialog(args.Owner.Handle) == true ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// Runs the DPM4 wizard view model. On transfer it checks the connection, the series, the
        /// number of DPMs and the exact device type, then resets the device to factory defaults,
        /// reads its settings, applies the wizard choices and writes them back in one assignment.
        /// On success m_deviceSettings is rebuilt from the written settings. A true wizard result
        /// becomes DialogResult.OK.
        /// </summary>
        private System.Windows.Forms.DialogResult ShowDpm4Wizard(DpmSettingsDialogArgs args, dpmDeviceType devType)
        {
            Common.Utility.Trace.LogEnter("DpmHandler", "ShowDpm4Wizard", "{0}", devType);
            ViewModels.Dpm4.Dpm4WizardVM vm = new ViewModels.Dpm4.Dpm4WizardVM(devType.ToLfhNumber(), args.CustomAuthorName);
            Windows.WndDpmWizard wnd = new Windows.WndDpmWizard(vm);
            vm.TransferSettings += delegate (System.Windows.Window parentWindow, ViewModels.Dpm4.Dpm4WizardVM vm_notused)
            {
                try
                {
                    //set WAIT cursor
                    parentWindow.Cursor = System.Windows.Input.Cursors.Wait;

                    Windows.WndAutoDismiss transWnd = new Windows.WndAutoDismiss()
                    {
                        Title = wnd.Title,
                        IsCancelButtonVisible = false
                    };

                    IDPMDevice connectedDevice = ConnectedDPMDevice();

                    if (!IsConnected || connectedDevice == null)
                    {
                        //connection could be lost
                        transWnd.Image = System.Drawing.SystemIcons.Error;
                        transWnd.Text = DPMStrings.WizardSettingsCannotBeSavedNoDpmConnectedWarning;
                    }
                    else if (!this.DpmDeviceType.IsTheSameDpm4Series(devType))
                    {
                        //cannot transfer
                        transWnd.Image = System.Drawing.SystemIcons.Error;
                        // The message gets the LFH number rounded down to the thousand and the
                        // exact number; for example, 6410 gives 6000 and 6410.
                        transWnd.Text = string.Format(DPMStrings.WizardSettingsCannotBeSavedNotDpm4ConnectedWarning, (vm.LfhNumber / 1000) * 1000, vm.LfhNumber);
                    }
                    else if (RequestNumberOfDpms.Invoke() > 1)
                    {
                        //cannot transfer
                        transWnd.Image = System.Drawing.SystemIcons.Error;
                        transWnd.Text = string.Format(DPMStrings.WizardSettingsCannotBeSavedMultipleDpmConnectedWarning, vm.LfhNumber);
                    }
                    else if (connectedDevice.DeviceType != devType)
                    {
                        //cannot transfer
                        transWnd.Image = System.Drawing.SystemIcons.Error;
                        transWnd.Text = string.Format(DPMStrings.WizardSettingsCannotBeSavedNotSameDpm4ConnectedWarning, vm.LfhNumber);
                    }
                    else
                    {
                        // The factory reset comes first, so every setting the wizard does not
                        // cover is back at its default before the settings are read and edited.
                        try
                        {
                            //first: reset device to factory defaults
                            connectedDevice.ResetToFactoryDefaults();

                            Common.Utility.Trace.Log("DPM: Start reading settings.");
                            IDPMDeviceSettings devSettings = connectedDevice.DeviceSettings;

                            Common.Utility.Trace.Log("DPM: Start writing new settings.");

                            //display
                            if (vm.DisplayWizardPageVM != null)
                            {
                                // Without a display page the appearance is set to palmtop and the
                                // four-position switch keeps the value left by the reset.
                                devSettings.Appearance = vm.DisplayWizardPageVM.DisplayMode.TodpmAppearance();
                                devSettings.FourPosSwitch = vm.DisplayWizardPageVM.SlideSwitchMode.TodpmFourPosSwitch();
                            }
                            else
                            {
                                devSettings.Appearance = dpmAppearance.dpmAppearance_Palmtop;
                            }

                            //profile
                            devSettings.ActiveRecordingProfile = vm.PurposeWizardPageVM.MainPurpose.TodpmRecordingProfile();

                            // Author
                            devSettings.set_KeywordContentString(0, 0, vm.AuthorWizardPageVM.AuthorName);

                            //worktypes
                            if (vm.WorktypeWizardPageVM.UseWorktypes)
                            {
                                // Usage index 1 holds the worktypes. When they are not used, the
                                // usage string and each content slot up to the worktype array's
                                // length are cleared with empty strings.
                                devSettings.set_KeywordUsageString(1, vm.WorktypeWizardPageVM.WorktypeUsageString);
                                for (int i = 0; i < vm.WorktypeWizardPageVM.Worktypes.Length; i++)
                                {
                                    devSettings.set_KeywordContentString(1, i, (string)vm.WorktypeWizardPageVM.Worktypes[i]);
                                }
                            }
                            else
                            {
                                devSettings.set_KeywordUsageString(1, string.Empty);
                                for (int i = 0; i < vm.WorktypeWizardPageVM.Worktypes.Length; i++)
                                {
                                    devSettings.set_KeywordContentString(1, i, string.Empty);
                                }
                            }

                            //delivery
                            devSettings.DownloadFilter = (int)vm.DeliveryWizardPageVM.DownloadFilter;
                            devSettings.DeleteFilesAfterDownload = vm.DeliveryWizardPageVM.DeleteAfterDownload;

                            // The delivery keyword at usage index 3 is written only when the
                            // option is on and the device has more than 3 keyword usages.
                            if (vm.DeliveryWizardPageVM.UseSpecialDeliveryOptions && devSettings.KeywordUsageCount > 3)
                            {
                                // Fixed 28-slot array that cKW fills from the front; unfilled
                                // entries stay null.
                                string[] strDelKWContents = new string[28]; //max 28 keywords can be activated via the Delivery keyword
                                int cKW = 0;
                                if (vm.DeliveryWizardPageVM.UseEmailDelivery)
                                {
                                    strDelKWContents[cKW] = "Email";
                                    cKW++;
                                }
                                if (vm.DeliveryWizardPageVM.UseSRDelivery)
                                {
                                    strDelKWContents[cKW] = "SR";
                                    cKW++;
                                }
                                // Transcription entries need the option and both enabled flags of
                                // the settings controller from the object factory; multi-speaker
                                // availability adds four more entries, so this block fills one or
                                // five slots.
                                SpExec.WebDrive.Client.Activation.ClientSettings.WebDriveSettingsController wdsc = SpeechExec.Core.ObjectFactory.GetInstance<SpExec.WebDrive.Client.Activation.ClientSettings.WebDriveSettingsController>();
                                if (vm.DeliveryWizardPageVM.UseTranscriptionServiceDelivery && wdsc.IsWebDriveEnabled && wdsc.IsTranscriptionServiceEnabled)
                                {
                                    strDelKWContents[cKW++] = "Transcription service";
                                    if (wdsc.IsMultiSpeakersTranscriptionAvailable)
                                    {
                                        strDelKWContents[cKW++] = "2 speakers - TS2";
                                        strDelKWContents[cKW++] = "3 speakers - TS3";
                                        strDelKWContents[cKW++] = "4-5 speakers - TS4-5";
                                        strDelKWContents[cKW++] = "6+ speakers - TS6";
                                    }
                                }
                                if (vm.DeliveryWizardPageVM.UseSpeechLiveSRDelivery && wdsc.IsWebDriveEnabled && wdsc.IsVoiceRecognitionEnabled)
                                {
                                    var webDriveSettings = SpeechExec.Core.ObjectFactory.GetInstance<SpExec.WebDrive.Client.Activation.ClientSettings.WebDriveSettingsController>();
                                    var transPlugin = webDriveSettings.Settings;
                                    if (transPlugin != null)
                                    {
                                        // Preferred languages are read as a semicolon-separated
                                        // string, and each language with an entry in
                                        // DPMLanguageCodes adds its mapped code as a delivery
                                        // content.
                                        string[] rawVoiceRecognitionLanguages = transPlugin.APPSETTINGS.GetSettingValue("WebDrive_VoiceRecognitionPreferredLanguages", "").Split(';');
                                        foreach (string language in rawVoiceRecognitionLanguages)
                                        {
                                            if (Common.Utility.SELiveVoiceRecognitionLanguageHelper.DPMLanguageCodes.ContainsKey(language))
                                            {
                                                strDelKWContents[cKW++] = Common.Utility.SELiveVoiceRecognitionLanguageHelper.DPMLanguageCodes[language];
                                            }
                                        }
                                    }
                                }
                                // Only when at least one entry was added does usage 3 become
                                // "Delivery" and smart button 2 open the keyword menu, in both the
                                // stopped and the recording state.
                                if (cKW > 0)
                                {
                                    devSettings.set_KeywordUsageString(3, "Delivery");
                                    //enable smart buttons
                                    devSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons_2,
                                                                               dpmRecordingState.dpmRecordingState_Stopped,
                                                                               dpmSmartButtonConfiguration.dpmSmartButtonConfiguration_OpenKeywordMenu);
                                    devSettings.set_SmartButtonConfiguration(dpmSmartButtons.dpmSmartButtons_2,
                                                                               dpmRecordingState.dpmRecordingState_Recording,
                                                                               dpmSmartButtonConfiguration.dpmSmartButtonConfiguration_OpenKeywordMenu);
                                }

                                // All 28 content slots are written, so the slots after cKW receive
                                // the array's null entries.
                                for (int i = 0; i < 28; i++)
                                {
                                    devSettings.set_KeywordContentString(3, i, strDelKWContents[i]);
                                }
                            }

                            // write settings to DPM
                            connectedDevice.DeviceSettings = devSettings;
                            Common.Utility.Trace.Log("DPM: Finish writing new settings.");

                            // m_deviceSettings is rebuilt from the written settings only after the
                            // device write has succeeded.
                            m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, devSettings, this.IsConnected);

                            transWnd.AutoDismissTimeInSeconds = 3;
                            transWnd.Image = System.Drawing.SystemIcons.Information;
                            transWnd.Text = DPMStrings.SettingsSavedToDpm;
                        }
                        catch (Exception ex)
                        {
                            Common.Utility.Trace.LogError("TransferSettings to DPM4 failed.", ex);
                            transWnd.Image = System.Drawing.SystemIcons.Error;
                            transWnd.Text = DPMStrings.ErrorDurringSettingsSavingToDpm;
                        }
                    }

                    transWnd.ShowDialog(parentWindow);

                    // The wizard window closes only when a positive dismiss time is set; the
                    // success path sets 3 seconds.
                    if (transWnd.AutoDismissTimeInSeconds > 0)
                    {
                        wnd.Close();
                    }
                }
                finally
                {
                    // set arrow cursor
                    parentWindow.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            };

            return wnd.ShowDialog(args.Owner.Handle) == true ? DialogResult.OK : DialogResult.Cancel;
        }
        #endregion
    }
}

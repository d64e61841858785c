/*
 * Wraps a COM DPM control for one dictation device at a time: it tracks connection and readiness
 * from the control's events, keeps an in-memory DeviceSettings that dialogs, imports, defaults and
 * wizards edit, and writes those settings to the device. The control's device-ready event first
 * records the device in OnConnected and is then forwarded through DPMEventDeviceReady; the
 * subscriber must call OnDeviceReady, which reads the drive letter and sets the ready flag that
 * many device operations check. A disconnect clears the held device, both flags and the drive
 * letter. Legacy dialogs edit a copy of the settings and replace the held settings only on OK.
 * DPM4 devices get WPF configuration and wizard windows whose transfer callbacks first check for
 * one connected device of the same series. Deinitialize stores the firmware warning choice and
 * releases the control.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Exceptions;
using ValdeZa.SpeechExec.DPM.Forms;
using ValdeZa.SpeechExec.DPM.Interfaces;
using ValdeZa.SpeechExec.DPM.Properties;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration;
using ValdeZa.SpeechExec.DPM.Windows;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using SpExec.Common.Environment;
using SpExec.Common.Profiles;
using Cursors = System.Windows.Input.Cursors;
using MessageBox = System.Windows.Forms.MessageBox;

namespace ValdeZa.SpeechExec.DPM
{
    public class DpmHandler : IDpmHandler
    {
        #region Constants
        /// <summary>
        /// Public because callers use it too. Within this class it is the base for two derived
        /// names: getTempSettFile builds "dpm_default_temp.ini" from it, and ResetDevice builds
        /// resource names as "dpm_default_" followed by the device's LFH string.
        /// </summary>
        public const string DPM_DEFAULT_SETT_FILE_NAME = "dpm_default.ini";
        /// <summary>
        /// Fallback resource names for ResetDevice, used when no resource exists for the device's
        /// own LFH string. IsGrundigDPM2Device picks the first one when the device type's enum name
        /// contains "_52", and the second one otherwise.
        /// </summary>
        private const string DPM_DEFAULT_DPM2_GRUNDIG_SETT_RESOURCE_NAME = "dpm_default_DPM2_Grundig";
        private const string DPM_DEFAULT_DPM2_ZENTEVIK_SETT_RESOURCE_NAME = "dpm_default_DPM2_Zentevik";
        #endregion

        #region Memberdata
        
        /// <summary>
        /// Created in the constructor and set to null by Deinitialize. Many members throw
        /// ExNotInitialized or skip their work when it is null, so a null here means the handler
        /// can no longer talk to any device.
        /// </summary>
        private PIA.DpmCtrlLib.DPMControlClass m_dpmCtrl;
        /// <summary>
        /// The device accepted by OnConnected, cleared by OnDisconnected. ConnectedDPMDevice
        /// returns it, and most device access goes through that method. The analytics reads instead
        /// index DPMDevice[0] on the control directly.
        /// </summary>
        private PIA.DpmCtrlLib.IDPMDevice m_dpmDevice;
        /// <summary>
        /// Set by OnConnected only after the device type passes GetIsUnsupportedDevice, and cleared
        /// on disconnect. Exposed as IsConnected and passed into every DeviceSettings object this
        /// class builds.
        /// </summary>
        private bool m_bConnected;
        /// <summary>
        /// Set only in OnDeviceReady, and only after the held device's DriveLetter was read without
        /// error. Cleared on disconnect. Gates transfers, the firmware and MAC getters, the PIN
        /// checks and the DPM4 branches.
        /// </summary>
        private bool m_bReady;
        /// <summary>
        /// Set at the end of the constructor once the settings object exists, and cleared first
        /// thing in Deinitialize. After that, Initialize throws ExNotInitialized.
        /// </summary>
        private bool m_bInitialized;
        /// <summary>
        /// Not used by this class itself; InitDeviceSettings copies it into each dialog's settings
        /// copy so the dialogs can open read-only.
        /// </summary>
        private bool m_bSettingsReadOnly;
        /// <summary>
        /// The held settings that dialogs, wizards, imports and defaults replace or edit. The
        /// DownloadMode-style getters throw ExNotInitialized while it is null.
        /// </summary>
        DeviceSettings m_deviceSettings;
        /// <summary>
        /// The device type used to build settings objects. OnDeviceReady sets it from the device,
        /// the dialogs set it from their arguments or the connected device, and
        /// ApplyDefaultSettings sets it from its parameter.
        /// </summary>
        PIA.DpmCtrlLib.dpmDeviceType m_deviceType;
        /// <summary>
        /// Reset to 10 on every ready event and otherwise only read or written through
        /// PINChangeAttemptNumber.
        /// </summary>
        private int m_iPINChangeAttemptNumber;
        /// <summary>
        /// Whether the firmware warning form is still shown. It is loaded from local preferences
        /// (true when no entry exists), lowered by the form itself, and stored back in
        /// Deinitialize.
        /// </summary>
        private bool m_bShowFirmwareWarning;
        private bool m_bLocalPrefManager; // indication for saving preferences
        /// <summary>
        /// Current DPM's drive letter
        /// </summary>
        private string m_DpmDriveLetter;
        /// <summary>
        /// Key under which the firmware warning choice is loaded and stored in local preferences;
        /// the constructor and Deinitialize must use the same key.
        /// </summary>
        private const string strFrmFirmareWarning = "FrmFirmwareWarning";
        private object m_syncLock;

        /// <summary>
        /// Set each time ShowDpm4Wizard runs, from its arguments. The wizard's transfer callback
        /// reads it to decide whether the transcription and speech recognition delivery entries may
        /// be offered.
        /// </summary>
        private DpmSpeechLiveServiceSettings _speechLiveServiceSettings;
        #endregion

        #region Construction
        /// <summary>
        /// Creates the DPM control and follows its device events: a device that becomes ready is taken as connected,
        /// then reported through DPMEventDeviceReady (the caller runs OnDeviceReady on its own thread). The firmware
        /// warning choice comes from the local preferences; where the program has none yet, the handler creates them
        /// and saves them in Deinitialize.
        /// </summary>
        public DpmHandler()
        {
            Trace.LogEnter("DpmHandler", "DpmHandler");
            m_syncLock = new object();
            m_DpmDriveLetter = "";
            // When the preferences manager already exists, this handler uses it but leaves
            // m_bLocalPrefManager false, so Deinitialize stores the warning choice without forcing
            // a save.
            if (LocalPreferencesManager.I == null)
            {
                LocalPreferencesManager.create();
                m_bLocalPrefManager = true;
            }
            // A missing form entry makes the null-conditional chain yield null, so the warning
            // defaults to being shown.
            m_bShowFirmwareWarning = LocalPreferencesManager.I.loadAutoSelectFormInfo(strFrmFirmareWarning)?.Displayed ?? true;
            try
            {
                // If the COM class cannot be created, the exception is logged and turned into
                // ExMissingComponent naming the dll; no handler object is returned to the caller.
                m_dpmCtrl = new PIA.DpmCtrlLib.DPMControlClass();
            }
            catch (Exception excep)
            {
                Trace.LogError(excep);
                throw new ExMissingComponent("DPM COM Control could not be created!", "dpmctrl.dll");
            }
            // OnConnected must run before the event is forwarded, so that m_dpmDevice and
            // m_bConnected are set by the time the subscriber calls OnDeviceReady.
            m_dpmCtrl.DPMEventDeviceReady += deviceId =>
            {
                OnConnected(deviceId);
                m_dpmCtrl_DPMEventDeviceReady(deviceId);
            };
            m_dpmCtrl.DPMEventDeviceDisconnected += OnDisconnected;
            m_dpmCtrl.DPMEventError += m_dpmCtrl_DPMEventError;
            m_dpmCtrl.DPMEventBarcodeStringScanned += OnDPMEventBarcodeStringScanned;
            // At this point the device type field still holds its default value, so the first
            // settings object is built for that type until a device or ApplyDefaultSettings
            // changes it.
            CreateDeviceSettingsObject();
            m_bInitialized = true;
        }
        #endregion

        #region Destruction
        [DllImport("DPMCtrl.dll")]
        private static extern void Dispose();

        ~DpmHandler()
        {
        }
        #endregion

        #region IDpmHandler Members

        public event DeviceConnectedEvent DeviceConnected;
        public event DeviceDisconnectedEvent DeviceDisconnected;
        public event DeviceReadyEvent DeviceReady;
        public event Action<IDPMAnalyticsInfo> DeviceReadyWithAnalyticsInfo;
        public event EventHandler ConfigurePINCodeButtonClicked;
        public event EventHandler ConfigurePUKCodeButtonClicked;
        public event TransferEncryptionSettingEvent AcceptEncryptionSettingButtonClicked;
        public event BarcodeStringScannedEvent BarcodeStringScanned;
        public event TransferKeywordsEvent TransferKeywordsButtonClicked;
        public event EncryptionCheckedEvent DiscardEncryptionChanges;
        public event DifferentDeviceTypeEvent DiscardTransferSettingsToDifferentDeviceType;
        public event TemplatedVoidDelegate<string> ErrorDuringTransferSettings;
        public event Func<int> RequestNumberOfDpms;
        public event Action<IDPMAnalyticsInfo> DeviceConfigurationWithAnalyticsInfo;

        /// <summary>
        /// Writes the Author keyword usage string and, where allowed, the Author names content into
        /// the held settings. It never talks to the device.
        /// </summary>
        public void Initialize(string strKeyword1UsageString, string strKeyword1ContentString)
        {
            Trace.LogEnter("DpmHandler", "Initialize", "{0}, {1}", strKeyword1UsageString, strKeyword1ContentString);

            // Deinitialize clears this flag, so calling Initialize after Deinitialize throws here.
            if (!m_bInitialized)
            {
                throw new ExNotInitialized("DpmCtrl creation failed!");
            }

            try
            {
                setKeywordUsageString((int)enDpmLegacyKw.Author, strKeyword1UsageString);
                // The Author names are skipped only when the application runs at the Ambulatory
                // level and the current device type is Third_Party_Devices_1. Before any device is
                // ready, DpmDeviceType reflects whatever type the settings were last built for.
                if (ApplicationInfo.I.Level != ApplicationLevel.Ambulatory ||
                    DpmDeviceType != enDpmDeviceType.Third_Party_Devices_1)
                {
                    setKeywordContentString((int)enDpmLegacyKw.Author, (int)enDpmLegacyAuthKw.Names, strKeyword1ContentString);
                }
            }
            catch (Exception excep)
            {
                Trace.LogError(excep);
            }
        }

        /// <summary>
        /// Order matters here. The flag is cleared first, preferences are stored while the manager
        /// still exists, and the control is released last. Errors in the first two steps are logged
        /// so the control is still released.
        /// </summary>
        public void Deinitialize()
        {
            Trace.LogEnter("DpmHandler", "Deinitialize");
            m_bInitialized = false;
            try
            {
                LocalPreferencesManager.I.storeAutoSelectFormInfo(strFrmFirmareWarning, m_bShowFirmwareWarning, 0);
                // Preferences are saved only when the constructor created the manager; a shared
                // manager is left for its owner to save.
                if (m_bLocalPrefManager) LocalPreferencesManager.safeUpdatePreferences();
            }
            catch (Exception excep)
            {
                Trace.LogError(excep);
            }
            if (m_dpmCtrl != null)
            {
                try
                {
                    m_dpmCtrl.Deinitialize();
                }
                catch (Exception excep)
                {
                    Trace.LogError("Exception Deinitializing DPM Control:" + excep.Message, null);
                }
                // From here on, ImportSettings, ExportSettings and the transfer methods throw
                // ExNotInitialized, and the getters that check the control return their empty
                // values.
                m_dpmCtrl = null;
            }
        }

        /// <summary>
        /// Always takes device index 0, whatever deviceId is passed. It returns silently when that
        /// read fails or the type is one GetIsUnsupportedDevice rejects; in those cases the held
        /// device and the connected flag keep their previous values and DeviceConnected is not
        /// raised.
        /// </summary>
        private void OnConnected(int deviceId)
        {
            Trace.LogEnter("DpmHandler", "OnConnected", "{0}", deviceId);
            Trace.Log("DpmHandler OnConnected - begin");

            PIA.DpmCtrlLib.IDPMDevice device = null;
            PIA.DpmCtrlLib.dpmDeviceType? deviceType = null;

            try
            {
                device = m_dpmCtrl.DPMDevice[0];
                deviceType = device.DeviceType;
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex);
            }

            if (device == null || deviceType == null)
            {
                return;
            }

            if (GetIsUnsupportedDevice(deviceType.Value))
            {
                return;
            }

            m_dpmDevice = device;

            m_bConnected = true;

            // An exception from a DeviceConnected subscriber is logged and swallowed, so the ready
            // event is still forwarded afterwards.
            try
            {
                if (DeviceConnected != null)
                {
                    DeviceConnected(deviceId);
                }
            }
            catch (Exception excep)
            {
                Trace.LogError("Exception in DeviceConnected event", null);
                Trace.LogError(excep);
            }

            Trace.Log("DpmHandler OnConnected - end");
        }

        /// <summary>
        /// Every DPM3 type counts as unsupported here, so OnConnected never holds a DPM3 device
        /// object.
        /// </summary>
        private bool GetIsUnsupportedDevice(PIA.DpmCtrlLib.dpmDeviceType deviceType)
        {
            return deviceType.IsDpm3();
        }

        /// <summary>
        /// Clears all per-device state whatever the deviceId, including the drive letter. An empty
        /// drive letter makes IsDpmFile return false for every path.
        /// </summary>
        private void OnDisconnected(int deviceId)
        {
            Trace.LogEnter("DpmHandler", "OnDisconnected", "{0}", deviceId);
            Trace.Log("DpmHandler OnDisconnected - begin");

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
            catch (Exception excep)
            {
                Trace.LogError("Exception in DeviceDisconnected event", null);
                Trace.LogError(excep);
            }

            Trace.Log("DpmHandler OnDisconnected - end");
        }

        /// <summary>
        /// Raised from the control's ready event after OnConnected. The subscriber is expected to
        /// call OnDeviceReady, which finishes the ready handling.
        /// </summary>
        public event TemplatedVoidDelegate<int> DPMEventDeviceReady;

        private void m_dpmCtrl_DPMEventDeviceReady(int deviceId)
        {
            Trace.LogEnter("DpmHandler", "m_dpmCtrl_DPMEventDeviceReady", "{0}", deviceId);
            Trace.Log("DpmHandler m_dpmCtrl_DPMEventDeviceReady - begin");

            if (DPMEventDeviceReady != null)
            {
                DPMEventDeviceReady(deviceId);
            }

            Trace.Log("DpmHandler m_dpmCtrl_DPMEventDeviceReady - end");
        }

        /// <summary>
        /// Completes readiness: it reports analytics, records the device type, resets the
        /// write-protection flag and the PIN attempt count, reads the drive letter, and raises
        /// DeviceReady only if that read succeeded.
        /// </summary>
        public void OnDeviceReady(int deviceId)
        {
            Trace.LogEnter("DpmHandler", "OnDeviceReady", "{0}", deviceId);
            Trace.Log("DpmHandler OnDeviceReady - begin");

            PIA.DpmCtrlLib.IDPMDevice device = null;

            if (m_dpmCtrl != null)
            {
                try
                {
                    var dpmDevice = m_dpmCtrl.DPMDevice[0];
                    // Analytics are read from index 0 of the control, not from the held device, so
                    // they are reported even when OnConnected rejected the device.
                    DeviceReadyWithAnalyticsInfo?.Invoke(new DPMAnalyticsInfoFactory(dpmDevice).CreateDPMAnalyticsInfo());

                }
                catch (Exception ex)
                {
                    Trace.LogErrorC(ex);
                }

                // This is the device held by OnConnected and may be null. In that case the type,
                // drive letter and ready flag stay unchanged.
                device = ConnectedDPMDevice();

                // Reset on every ready event; the private setter is never set to true in this
                // class.
                MassStorageWriteProtection = false;

                if (device != null)
                {
                    m_deviceType = device.DeviceType;
                }
            }

            if (m_dpmCtrl != null)
            {
                // The drive letter is cleared before the read, so a failing DriveLetter call
                // leaves it empty and leaves m_bReady unchanged.
                m_DpmDriveLetter = "";
                m_iPINChangeAttemptNumber = 10;
                try
                {
                    if (device != null)
                    {
                        m_DpmDriveLetter = device.DriveLetter;
                        // m_bReady becomes true only after the drive letter was obtained, so a
                        // device without a readable drive letter never counts as ready.
                        m_bReady = true; // no handshake required for standard devices
                    }
                }
                catch (Exception excep)
                {
                    Trace.LogError("could not get DriveLetter", null);
                    Trace.LogError(excep);
                }              
            }

            try
            {
                // DeviceReady fires only when this or an earlier call set the ready flag;
                // subscriber exceptions are logged.
                if (m_bReady)
                {
                    DeviceReady?.Invoke(deviceId);
                }
            }
            catch (Exception excep)
            {
                Trace.LogError("Exception in DeviceReady event", null);
                Trace.LogError(excep);
            }

            Trace.Log("DpmHandler OnDeviceReady - end");
        }

        /// <summary>
        /// Device errors from the control are only traced; no state changes and no event is raised.
        /// </summary>
        private void m_dpmCtrl_DPMEventError(int deviceId, int ErrorCode)
        {
            Trace.LogEnter("DpmHandler", "m_dpmCtrl_DPMEventError", "{0}, {1}", deviceId, ErrorCode);
        }
        #endregion

        #region Properties

        public DeviceSettings DeviceSettings
        {
            get
            {
                return m_deviceSettings;
            }

            set
            {
                m_deviceSettings = value;
            }
        }

        public bool IsRecordingFormatQP
        {
            // Compares the raw stored format number and does not ask the device. A null settings
            // object is not guarded here, unlike the getters below.
            get { return m_deviceSettings.RecordingFormat == 6; }
        }

        public bool IsConnected
        {
            get
            {
                return m_bConnected;
            }
        }

        public bool IsReady
        {
            get
            {
                return m_bReady;
            }
        }

        public string DriveLetter
        {
            get { return m_DpmDriveLetter; }
        }

        /// <summary>
        /// Builds a fresh analytics object from the held device on each read. Returns an empty
        /// string when not ready or after Deinitialize.
        /// </summary>
        public string MACAddress
        {
            get
            {
                if (m_bReady && m_dpmCtrl != null)
                {
                    return new DPMAnalyticsInfoFactory(m_dpmDevice).CreateDPMAnalyticsInfo().MACAddress;
                }
                return "";
            }
        }

        public string FirmwareVersion
        {
            get
            {
                if (m_bReady && m_dpmCtrl != null)
                {
                    return new DPMAnalyticsInfoFactory(m_dpmDevice).CreateDPMAnalyticsInfo().FirmwareVersion;
                }
                return "";
            }
        }

        /// <summary>
        /// Reads BuildNumber from the device and formats it with NumberHelper.intToInnerString. Any
        /// failure is logged and yields an empty string.
        /// </summary>
        public string FirmwareBuildNumber
        {
            get
            {
                if (m_bReady && m_dpmCtrl != null)
                {
                    try
                    {
                        var device = ConnectedDPMDevice();
                        if (device != null)
                        {
                            return NumberHelper.intToInnerString(device.BuildNumber);
                        }
                    }
                    catch (Exception excep)
                    {
                        Trace.LogError("could not get FirmwareVersion", null);
                        Trace.LogError(excep);
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Casts the COM device type to the application enum by numeric value, so both enums must
        /// keep matching numbers.
        /// </summary>
        public enDpmDeviceType DpmDeviceType
        {
            get
            {
                return (enDpmDeviceType)m_deviceType;
            }
        }

        public string LFHString
        {
            // Has no ready or null check. It reads the held device through the analytics factory
            // every time.
            get { return new DPMAnalyticsInfoFactory(m_dpmDevice).DPMEnumToLFH(); }
        }

        public enDpmDeviceType DpmDeviceTypeUI
        {
            get
            {
                // Only DTS_9750 is remapped, and only when its MAC string converts through
                // innerStringToInt to more than 100000. For example, a value of 150000 shows as
                // DTS_9850_00, while 90000 stays DTS_9750.
                if (DpmDeviceType == enDpmDeviceType.DTS_9750 && MACAddress.innerStringToInt() > 100000)
                {
                    return enDpmDeviceType.DTS_9850_00;
                }
                return (enDpmDeviceType)m_deviceType;
            }
        }

        public enDownloadMode DownloadMode
        {
            get
            {
                // This getter and the three below it read the held settings, not the device, and
                // throw ExNotInitialized when no settings object exists.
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
        /// While a device is ready, the live device value wins. If reading it fails, or there is no
        /// device or settings object, the held settings are used instead, and their absence throws
        /// ExNotInitialized.
        /// </summary>
        public bool ProMode
        {
            get
            {
                if (m_dpmCtrl != null && m_bReady)
                {
                    try
                    {
                        var device = ConnectedDPMDevice();
                        if (device != null)
                        {
                            var deviceSettings = device.DeviceSettings;
                            if (deviceSettings != null)
                            {
                                return deviceSettings.ProMode;
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        Trace.LogError("could not get ProMode", null);
                        Trace.LogError(excep);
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
            get { return m_bSettingsReadOnly; }
            set { m_bSettingsReadOnly = value; }
        }

        public int PINChangeAttemptNumber
        {
            get { return m_iPINChangeAttemptNumber; }
            set { m_iPINChangeAttemptNumber = value; }
        }

        public bool DPMDeviceTypeIsDPM3
        {
            get
            {
                // Decides by enum name prefix rather than by the IsDpm3 extension, so only types
                // whose names start with "DPM3" count.
                string sDpmDeviceType = m_deviceType.ToString();
                if (!(sDpmDeviceType.StartsWith("DPM3")))
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region private Properties

        /// <summary>
        /// Maps the running Windows version to the control's OS enum. On NT platforms version 5.0
        /// gives Win2000 and 5.1 gives WinXP, because only major 4 and minor 0 are singled out.
        /// TransferKnownDPMSettingsToDevice writes the result into every transfer.
        /// </summary>
        internal PIA.DpmCtrlLib.dpmOS CurrentOS
        {
            get
            {
                OperatingSystem osInfo = Environment.OSVersion;
                Version verInfo = osInfo.Version;

                // Platform Win95,Win98
                if (osInfo.Platform == PlatformID.Win32Windows)
                    if (verInfo.Minor < 90)
                        return PIA.DpmCtrlLib.dpmOS.dpmOS_Win9x;
                    else
                        return PIA.DpmCtrlLib.dpmOS.dpmOS_WinMe;

                // Platform WinNT
                else if (osInfo.Platform == PlatformID.Win32NT)
                    if (verInfo.Major == 4)
                        return PIA.DpmCtrlLib.dpmOS.dpmOS_WinNT4;
                    else if (verInfo.Minor < 1)
                        return PIA.DpmCtrlLib.dpmOS.dpmOS_Win2000;
                    else
                        return PIA.DpmCtrlLib.dpmOS.dpmOS_WinXP;

                // Any platform other than Win32Windows or Win32NT falls through to the Win2000
                // value.
                return PIA.DpmCtrlLib.dpmOS.dpmOS_Win2000; // default;
            }
        }
        #endregion

        #region public methods
        //Begin: US12077TS2. Properties
        public bool HasPUK
        {
            // Does not check the ready flag. The inner catch swallows a failing PUKSet read
            // without logging, so such a device reports false, the same as no device.
            get
            {
                try
                {
                    var device = ConnectedDPMDevice();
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
                catch (Exception excep)
                {
                    Trace.LogError("could not get HasPUK", null);
                    Trace.LogError(excep);
                }
                return false;
            }
        }
        //End: US12077TS2. Properties

        public bool Security
        {
            // Reads the device's capability flag, not a setting; it is false without a device or
            // when the read fails.
            get
            {
                try
                {
                    var device = ConnectedDPMDevice();
                    if (device != null)
                    {
                        return device.DeviceCapacilities.Security;
                    }
                }
                catch (Exception excep)
                {
                    Trace.LogError("could not get Security", null);
                    Trace.LogError(excep);
                }
                return false;
            }
        }
        /// <summary>
        /// Only OnDeviceReady sets this, and only to false.
        /// </summary>
        public bool MassStorageWriteProtection { get; private set; }

        public bool IsThirdPartyDeviceConnected
        {
            get
            {
                // Requires readiness, so a third-party type left in m_deviceType from defaults
                // does not count once the device is gone.
                return m_bReady && DpmDeviceType == enDpmDeviceType.Third_Party_Devices_1;
            }
        }

        public bool IsAuthorPinListUsed
        {
            get
            {             
                // Reads the live device settings, without a ready check; false without a device,
                // without settings or on failure.
                try
                {
                    var device = ConnectedDPMDevice();
                    if (device != null && device.DeviceSettings != null)
                    {
                        return device.DeviceSettings.IsAuthorPinListUsed;
                    }
                }
                catch (Exception excep)
                {
                    Trace.LogError("could not get IsAuthorPinListUsed", null);
                    Trace.LogError(excep);
                }
                return false;     
            }
        }

        public bool IsDpm3Connected
        {
            get
            {
                // Like IsDpm4Connected, this is true only while a device is ready and the recorded
                // type matches.
                return m_bReady && DpmDeviceType.IsDpm3();
            }
        }

        public void SynchronizeDateTime()
        {
            Trace.LogEnter("DpmHandler", "SynchronizeDateTime");
            // Runs only while ready and initialized. A failure, including a missing held device,
            // is traced and not reported to the caller.
            if (m_bReady && m_dpmCtrl != null)
            {
                try
                {
                    ConnectedDPMDevice().SynchronizeDateTime();
                }
                catch (Exception)
                {
                    Trace.Log("SynchronizeDateTime() not executed!");
                }
            }
        }

        public void DisplaySymbol(enSymbol symbolToShow)
        {
            Trace.LogEnter("DpmHandler", "DisplaySymbol");
            if (m_bReady || m_dpmCtrl != null)
            {
                // A missing held device is skipped and device failures are traced, so callers get
                // no feedback on whether the symbol appeared.
                try
                {
                    var device = ConnectedDPMDevice();
                    if (device != null)
                    {
                        device.DisplaySymbol(symbolToShow);
                    }
                }
                catch (Exception)
                {
                    Trace.Log("DisplaySymbol() not executed!");
                }
            }
        }

        /// <summary>
        /// Parses a configuration file through the control. It either writes the imported values to
        /// the connected device or replaces the held settings, never both. COM errors become file
        /// or DPM exceptions.
        /// </summary>
        public void ImportSettings(string strFile, bool bImportToDPM)
        {
            Trace.LogEnter("DpmHandler", "ImportSettings", "{0}, {1}", strFile, bImportToDPM);
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }
            try
            {
                PIA.DpmCtrlLib.IDPMDeviceSettings settings = m_dpmCtrl.ImportConfigurationFile(strFile);
                if (settings != null)
                {
                    if (bImportToDPM)
                    {
                        // copy settings to DPM
                        DeviceSettings devSettings = new DeviceSettings(m_dpmCtrl, m_deviceType, settings, IsConnected);
                        TransferKnownDPMSettingsToDevice(devSettings);
                    }
                    else
                    {
                        // take settings to handler
                        m_deviceSettings.Settings = settings;
                    }
                }
            }
            catch (COMException excep)
            {
                // The control's file-not-found code maps to ExFileNotFound. Every other COM code,
                // such as a device removed mid-import, becomes ExDpmComException carrying that
                // code and the file name.
                if (excep.ErrorCode == -2147218939)
                {
                    throw new ExFileNotFound("Configuration File not found: ", strFile);
                }
                else
                {
                    // -2147218943 the device is already disconnected
                    throw new ExDpmComException(string.Format(DPMStrings.MESSAGE_ERROR_IMPORT_DPM_SETTINGS_FAILED, Path.GetFileName(strFile)), excep.ErrorCode);
                }
            }
        }

        /// <summary>
        /// Exports either the connected device's current settings or the held settings to a file.
        /// Before that, it rewrites the held prefix and keyword strings through their setters.
        /// </summary>
        public void ExportSettings(string strFile, bool bExportFromDPM)
        {
            Trace.LogEnter("DpmHandler", "ExportSettings", "{0}, {1}", strFile, bExportFromDPM);
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }
            try
            {
                // The prefix is written back unchanged first. If the control rejects it,
                // getValidStringForDPM adjusts it, and a second rejection retries with the
                // stricter check for prefix strings. The cleaned prefix then stays in the held
                // settings.
                string strLockInfo = m_deviceSettings.Settings.FileNamePrefixString;
                try
                {
                    m_deviceSettings.Settings.FileNamePrefixString = strLockInfo;
                }
                catch (COMException)
                {
                    try
                    {
                        strLockInfo = strLockInfo.getValidStringForDPM();
                        m_deviceSettings.Settings.FileNamePrefixString = strLockInfo;
                    }
                    catch (COMException)
                    {
                        strLockInfo = strLockInfo.getValidStringForDPM(checkForDPMFileNamePrefixString: true);
                        m_deviceSettings.Settings.FileNamePrefixString = strLockInfo;
                    }
                }

                string usageString = "";
                // Every keyword usage and content string is passed back through the handler's
                // setters, so the held settings go through DeviceSettings' own setters before
                // being exported.
                for (int i = 0; i < m_deviceSettings.Settings.KeywordUsageCount; i++)
                {
                    usageString = m_deviceSettings.Settings.KeywordUsageString[i];
                    setKeywordUsageString(i, usageString);
                    for (int j = 0; j < m_deviceSettings.Settings.KeywordContentCount; j++)
                    {
                        usageString = m_deviceSettings.Settings.KeywordContentString[i, j];
                        setKeywordContentString(i, j, usageString);
                    }
                }
                if (bExportFromDPM)
                {
                    // When exporting from the device without a held device or device settings, no
                    // file is written and no error is raised.
                    var device = ConnectedDPMDevice();
                    if (device != null)
                    {
                        PIA.DpmCtrlLib.IDPMDeviceSettings settings = device.DeviceSettings;
                        if (settings != null)
                        {
                            m_dpmCtrl.ExportConfigurationFile(strFile, settings);
                        }
                    }
                }
                else
                {
                    m_dpmCtrl.ExportConfigurationFile(strFile, m_deviceSettings.Settings);
                }
            }
            catch (COMException excep)
            {
                // The control's file-exists code maps to ExFileExists and its file-not-found code
                // to ExFileNotFound. Anything else becomes ExDpmComException with a fixed message
                // and the code.
                if (excep.ErrorCode == -2147218938)
                {
                    throw new ExFileExists("Configuration File exists: " + strFile);
                }
                else if (excep.ErrorCode == -2147218939)
                {
                    throw new ExFileNotFound("Configuration File not found: ", strFile);
                }
                else
                {
                    // -2147218943 the device is already disconnected
                    throw new ExDpmComException("Exporting settings to " + Path.GetFileName(strFile) + " failed!\nDPM error code:", excep.ErrorCode);
                }
            }
        }

        /// <summary>
        /// Single access point for the held device; it returns null between a disconnect and the
        /// next accepted connection.
        /// </summary>
        private PIA.DpmCtrlLib.IDPMDevice ConnectedDPMDevice()
        {
            return m_dpmDevice;
        }

        /// <summary>
        /// Replaces the held settings' values and device type with the connected device's settings.
        /// Requires an initialized control and a ready device; the not-ready case throws with the
        /// same code that ResetDevice lists as not initialized.
        /// </summary>
        public void TransferSettingsFromDevice()
        {
            Trace.LogEnter("DpmHandler", "TransferSettingsFromDevice");
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }
            if (!m_bReady)
            {
                throw new ExDpmComException("Device not ready!", -2147218925);
            }
            try
            {
                var device = ConnectedDPMDevice();
                if (device != null)
                {
                    PIA.DpmCtrlLib.IDPMDeviceSettings settingsFromDevice = device.DeviceSettings;
                    if (settingsFromDevice != null)
                    {
                        m_deviceSettings.Settings = settingsFromDevice;
                        m_deviceSettings.DeviceType = device.DeviceType;
                    }
                }
            }
            catch (COMException excep)
            {
                // -2147218943 the device is already disconnected
                throw new ExDpmComException("TransferSettingsFromDevice failed!", excep.ErrorCode);
            }
        }

        public bool TransferSettingsToDevice()
        {
            Trace.LogEnter("DpmHandler", "TransferSettingsToDevice");
            // The device's settings are read again inside the transfer because no existing
            // settings are passed here.
            return TransferSettingsToDeviceNew(null);
        }

        /// <summary>
        /// Writes the held settings to the device, reusing settings already read from the device
        /// when they are given. Returns false without writing when the device type differs from the
        /// held settings' type, and true when it wrote or when no device object was held.
        /// </summary>
        private bool TransferSettingsToDeviceNew(PIA.DpmCtrlLib.IDPMDeviceSettings existingSettingsFromDPMDevice)
        {
            Trace.LogEnter("DpmHandler", "TransferSettingsToDeviceNew");
            if (m_dpmCtrl == null)
            {
                throw new ExNotInitialized("Device not initialized!");
            }
            if (!m_bReady)
            {
                throw new ExNotInitialized("Device not ready!");
            }
            try
            {
                var device = ConnectedDPMDevice();
                if (device != null)
                {
                    if (device.DeviceType != m_deviceSettings.DeviceType)
                    {
                        return false;
                    }
                    TransferKnownDPMSettingsToDevice(m_deviceSettings, existingSettingsFromDPMDevice);
                }
            }
            catch (COMException excep)
            {
                // The COM code is logged as its dpmCtrlError name and rethrown as
                // ExDpmComException, so callers see the raw code.
                Trace.LogError("TransferSettingsToDevice failed: " + (PIA.DpmCtrlLib.dpmCtrlError)excep.ErrorCode, null);
                throw new ExDpmComException("TransferSettingsToDevice failed!", excep.ErrorCode);
            }
            return true;
        }

        /// <summary>
        /// Adjusts ProMode in the held settings before a legacy dialog copies them. The SemiPro
        /// type is forced on. The 9600, 9620 and 955 types take the application value only when
        /// they differ and the user answers Yes. All other types are forced off.
        /// </summary>
        private void checkDSSModeForSynchronization(enDpmDeviceType deviceType, bool bDSSProEnabled)
        {
            Trace.LogEnter("DpmHandler", "checkDSSModeForSynchronization", "{0}", bDSSProEnabled);

            if (deviceType == enDpmDeviceType.DPM3_9375_SemiPro)
            {
                m_deviceSettings.Settings.ProMode = true;
            }
            else if (deviceType == enDpmDeviceType.DPM3_9600 || deviceType == enDpmDeviceType.DPM3_9620 || deviceType == enDpmDeviceType.DPM3_955)
            {
                if ((bDSSProEnabled != m_deviceSettings.Settings.ProMode) && (DialogResult.Yes == MessageBox.Show(UICommonStrings.MESSAGE_SYNCHRONIZE_DPM_SPEECHEXEC_SETTING, UICommonStrings.TITLE_DSS_MODE_SYNCHRONIZATION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)))
                {
                    m_deviceSettings.Settings.ProMode = bDSSProEnabled;
                }
            }
            else
            {
                m_deviceSettings.Settings.ProMode = false;
            }
        }

        /// <summary>
        /// Clears PCMEnabled in the held settings for every type except DPM3_955; for DPM3_955 the
        /// value is left unchanged.
        /// </summary>
        private void checkPCMEnabled(enDpmDeviceType deviceType)
        {
            Trace.LogEnter("DpmHandler", "checkPCMEnabled");

            //Only enabled for DPM3 9550
            if (deviceType != enDpmDeviceType.DPM3_955)
            {
                m_deviceSettings.Settings.PCMEnabled = false;
            }
        }

        /// <summary>
        /// Opens the settings dialog for the connected device type, or for the type in the
        /// arguments when no device is ready. DPM4 types go to the WPF dialog; the rest edit a copy
        /// of the held settings that replaces them only on OK.
        /// </summary>
        public DialogResult ShowSettingsDialog(DpmSettingsDialogArgs args)
        {
            Trace.LogEnter("DpmHandler", "ShowSettingsDialog");

            PIA.DpmCtrlLib.dpmDeviceType devType = (PIA.DpmCtrlLib.dpmDeviceType)args.DeviceType;
            if (m_bReady)
            {
                // A ready device overrides the requested type, so the dialog always shows the
                // connected device's settings layout.
                devType = m_deviceType; // if device is connected always take it over default device
            }

            if (devType.IsDpm4())
            {
                return ShowDpm4SettingsDialog(args, devType);
            }

            // These two checks use the type from the arguments, not devType, so with a ready
            // device of another type they follow the requested type.
            checkDSSModeForSynchronization(args.DeviceType, args.DSSProEnabledInSpeechExec);
            checkPCMEnabled(args.DeviceType);
            // The handler's recorded type is overwritten before the dialog opens, even if the
            // dialog is later cancelled.
            m_deviceType = devType; // Resp. 4/345V 3039 If device is connected always take it over default device
            // The dialog edits this copy; the held settings change only when the result is OK
            // below.
            DeviceSettings copyOfSettings = new DeviceSettings(m_dpmCtrl, devType, m_deviceSettings.Settings, IsConnected);
            // Applies the read-only flag and clears keyword features the device capabilities lack,
            // before the dialog shows them.
            InitDeviceSettings(ref copyOfSettings, devType);
            string sPage = "";
            DialogResult dlgResult;
            DPMAdvancedSettingsPage advancedSettingsPage = args.AdvancedSettingsPage;

            // Only DownloadSettings has its own start page; General and every other value open on
            // the general page.
            switch (advancedSettingsPage)
            {
                case DPMAdvancedSettingsPage.DownloadSettings:        
                    sPage = enDpmFrmTreeNodes.DPMCONFIGURATION_DOWNLOAD_SETTINGS.ToString();
                    break;

                case DPMAdvancedSettingsPage.General:
                default:
                    sPage = enDpmFrmTreeNodes.DPMCONFIGURATION_GENERAL.ToString();
                    break;
            }

            using (FrmDPMAdvSett frmSettingsDialog = new FrmDPMAdvSett(copyOfSettings, args.AuthorProfileColl, sPage, args.KeywordMappings))
            {
                // The dialog's buttons are forwarded through the handler's private relays to the
                // handler's public events, so subscribers never see the form itself.
                frmSettingsDialog.ConfigurePINCodeButtonClicked += dpmSettingsDialog_ConfigurePINCodeButtonClicked;
                frmSettingsDialog.ConfigurePUKCodeButtonClicked += dpmSettingsDialog_ConfigurePUKCodeButtonClicked;
                frmSettingsDialog.AcceptEncryptionSettingButtonClicked += dpmSettingsDialog_AcceptEncryptionSettingButtonClicked;
                frmSettingsDialog.TransferKeywordsButtonClicked += dpmSettingsDialog_TransferKeywordsButtonClicked;
                frmSettingsDialog.DiscardEncryptionChanges += dpmSettingsDialog_DiscardEncryptionChanges;
                frmSettingsDialog.DiscardTransferSettingsToDifferentDeviceType += dpmSettingsDialog_DiscardTransferSettingsToDifferentDeviceType;
                frmSettingsDialog.ErrorDuringTransferSettings += dpmSettingsDialog_ErrorDuringTransferSetting;
                // The firmware warning is attached to the copy, so it is raised while the dialog
                // edits settings and obeys m_bShowFirmwareWarning.
                copyOfSettings.FirmwareWarning += DeviceSettings_FirmwareWarning;

                // Analytics for the configuration are reported before the dialog opens, and only
                // when a device is ready.
                TrackTelemetry();
                dlgResult = frmSettingsDialog.ShowDialog(args.Owner);

                if (DialogResult.OK == dlgResult)
                {
                    // On OK, a fresh held settings object is built from the copy's values for the
                    // chosen type.
                    m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, copyOfSettings.Settings, IsConnected);
                }
            }

            return dlgResult;
        }

        //US12077TS2
        public DialogResult ShowWizardDialog(DpmSettingsDialogArgs args)
        {
            Trace.LogEnter("DpmHandler", "ShowWizardDialog");

            PIA.DpmCtrlLib.dpmDeviceType devType = (PIA.DpmCtrlLib.dpmDeviceType)args.DeviceType;
            if (m_bReady)
            {
                devType = m_deviceType; // if device is connected always take it over default device
            }

            // Unlike ShowSettingsDialog, this tests IsDpm4Connected, so a DPM4 type given only in
            // the arguments, with no ready DPM4 device, opens the legacy wizard.
            if (IsDpm4Connected)
            {
                return ShowDpm4Wizard(args, devType);
            }

            checkDSSModeForSynchronization(args.DeviceType, args.DSSProEnabledInSpeechExec);
            checkPCMEnabled(args.DeviceType);
            m_deviceType = devType; // Resp. 4/345V 3039 If device is connected always take it over default device
            DeviceSettings copyOfSettings = new DeviceSettings(m_dpmCtrl, devType, m_deviceSettings.Settings, IsConnected);
            InitDeviceSettings(ref copyOfSettings, devType);
            DpmWizard wizard = new DpmWizard(copyOfSettings, args.KeywordMappings);
            wizard.DiscardTransferSettingsToDifferentDeviceType += dpmSettingsDialog_DiscardTransferSettingsToDifferentDeviceType;
            wizard.ErrorDuringTransferSettings += dpmSettingsDialog_ErrorDuringTransferSetting;

            copyOfSettings.FirmwareWarning += DeviceSettings_FirmwareWarning;

            TrackTelemetry();
            DialogResult dlgResult = wizard.ShowDialog(args.Owner);

            // As with the dialog, the held settings are replaced only when the wizard returns OK.
            if (DialogResult.OK == dlgResult)
            {
                m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, copyOfSettings.Settings, IsConnected);
            }

            return dlgResult;
        }

        /// <summary>
        /// Raises DeviceConfigurationWithAnalyticsInfo for device index 0 when a device is ready.
        /// Failures are logged so opening a dialog never fails because of analytics.
        /// </summary>
        private void TrackTelemetry()
        {
            Trace.LogEnterC("", "", "TrackTelemetry");

            try
            {
                if (IsReady)
                {
                    var dpmDevice = m_dpmCtrl.DPMDevice[0];
                    DeviceConfigurationWithAnalyticsInfo?.Invoke(new DPMAnalyticsInfoFactory(dpmDevice).CreateDPMAnalyticsInfo());
                }
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex);
            }
        }

        /// <summary>
        /// Rebuilds the held settings for the given type and fills them with per-type defaults,
        /// then sets the keyword usage strings, the Author names and the worktype list. It only
        /// changes memory; nothing is written to the device.
        /// </summary>
        public void ApplyDefaultSettings(enDpmDeviceType deviceType, StringCollection collKeywordUsageStrings, string strKeyword1ContentString, StringCollection collWorktypes)
        {
            Trace.LogEnter("DpmHandler", "ApplyDefaultSettings", "deviceType = {0}, strKeyword1ContentString = {1}", deviceType, strKeyword1ContentString);

            // The type must be recorded before CreateDeviceSettingsObject, which builds the new
            // settings for m_deviceType.
            m_deviceType = (PIA.DpmCtrlLib.dpmDeviceType)deviceType;
            CreateDeviceSettingsObject();

            // These two values are the common defaults; the cases below may override them, for
            // example 9600 and 9620 turn the US format off.
            m_deviceSettings.UsDateTimeFormat = true;
            m_deviceSettings.SpecialInstruction = false;

            // Download after connection is the base for every type. The _52 cases below keep the
            // general defaults without changes.
            m_deviceSettings.DownloadMode = (int)enDownloadMode.AfterConnection;
            switch (deviceType)
            {
                case enDpmDeviceType.DPM3_9200:
                    m_deviceSettings.Appearance = (int)PIA.DpmCtrlLib.dpmAppearance.dpmAppearance_Simple;
                    m_deviceSettings.TotalTimeType = (int)PIA.DpmCtrlLib.dpmTotalTimeType.dpmTotalTimeType_Used;
                    break;

                case enDpmDeviceType.DPM3_9600:
                case enDpmDeviceType.DPM3_9620:
                    m_deviceSettings.RecordingFormat = (int)PIA.DpmCtrlLib.dpmCompressionMode.dpmCompressionModeSP;
                    m_deviceSettings.Appearance = (int)PIA.DpmCtrlLib.dpmAppearance.dpmAppearance_Advanced;
                    m_deviceSettings.MicrophoneSensitivity = (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensMedium;
                    m_deviceSettings.FileNamePrefixType = (int)PIA.DpmCtrlLib.dpmFilenamePrefixType.dpmFilenamePrefixType_UserPrefix;
                    m_deviceSettings.DictationNumber = (int)PIA.DpmCtrlLib.dpmFileCounterSource.dpmFileCounterSource_StartNewAt;
                    m_deviceSettings.UsDateTimeFormat = false;
                    m_deviceSettings.SpecialInstruction = false;
                    m_deviceSettings.DeviceBeep = true;
                    m_deviceSettings.VoiceActivation = false;
                    m_deviceSettings.OneFile = false;
                    m_deviceSettings.RecordNotify = false;
                    m_deviceSettings.UserStringCount = 0;
                    m_deviceSettings.TotalTimeType = (int)PIA.DpmCtrlLib.dpmTotalTimeType.dpmTotalTimeType_Remaining;
                    m_deviceSettings.RequiredInputType = (int)PIA.DpmCtrlLib.dpmRequiredInputType.dpmRequiredInputType_All;
                    m_deviceSettings.EOLButtonEnabled = false;
                    m_deviceSettings.InsertButtonEnabled = true;
                    m_deviceSettings.DELButtonEnabled = true;
                    m_deviceSettings.ScanKeywordsFromBarcode = false;
                    m_deviceSettings.LinkKeywords = false;
                    m_deviceSettings.DownloadMode = (int)enDownloadMode.AfterConnection;
                    m_deviceSettings.DownloadFilter = (int)enDownloadFilter.All;
                    m_deviceSettings.DeleteFilesAfterDownload = false;
                    m_deviceSettings.ProtectDevice = false;
                    break;

                //Resp. 4/345V - 3190 NC - Start
                case enDpmDeviceType.DPM3_9200_52:
                // These types keep the common defaults and the freshly created settings unchanged.
                case enDpmDeviceType.DPM3_9300_52_0:
                case enDpmDeviceType.DPM3_9300_52_1:
                    break;

                case enDpmDeviceType.DPM3_9600_52:
                case enDpmDeviceType.DPM3_9620_52:
                case enDpmDeviceType.DPM3_9600_52_AMBULANCE:
                case enDpmDeviceType.DPM3_9600_52_POLICE:
                    break;
                //Resp. 4/345V - 3190 NC - End

                case enDpmDeviceType.DPM3_9510:
                // The 9510 types only lose the Insert and DEL buttons on top of the common
                // defaults.
                case enDpmDeviceType.DPM3_9510_52:
                    // Resp. 4/345V - 2980, ssk 3187
                    m_deviceSettings.InsertButtonEnabled = false;
                    m_deviceSettings.DELButtonEnabled = false;
                    break;

                case enDpmDeviceType.DPM3_9620_52_POLICE:
                case enDpmDeviceType.DPM5000:
                case enDpmDeviceType.Grundig_9000:
                    m_deviceSettings.InsertButtonEnabled = false;
                    m_deviceSettings.DELButtonEnabled = false;
                    break;

                // The 9000 types record in QualityPlus with noise reduction and the special
                // instruction button, and their function key is set to task finished.
                case enDpmDeviceType.DPM9000:
                case enDpmDeviceType.DPM9000L:
                    m_deviceSettings.RecordingFormat = (int)PIA.DpmCtrlLib.dpmCompressionMode.dpmCompressionMode_QualityPlus;
                    m_deviceSettings.EnableNoiseReduction = true;
                    m_deviceSettings.InsertButtonEnabled = false;
                    m_deviceSettings.DELButtonEnabled = false;
                    m_deviceSettings.AdditionalFunctionKey = (int)PIA.DpmCtrlLib.dpmFunSettings.dpmFunSettings_TaskFinished;
                    m_deviceSettings.SpecialInstruction = true;
                    break;

                case enDpmDeviceType.DPM9010SL:
                    m_deviceSettings.RecordingFormat = (int)PIA.DpmCtrlLib.dpmCompressionMode.dpmCompressionMode_QualityPlus;
                    m_deviceSettings.MicrophoneSensitivity = (int)PIA.DpmCtrlLib.dpmMicrophoneSensitivity.dpmMicSensHigh;
                    m_deviceSettings.EnableNoiseReduction = true;
                    m_deviceSettings.InsertButtonEnabled = false;
                    m_deviceSettings.DELButtonEnabled = false;
                    break;

                case enDpmDeviceType.DPM3_9375_SemiPro:
                    // For this type the Author content passed in is replaced by the device-type
                    // display string, and that string becomes the Author names below.
                    strKeyword1ContentString = UICommonStrings.DPM_DEVTYPE_ITEM_DPM3_9375_SemiPro;
                    m_deviceSettings.RecordingFormat = (int)PIA.DpmCtrlLib.dpmCompressionMode.dpmCompressionModeSP;
                    m_deviceSettings.DeviceBeep = true;
                    m_deviceSettings.EnableNoiseReduction = true;
                    m_deviceSettings.SpecialInstruction = true;
                    break;
            }

            // Requires collKeywordUsageStrings to hold at least KeywordUsageCount entries, since
            // every index up to that count is read.
            for (int iMainLoop = 0; iMainLoop < m_deviceSettings.KeywordUsageCount; iMainLoop++)
            {
                setKeywordUsageString(iMainLoop, collKeywordUsageStrings[iMainLoop]);
                switch (iMainLoop)
                {
                    case (int)enDpmLegacyKw.Author: // first Keyword is always mandatory
                        //Bug 2309: In ambulatory with ExLib, Author to be defined manually  
                        if (ApplicationInfo.I.Level != ApplicationLevel.Ambulatory ||
                        DpmDeviceType != enDpmDeviceType.Third_Party_Devices_1)
                        {
                            setKeywordContentString((int)enDpmLegacyKw.Author, (int)enDpmLegacyAuthKw.Names, strKeyword1ContentString); 
                        }
                        break;
                    // Worktypes are written at content indexes 0 to Count-1. An empty collection
                    // writes none and leaves earlier content in place.
                    case (int)enDpmLegacyKw.Worktype:
                        for (int jWorktypes = 0; jWorktypes < collWorktypes.Count; jWorktypes++)
                        {
                            setKeywordContentString((int)enDpmLegacyKw.Worktype, jWorktypes, collWorktypes[jWorktypes]);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Instance form of the setter, aimed at the held settings; the static form below lets
        /// other code use the same trace and setter on any DeviceSettings object.
        /// </summary>
        public void setKeywordUsageString(int indexUsage, string usageString)
        {
            Trace.LogEnter("DpmHandler", "setKeywordUsageString", "{0}, {1}", indexUsage, usageString);
            setKeywordUsageString(m_deviceSettings, indexUsage, usageString);
        }
        internal static void setKeywordUsageString(DeviceSettings devSettings, int indexUsage, string usageString)
        {
            Trace.LogEnter("DpmHandler", "setKeywordUsageString", "{0}, {1}", indexUsage, usageString);
            devSettings.SetKeywordUsageString(indexUsage, usageString);
        }

        /// <summary>
        /// Same pairing as the usage setters: this writes to the held settings through the static
        /// form.
        /// </summary>
        public void setKeywordContentString(int indexUsage, int indexContent, string contentString)
        {
            Trace.LogEnter("DpmHandler", "setKeywordContentString", "{0}, {1}, {2}", indexUsage, indexContent, contentString);
            setKeywordContentString(m_deviceSettings, indexUsage, indexContent, contentString);
        }
        internal static void setKeywordContentString(DeviceSettings devSettings, int indexUsage, int indexContent, string contentString)
        {
            Trace.LogEnter("DpmHandler", "setKeywordContentString", "{0}, {1}, {2}", indexUsage, indexContent, contentString);
            devSettings.SetKeywordContentString(indexUsage, indexContent, contentString);
        }

        /// <summary>
        /// Does nothing without a held device. Note the order of arguments to set_PIN: the PUK goes
        /// first and the new PIN second. COM failures become a plain Exception naming the
        /// dpmCtrlError value.
        /// </summary>
        public void setPIN(string strNewPIN, string strPUK)
        {
            Trace.LogEnter("DpmHandler", "setPIN");
            try
            {
                var device = ConnectedDPMDevice();
                if (device != null)
                {
                    //Begin: US12077TS2. DPMHandler
                    //Always call pin set with new and old pin
                    //Firmware version will decide whether PUK must be sent or not
                    device.set_PIN(strPUK, strNewPIN);
                    //End: US12077TS2. DPMHandler
                }
            }
            catch (COMException excep)
            {
                throw new Exception("setPIN failed! (" + (PIA.DpmCtrlLib.dpmCtrlError)excep.ErrorCode + ")");
            }
        }

        //Begin: US12077TS2. Method
        public void setPUK(string strPUK)
        {
            Trace.LogEnter("DpmHandler", "setPUK");
            try
            {
                var device = ConnectedDPMDevice();
                if (device != null)
                {
                    device.PUK = strPUK;
                }
            }
            catch (COMException excep)
            {
                throw new Exception("setPUK failed! (" + (PIA.DpmCtrlLib.dpmCtrlError)excep.ErrorCode + ")");
            }
        }
        //End: US12077TS2. Method
        
        public void setEncryptionKey(string strOldKey, string strNewKey)
        {
            Trace.LogEnter("DpmHandler", "setEncryptionKey");
            try
            {
                var device = ConnectedDPMDevice();
                if (device != null)
                {
                    device.set_EncryptionPassword(strOldKey, strNewKey);
                }
            }
            catch (COMException excep)
            {
                throw new Exception("setEncryptionKey failed! (" + (PIA.DpmCtrlLib.dpmCtrlError)excep.ErrorCode + ")");
            }
        }

        public string getTempSettFile()
        {
            Trace.LogEnter("DpmHandler", "getTempSettFile");
            // With the constant above, this yields the user preference folder followed by
            // "dpm_default_temp.ini".
            return DirectoryHelper.LOCAL_USER_PREF_FOLDER + Path.GetFileNameWithoutExtension(DPM_DEFAULT_SETT_FILE_NAME) + "_temp" + Path.GetExtension(DPM_DEFAULT_SETT_FILE_NAME);
        }

        //============================ Common For DPM3 and DPM4 devices ============================
        private void TransferKnownDPMSettingsToDevice(DeviceSettings knownSettings, PIA.DpmCtrlLib.IDPMDeviceSettings existingSettingsFromDPMDevice = null)
        {
            Trace.LogEnter("DpmHandler", "TransferKnownDPMSettingsToDevice");
              
            var sw = Stopwatch.StartNew();
            Trace.Log("---- before get conn device" + sw.ElapsedMilliseconds.ToString());
            var device = ConnectedDPMDevice();
            Trace.Log("---- after  get conn device" + sw.ElapsedMilliseconds.ToString());
            if (device == null)
            {
                throw new Exception("connectedDevice is null");
            }

            // Settings already read by the caller are reused instead of being read again from the
            // device.
            PIA.DpmCtrlLib.IDPMDeviceSettings settings = existingSettingsFromDPMDevice ?? device.DeviceSettings;
            settings.RecordingMode = (PIA.DpmCtrlLib.dpmCompressionMode)knownSettings.RecordingFormat;
            settings.Appearance = (PIA.DpmCtrlLib.dpmAppearance)knownSettings.Appearance;
            settings.MicrophoneSensitivity = (PIA.DpmCtrlLib.dpmMicrophoneSensitivity)knownSettings.MicrophoneSensitivity;
            settings.FileNamePrefixType = (PIA.DpmCtrlLib.dpmFilenamePrefixType)knownSettings.FileNamePrefixType;
            settings.FileNamePrefixString = knownSettings.FileNamePrefixString;
            settings.FileCounterSource = (PIA.DpmCtrlLib.dpmFileCounterSource)knownSettings.DictationNumber;
            // FileCounterString must hold a decimal integer; Convert.ToInt32 throws
            // FormatException on other text and yields 0 for a null string.
            settings.FileCounter = Convert.ToInt32(knownSettings.FileCounterString);
            settings.DateTimeFormat = knownSettings.UsDateTimeFormat ? PIA.DpmCtrlLib.dpmDateTimeFormat.dpmDateTimeFmtUSA : PIA.DpmCtrlLib.dpmDateTimeFormat.dpmDateTimeFmtEurope;
            settings.DLSButtonEnabled = knownSettings.SpecialInstruction;
            settings.DeviceBeep = knownSettings.DeviceBeep;
            settings.VoiceActivation = knownSettings.VoiceActivation;
            settings.OneFile = knownSettings.OneFile;
            settings.RecordNotify = knownSettings.RecordNotify;
            settings.UserStringCount = knownSettings.UserStringCount;
            settings.TotalTimeType = (PIA.DpmCtrlLib.dpmTotalTimeType)knownSettings.TotalTimeType;
            settings.RequiredInputType = (PIA.DpmCtrlLib.dpmRequiredInputType)knownSettings.RequiredInputType;
            settings.EOLButtonEnabled = knownSettings.EOLButtonEnabled;
            settings.InsertButtonEnabled = knownSettings.InsertButtonEnabled;
            settings.DELButtonEnabled = knownSettings.DELButtonEnabled;
            settings.LinkKeywords = knownSettings.LinkKeywords;
            settings.ScanKeywordsFromBarcode = knownSettings.ScanKeywordsFromBarcode;
            // The voice command type is set to a fixed value before the keyword items are copied
            // and to the configured value after them; keep this order when adding keyword fields.
            settings.set_VoiceCommandType(0, PIA.DpmCtrlLib.dpmVoiceCommandType.dpmVoiceCommandTypeAlbert);
            Trace.Log("---- before set common kw settings (mandatory, VC, barcode)" + sw.ElapsedMilliseconds.ToString());
            SetDPMKeywordSettingItemsSafe(knownSettings, settings);
            Trace.Log("---- after  set common kw" + sw.ElapsedMilliseconds.ToString());
            settings.set_VoiceCommandType(0, (PIA.DpmCtrlLib.dpmVoiceCommandType)knownSettings.VoiceCommandType);
            settings.DownloadMode = knownSettings.DownloadMode;
            settings.DownloadFilter = knownSettings.DownloadFilter;
            settings.Keyword1String = knownSettings.Keyword1String;
            settings.DeleteFilesAfterDownload = knownSettings.DeleteFilesAfterDownload;
            settings.ProtectDevice = knownSettings.ProtectDevice;
            settings.NoiseReduction = knownSettings.EnableNoiseReduction;
            settings.BarcodeMode = (PIA.DpmCtrlLib.dpmBarcodeMode)knownSettings.BarcodeMode;
            settings.BarcodeScanButton = (PIA.DpmCtrlLib.dpmBarcodeScanButton)knownSettings.BarcodeScanButton;
            settings.FunctionKey = (PIA.DpmCtrlLib.dpmFunSettings)knownSettings.AdditionalFunctionKey;
            settings.FourPosSwitch = (PIA.DpmCtrlLib.dpmFourPosSwitch)knownSettings.FourPositionStyle;
            settings.ProhibitFileAlteration = knownSettings.ProhibitFileAlteration;
            settings.ProMode = knownSettings.ProMode;
            settings.AppendMode = knownSettings.AppendMode;
            settings.PCMEnabled = knownSettings.PCMEnabled;
            settings.LockTime = knownSettings.InactivityPeriod;
            settings.LowerArea = (PIA.DpmCtrlLib.dpmLowerArea)knownSettings.LowerArea;
            settings.CueReviewSound = knownSettings.AcousticFeedback;
            settings.SliderJumpBackTime = knownSettings.SliderJumpBackTime;
            // The OS is computed fresh on every transfer from CurrentOS rather than taken from the
            // known settings.
            settings.OS = CurrentOS;
            settings.RecordLevelInd = knownSettings.RecordLevelIndicator;

            //============================ DPM4 specific settings ============================
            if (IsDpm4Connected)
            {
                settings.Backlight = (PIA.DpmCtrlLib.dpmBacklight)knownSettings.Backlight;
                settings.PlusButtonEnabled = knownSettings.PlusButtonEnabled;
                settings.MinusButtonEnabled = knownSettings.MinusButtonEnabled;
                settings.FootpedalMode = (PIA.DpmCtrlLib.dpmFootpedalMode)knownSettings.FootpedalMode;
                settings.EditMode = (PIA.DpmCtrlLib.dpmEditMode)knownSettings.EditMode;
                Trace.Log("---- before set DPM4 kw" + sw.ElapsedMilliseconds.ToString());
                // DPM4 keywords, display strings, smart buttons and recording profiles are copied
                // by DeviceSettings itself. The legacy index-based keyword copy below is used only
                // for other devices.
                knownSettings.CopyKeywordsToDpm4DeviceSettings(settings);
                Trace.Log("---- after  set DPM4 kw" + sw.ElapsedMilliseconds.ToString());
                knownSettings.CopyDisplayAreaStringsToDpm4DeviceSettings(settings);
                knownSettings.CopySmartButtonConfigurationToDpm4DeviceSettings(settings);
                settings.ActiveRecordingProfile = (PIA.DpmCtrlLib.dpmRecordingProfile)knownSettings.ActiveRecordingProfile;
                knownSettings.CopyRecordingProfilesToDpm4DeviceSettings(settings);
            }
            else
            {
                SetDPMKeywordUsageAndContentSettingItemsSafe(knownSettings, settings);
            }

            Trace.Log("---- before transfer" + sw.ElapsedMilliseconds.ToString());
            // This assignment is the transfer to the device, and COM errors from it propagate to
            // the caller.
            device.DeviceSettings = settings;
            Trace.Log("---- after  transfer" + sw.ElapsedMilliseconds.ToString());        
        }

        /// <summary>
        /// Copies usage and content strings only up to the smaller count on each side. For example,
        /// 10 usages known and 8 on the device copies indexes 0 to 7. Each write has its own try,
        /// so one rejected string is logged and the rest still go through.
        /// </summary>
        private void SetDPMKeywordUsageAndContentSettingItemsSafe(DeviceSettings knownSettings, PIA.DpmCtrlLib.IDPMDeviceSettings newSettings)
        {
            Trace.LogEnter("DpmHandler", "SetDPMKeywordUsageAndContentSettingItemsSafe");

            int minKeywordUsageCount = Math.Min(knownSettings.Settings.KeywordUsageCount, newSettings.KeywordUsageCount);
            int minKeywordContentCount = Math.Min(knownSettings.Settings.KeywordContentCount, newSettings.KeywordContentCount);
            for (int i = 0; i < minKeywordUsageCount; i++)
            {
                try
                {
                    newSettings.set_KeywordUsageString(i, knownSettings.GetKeywordUsageString(i));
                }
                catch (Exception ex)
                {
                    Trace.LogError("Error when setting DPM KeywordUsageString" + ex, null);
                }

                for (int j = 0; j < minKeywordContentCount; j++)
                {
                    try
                    {
                        newSettings.set_KeywordContentString(i, j, knownSettings.GetKeywordContentString(i, j));
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError("Error when setting DPM KeywordContentString" + ex, null);
                    }
                }
            }
        }

        /// <summary>
        /// For every shared keyword index, copies the voice command, barcode scan and mandatory
        /// flags, each in its own try, so a device that rejects one flag still receives the others.
        /// </summary>
        private void SetDPMKeywordSettingItemsSafe(DeviceSettings knownSettings, PIA.DpmCtrlLib.IDPMDeviceSettings newSettings)
        {
            Trace.LogEnter("DpmHandler", "SetDPMKeywordSettingItemsSafe");

            var kwUsCount = Math.Min(knownSettings.Settings.KeywordUsageCount, newSettings.KeywordUsageCount);
            for (int i = 0; i < kwUsCount; i++)
            {
                try
                {
                    newSettings.set_KeywordVoiceCommand(i, knownSettings.Settings.KeywordVoiceCommand[i]);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Error when setting DPM KeywordVoiceCommand" + ex, null);
                }

                try
                {
                    newSettings.set_KeywordBarcodeScan(i, knownSettings.Settings.KeywordBarcodeScan[i]);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Error when setting DPM KeywordBarcodeScan" + ex, null);
                }

                try
                {
                    newSettings.set_KeywordMandatory(i, knownSettings.Settings.KeywordMandatory[i]);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Error when setting DPM KWMandatory" + ex, null);
                }
            }
        }

        /// <summary>
        /// Returns false without touching the device when security is available and a PUK is set.
        /// DPM4 devices use the device's factory reset. Others get a default settings file written
        /// from resources and imported directly to the device.
        /// </summary>
        public bool ResetDevice()
        {
            Trace.LogEnter("DpmHandler", "ResetDevice");
            string lastExportPath = "";
            try
            {
                var device = ConnectedDPMDevice();
                if (device == null)
                {
                    throw new Exception("connectedDevice is null");
                }

                bool usesSecurity = device.DeviceCapacilities.Security;
                // With a PUK present the reset is refused, and the caller gets false rather than
                // an exception.
                if (usesSecurity && device.PUKSet)
                {
                    return false;
                }
                //ssk 3182-3184: New config for resetting needed
                enDpmDeviceType devType = (enDpmDeviceType)m_deviceType;
                if (devType.IsDpm4())
                {
                    device.ResetToFactoryDefaults();
                    return true;
                }

                // The resource name combines the default file's base name with the LFH string, for
                // example "dpm_default_" followed by that string. When no such resource exists,
                // the DPM2 fallback is chosen from the enum name.
                string deviceLFH = new DPMAnalyticsInfoFactory(m_dpmDevice).DPMEnumToLFH();
                lastExportPath = getTempSettFile();
                string resource = Path.GetFileNameWithoutExtension(DPM_DEFAULT_SETT_FILE_NAME) + "_" + deviceLFH;
                string strSettings = Properties.Resources.ResourceManager.GetString(resource, Properties.Resources.Culture);
                if (string.IsNullOrEmpty(strSettings))
                {
                    resource = IsGrundigDPM2Device(devType) ?
                        DPM_DEFAULT_DPM2_GRUNDIG_SETT_RESOURCE_NAME : DPM_DEFAULT_DPM2_ZENTEVIK_SETT_RESOURCE_NAME;
                    strSettings = Properties.Resources.ResourceManager.GetString(resource, Properties.Resources.Culture);
                }
                // The temp file is overwritten on each reset. A write failure surfaces as
                // UnauthorizedAccessException or a general exception and is handled by the catches
                // below.
                StreamWriter dpmSettingsFile = new StreamWriter(lastExportPath);
                dpmSettingsFile.Write(strSettings);
                dpmSettingsFile.Flush();
                dpmSettingsFile.Close();

                // Imports the written file straight to the device, using the same path as a user
                // import.
                ImportSettings(lastExportPath, true);
                if (usesSecurity)
                {
                    // Only devices with security get their PIN reset, after the defaults were
                    // imported.
                    device.set_PIN("0000", "0000");
                }
            }
            catch (COMException excep)
            {
                //  -2147218925 = dpmCtrlError_NotInitialized...when dpmdevice does not exist
                //  -2147218929 = dpmCtrlError_WriteFailed
                //  -2147218943 = USB device is removed!
                //  -2147218942 = dpmCtrlError_AccessDenied
                int errorCode = excep.ErrorCode;
                // These four codes, which the comments above name, become DeviceNotFoundException.
                // Any other COM code is reported as a failed reset.
                if (errorCode == -2147218925 || errorCode == -2147218929 || errorCode == -2147218943 || errorCode == -2147218942)
                {
                    throw new DeviceNotFoundException();
                }

                throw new ExDpmComException("Device reset failed.\n", DPMStrings.DEVICE_RESET_FAILED + Environment.NewLine, excep.ErrorCode);
            }
            catch (UnauthorizedAccessException uaExc)
            {
                // The user message adds the temp file path only when it was already computed, so
                // an access error before that point shows just the generic text.
                var assembledMessageText = DPMStrings.DEVICE_RESET_FAILED + (!string.IsNullOrWhiteSpace(lastExportPath) ? Environment.NewLine + string.Format(CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED + " ({0})", lastExportPath).ToString() : "");
                throw new DeviceResetException("Device reset failed.\n" + uaExc.Message, assembledMessageText);
            }
            catch (Exception exc)
            {
                throw new DeviceResetException("Device reset failed.\n" + exc.Message, DPMStrings.DEVICE_RESET_FAILED);
            }

            return true;
        }

        /// <summary>
        /// Marks the held settings as pro mode with QualityPlus recording and pushes them to the
        /// device. TransferSettingsToDevice throws when no device is ready, and returns false when
        /// the types differ.
        /// </summary>
        public void SetRecordingFormatToQP()
        {
            Trace.LogEnter("DpmHandler", "SetRecordingFormatToQP");

            m_deviceSettings.DeviceType = m_deviceType;
            m_deviceSettings.ProMode = true;
            m_deviceSettings.RecordingFormat = (int)PIA.DpmCtrlLib.dpmCompressionMode.dpmCompressionMode_QualityPlus;
            TransferSettingsToDevice();
        }

        public void DeleteFile(string audioFileName)
        {
            Trace.LogEnter("DpmHandler", "DeleteFile", "{0}", audioFileName);

            string toDelete = audioFileName;
            try
            {
                var device = ConnectedDPMDevice();
                if (device != null)
                {
                    try
                    {
                        // Only the file name is sent to the device. If Path.GetFileName throws,
                        // the name is sent as given.
                        toDelete = Path.GetFileName(toDelete); // get the fileName without the path!
                    }
                    catch { }
                    device.DeleteFile(toDelete);
                }
            }
            catch (COMException excep)
            {
                // An access-denied code names the file in the exception; every other code, such as
                // a removed device, gives a fixed message.
                if (excep.ErrorCode == -2147218942)
                {
                    throw new ExDpmComException("The file '" + toDelete + "' cannot be deleted from the DPM!", CommonErrorStrings.ERROR_DELETE_HAS_FAILED, excep);
                }
                else
                {
                    // -2147218925 = dpmCtrlError_NotInitialized -2147218943 = USB device is removed!
                    throw new ExDpmComException("Special DPM file delete failed.\n", "Special DPM file delete failed.\n", excep);
                }
            }
        }

        /// <summary>
        /// True only when a drive letter is known and the path's root matches it, ignoring case.
        /// Both sides pass through the same addMissingBackslash call before the comparison.
        /// </summary>
        public bool IsDpmFile(string sFileSpec)
        {
            Trace.LogEnter("DpmHandler", "IsDpmFile", "{0}", sFileSpec);
            string sDisk = m_DpmDriveLetter.ToLower();
            if (sDisk == "")
            {
                return false;
            }

            if (DirectoryHelper.addMissingBackslash(Path.GetPathRoot(sFileSpec).ToLower()) == DirectoryHelper.addMissingBackslash(sDisk.ToLower()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a new held settings object for m_deviceType from the control. Any failure is
        /// reported as an incompatible dpmctrl.dll version. Without a control, the current settings
        /// are kept.
        /// </summary>
        private void CreateDeviceSettingsObject()
        {
            Trace.LogEnter("DpmHandler", "CreateDeviceSettingsObject");
            try
            {
                if (m_dpmCtrl != null)
                {
                    m_deviceSettings = new DeviceSettings(m_dpmCtrl, m_deviceType, IsConnected);
                }
            }
            catch (Exception)
            {
                throw new ExMissingComponent("Incorrect version of DPM COM Control!", "dpmctrl.dll");
            }
        }

        /// <summary>
        /// Prepares a dialog's settings copy. It applies the read-only flag, then, for each keyword
        /// index, clears the barcode, voice command and mandatory flags the capabilities lack.
        /// </summary>
        private void InitDeviceSettings(ref DeviceSettings devSettings, PIA.DpmCtrlLib.dpmDeviceType deviceType)
        {
            Trace.LogEnter("DpmHandler", "InitDeviceSettings");

            devSettings.SettingsReadOnly = m_bSettingsReadOnly;

            // reset capabilities
            for (int i = 0; i < devSettings.KeywordUsageCount; i++)
            {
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
            // The 9510 type is forced to the basic appearance in every dialog copy.
            if ((enDpmDeviceType)deviceType == enDpmDeviceType.DPM3_9510)
            {
                devSettings.Appearance = 0; // = Basic
            }
        }

        private bool IsGrundigDPM2Device(enDpmDeviceType dpmDevice)
        {
            Trace.LogEnter("DpmHandler", "IsGrundigDPM2Device");

            // Decided from the enum name alone; any device type whose name contains "_52" counts.
            return dpmDevice.ToString().Contains("_52");
        }

        /// <summary>
        /// Shows the warning form only while the stored choice allows it. The form's own checkbox
        /// value then decides whether later warnings appear and what Deinitialize stores.
        /// </summary>
        private void DeviceSettings_FirmwareWarning(string strFirmwareVersion, Form parentForm)
        {
            Trace.LogEnter("DpmHandler", "DeviceSettings_FirmwareWarning", "{0}", strFirmwareVersion);
            if (m_bShowFirmwareWarning)
            {
                FirmwareWarning frmWarning = new FirmwareWarning();
                frmWarning.ShowIcon = (parentForm != null);
                frmWarning.ShowDialog((IWin32Window)parentForm);
                m_bShowFirmwareWarning = frmWarning.ShowFirmwareWarning;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// This relay and the ones below forward dialog and device events to the handler's public
        /// events. When nobody subscribes they do nothing, and the value-returning ones answer
        /// false.
        /// </summary>
        private void dpmSettingsDialog_ConfigurePINCodeButtonClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("DpmHandler", "dpmSettingsDialog_ConfigurePINCodeButtonClicked");
            if (ConfigurePINCodeButtonClicked != null)
            {
                ConfigurePINCodeButtonClicked(sender, e);
            }
        }

        private void dpmSettingsDialog_ConfigurePUKCodeButtonClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("DpmHandler", "dpmSettingsDialog_ConfigurePUKCodeButtonClicked");
            if (ConfigurePUKCodeButtonClicked != null)
            {
                ConfigurePUKCodeButtonClicked(sender, e);
            }
        }

        private bool dpmSettingsDialog_AcceptEncryptionSettingButtonClicked(enEncryptionType encType, string authorProfileName)
        {
            Trace.LogEnter("DpmHandler", "dpmSettingsDialog_AcceptEncryptionSettingButtonClicked", "{0}", authorProfileName);
            if (AcceptEncryptionSettingButtonClicked != null)
            {
                return AcceptEncryptionSettingButtonClicked(encType, authorProfileName);
            }
            return false;
        }

        /// <summary>
        /// The scanned string arrives by reference from the control and is passed on by value.
        /// </summary>
        private void OnDPMEventBarcodeStringScanned(int deviceId, ref string lPtr)
        {
            Trace.LogEnter("DpmHandler", "OnDPMEventBarcodeStringScanned", "{0}, {1}", deviceId, lPtr);
            if (BarcodeStringScanned != null)
            {
                BarcodeStringScanned(deviceId, lPtr);
            }
        }

        private void dpmSettingsDialog_TransferKeywordsButtonClicked(bool success)
        {
            Trace.LogEnter("DpmHandler", "dpmSettingsDialog_TransferKeywordsButtonClicked", "{0}", success);
            if (TransferKeywordsButtonClicked != null)
            {
                TransferKeywordsButtonClicked(success);
            }
        }

        private bool dpmSettingsDialog_DiscardEncryptionChanges()
        {
            Trace.LogEnter("DpmHandler", "dpmSettingsDialog_DiscardEncryptionChanges");
            if (DiscardEncryptionChanges != null)
            {
                return DiscardEncryptionChanges();
            }
            return false;
        }

        /// <summary>
        /// Asks subscribers only when a device is ready and its type differs from the dialog's
        /// type. In every other case the transfer is not discarded (false).
        /// </summary>
        private bool dpmSettingsDialog_DiscardTransferSettingsToDifferentDeviceType(enDpmDeviceType devType)
        {
            Trace.LogEnter("DpmHandler", "dpmSettingsDialog_DiscardTransferSettingsToDifferentDeviceType");
            if (m_bReady && m_dpmCtrl != null)
            {
                try
                {
                    var device = ConnectedDPMDevice();
                    if (device != null)
                    {
                        if (devType != (enDpmDeviceType)device.DeviceType)
                        {
                            if (DiscardTransferSettingsToDifferentDeviceType != null)
                            {
                                return DiscardTransferSettingsToDifferentDeviceType(devType);
                            }
                        }
                    }
                }
                catch (COMException excep)
                {
                    //  -2147218943 = USB device is removed!
                    throw new ExDpmComException("DiscardTransferSettingsToDifferentDeviceType failed!", excep.ErrorCode);
                }
            }
            return false;
        }

        private void dpmSettingsDialog_ErrorDuringTransferSetting(string errorType)
        {
            Trace.LogEnter("DpmHandler", "dpmSettingsDialog_ErrorDuringTransferSetting", "{0}", errorType);
            if (ErrorDuringTransferSettings != null)
            {
                ErrorDuringTransferSettings(errorType);
            }
        }
        #endregion

        #region DPM4
        /// <summary>
        /// True only while a ready device's recorded type is a DPM4 type. The DPM4 transfer paths,
        /// the PIN and PUK checks, and the DPM4 branch of TransferKnownDPMSettingsToDevice depend
        /// on it.
        /// </summary>
        public bool IsDpm4Connected
        {
            get
            {
                return m_bReady && DpmDeviceType.IsDpm4();
            }
        }

        /// <summary>
        /// Like the keyword part of ApplyDefaultSettings, but it keeps the current held settings
        /// and type. The delivery keyword index gets the built-in Delivery label instead of the
        /// collection entry.
        /// </summary>
        public void ApplyDefaultSettingsForDpm4(enDpmDeviceType deviceType, StringCollection collKeywordUsageStrings, string strKeyword1ContentString, StringCollection collWorktypes)
        {
            Trace.LogEnter("DpmHandler", "ApplyDefaultSettings", "ApplyDefaultSettingsForDpm4", strKeyword1ContentString);

            for (int iMainLoop = 0; iMainLoop < m_deviceSettings.KeywordUsageCount; iMainLoop++)
            {
                if (iMainLoop == (int)enDpmLegacyKw.BCK_Delivery)
                {
                    setKeywordUsageString(iMainLoop, DPMStrings.KeywordDelivery);
                }
                else
                {
                    setKeywordUsageString(iMainLoop, collKeywordUsageStrings[iMainLoop]);
                }

                switch (iMainLoop)
                {
                    case (int)enDpmLegacyKw.Author: // first Keyword is always mandatory
                        //Bug 2309: In ambulatory with ExLib, Author to be defined manually  
                        if (ApplicationInfo.I.Level != ApplicationLevel.Ambulatory ||
                        DpmDeviceType != enDpmDeviceType.Third_Party_Devices_1)
                        {
                            setKeywordContentString((int)enDpmLegacyKw.Author, (int)enDpmLegacyAuthKw.Names, strKeyword1ContentString);
                        }
                        break;
                    case (int)enDpmLegacyKw.Worktype:
                        for (int jWorktypes = 0; jWorktypes < collWorktypes.Count; jWorktypes++)
                        {
                            setKeywordContentString((int)enDpmLegacyKw.Worktype, jWorktypes, collWorktypes[jWorktypes]);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes only the keyword page to the connected DPM4 device, after checking for a device,
        /// the same DPM4 series and a single connected DPM. The result always appears in a popup,
        /// and the cursor is restored in finally on every path.
        /// </summary>
        private void TransferKeywordsToDpm4(KeywordsConfigPageVM keywordsConfigPageVM, Window parentWindow)
        {
            Trace.LogEnter("DpmHandler", "TransferKeywordsToDpm4");
            try
            {
                parentWindow.Cursor = Cursors.Wait;
                WndAutoDismiss popup = new WndAutoDismiss() { Title = DPMStrings.TransferKeywordsTitle, IsCancelButtonVisible = false };

                var device = ConnectedDPMDevice();
                // The LFH number of the configured type is used in the messages. The integer
                // arithmetic rounds it down to thousands, for example 9620 becomes 9000.
                int dpmLfhNumber = keywordsConfigPageVM.DeviceSettings.DeviceType.ToLfhNumber();

                if (!IsConnected || device == null)
                {
                    popup.Image = System.Drawing.SystemIcons.Error;
                    popup.Text = DPMStrings.TransferKeywordsErrorNoDpmConnected;
                }
                else if (!DpmDeviceType.IsTheSameDpm4Series((enDpmDeviceType)keywordsConfigPageVM.DeviceSettings.DeviceType))
                {
                    popup.Image = System.Drawing.SystemIcons.Error;
                    popup.Text = String.Format(DPMStrings.TransferKeywordsErrorNotDpm4Connected, dpmLfhNumber / 1000 * 1000);
                }
                else if (RequestNumberOfDpms() > 1)
                {
                    popup.Image = System.Drawing.SystemIcons.Error;
                    popup.Text = String.Format(DPMStrings.TransferKeywordsErrorMultipleDpmConnected, dpmLfhNumber / 1000 * 1000);
                }
                else
                {
                    var settings = device.DeviceSettings;

                    bool linkKeywords = settings.LinkKeywords; 
                    bool authorPinList = settings.IsAuthorPinListUsed;

                    // When the device links keywords and also uses the author PIN list, nothing is
                    // written and the warning names the affected keywords.
                    if (linkKeywords && authorPinList)
                    {
                        string message = DPMStrings.TransferKeywordsWarningAllCannotBeTransferred + Environment.NewLine + Environment.NewLine;
                        message += String.Format(DPMStrings.TransferKeywordsWarningLinkedKeywords, keywordsConfigPageVM.Keywords.Keyword2.Usage.DisplayValue, keywordsConfigPageVM.Keywords.Keyword4.Usage.DisplayValue) + Environment.NewLine;
                        message += String.Format(DPMStrings.TransferKeywordsWarningAuthorPinList, keywordsConfigPageVM.Keywords.Keyword1.Usage.DisplayValue);

                        popup.Text = message;
                        popup.Image = System.Drawing.SystemIcons.Error;
                        popup.ShowDialog(parentWindow);
                        return;
                    }

                    try
                    {
                        keywordsConfigPageVM.DeviceSettings.CopyKeywordsToDpm4DeviceSettings(settings);
                        device.DeviceSettings = settings;

                        string eventMessage = DPMStrings.SettingsSavedToDpm;
                        // With only one of the two features active, the transfer still happens and
                        // the popup names the keywords the device keeps; it closes after 5 seconds
                        // instead of 3.
                        if (linkKeywords || authorPinList)
                        {
                            eventMessage += Environment.NewLine + Environment.NewLine + DPMStrings.TransferKeywordsWarningSomeCannotBeTransferred + Environment.NewLine + Environment.NewLine;
                            eventMessage += linkKeywords ? String.Format(DPMStrings.TransferKeywordsWarningLinkedKeywords, keywordsConfigPageVM.Keywords.Keyword2.Usage.DisplayValue, keywordsConfigPageVM.Keywords.Keyword4.Usage.DisplayValue) : String.Format(DPMStrings.TransferKeywordsWarningAuthorPinList, keywordsConfigPageVM.Keywords.Keyword1.Usage.DisplayValue);
                            popup.AutoDismissTimeInSeconds = 5;
                        }
                        else
                        {
                            popup.AutoDismissTimeInSeconds = 3;
                        }

                        popup.Image = System.Drawing.SystemIcons.Information;
                        popup.Text = eventMessage;
                    }
                    catch
                    {
                        popup.Image = System.Drawing.SystemIcons.Error;
                        popup.Text = DPMStrings.ErrorDurringSettingsSavingToDpm;
                    }
                }
                popup.ShowDialog(parentWindow);
            }
            finally
            {
                parentWindow.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Runs the same three checks as the DPM4 transfers (device present, DPM4 connected, single
        /// DPM). When they pass, it raises the PIN or PUK request through the same relays the
        /// legacy dialog uses, with a null sender.
        /// </summary>
        private void ConfigurePINPUKSetting(Window parentWindow, bool configurePIN)
        {
            Trace.LogEnter("DpmHandler", "ConfigurePINPUKSetting");
            WndAutoDismiss popup = new WndAutoDismiss() { Title = (configurePIN) ? DPMStrings.ChangePinTitle : DPMStrings.ChangePukTitle, IsCancelButtonVisible = false };
            var device = ConnectedDPMDevice();
            if (!IsConnected || device == null)
            {

                popup.Image = System.Drawing.SystemIcons.Error;
                popup.Text = DPMStrings.ChangePinPukErrorNoDpmConnected;
                popup.ShowDialog(parentWindow);
                return;
            }
            if (!IsDpm4Connected)
            {
                //Connected DPM is not MCD4 device
                popup.Image = System.Drawing.SystemIcons.Error;
                popup.Text = DPMStrings.ChangePinPukErrorNotDpm4Connected;
                popup.ShowDialog(parentWindow);
                return;
            }
            if (RequestNumberOfDpms() > 1)
            {
                //Multiple devices
                popup.Image = System.Drawing.SystemIcons.Error;
                popup.Text = DPMStrings.ChangePinPukErrorMultipleDpmConnected;
                popup.ShowDialog(parentWindow);
                return;
            }

            if (configurePIN)
            {
                dpmSettingsDialog_ConfigurePINCodeButtonClicked(null, EventArgs.Empty);
            }
            else
            {
                dpmSettingsDialog_ConfigurePUKCodeButtonClicked(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the WPF configuration window on a copy of the held settings and wires its page
        /// callbacks. The TransferSettings callback either writes to a connected device or only
        /// stores the settings in memory. The method returns OK only when the window's DialogResult
        /// is true.
        /// </summary>
        private DialogResult ShowDpm4SettingsDialog(DpmSettingsDialogArgs args, PIA.DpmCtrlLib.dpmDeviceType devType)
        {
            Trace.LogEnter("DpmHandler", "ShowDpm4SettingsDialog", "{0}", devType);
            var copyOfSettings = new DeviceSettings(m_dpmCtrl, devType, m_deviceSettings.Settings, IsConnected);
            var vm = new Dpm4ConfigurationVM(copyOfSettings);
            // The author profiles are copied into an array for the security page; without a
            // collection the page keeps its own default.
            if(args.AuthorProfileColl != null)
            {
                List<AuthorProfile> authorProfiles = new List<AuthorProfile>();
                foreach (AuthorProfile coll in args.AuthorProfileColl)
                {
                    authorProfiles.Add(coll);
                }
                vm.SecurityConfigPageVM.AuthorProfiles = authorProfiles.ToArray();
            }
            var window = new WndDpmConfiguration(vm);
            vm.SecurityConfigPageVM.ConfigurePinClicked += (parentWindow) => ConfigurePINPUKSetting(parentWindow, true);
            vm.SecurityConfigPageVM.ConfigurePukClicked += (parentWindow) => ConfigurePINPUKSetting(parentWindow, false);
            vm.SecurityConfigPageVM.TransferEncryptionSettingClicked += dpmSettingsDialog_AcceptEncryptionSettingButtonClicked;

            vm.KeywordsConfigPageVM.TransferKeywordsRequested += TransferKeywordsToDpm4;
            vm.DiscardEncryptionChanges += dpmSettingsDialog_DiscardEncryptionChanges;
            vm.AdvancedConfigPageVM.DiscardProfileChangesRequested += (Window parWindow) =>
            {
                // Discarding advanced profile changes needs an explicit Yes; any other answer
                // keeps the changes.
                var res = System.Windows.MessageBox.Show(parWindow, DPMStrings.ConfigAdvancedPageDiscardChangesConfirmation, parWindow.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (res == MessageBoxResult.Yes)
                {
                    return true;
                }
                return false;
            };
            // Only the display and download pages can be preselected; every other value leaves the
            // view model's start page.
            switch (args.AdvancedSettingsPage)
            {
                case DPMAdvancedSettingsPage.DisplaySettings:
                    vm.CurrentPageVM = vm.DisplayConfigPageVM;
                    break;
                case DPMAdvancedSettingsPage.DownloadSettings:
                    vm.CurrentPageVM = vm.DownloadConfigPageVM;
                    break;
            }

            vm.TransferSettings += (parentWindow) =>
            {
                Stopwatch sw2 = Stopwatch.StartNew();
                Trace.Log("DPM: Start writing new settings.");
                try
                {
                    parentWindow.Cursor = Cursors.Wait;
                    WndAutoDismiss popup = new WndAutoDismiss() { Title = parentWindow.Title, IsCancelButtonVisible = false };

                    int dpmLfhNumber = devType.ToLfhNumber();

                    bool linkKeywords = false;
                    bool authorPinList = false;

                    // The connected path writes to the device. The else branch only saves record
                    // modes and replaces the held settings, then closes the window as accepted.
                    if (vm.DeviceSettings.Connected)
                    {
                        var device = ConnectedDPMDevice();

                        if (!IsConnected || device == null)
                        {
                            popup.Image = System.Drawing.SystemIcons.Error;
                            popup.Text = DPMStrings.ConfigSettingsCannotBeSavedNoDpmConnectedWarning;
                        }
                        else if (!DpmDeviceType.IsTheSameDpm4Series((enDpmDeviceType)devType))
                        {
                            popup.Image = System.Drawing.SystemIcons.Error;
                            popup.Text = String.Format(DPMStrings.ConfigSettingsCannotBeSavedNotDpm4ConnectedWarning, dpmLfhNumber / 1000 * 1000);
                        }
                        else if (RequestNumberOfDpms() > 1)
                        {
                            popup.Image = System.Drawing.SystemIcons.Error;
                            popup.Text = String.Format(DPMStrings.ConfigSettingsCannotBeSavedMultipleDpmConnectedWarning, dpmLfhNumber / 1000 * 1000);
                        }
                        else
                        {
                            // The device settings read here serve both the warning flags and the
                            // transfer, so the device is read once.
                            var currentSettingsFromDPMDevice = device.DeviceSettings;
                            linkKeywords = currentSettingsFromDPMDevice.LinkKeywords;
                            authorPinList = currentSettingsFromDPMDevice.IsAuthorPinListUsed;

                            try
                            {
                                Trace.Log("before VM recordmodes save: " + sw2.ElapsedMilliseconds.ToString());
                                // Record mode edits must be saved into the copy before the held
                                // settings are rebuilt from it, or they would not reach the
                                // device.
                                vm.AdvancedConfigPageVM.RecordModes.SaveChanges();
                                Trace.Log("after VM recordmodes save: " + sw2.ElapsedMilliseconds.ToString());

                                // The held settings are replaced before the transfer, so they keep
                                // the new values even if the transfer fails or the types differ.
                                m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, copyOfSettings.Settings, IsConnected);
                                Trace.Log("after creating new in-mem devsettings: " + sw2.ElapsedMilliseconds.ToString());
                                // A false result means the connected device's type differs from
                                // devType, which the error branch reports with the LFH number.
                                bool transferResult = TransferSettingsToDeviceNew(currentSettingsFromDPMDevice);
                                Trace.Log("after transfering settings to device : " + sw2.ElapsedMilliseconds.ToString());

                                if (transferResult)
                                {
                                    string eventMessage = DPMStrings.SettingsSavedToDpm;
                                    if (linkKeywords || authorPinList)
                                    {
                                        eventMessage += Environment.NewLine + Environment.NewLine + DPMStrings.TransferKeywordsWarningSomeCannotBeTransferred + Environment.NewLine + Environment.NewLine;
                                        eventMessage += linkKeywords ?
                                            String.Format(DPMStrings.TransferKeywordsWarningLinkedKeywords, vm.KeywordsConfigPageVM.Keywords.Keyword2.Usage.DisplayValue, vm.KeywordsConfigPageVM.Keywords.Keyword4.Usage.DisplayValue) :
                                            String.Format(DPMStrings.TransferKeywordsWarningAuthorPinList, vm.KeywordsConfigPageVM.Keywords.Keyword1.Usage.DisplayValue);
                                        popup.AutoDismissTimeInSeconds = 5;
                                    }
                                    else
                                    {
                                        popup.AutoDismissTimeInSeconds = 3;
                                    }

                                    popup.Image = System.Drawing.SystemIcons.Information;
                                    popup.Text = eventMessage;
                                }
                                else
                                {
                                    popup.Image = System.Drawing.SystemIcons.Error;
                                    popup.Text = String.Format(DPMStrings.ConfigSettingsCannotBeSavedNotSameDpm4ConnectedWarning, dpmLfhNumber);
                                }
                                Trace.Log("DPM: End writing new settings " + sw2.ElapsedMilliseconds.ToString());
                            }
                            catch
                            {
                                popup.Image = System.Drawing.SystemIcons.Error;
                                popup.Text = DPMStrings.ErrorDurringSettingsSavingToDpm;
                            }
                        }
                        // The popup is owned by the dialog owner's handle rather than the
                        // configuration window.
                        popup.ShowDialog(args.Owner.Handle);

                        // Only the success branch sets a positive auto-dismiss time here, so a
                        // positive value is taken as success and closes the window as accepted;
                        // after an error the window stays open.
                        if (popup.AutoDismissTimeInSeconds > 0) //Successfully saved
                        {
                            parentWindow.DialogResult = true;
                            parentWindow.Close();
                        }
                    }
                    else
                    {
                        vm.AdvancedConfigPageVM.RecordModes.SaveChanges();

                        m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, copyOfSettings.Settings, IsConnected);
                        parentWindow.DialogResult = true;
                        parentWindow.Close();
                    }
                }
                finally
                {
                    parentWindow.Cursor = Cursors.Arrow;
                }

            };

            TrackTelemetry();

            // Any result other than true, including null, counts as Cancel.
            if (window.ShowDialog(args.Owner.Handle).GetValueOrDefault())
            {
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// Runs the DPM4 wizard for the given type. Its TransferSettings callback factory-resets
        /// the connected device and builds new settings from the wizard's pages. On success it
        /// writes them and makes them the held settings.
        /// </summary>
        private DialogResult ShowDpm4Wizard(DpmSettingsDialogArgs args, PIA.DpmCtrlLib.dpmDeviceType devType)
        {
            Trace.LogEnter("DpmHandler", "ShowDpm4Wizard", "{0}", devType);
            // Kept in a field so the transfer callback can check which service delivery options
            // are enabled.
            _speechLiveServiceSettings = args.SpeechLiveServiceSettings;
            var vm = new Dpm4WizardVM((int)devType.ToLfhNumber(), args.CustomAuthorName);
            var window = new WndDpmWizard(vm);
            vm.TransferSettings += (parentWindow, vm_notused) =>
            {
                try
                {
                    parentWindow.Cursor = Cursors.Wait;
                    WndAutoDismiss popup = new WndAutoDismiss() { Title = window.Title, IsCancelButtonVisible = false };
                    var device = ConnectedDPMDevice();
                    if (!IsConnected || device == null)
                    {
                        popup.Image = System.Drawing.SystemIcons.Error;
                        popup.Text = DPMStrings.WizardSettingsCannotBeSavedNoDpmConnectedWarning;
                    }
                    else if (!DpmDeviceType.IsTheSameDpm4Series((enDpmDeviceType)devType))
                    {
                        popup.Image = System.Drawing.SystemIcons.Error;
                        popup.Text = String.Format(DPMStrings.WizardSettingsCannotBeSavedNotDpm4ConnectedWarning, vm.LfhNumber / 1000 * 1000, vm.LfhNumber);
                    }
                    else if (RequestNumberOfDpms() > 1)
                    {
                        popup.Image = System.Drawing.SystemIcons.Error;
                        popup.Text = String.Format(DPMStrings.WizardSettingsCannotBeSavedMultipleDpmConnectedWarning, vm.LfhNumber);
                    }
                    else if (device.DeviceType != devType)
                    {
                        popup.Image = System.Drawing.SystemIcons.Error;
                        popup.Text = String.Format(DPMStrings.WizardSettingsCannotBeSavedNotSameDpm4ConnectedWarning, vm.LfhNumber);
                    }
                    else
                    {
                        try
                        {

                            // The reset comes before the settings are read, so every value the
                            // wizard does not set below stays at the factory default.
                            device.ResetToFactoryDefaults();

                            Trace.Log("DPM: Start reading settings.");
                            var currentSettingsFromDPMDevice = device.DeviceSettings;

                            Trace.Log("DPM: Start writing new settings.");

                            // Without a display page the appearance is set to advanced and the
                            // four-position switch keeps its factory value.
                            if (vm.DisplayWizardPageVM != null)
                            {
                                currentSettingsFromDPMDevice.Appearance = vm.DisplayWizardPageVM.DisplayMode.TodpmAppearance();
                                currentSettingsFromDPMDevice.FourPosSwitch = vm.DisplayWizardPageVM.SlideSwitchMode.TodpmFourPosSwitch();
                            }
                            else
                            {
                                currentSettingsFromDPMDevice.Appearance = PIA.DpmCtrlLib.dpmAppearance.dpmAppearance_Advanced;
                            }

                            //Bug 2269 : Recording profiles algo changed

                            currentSettingsFromDPMDevice.ActiveRecordingProfile = vm.PurposeWizardPageVM.MainPurpose.TodpmRecordingProfile();


                            // The author name always goes into the Author names slot, whatever the
                            // worktype or delivery choices.
                            currentSettingsFromDPMDevice.set_KeywordContentString((int)enDpmLegacyKw.Author, (int)enDpmLegacyAuthKw.Names, vm.AuthorWizardPageVM.AuthorName);


                            // When worktypes are off, the usage string and as many content slots
                            // as the wizard holds are cleared, so no factory worktypes stay
                            // visible.
                            if (vm.WorktypeWizardPageVM.UseWorktypes)
                            {
                                currentSettingsFromDPMDevice.set_KeywordUsageString((int)enDpmLegacyKw.Worktype, vm.WorktypeWizardPageVM.WorktypeUsageString);
                                for (int i = 0; i < vm.WorktypeWizardPageVM.Worktypes.Length; i++)
                                    currentSettingsFromDPMDevice.set_KeywordContentString((int)enDpmLegacyKw.Worktype, i, (string)vm.WorktypeWizardPageVM.Worktypes[i]);
                            }
                            else
                            {
                                currentSettingsFromDPMDevice.set_KeywordUsageString((int)enDpmLegacyKw.Worktype, string.Empty);
                                for (int i = 0; i < vm.WorktypeWizardPageVM.Worktypes.Length; i++)
                                    currentSettingsFromDPMDevice.set_KeywordContentString((int)enDpmLegacyKw.Worktype, i, string.Empty);
                            }

                            //Specific delivery options
                            currentSettingsFromDPMDevice.DownloadFilter = (int)vm.DeliveryWizardPageVM.DownloadFilter;
                            currentSettingsFromDPMDevice.DeleteFilesAfterDownload = vm.DeliveryWizardPageVM.DeleteAfterDownload;
                            // Delivery entries are written only when special options are chosen
                            // and the device has a keyword index beyond the worktype index.
                            if (vm.DeliveryWizardPageVM.UseSpecialDeliveryOptions && currentSettingsFromDPMDevice.KeywordUsageCount > (int)enDpmLegacyKw.Worktype)
                            {
                                // Entries are filled from index 0 in order. For example, email
                                // plus SR gives "Email" at 0, "SR" at 1 and a counter of 2; slots
                                // past the counter stay null.
                                string[] values = new string[32];
                                int counter = 0;

                                if (vm.DeliveryWizardPageVM.UseEmailDelivery)
                                {
                                    values[counter] = "Email";
                                    counter++;
                                }
                                if (vm.DeliveryWizardPageVM.UseSRDelivery)
                                {
                                    values[counter] = "SR";
                                    counter++;
                                }
                                // Transcription delivery needs both the wizard choice and the
                                // service and TS flags. The four speaker variants are added only
                                // when multi-speaker TS is also enabled.
                                if (vm.DeliveryWizardPageVM.UseTranscriptionServiceDelivery && _speechLiveServiceSettings.IsServiceEnabled && _speechLiveServiceSettings.IsTSEnabled)
                                {
                                    values[counter++] = "Transcription service";

                                    //With le mode enabled, the tsXX options will be presented to the user (with spk changer turned on)
                                    if (_speechLiveServiceSettings.IsMultiSpeakerTSEnabled)
                                    {
                                        values[counter++] = "2 speakers - TS2";
                                        values[counter++] = "3 speakers - TS3";
                                        values[counter++] = "4-5 speakers - TS4-5";
                                        values[counter++] = "6+ speakers - TS6";
                                    }
                                }
                                // One entry is added for each supported language code that has a
                                // DPM code; codes without a mapping are skipped.
                                if (vm.DeliveryWizardPageVM.UseSpeechLiveSRDelivery && _speechLiveServiceSettings.IsServiceEnabled && _speechLiveServiceSettings.IsSREnabled)
                                {
                                    foreach (string sr in SELiveVoiceRecognitionLanguageHelper.SupportedLanguageCodes)
                                    {
                                        if (SELiveVoiceRecognitionLanguageHelper.DPMLanguageCodes.ContainsKey(sr))
                                        {
                                            values[counter++] = SELiveVoiceRecognitionLanguageHelper.DPMLanguageCodes[sr];
                                        }
                                    }
                                }

                                // The Delivery usage label is set only when at least one entry was
                                // added.
                                if (counter > 0)
                                {
                                    currentSettingsFromDPMDevice.set_KeywordUsageString((int)enDpmLegacyKw.BCK_Delivery, "Delivery");
                                }

                                // All 32 slots are written, so slots past the last entry are
                                // written with null values.
                                for (int i = 0; i < values.Length; i++)
                                    currentSettingsFromDPMDevice.set_KeywordContentString((int)enDpmLegacyKw.BCK_Delivery, i, values[i]);
                            }

                            // The single write of the assembled settings to the device; any
                            // failure before or here is logged and shown as a save error.
                            device.DeviceSettings = currentSettingsFromDPMDevice;
                            Trace.Log("DPM: Finish writing new settings.");

                            // The held settings are rebuilt from the values written, so later
                            // dialogs start from what the device now holds.
                            m_deviceSettings = new DeviceSettings(m_dpmCtrl, devType, currentSettingsFromDPMDevice, IsConnected);

                            popup.AutoDismissTimeInSeconds = 3;
                            popup.Image = System.Drawing.SystemIcons.Information;
                            popup.Text = DPMStrings.SettingsSavedToDpm;

                        }
                        catch (Exception ex)
                        {
                            Trace.LogError("TransferSettings to DPM4 failed.", ex);
                            popup.Image = System.Drawing.SystemIcons.Error;
                            popup.Text = DPMStrings.ErrorDurringSettingsSavingToDpm;
                        }
                    }

                    popup.ShowDialog(parentWindow);

                    // As in the configuration dialog, a positive auto-dismiss time marks success
                    // and closes the wizard window as accepted.
                    if (popup.AutoDismissTimeInSeconds > 0) //Successfully saved
                    {
                        window.DialogResult = true;
                        window.Close();
                    }
                }
                finally
                {
                    parentWindow.Cursor = Cursors.Arrow;
                }
            };

            TrackTelemetry();

            // As with the configuration window, only a true dialog result counts as OK.
            if (window.ShowDialog(args.Owner.Handle).GetValueOrDefault())
            {
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        #endregion
    }
}

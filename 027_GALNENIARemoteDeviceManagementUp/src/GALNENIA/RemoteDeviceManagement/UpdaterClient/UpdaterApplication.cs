using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using GALNENIA.SpeechAir.Common;
using GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry;
using PIA.SpMikeCtrl;

namespace GALNENIA.RemoteDeviceManagement.UpdaterClient
{
    /// <summary>
    /// The updater's core: it connects to the management web service (registry value
    /// ManagementServerURL), polls api/UpdaterClient/* every PollInterval milliseconds and when a
    /// device is plugged in, and hands what the server answers to the device wrappers.
    /// </summary>
    public class UpdaterApplication
    {
        private readonly HiddenWindow _HiddenWindow;
        private readonly Timer _PollTimer;
        private bool _ShutdownDone;
        /// <summary>SpeechMike device ids reported connected and not yet disconnected.</summary>
        private readonly HashSet<int> _SpeechMikeDevices = new HashSet<int>();

        /// <summary>The configuration of the last successful poll; null until then.</summary>
        public PRDM2Config LastConfiguration { get; private set; }

        /// <summary>The error of the last poll; null when it succeeded.</summary>
        public Exception LastError { get; private set; }

        public event EventHandler Polled;

        public static void InitializeSpeechAirSDKLog()
        {
            SDKLogInitalizer.Init();
        }

        public UpdaterApplication()
        {
            Trace.LogEnter(nameof(UpdaterApplication), nameof(UpdaterApplication));

            new ClientConnection().Connect(null, false);
            _HiddenWindow = new HiddenWindow(this);

            SPMControlWrapper.DeviceListChanged += OnSpeechMikeListChanged;
            SPMControlWrapper.Init();
            DPMControlWrapper.DeviceListChanged += OnDeviceListChanged;
            DPMControlWrapper.Init();
            PSAControlWrapper.DeviceListChanged += OnDeviceListChanged;
            try
            {
                PSAControlWrapper.Init();
            }
            catch (Exception ex)
            {
                // Without the SpeechAir SDK the updater still serves the other devices.
                Trace.LogException(ex, "SpeechAir SDK not available");
            }

            _PollTimer = new Timer { Interval = Math.Max(1000, Config.GetValue<int>("PollInterval", 60000)) };
            _PollTimer.Tick += (s, e) => Poll();
            _PollTimer.Start();
            // first poll as soon as the message loop runs
            _HiddenWindow.BeginInvoke(new MethodInvoker(Poll));
        }

        private void OnSpeechMikeListChanged(int deviceId, bool deviceConnected)
        {
            lock (_SpeechMikeDevices)
            {
                if (deviceConnected)
                {
                    _SpeechMikeDevices.Add(deviceId);
                }
                else
                {
                    _SpeechMikeDevices.Remove(deviceId);
                }
            }
            OnDeviceListChanged(deviceConnected);
        }

        private void OnDeviceListChanged(bool deviceConnected)
        {
            Trace.LogInfo("UpdaterApplication: device list changed, connected={0}", deviceConnected);
            if (deviceConnected && !_ShutdownDone)
            {
                _HiddenWindow.BeginInvoke(new MethodInvoker(Poll));
            }
        }

        /// <summary>
        /// Checks that the server accepts this client version, then asks for the configuration of
        /// the logged-on user. A server error (for example no database) is logged and kept in
        /// LastError; the next tick tries again.
        /// </summary>
        public void Poll()
        {
            Trace.LogEnter(nameof(UpdaterApplication), nameof(Poll));
            try
            {
                WebServiceClient.Call("api/UpdaterClient/CheckServerForUpdater", Globals.ClientVersion.ToString(4));

                string userName = Environment.UserDomainName + "\\" + Environment.UserName;
                string userNameBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(userName));
                LastConfiguration = WebServiceClient.Call<PRDM2Config.UpdaterHelperDataTable, PRDM2Config>(
                    "api/UpdaterClient/GetConfigurationForUpdater/" + userNameBase64, new PRDM2Config.UpdaterHelperDataTable());
                Trace.LogInfo("UpdaterApplication: configuration received, {0} configuration row(s)",
                    LastConfiguration.Configuration.Count);
                LastError = null;
                ApplyConfiguration(LastConfiguration);
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "UpdaterApplication: poll failed");
                LastError = ex;
            }
            Polled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the server's configuration to each connected SpeechMike and DPM whose LFH it
        /// holds a configuration for, upgrades a SpeechMike's firmware when the configuration names
        /// another version, and reads each device back. Returns the values read (the last known
        /// values), which are also sent to the server.
        /// </summary>
        public PRDM2Config ApplyConfiguration(PRDM2Config config)
        {
            Trace.LogEnter(nameof(UpdaterApplication), nameof(ApplyConfiguration));
            var lastKnown = new PRDM2Config();
            int[] speechMikes;
            lock (_SpeechMikeDevices)
            {
                speechMikes = _SpeechMikeDevices.ToArray();
            }
            foreach (int deviceId in speechMikes)
            {
                int lfh = SPMControlWrapper.GetLFH(deviceId);
                var configRow = config.Configuration.FirstOrDefault(c => c.LFH == lfh && !c.IsSpeechMikeConfigurationIdNull());
                if (configRow == null)
                {
                    Trace.LogInfo("no configuration for SpeechMike LFH {0}", lfh);
                    continue;
                }
                var smRow = config.SpeechMikeConfiguration.FindById(configRow.SpeechMikeConfigurationId);
                if (!smRow.IsFirmwareIdNull())
                {
                    var firmwareRow = config.FirmwareWithFile.FindById(smRow.FirmwareId);
                    if (firmwareRow != null && SPMControlWrapper.IsFirmwareUpgradeNeeded(deviceId, firmwareRow, out var connectionMode))
                    {
                        var file = WebServiceClient.Call<WebServiceClient.FileResult>("api/UpdaterClient/DownloadFile/FW/" + firmwareRow.FileId);
                        using (var content = new MemoryStream())
                        {
                            file.Content.CopyTo(content);
                            UpgradeSpeechMikeFirmware(deviceId, content.ToArray(), connectionMode);
                        }
                    }
                }
                SPMControlWrapper.UploadConfiguration(deviceId, lfh, smRow, null, out var uploadErrors);
                LogDeviceErrors("SpeechMike upload", uploadErrors);

                var lkvRow = lastKnown.SpeechMikeConfiguration_LastKnownValue.NewSpeechMikeConfiguration_LastKnownValueRow();
                lkvRow["Id"] = smRow.Id;
                SPMControlWrapper.DownloadConfiguration(deviceId, lfh, lkvRow, out var firmwareVersion, out var serial, out var downloadErrors);
                lastKnown.SpeechMikeConfiguration_LastKnownValue.Rows.Add(lkvRow);
                LogDeviceErrors("SpeechMike download", downloadErrors);
                Trace.LogInfo("SpeechMike LFH {0} serial {1} firmware {2} updated", lfh, serial, firmwareVersion);
            }

            var dpm = DPMControlWrapper.ConnectedDevice;
            if (dpm != null)
            {
                // a DPM 4 has its settings in the DPM4 tables, the older models in the DPM tables
                bool dpm4 = DeviceInfo.GetDeviceType(dpm.LFH) == DeviceType.DPM4;
                var configRow = config.Configuration.FirstOrDefault(c => c.LFH == dpm.LFH
                    && !(dpm4 ? c.IsDPM4ConfigurationIdNull() : c.IsDPMConfigurationIdNull()));
                if (configRow == null)
                {
                    Trace.LogInfo("no configuration for DPM LFH {0}", dpm.LFH);
                }
                else
                {
                    DataRow dpmRow = dpm4 ? (DataRow)config.DPM4Configuration.FindById(configRow.DPM4ConfigurationId)
                        : config.DPMConfiguration.FindById(configRow.DPMConfigurationId);
                    DPMControlWrapper.UploadConfiguration(dpm.LFH, dpmRow, null, DPM4LinkMode.factoryDefault, DPM4LinkMode.factoryDefault,
                        false, out var uploadErrors, out _, out _);
                    LogDeviceErrors("DPM upload", uploadErrors);

                    DataTable lkvTable = dpm4 ? (DataTable)lastKnown.DPM4Configuration_LastKnownValue : lastKnown.DPMConfiguration_LastKnownValue;
                    var lkvRow = lkvTable.NewRow();
                    lkvRow["Id"] = dpmRow["Id"];
                    DPMControlWrapper.DownloadConfiguration(dpm.LFH, lkvRow, out var firmwareVersion, out var downloadErrors);
                    lkvTable.Rows.Add(lkvRow);
                    LogDeviceErrors("DPM download", downloadErrors);
                    Trace.LogInfo("DPM LFH {0} firmware {1} updated", dpm.LFH, firmwareVersion);
                }
            }

            if (lastKnown.SpeechMikeConfiguration_LastKnownValue.Count + lastKnown.DPMConfiguration_LastKnownValue.Count
                + lastKnown.DPM4Configuration_LastKnownValue.Count > 0
                && WebServiceClient.ServerAddress != null)
            {
                try
                {
                    WebServiceClient.Call("api/UpdaterClient/UploadLastKnownValue", lastKnown);
                }
                catch (Exception ex)
                {
                    // the devices are updated; the server gets their values on the next poll
                    Trace.LogException(ex, "UpdaterApplication: last known values not sent");
                }
            }
            return lastKnown;
        }

        /// <summary>
        /// Writes a firmware file to a SpeechMike while the firmware update dialog shows the
        /// control's progress; the dialog closes when the upgrade ends or the device is unplugged.
        /// </summary>
        public (Version, Version) UpgradeSpeechMikeFirmware(int deviceId, byte[] firmwareFileContent, spmConnectionMode? connectionMode)
        {
            Trace.LogEnter(nameof(UpdaterApplication), nameof(UpgradeSpeechMikeFirmware));
            var (lfh, deviceInfo) = SPMControlWrapper.GetDeviceInfoAndLFH(deviceId);
            var deviceType = DeviceInfo.GetDeviceType(lfh);
            using (var dialog = new FirmwareUpdateDialog(deviceId))
            {
                dialog.SetDevice(deviceType, connectionMode);
                SPMControlWrapper.FirmwareUpgradePercentChange += dialog.onFirmwareUpgradeProgress;
                SPMControlWrapper.DeviceListChanged += dialog.onDeviceListChanged;
                FirmwareDialogShown?.Invoke(dialog, EventArgs.Empty);
                dialog.Show();
                try
                {
                    return SPMControlWrapper.UpdateFirmware(deviceId, firmwareFileContent, lfh, deviceType, deviceInfo);
                }
                finally
                {
                    SPMControlWrapper.FirmwareUpgradePercentChange -= dialog.onFirmwareUpgradeProgress;
                    SPMControlWrapper.DeviceListChanged -= dialog.onDeviceListChanged;
                    dialog.Close();
                }
            }
        }

        /// <summary>Raised with the firmware update dialog before the upgrade starts.</summary>
        public event EventHandler FirmwareDialogShown;

        private static void LogDeviceErrors(string step, List<DeviceError> errors)
        {
            if (errors != null)
            {
                foreach (var error in errors)
                {
                    Trace.LogWarn("{0}: {1}", step, error);
                }
            }
        }

        /// <summary>Records that a SpeechMike firmware upgrade starts, with the versions the file brings.</summary>
        internal static void ReportSpeechMikeFirmwareUpgradeStart(int LFH, ISpmDeviceInfo deviceInfo, Version newDeviceVersion, Version newAirBridgeVersion)
        {
            Trace.LogInfo("SpeechMike firmware upgrade: LFH={0} serial={1} from {2} to {3} (AirBridge {4})", LFH,
                deviceInfo.SerialNumber, deviceInfo.FirmwareVersion, newDeviceVersion, newAirBridgeVersion);
            PRDMTelemetry.TrackEvent("SpeechMike firmware upgrade", ("LFH", LFH.ToString()),
                ("from", deviceInfo.FirmwareVersion), ("to", newDeviceVersion?.ToString()));
        }

        internal static void ReportSpeechMikeFirmwareUpgradeError(int deviceId, spmError error)
        {
            Trace.LogError("SpeechMike firmware upgrade failed: device={0:X8} error={1}", deviceId, error);
            PRDMTelemetry.TrackEvent("SpeechMike firmware upgrade error", ("error", error.ToString()));
        }

        /// <summary>Program calls this when the message loop ends.</summary>
        public void ExitCalled()
        {
            Trace.LogEnter(nameof(UpdaterApplication), nameof(ExitCalled));
            Shutdown();
        }

        /// <summary>
        /// Stops polling and releases the devices; the hidden window calls it on WM_DESTROY,
        /// WM_ENDSESSION and on close, so it runs once and ends the message loop.
        /// </summary>
        public void Shutdown()
        {
            if (_ShutdownDone)
            {
                return;
            }
            _ShutdownDone = true;
            Trace.LogEnter(nameof(UpdaterApplication), nameof(Shutdown));
            _PollTimer.Stop();
            PSAControlWrapper.DeviceListChanged -= OnDeviceListChanged;
            PSAControlWrapper.DeInit();
            SPMControlWrapper.DeviceListChanged -= OnSpeechMikeListChanged;
            SPMControlWrapper.DeInit();
            DPMControlWrapper.DeviceListChanged -= OnDeviceListChanged;
            DPMControlWrapper.DeInit();
            Application.ExitThread();
        }
    }
}

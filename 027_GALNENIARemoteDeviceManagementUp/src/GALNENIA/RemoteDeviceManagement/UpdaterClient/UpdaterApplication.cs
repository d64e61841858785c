using System;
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
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "UpdaterApplication: poll failed");
                LastError = ex;
            }
            Polled?.Invoke(this, EventArgs.Empty);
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
            Application.ExitThread();
        }
    }
}

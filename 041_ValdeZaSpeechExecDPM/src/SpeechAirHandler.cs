using System;
using System.Linq;
using System.Windows.Forms;
using GALNENIA.SpeechAir.SDK;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4;
using ValdeZa.SpeechExec.DPM.Windows;

namespace ValdeZa.SpeechExec.DPM
{
    /// <summary>
    /// A SpeechAir that is plugged in, as the SpeechAir handler reports it.
    /// </summary>
    public class SpeechAirDeviceInfo
    {
        public SpeechAirDeviceInfo(SpeechAirDeviceType deviceType, string serialNumber, string dictationPath)
        {
            DeviceType = deviceType;
            SerialNumber = serialNumber;
            DictationPath = dictationPath;
        }

        public SpeechAirDeviceType DeviceType { get; private set; }

        public string SerialNumber { get; private set; }

        /// <summary>The folder of the device's dictation recorder app.</summary>
        public string DictationPath { get; private set; }
    }

    /// <summary>
    /// The worklist's side of the SpeechAir SDK (004's SpeechAirControl): the connected device, its recorder app's
    /// dictation folder, and the configuration wizard that writes the author and work types to the device.
    /// </summary>
    public class SpeechAirHandler
    {
        private readonly SpeechAirControl _control = new SpeechAirControl();
        private bool _initialized;

        public event Action<SpeechAirDeviceInfo> DeviceConnected;

        public event Action DeviceDisconnected;

        /// <summary>Starts the SDK (on the calling UI thread) and follows its connect and disconnect events.</summary>
        public void RegisterEventHandlers()
        {
            Trace.LogEnter(nameof(SpeechAirHandler), nameof(RegisterEventHandlers));

            _control.DeviceConnected += OnDeviceConnected;
            _control.DeviceDisconnected += OnDeviceDisconnected;
            _control.Initialize(SpeechAirControlMode.MasterLockDisabled);
            _initialized = true;
        }

        public void Deinitialize()
        {
            Trace.LogEnter(nameof(SpeechAirHandler), nameof(Deinitialize));

            _control.DeviceConnected -= OnDeviceConnected;
            _control.DeviceDisconnected -= OnDeviceDisconnected;
            if (_initialized)
            {
                _initialized = false;
                _control.Deinitialize();
            }
        }

        public bool IsConnected
        {
            get { return Device != null && Device.IsConnected; }
        }

        public SpeechAirDeviceType ConnectedDeviceType
        {
            get { return (SpeechAirDeviceType)(Device?.LFHNumber ?? 0); }
        }

        /// <summary>The dictation folder of the device's recorder app; empty when no device (or no app) is there.</summary>
        public string ZentevikDictationRecorderDictationPath
        {
            get
            {
                ISpeechAirDevice device = Device;
                return device != null && device.IsZentevikDictationRecorderInstalled ? device.ZentevikDictationRecorderDictationPath : string.Empty;
            }
        }

        public bool IsConfigurationAccessible
        {
            get { return Device != null && Device.IsConfigurationAccessible; }
        }

        /// <summary>Reports the device that is already connected, as if it had just been plugged in.</summary>
        public void ForceDeviceConnectedEvent()
        {
            Trace.LogEnter(nameof(SpeechAirHandler), nameof(ForceDeviceConnectedEvent));

            ISpeechAirDevice device = Device;
            if (device != null)
            {
                OnDeviceConnected(device);
            }
        }

        /// <summary>
        /// Shows the device wizard (author, work types); on finish the author becomes the device's default author and
        /// the work types its list, written to the connected device.
        /// </summary>
        public void ShowWizard(SpeechAirDeviceType deviceType, string authorName, IWin32Window owner, DpmSpeechLiveServiceSettings speechLiveServiceSettings)
        {
            Trace.LogEnter(nameof(SpeechAirHandler), nameof(ShowWizard), "{0}, {1}", deviceType, authorName);

            var vm = new Dpm4WizardVM((int)deviceType, authorName);
            var window = new WndDpmWizard(vm);
            vm.TransferSettings += (parentWindow, notUsed) =>
            {
                ISpeechAirDevice device = Device;
                if (device == null || !device.IsConfigurationAccessible)
                {
                    MessageBox.Show(owner, Resources.DPMStrings.WizardSettingsCannotBeSavedNoDpmConnectedWarning, window.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                IZentevikDictationRecorderConfiguration configuration = device.ZentevikDictationRecorderConfiguration;
                configuration.Authors.Value.Clear();
                configuration.Authors.Value.Add(vm.AuthorWizardPageVM.AuthorName);
                configuration.DefaultAuthorIndex.Value = 0;
                configuration.Worktypes.Value.Clear();
                if (vm.WorktypeWizardPageVM.UseWorktypes)
                {
                    foreach (string worktype in vm.WorktypeWizardPageVM.Worktypes.Select(w => (string)w).Where(w => !string.IsNullOrEmpty(w)))
                    {
                        configuration.Worktypes.Value.Add(worktype);
                    }
                }
                device.WriteConfigurationToDevice();
                parentWindow.DialogResult = true;
                parentWindow.Close();
            };
            window.ShowDialog(owner);
        }

        private ISpeechAirDevice Device
        {
            get { return _initialized ? _control.ConnectedDevice : null; }
        }

        private void OnDeviceConnected(ISpeechAirDevice device)
        {
            DeviceConnected?.Invoke(new SpeechAirDeviceInfo((SpeechAirDeviceType)device.LFHNumber, device.SerialNumber,
                device.IsZentevikDictationRecorderInstalled ? device.ZentevikDictationRecorderDictationPath : string.Empty));
        }

        private void OnDeviceDisconnected()
        {
            DeviceDisconnected?.Invoke();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.Common.EventHandling;

namespace ValdeZa.SpeechExec.AudioManager
{
    /// <summary>
    /// Stand-in for the maker's separate configuration wizard of the SpeechMike, SpeechOne and foot control devices,
    /// reached through the audio manager's SpeechMikeManager. Its pages (button assignment, device settings) are a
    /// device UI that is not rebuilt here: the wizard lists the connected devices of the asked type and the host's
    /// hands-free mode; a reset puts a SpeechMike's settings back to a new device's.
    /// </summary>
    public class DCWizard
    {
        /// <summary>The event a new SpeechMike's buttons 1 to 6 raise (as the SpeechMike stand-in makes a new device); other buttons raise none.</summary>
        private static readonly SpeechMikeConfigurationEvent[] NEW_DEVICE_BUTTON_EVENTS =
        {
            SpeechMikeConfigurationEvent.Record, SpeechMikeConfigurationEvent.Stop, SpeechMikeConfigurationEvent.Play,
            SpeechMikeConfigurationEvent.FastForward, SpeechMikeConfigurationEvent.FastRewind, SpeechMikeConfigurationEvent.EOL
        };

        /// <summary>Asks the host for its hands-free mode.</summary>
        public event TemplatedEmptyDelegate<bool> GetHandsFreeMode;

        /// <summary>Asks the host to switch its hands-free mode; false when it could not.</summary>
        public event TemplatedDelegate<bool, bool> SetHandsFreeMode;

        /// <summary>Asks the host to re-initialise its audio control after a device was reset.</summary>
        public event VoidDelegate ReInitializeAudioControl;

        /// <summary>A device was reset (for the usage statistics).</summary>
        public event Action<SpeechMikeDeviceInfo> DeviceConfigurationWithAnalyticsInfo;

        /// <summary>
        /// Shows the connected devices of the type (or that none is connected) and the host's hands-free mode; a changed
        /// mode is handed to the host when the user confirms.
        /// </summary>
        public void ShowWizard(IWin32Window owner, SpeechMikeDeviceType deviceType, bool openedFromNewUserWizard)
        {
            var lines = new List<string>();
            foreach (SpeechMikeDeviceInfo device in ConnectedDevices(deviceType))
            {
                lines.Add(string.Format(DevConfWizResources.MessageDeviceInfo, device.DeviceTypeName, device.FirmwareVersion, device.SerialNumber));
            }
            bool handsFreeMode = GetHandsFreeMode != null && GetHandsFreeMode();
            using (var form = new FrmDeviceConfiguration(lines.Count > 0 ? string.Join(Environment.NewLine, lines) : DevConfWizResources.MessageNoDeviceConnected, handsFreeMode))
            {
                if (form.ShowDialog(owner) == DialogResult.OK && form.HandsFreeMode != handsFreeMode)
                {
                    SetHandsFreeMode?.Invoke(form.HandsFreeMode);
                }
            }
        }

        /// <summary>
        /// Puts the button events and the settings of each connected SpeechMike of the type back to a new device's: OKTimeout
        /// once done (the device then restarts on its own), NoDevice when none is connected.
        /// </summary>
        public enDevConfWizResult ResetDevice(SpeechMikeDeviceType deviceType)
        {
            List<SpeechMikeDeviceInfo> devices = ConnectedDevices(deviceType).FindAll(d => IsSpeechMikeDevice(d.LFHNumber));
            if (devices.Count == 0)
            {
                return enDevConfWizResult.NoDevice;
            }
            foreach (SpeechMikeDeviceInfo device in devices)
            {
                foreach (SpeechMikeButton button in Enum.GetValues(typeof(SpeechMikeButton)))
                {
                    int index = (int)button;
                    SpeechMikeManager.I.SetButtonEvent(device.InstanceID, button,
                        index < NEW_DEVICE_BUTTON_EVENTS.Length ? NEW_DEVICE_BUTTON_EVENTS[index] : SpeechMikeConfigurationEvent.NoEvent);
                }
                SpeechMikeDeviceConfiguration configuration = SpeechMikeManager.I.GetDeviceConfiguration(device.InstanceID);
                configuration.AcousticalWarning = false;
                configuration.BarcodeMode = default(SpeechMikeBarcodeMode);
                configuration.DynamicTrackball = false;
                configuration.GapDetectionMode = default(SpeechMikeGapDetection);
                configuration.Haptical = false;
                configuration.Lock = false;
                configuration.LowPowerMode = false;
                configuration.PickAndDrop = 0;
                configuration.OORDisconnectTimeoutSec = 0;
                configuration.ScrollWheel = false;
                configuration.ScrollWheelVolume = false;
                configuration.SleepModeTime = 0;
                configuration.SwitchClicks = false;
                configuration.SwitchOffTime = 0;
                configuration.Trackball = false;
                configuration.TrackballSpeed = default(SpeechMikeTrackballSpeed);
                configuration.MotionControl = default(SpeechMikeMotionControl);
                configuration.VoicePromptLanguage = default(SpeechMikeVoicePromptLanguage);
                configuration.UploadConfiguration();
                DeviceConfigurationWithAnalyticsInfo?.Invoke(device);
            }
            ReInitializeAudioControl?.Invoke();
            return enDevConfWizResult.OKTimeout;
        }

        /// <summary>
        /// The pedal layout of the connected foot control; None when no foot control is connected.
        /// </summary>
        public enFootControlPedalStyle GetFootControlPedalStyle()
        {
            return ConnectedDevices(SpeechMikeDeviceType.FootControl).Count > 0 ? enFootControlPedalStyle.Standard : enFootControlPedalStyle.None;
        }

        /// <summary>
        /// Name, firmware and serial number of the first connected SpeechMike or SpeechOne; false (and null) when none
        /// is connected.
        /// </summary>
        public bool GetDeviceInfo(out DeviceInfo deviceInfo)
        {
            deviceInfo = null;
            foreach (SpeechMikeDeviceInfo device in ConnectedDevices(SpeechMikeDeviceType.All))
            {
                if (IsSpeechMikeDevice(device.LFHNumber))
                {
                    deviceInfo = new DeviceInfo { DeviceName = device.DeviceTypeName, FirmwareVersion = device.FirmwareVersion, SerialNumber = device.SerialNumber };
                    return true;
                }
            }
            return false;
        }

        /// <summary>A SpeechMike of any family, the SpeechOne included (LFH model numbers).</summary>
        public bool IsSpeechMikeDevice(int lfhNumber)
        {
            switch (lfhNumber)
            {
                case 5260: case 5262: case 5270: case 5272: case 5274: case 5276: case 5280: case 5282: case 5284:
                case 3000: case 3010: case 3020:
                case 3200: case 3210: case 3220: case 3300: case 3310: case 3320:
                case 3500: case 3510: case 3520: case 3600: case 3610:
                case 3700: case 3710: case 3720: case 3800: case 3810: case 3820:
                case 4000: case 4010: case 4020:
                    return true;
                default:
                    return IsSpeechOneDevice(lfhNumber);
            }
        }

        public bool IsSpeechOneDevice(int lfhNumber)
        {
            return lfhNumber == 6001;
        }

        public bool IsFootControlDevice(int lfhNumber)
        {
            return lfhNumber == 210 || lfhNumber == 2330 || lfhNumber == 6212 || lfhNumber == 6220;
        }

        private List<SpeechMikeDeviceInfo> ConnectedDevices(SpeechMikeDeviceType deviceType)
        {
            var result = new List<SpeechMikeDeviceInfo>();
            int count = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.All);
            for (int i = 0; i < count; i++)
            {
                SpeechMikeDeviceInfo device = SpeechMikeManager.I.GetDeviceInfo(i);
                if (device != null && IsOfType(device.LFHNumber, deviceType))
                {
                    result.Add(device);
                }
            }
            return result;
        }

        private bool IsOfType(int lfhNumber, SpeechMikeDeviceType deviceType)
        {
            switch (deviceType)
            {
                case SpeechMikeDeviceType.All:
                    return true;
                case SpeechMikeDeviceType.FootControl:
                    return IsFootControlDevice(lfhNumber);
                case SpeechMikeDeviceType.SpeechOne:
                    return IsSpeechOneDevice(lfhNumber);
                case SpeechMikeDeviceType.AllSpeechMikeExceptSpeechOne:
                    return IsSpeechMikeDevice(lfhNumber) && !IsSpeechOneDevice(lfhNumber);
                default:
                    return IsSpeechMikeDevice(lfhNumber);
            }
        }
    }
}

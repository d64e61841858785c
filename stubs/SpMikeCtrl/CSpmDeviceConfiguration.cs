// Stand-in for the device configuration object of the SpeechMike COM control (PIA.SpMikeCtrl.CSpmDeviceConfiguration).
using System.Collections.Generic;

namespace PIA.SpMikeCtrl
{
    /// <summary>
    /// A copy of a device's settings; UploadConfiguration writes the changed copy to the device.
    /// </summary>
    public class CSpmDeviceConfiguration : ISpmDeviceConfiguration
    {
        private readonly SpeechMikeControlClass _control;
        private readonly int _deviceId;
        private readonly Dictionary<string, int> _settings;

        internal CSpmDeviceConfiguration(SpeechMikeControlClass control, Device device)
        {
            _control = control;
            _deviceId = device.Id;
            _settings = new Dictionary<string, int>(device.Settings);
        }

        public bool AcousticalWarning { get { return Get("AcousticalWarning") != 0; } set { Set("AcousticalWarning", value ? 1 : 0); } }
        public spmBarcodeMode BarcodeMode { get { return (spmBarcodeMode)Get("BarcodeMode"); } set { Set("BarcodeMode", (int)value); } }
        public bool DynamicTrackball { get { return Get("DynamicTrackball") != 0; } set { Set("DynamicTrackball", value ? 1 : 0); } }
        public bool GapDetection { get { return Get("GapDetection") != 0; } set { Set("GapDetection", value ? 1 : 0); } }
        public spmGapDetection GapDetectionMode { get { return (spmGapDetection)Get("GapDetectionMode"); } set { Set("GapDetectionMode", (int)value); } }
        public bool Haptical { get { return Get("Haptical") != 0; } set { Set("Haptical", value ? 1 : 0); } }
        public bool Lock { get { return Get("Lock") != 0; } set { Set("Lock", value ? 1 : 0); } }
        public bool LowPowerMode { get { return Get("LowPowerMode") != 0; } set { Set("LowPowerMode", value ? 1 : 0); } }
        public int PickAndDropTime { get { return Get("PickAndDropTime"); } set { Set("PickAndDropTime", value); } }
        public int OORDisconnectTimeout { get { return Get("OORDisconnectTimeout"); } set { Set("OORDisconnectTimeout", value); } }
        public bool ScrollWheel { get { return Get("ScrollWheel") != 0; } set { Set("ScrollWheel", value ? 1 : 0); } }
        public bool ScrollWheelVolume { get { return Get("ScrollWheelVolume") != 0; } set { Set("ScrollWheelVolume", value ? 1 : 0); } }
        public int SleepModeTime { get { return Get("SleepModeTime"); } set { Set("SleepModeTime", value); } }
        public bool SwitchClicks { get { return Get("SwitchClicks") != 0; } set { Set("SwitchClicks", value ? 1 : 0); } }
        public int SwitchOffTime { get { return Get("SwitchOffTime"); } set { Set("SwitchOffTime", value); } }
        public bool Trackball { get { return Get("Trackball") != 0; } set { Set("Trackball", value ? 1 : 0); } }
        public spmTrackballSensitivity TrackballSensitivity { get { return (spmTrackballSensitivity)Get("TrackballSensitivity"); } set { Set("TrackballSensitivity", (int)value); } }
        public spmMotionControlConfigurationType MotionControl { get { return (spmMotionControlConfigurationType)Get("MotionControl"); } set { Set("MotionControl", (int)value); } }
        public spmVoicePromptLanguage VoicePromptLanguage { get { return (spmVoicePromptLanguage)Get("VoicePromptLanguage"); } set { Set("VoicePromptLanguage", (int)value); } }

        public void UploadConfiguration()
        {
            _control.Upload(_deviceId, _settings);
        }

        private int Get(string name)
        {
            int value;
            return _settings.TryGetValue(name, out value) ? value : 0;
        }

        private void Set(string name, int value)
        {
            _settings[name] = value;
        }
    }
}

// Stand-in for the interfaces, enums and delegates of the SpeechMike COM control (PIA.SpMikeCtrl).
using System;

namespace PIA.SpMikeCtrl
{
    // The enums carry the control's numeric values; the callers' own enums name them.
    public enum spmSpeechMikeButtons
    {
        spmButton1, spmButton2, spmButton3, spmButton4, spmButton5, spmButton6, spmButton7,
        spmButtonUnderneath1, spmButtonUnderneath2, spmMouseButtonLeft, spmMouseButtonRight, spmScrollWheelButton,
        spmFunctionButton1, spmFunctionButton2, spmFunctionButton3, spmFunctionButton4,
        spm4PositionSwitch1, spm4PositionSwitch2, spm4PositionSwitch3, spm4PositionSwitch4
    }
    public enum spmConfigurationEvents { }
    public enum spmControlDeviceEvent { }
    public enum spmBarcodeMode { }
    public enum spmTrackballSensitivity { }
    public enum spmGapDetection { }
    public enum spmMotionControlConfigurationType { }
    public enum spmVoicePromptLanguage { }
    public enum spmBatteryStatus { }
    public enum spmWirelessStatus { }
    public enum spmRemoteControlStatus { }
    public enum spmConnectionMode { spmConnectionModeProprietary, spmConnectionModeMobile, spmConnectionDock, spmConnectionBluetooth }
    public enum spmDeviceID { }
    public enum spmFirmwareTransferError { }
    public enum spmError { }
    public enum spmRevision { spmRevision10 = 1, spmRevision20 = 2 }
    /// <summary>Types 3 and 4 are the combined wireless file (AirBridge, SpeechOne, SpeechMike Premium Air) and the
    /// SpeechMike Premium file (revision 2.0 and 1.0 hardware), under their two names.</summary>
    public enum spmFirmwareDeviceType { spmFirmwareDeviceType3 = 3, spmFirmwareSpeechMike_Wireless_Combined = 3, spmFirmwareDeviceType4 = 4, spmFirmwareSpeechMikePremium = 4 }

    /// <summary>
    /// A property of the control that takes an index (a device type or a device id), as the
    /// control's type library declares it.
    /// </summary>
    public sealed class IndexedProperty<T>
    {
        private readonly Func<int, T> _get;
        private readonly Action<int, T> _set;

        internal IndexedProperty(Func<int, T> get, Action<int, T> set = null)
        {
            _get = get;
            _set = set;
        }

        public T this[int index]
        {
            get { return _get(index); }
            set
            {
                if (_set == null)
                {
                    throw new InvalidOperationException("The property is read-only.");
                }
                _set(index, value);
            }
        }
    }

    /// <summary>The control's coclass interface.</summary>
    public interface SpeechMikeControl : ISpeechMikeControl, _DSpeechMikeControlEvents_Event
    {
        CFirmwareData CreateFirmwareData(byte[] firmwareFileContent);
    }

    public interface ISpeechMikeControl
    {
        void Activate();
        void Deactivate();

        /// <summary>Connected devices of a device type (0: all devices).</summary>
        IndexedProperty<int> NumberOfDevices { get; }
        CSpmDeviceInfo get_DeviceInfo(int index);
        IndexedProperty<CSpmDeviceInfo> DeviceInfoFromId { get; }
        IndexedProperty<CSpmDeviceConfiguration> DeviceConfiguration { get; }

        void GetButtonEvent(int deviceId, spmSpeechMikeButtons button, out spmConfigurationEvents configEvent);
        void SetButtonEvent(int deviceId, spmSpeechMikeButtons button, spmConfigurationEvents configEvent);
        IndexedProperty<spmBarcodeMode> BarcodeMode { get; }
        void GetBarcodeTriggerButton(int deviceId, spmSpeechMikeButtons button, out bool enabled);
        void SetBarcodeTriggerButton(int deviceId, spmSpeechMikeButtons button, bool enabled);
        IndexedProperty<bool> ScrollWheel { get; }
        IndexedProperty<bool> ScrollWheelVolume { get; }
        IndexedProperty<bool> Lock { get; }
        IndexedProperty<bool> LowPowerMode { get; }
        IndexedProperty<bool> SwitchClicks { get; }
        IndexedProperty<bool> Trackball { get; }
        IndexedProperty<spmTrackballSensitivity> TrackballSensitivity { get; }

        void GetFootControlPedalMessage(spmDeviceID deviceId, int pedal, out spmControlDeviceEvent message);
        void SetFootControlPedalMessage(spmDeviceID deviceId, int pedal, spmControlDeviceEvent message);
        /// <summary>Button message of the first connected foot control.</summary>
        void GetFootControlButtonMessage(int button, out spmControlDeviceEvent message);
        void SetFootControlButtonMessage(int button, spmControlDeviceEvent message);
        void GetFootControlTypeButtonMessage(spmDeviceID deviceId, int button, out spmControlDeviceEvent message);
        void SetFootControlTypeButtonMessage(spmDeviceID deviceId, int button, spmControlDeviceEvent message);
    }

    public delegate void _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler(int lDeviceID);
    public delegate void _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler(int lDeviceID);
    public delegate void _DSpeechMikeControlEvents_SPMEventBarcodeScannedEventHandler(int lDeviceID, ref string BarcodeString);
    public delegate void _DSpeechMikeControlEvents_SPMEventRemoteControlStatusChangedEventHandler(int lDeviceID, spmRemoteControlStatus enRemoteControlStatus);

    public interface _DSpeechMikeControlEvents_Event
    {
        event _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler SPMEventDeviceConnected;
        event _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler SPMEventDeviceDisconnected;
        event _DSpeechMikeControlEvents_SPMEventBarcodeScannedEventHandler SPMEventBarcodeScanned;
        event _DSpeechMikeControlEvents_SPMEventRemoteControlStatusChangedEventHandler SPMEventRemoteControlStatusChanged;
    }

    public interface ISpmDeviceInfo
    {
        spmBatteryStatus BatteryStatus { get; }
        spmWirelessStatus WirelessStatus { get; }
        spmRemoteControlStatus RemoteControlStatus { get; }
        spmConnectionMode ConnectionMode { get; }
        string DeviceTypeName { get; }
        string FirmwareVersion { get; }
        ushort FirmwareVersionMajor { get; }
        ushort FirmwareVersionMinor { get; }
        ushort FirmwareVersionMajorAirBridge { get; }
        ushort FirmwareVersionMinorAirBridge { get; }
        ushort FirmwareVersionMinorDock { get; }
        ushort FirmwareVersionMinorMobile { get; }
        ushort FirmwareVersionMinorRemoteControl { get; }
        int InstanceID { get; }
        int LFHNumber { get; }
        int ProductID { get; }
        int VendorID { get; }
        string SerialNumber { get; }
        bool SerialNumberEncrypted { get; }
        string get_DecodedSerialNumber(string password);
        spmRevision Revision { get; }
    }

    /// <summary>The settings of one device (DeviceConfiguration[id]); UploadConfiguration writes them.</summary>
    public interface ISpmDeviceConfiguration
    {
        bool AcousticalWarning { get; set; }
        spmBarcodeMode BarcodeMode { get; set; }
        bool DynamicTrackball { get; set; }
        bool GapDetection { get; set; }
        spmGapDetection GapDetectionMode { get; set; }
        bool Haptical { get; set; }
        bool Lock { get; set; }
        bool LowPowerMode { get; set; }
        int PickAndDropTime { get; set; }
        int OORDisconnectTimeout { get; set; }
        bool ScrollWheel { get; set; }
        bool ScrollWheelVolume { get; set; }
        int SleepModeTime { get; set; }
        bool SwitchClicks { get; set; }
        int SwitchOffTime { get; set; }
        bool Trackball { get; set; }
        spmTrackballSensitivity TrackballSensitivity { get; set; }
        spmMotionControlConfigurationType MotionControl { get; set; }
        spmVoicePromptLanguage VoicePromptLanguage { get; set; }
        void UploadConfiguration();
    }

    /// <summary>What a firmware file is for and the versions it carries.</summary>
    public interface IFirmwareData
    {
        spmFirmwareDeviceType TargetDeviceType { get; }
        ushort FirmwareVersionMajor { get; }
        ushort FirmwareVersionMinor { get; }
        ushort FirmwareVersionMajorSpeechMikePremiumAir { get; }
        ushort FirmwareVersionMinorSpeechMikePremiumAir { get; }
        ushort FirmwareVersionMajorSpeechOne { get; }
        ushort FirmwareVersionMinorSpeechOne { get; }
        ushort FirmwareVersionMajorRevision1SpeechMikePremium { get; }
        ushort FirmwareVersionMinorRevision1SpeechMikePremium { get; }
    }

    public delegate void _DSpeechMikeControlEvents_SPMEventFirmwareUpgradeProgressEventHandler(int lDeviceID, int lPercent);
    public delegate void _DSpeechMikeControlEvents_SPMEventFirmwareTransferErrorEventHandler(int lDeviceID, spmFirmwareTransferError enFirmwareTransferError);
}

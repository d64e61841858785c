// Stand-in for the interfaces, enums and delegates of the SpeechMike COM control (PIA.SpMikeCtrl).
using System;

namespace PIA.SpMikeCtrl
{
    // The enums carry the control's numeric values; the callers' own enums name them. The members named here are the
    // ones the Device Control Center names (its button and event ids are these names without the "spm" prefix).
    public enum spmSpeechMikeButtons
    {
        spmButton1 = 0, spmButton2 = 1, spmButton3 = 2, spmButton4 = 3, spmButton5 = 4, spmButton6 = 5, spmButton7 = 19,
        spmButtonUnderneath1 = 6, spmButtonUnderneath2 = 7,
        spm4PositionSwitch1 = 8, spm4PositionSwitch2 = 9, spm4PositionSwitch3 = 10, spm4PositionSwitch4 = 11,
        spmFunctionButton1 = 12, spmFunctionButton2 = 13, spmFunctionButton3 = 14, spmFunctionButton4 = 15,
        spmMouseButtonLeft = 16, spmMouseButtonRight = 17, spmScrollWheelButton = 18,
        spmAmbiButtonLeft = 20, spmAmbiButtonRight = 21, spmRecSliderUp = 22, spmRecSliderDown = 23,
    }

    public enum spmConfigurationEvents
    {
        spmEventNoEvent = 0, spmEventRecord = 1, spmEventStop = 2, spmEventPlay = 3, spmEventFastForward = 4, spmEventFastRewind = 5,
        spmEventEOL = 6, spmEventInsert = 7, spmEventInstruction = 8, spmEventCommand = 9,
        spmEventFunction1 = 10, spmEventFunction2 = 11, spmEventFunction3 = 12, spmEventFunction4 = 13,
        spmEventMouseButtonLeft = 14, spmEventMouseButtonRight = 15, spmEventScrollWheelButton = 16,
    }

    /// <summary>Button messages of the devices: pressed and released per event.</summary>
    public enum spmControlDeviceEvent
    {
        spmStopPressed = 2, spmStopReleased = 3, spmPlayPressed = 4, spmPlayReleased = 5, spmRecordPressed = 6, spmRecordReleased = 7,
        spmInsertPressed = 8, spmInsertReleased = 9, spmEOLPressed = 10, spmEOLReleased = 11,
        spmFastRewindPressed = 12, spmFastRewindReleased = 13, spmFastForwardPressed = 14, spmFastForwardReleased = 15,
        spmPriorityPressed = 16, spmPriorityReleased = 17, spmCommandPressed = 18, spmCommandReleased = 19,
        spmPlayStopTogglePressed = 20, spmPlayStopToggleReleased = 21, spmTriggerPressed = 22, spmTriggerReleased = 23,
        spmInstructionPressed = 42, spmInstructionReleased = 43, spmFunction1Pressed = 44, spmFunction1Released = 45,
        spmFunction2Pressed = 46, spmFunction2Released = 47, spmFunction3Pressed = 48, spmFunction3Released = 49,
        spmFunction4Pressed = 50, spmFunction4Released = 51,
    }

    public enum spmBarcodeMode { spmBarcodeOff = 0, spmBarcode25k = 1 }
    /// <summary>
    /// spmTrackballSensitivity and the other enums here that have no members are empty only in this
    /// stub; the control's type library names their values. So code built against this stub can get
    /// these values only by casting numbers, and any member name used against the real control will
    /// not exist here.
    /// </summary>
    public enum spmTrackballSensitivity { }
    public enum spmGapDetection { }
    public enum spmMotionControlConfigurationType { }
    public enum spmVoicePromptLanguage { }
    public enum spmBatteryStatus { spmBatteryStatusHigh = 0, spmBatteryStatusMedium = 1, spmBatteryStatusLow = 2, spmBatteryStatusOff = 3 }
    public enum spmWirelessStatus { spmWirelessStatusInRange = 0, spmWirelessStatusOutOfRange = 1 }
    public enum spmRemoteControlStatus { }
    public enum spmConnectionMode { spmConnectionModeProprietary, spmConnectionModeMobile, spmConnectionDock, spmConnectionBluetooth }
    public enum spmDeviceID { }
    public enum spmFirmwareTransferError { SPM_FIRMWARE_TRANSFER_OK = 0, SPM_FIRMWARE_TRANSFER_CORRUPT = 1, SPM_FIRMWARE_TRANSFER_WRITE = 2 }
    public enum spmDisplayState { spmDSStop = 1, spmDSOverwriteRecording = 7, spmDisplayState_Busy = 13 }
    public enum spmDockStatus { spmDockStatusUndocked = 0, spmDockStatusDocked = 1 }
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
                    // A read-only property fails only at run time in this stub, and only when it
                    // is assigned. On the control's interop types, a property that has no setter
                    // cannot be assigned at all, so the same assignment would not compile.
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

    public delegate void _DSpeechMikeControlEvents_SPMEventButtonEventHandler(int lDeviceID, spmControlDeviceEvent EventId);
    public delegate void _DSpeechMikeControlEvents_SPMEventDockStatusChangedEventHandler(int lDeviceID, spmDockStatus enDockStatus);
    public delegate void _DSpeechMikeControlEvents_SPMEventWirelessStatusChangedEventHandler(int lDeviceID, spmWirelessStatus enWirelessStatus);
    public delegate void _DSpeechMikeControlEvents_SPMEventFirmwareUpgradeProgressEventHandler(int lDeviceID, int lPercent);
    public delegate void _DSpeechMikeControlEvents_SPMEventFirmwareTransferErrorEventHandler(int lDeviceID, spmFirmwareTransferError enFirmwareTransferError);
}

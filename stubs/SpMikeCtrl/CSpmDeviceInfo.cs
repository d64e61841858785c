// Stand-in for the device information object of the SpeechMike COM control (PIA.SpMikeCtrl.CSpmDeviceInfo).
using System.Runtime.InteropServices;

namespace PIA.SpMikeCtrl
{
    /// <summary>
    /// Reads through to the device, so a value changed later shows in an object taken earlier.
    /// </summary>
    public class CSpmDeviceInfo : ISpmDeviceInfo
    {
        private readonly Device _device;

        internal CSpmDeviceInfo(Device device)
        {
            _device = device;
        }

        public spmBatteryStatus BatteryStatus { get { return (spmBatteryStatus)_device.Battery; } }
        public spmWirelessStatus WirelessStatus { get { return (spmWirelessStatus)_device.Wireless; } }
        public spmRemoteControlStatus RemoteControlStatus { get { return (spmRemoteControlStatus)_device.RemoteControl; } }
        public spmConnectionMode ConnectionMode { get { return (spmConnectionMode)_device.ConnectionMode; } }
        public string DeviceTypeName { get { return _device.Name; } }
        public string FirmwareVersion { get { return _device.FirmwareMajor + "." + _device.FirmwareMinor.ToString("00"); } }
        public ushort FirmwareVersionMajor { get { return _device.FirmwareMajor; } }
        public ushort FirmwareVersionMinor { get { return _device.FirmwareMinor; } }
        public ushort FirmwareVersionMajorAirBridge { get { return (ushort)_device.Setting("FirmwareVersionMajorAirBridge"); } }
        public ushort FirmwareVersionMinorAirBridge { get { return (ushort)_device.Setting("FirmwareVersionMinorAirBridge"); } }
        public ushort FirmwareVersionMinorDock { get { return (ushort)_device.Setting("FirmwareVersionMinorDock"); } }
        public ushort FirmwareVersionMinorMobile { get { return (ushort)_device.Setting("FirmwareVersionMinorMobile"); } }
        public ushort FirmwareVersionMinorRemoteControl { get { return (ushort)_device.Setting("FirmwareVersionMinorRemoteControl"); } }
        public int InstanceID { get { return _device.Id; } }
        public int LFHNumber { get { return _device.LFH; } }
        public int ProductID { get { return _device.LFH; } }
        public int VendorID { get { return Device.VendorId; } }
        public string SerialNumber { get { return _device.SerialNumber; } }

        /// <summary>The stand-in's devices keep their serial numbers in plain text.</summary>
        public bool SerialNumberEncrypted { get { return false; } }

        /// <summary>The device file's setting "Revision" (1: 1.0, 2: 2.0).</summary>
        public spmRevision Revision { get { return (spmRevision)_device.Setting("Revision"); } }

        /// <summary>
        /// The password is ignored and the stored serial number is returned as it is, unlike the
        /// SpeechMike control, which uses the password to decode an encrypted serial number.
        /// </summary>
        public string get_DecodedSerialNumber(string password)
        {
            return _device.SerialNumber;
        }
    }
}

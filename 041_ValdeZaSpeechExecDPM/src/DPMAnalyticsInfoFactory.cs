using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM
{
    /// <summary>The analytics information of a connected recorder: its LFH number, serial (MAC) number and firmware.</summary>
    public class DPMAnalyticsInfoFactory
    {
        private readonly PIA.DpmCtrlLib.IDPMDevice _device;

        public DPMAnalyticsInfoFactory(PIA.DpmCtrlLib.IDPMDevice device)
        {
            _device = device;
        }

        /// <summary>The model number of the recorder's type ("9600" for DPM3_9600); empty when the type has none.</summary>
        public string DPMEnumToLFH()
        {
            int lfh = ((enDpmDeviceType)_device.DeviceType).ToLfhNumber();
            return lfh == 0 ? "" : lfh.ToString();
        }

        public IDPMAnalyticsInfo CreateDPMAnalyticsInfo()
        {
            return new DPMAnalyticsInfo(DPMEnumToLFH(), _device.MACAddress, _device.FirmwareVersion);
        }

        private sealed class DPMAnalyticsInfo : IDPMAnalyticsInfo
        {
            public DPMAnalyticsInfo(string lfh, string macAddress, string firmwareVersion)
            {
                LFHString = lfh;
                MACAddress = macAddress;
                FirmwareVersion = firmwareVersion;
            }

            public string LFHString { get; }
            public string MACAddress { get; }
            public string FirmwareVersion { get; }
        }
    }
}

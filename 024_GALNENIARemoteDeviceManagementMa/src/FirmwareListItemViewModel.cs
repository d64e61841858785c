/*
 * Wraps one firmware file row for display in the firmware list. Name, completion flag and change
 * time are read straight from the row. Version is settable and raises change notification, so the
 * list can show a different version text for each selected device type.
 */
using System;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class FirmwareListItemViewModel : NotifyPropertyChangedObjectBase
    {
        public FirmwareListItemViewModel(FirmwareWithFileRow fileRow)
        {
            Row = fileRow;
        }

        public FirmwareWithFileRow Row { get; private set; }

        private string _Storageof_Version = default(string);
        public string Version { get { return _Storageof_Version; } set { SetValue(ref _Storageof_Version, value, "Version"); } }

        public string OriginalName { get { return Row.OriginalName; } }
        public bool Completed { get { return Row.Completed; } }

        public DateTime LastChangeTime { get { return Row.LastChangeTime; } }

        /// <summary>
        /// For a WirelessCombined file viewed as WirelessDevice or WirelessReceiver, the stored
        /// combined version string is parsed for that device. The parsed version and swivel version
        /// are formatted through the resource format. Any other pairing, including selecting
        /// WirelessCombined itself, shows the row's version unchanged.
        /// </summary>
        public void SetDisplayType(FirmwareFileDeviceType deviceType)
        {
            if (Row.Type == FirmwareFileDeviceType.WirelessCombined &&
                (deviceType == FirmwareFileDeviceType.WirelessDevice || deviceType == FirmwareFileDeviceType.WirelessReceiver))
            {
                var parsedVersion = Globals.ParseWirelessCombinedFirmwareVersion(deviceType, Row.Version);
                var version = parsedVersion.Item1;
                var swivelVersion = parsedVersion.Item2;

                Version = string.Format(Res.WirelessCombinedFirmwareFormat, version, swivelVersion);
                return;
            }

            Version = Row.Version;
        }
    }
}

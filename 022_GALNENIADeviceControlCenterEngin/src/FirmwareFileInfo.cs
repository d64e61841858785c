/*
 * Holds, for one firmware device type, the device firmware versions passed in, the newest locally
 * stored firmware version, and a manifest version with its download URL, and decides whether
 * downloading the manifest firmware is worthwhile.
 */
using System;
using System.Linq;
using GALNENIA.Common.Logger;
using PIA.SpMikeCtrl;
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Engine.FirmwareDownload
{
    internal class FirmwareFileInfo
    {
        #region con-/destructor

        public FirmwareFileInfo(spmFirmwareDeviceType deviceType, Version[] deviceVersions)
        {
            DeviceType = deviceType;
            DeviceFirmwareVersions = deviceVersions;
            // Max over a sequence of Version objects yields null when the sequence is empty, which
            // the download check below handles.
            LatestLocalFirmwareVersion = SpeechMike.Firmware.GetFirmwareVersionList(deviceType).Max();
            Trace.LogInfo("deviceType={0} LatestLocalVersion={1}", deviceType, LatestLocalFirmwareVersion);
        }

        #endregion

        #region public API

        public spmFirmwareDeviceType DeviceType { get; private set; }
        public Version ManifestVersion { get; set; }
        public string DownloadUrl { get; set; }
        public bool IsValid()
        {
            return (ManifestVersion != null) && !string.IsNullOrWhiteSpace(DownloadUrl);
        }

        public Version LatestLocalFirmwareVersion { get; private set; }
        public Version[] DeviceFirmwareVersions { get; private set; }
        #endregion

        #region internal API

        public byte[] Data { get; set; }

        public bool IsNewerAvailableToDownload()
        {
            if (!IsValid())
            {
                return false;
            }

            // A local version equal to or above the manifest means nothing new; for example, local
            // 2.1 against manifest 2.0 returns false.
            if ((LatestLocalFirmwareVersion != null) && (LatestLocalFirmwareVersion >= ManifestVersion))
            {
                return false;
            }

            // True only if some device runs older firmware, e.g. devices {1.5, 2.0} with manifest
            // 2.0; an empty array gives false.
            return DeviceFirmwareVersions.Any(deviceFW => deviceFW < ManifestVersion);
        }

        #endregion
    }
}

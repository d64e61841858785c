using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;
using PIA.SpMikeCtrl;

namespace GALNENIA.DeviceControlCenter.Engine.FirmwareDownload
{
    /// <summary>
    /// Reads the firmware manifest, an XML list of &lt;Firmware DeviceType="(spmFirmwareDeviceType)" Version="2.6"
    /// Url="..." /&gt; (a relative Url is taken from the manifest's place), and downloads what is newer.
    /// </summary>
    internal static class FirmwareDownloadChecker
    {
        /// <summary>Per device type of the devices: the manifest's entry, with the devices' firmware versions.</summary>
        public static List<FirmwareFileInfo> ReadManifest(string manifestUrl, IEnumerable<DeviceInfo> devices)
        {
            var manifest = XElement.Parse(Fetch(manifestUrl, client => client.DownloadString(manifestUrl)));
            var result = new List<FirmwareFileInfo>();
            foreach (var type in devices.GroupBy(d => d.FirmwareTargetDeviceType.Value))
            {
                var info = new FirmwareFileInfo(type.Key, type.Select(d => d.FirmwareVersion).Where(v => v != null).ToArray());
                var entry = manifest.Elements("Firmware").Where(f => Enum.TryParse((string)f.Attribute("DeviceType"), out spmFirmwareDeviceType entryType) && entryType == type.Key)
                    .OrderByDescending(f => Version.Parse((string)f.Attribute("Version"))).FirstOrDefault();
                if (entry != null)
                {
                    info.ManifestVersion = Version.Parse((string)entry.Attribute("Version"));
                    info.DownloadUrl = new Uri(new Uri(manifestUrl), (string)entry.Attribute("Url")).AbsoluteUri;
                }
                result.Add(info);
            }
            return result;
        }

        /// <summary>Downloads each newer firmware into the firmware folder; gives the number downloaded.</summary>
        public static int DownloadNewerFirmware(string manifestUrl, IEnumerable<DeviceInfo> devices)
        {
            int count = 0;
            foreach (var info in ReadManifest(manifestUrl, devices).Where(i => i.IsNewerAvailableToDownload()))
            {
                Trace.LogInfo("downloading firmware {0} of {1} from {2}", info.ManifestVersion, info.DeviceType, info.DownloadUrl);
                info.Data = Fetch(info.DownloadUrl, client => client.DownloadData(info.DownloadUrl));
                Directory.CreateDirectory(SpeechMike.Firmware.Folder);
                File.WriteAllBytes(Path.Combine(SpeechMike.Firmware.Folder, Path.GetFileName(new Uri(info.DownloadUrl).LocalPath)), info.Data);
                count++;
            }
            return count;
        }

        private static T Fetch<T>(string url, Func<WebClient, T> fetch)
        {
            using (var client = new WebClient())
                return fetch(client);
        }
    }
}

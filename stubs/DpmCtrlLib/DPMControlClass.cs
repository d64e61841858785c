// Stand-in for the DPM COM control (coclass DPMControlClass of PIA.DpmCtrlLib): one DPM whose identity and
// settings are kept in an XML file; while the control lives, a change of the file's Connected value is reported
// as DPMEventDeviceReady / DPMEventDeviceDisconnected.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;

namespace PIA.DpmCtrlLib
{
    public class DPMControlClass
    {
        /// <summary>The control's error when no device is connected.</summary>
        public const int E_NO_DEVICE = unchecked((int)0x80040201);
        private const int POLL_MS = 300;

        private readonly object _sync = new object();
        private Timer _watch;
        private bool _reportedConnected;

        public event _IDPMControlEvents_DPMEventDeviceReadyEventHandler DPMEventDeviceReady;
        public event _IDPMControlEvents_DPMEventDeviceDisconnectedEventHandler DPMEventDeviceDisconnected;

        /// <summary>
        /// The device file: the environment variable DPM_STANDIN_FILE, else
        /// %LOCALAPPDATA%\DpmStandIn\dpm.xml; a missing file is created with one connected DPM (LFH 9600).
        /// </summary>
        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("DPM_STANDIN_FILE");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DpmStandIn", "dpm.xml")
                    : path;
            }
        }

        /// <summary>Starts watching the device file; the connected device is reported on the first look.</summary>
        public DPMControlClass()
        {
            DPMDevice = new DeviceIndex(get_DPMDevice);
            _watch = new Timer(Watch, null, 0, POLL_MS);
        }

        public dpmDeviceStatus DeviceStatus
        {
            get { return Load().Connected ? dpmDeviceStatus.dpmDeviceStatusConnectionOk : dpmDeviceStatus.dpmDeviceStatusNoDevice; }
        }

        public DeviceIndex DPMDevice { get; }

        /// <summary>Only index 0 exists: the one DPM of the file, when it is connected.</summary>
        public IDPMDevice get_DPMDevice(int index)
        {
            DeviceFile file = Load();
            if (index != 0 || !file.Connected)
            {
                throw new COMException("No DPM connected", E_NO_DEVICE);
            }
            return new DPMDevice(file);
        }

        public void Deinitialize()
        {
            lock (_sync)
            {
                _watch?.Dispose();
                _watch = null;
            }
        }

        private void Watch(object state)
        {
            bool connected;
            lock (_sync)
            {
                if (_watch == null)
                {
                    return;
                }
                try
                {
                    connected = Load().Connected;
                }
                catch (Exception)
                {
                    return; // the file is being written; the next look reads it
                }
                if (connected == _reportedConnected)
                {
                    return;
                }
                _reportedConnected = connected;
            }
            if (connected)
            {
                DPMEventDeviceReady?.Invoke(0);
            }
            else
            {
                DPMEventDeviceDisconnected?.Invoke(0);
            }
        }

        internal static DeviceFile Load()
        {
            string path = FilePath;
            if (!File.Exists(path))
            {
                var created = new DeviceFile
                {
                    DeviceType = dpmDeviceType.dpmDevice8670, FirmwareVersion = "2.10", BuildNumber = 15, Connected = true
                };
                created.Save();
                return created;
            }
            XElement root = XDocument.Load(path).Root;
            var file = new DeviceFile
            {
                DeviceType = (dpmDeviceType)(int)root.Attribute("DeviceType"),
                FirmwareVersion = (string)root.Attribute("FirmwareVersion") ?? "1.0",
                BuildNumber = (int?)root.Attribute("BuildNumber") ?? 0,
                Connected = (bool?)root.Attribute("Connected") ?? true,
                WelcomeScreenHash = (string)root.Attribute("WelcomeScreenHash"),
                LastDateTimeSync = (string)root.Attribute("LastDateTimeSync")
            };
            foreach (XElement s in root.Elements("Setting"))
            {
                file.Settings[(string)s.Attribute("Name")] = (string)s.Attribute("Value");
            }
            return file;
        }

        /// <summary>An indexed property of the control (DPMDevice[index]).</summary>
        public sealed class DeviceIndex
        {
            private readonly Func<int, IDPMDevice> _get;
            internal DeviceIndex(Func<int, IDPMDevice> get) { _get = get; }
            public IDPMDevice this[int index] => _get(index);
        }
    }

    internal sealed class DeviceFile
    {
        public dpmDeviceType DeviceType;
        public string FirmwareVersion;
        public int BuildNumber;
        public bool Connected;
        public string WelcomeScreenHash;
        public string LastDateTimeSync;
        public Dictionary<string, string> Settings = new Dictionary<string, string>();

        public void Save()
        {
            string path = DPMControlClass.FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            var root = new XElement("DPM",
                new XAttribute("DeviceType", (int)DeviceType), new XAttribute("FirmwareVersion", FirmwareVersion),
                new XAttribute("BuildNumber", BuildNumber), new XAttribute("Connected", Connected),
                Settings.OrderBy(s => s.Key, StringComparer.Ordinal)
                    .Select(s => new XElement("Setting", new XAttribute("Name", s.Key), new XAttribute("Value", s.Value))));
            if (WelcomeScreenHash != null)
            {
                root.Add(new XAttribute("WelcomeScreenHash", WelcomeScreenHash));
            }
            if (LastDateTimeSync != null)
            {
                root.Add(new XAttribute("LastDateTimeSync", LastDateTimeSync));
            }
            new XDocument(root).Save(path);
        }
    }

    /// <summary>The connected DPM as the file described it when it was taken.</summary>
    public class DPMDevice : IDPMDevice
    {
        private readonly DeviceFile _file;

        internal DPMDevice(DeviceFile file)
        {
            _file = file;
        }

        public dpmDeviceType DeviceType => _file.DeviceType;
        public string FirmwareVersion => _file.FirmwareVersion;
        public int BuildNumber => _file.BuildNumber;

        /// <summary>The 20-byte hash of the welcome screen (hex in the file), null when none is set.</summary>
        public object WelcomeScreenHash => _file.WelcomeScreenHash == null ? null
            : Enumerable.Range(0, _file.WelcomeScreenHash.Length / 2)
                .Select(i => byte.Parse(_file.WelcomeScreenHash.Substring(i * 2, 2), NumberStyles.HexNumber)).ToArray();

        public IDPMDeviceSettings DeviceSettings
        {
            get { return new DPMDeviceSettings(DPMControlClass.Load().Settings); }
            set
            {
                DeviceFile now = DPMControlClass.Load();
                now.Settings = new Dictionary<string, string>(((DPMDeviceSettings)value).Values);
                now.Save();
            }
        }

        public void SynchronizeDateTime()
        {
            DeviceFile now = DPMControlClass.Load();
            now.LastDateTimeSync = DateTime.Now.ToString("s", CultureInfo.InvariantCulture);
            now.Save();
        }
    }
}

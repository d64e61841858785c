// Stand-in for the DPM COM control (coclass DPMControlClass of PIA.DpmCtrlLib): one DPM whose identity and
// settings are kept in an XML file; while the control lives, a change of the file's Connected value is reported
// as DPMEventDeviceReady / DPMEventDeviceDisconnected, a new Barcode value as DPMEventBarcodeStringScanned and a
// device file that can't be read as DPMEventError. Configuration files are XML files of Setting elements.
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
    public class DPMControlClass : IDPMControl
    {
        /// <summary>The control's error when no device is connected.</summary>
        public const int E_NO_DEVICE = (int)dpmCtrlError.DPMCERR_DEVICENOTFOUND;
        private const int POLL_MS = 300;

        private readonly object _sync = new object();
        private Timer _watch;
        private bool _reportedConnected;
        private string _reportedBarcode;
        private bool _reportedError;

        public event _IDPMControlEvents_DPMEventDeviceReadyEventHandler DPMEventDeviceReady;
        public event _IDPMControlEvents_DPMEventDeviceDisconnectedEventHandler DPMEventDeviceDisconnected;
        public event _IDPMControlEvents_DPMEventErrorEventHandler DPMEventError;
        public event _IDPMControlEvents_DPMEventBarcodeStringScannedEventHandler DPMEventBarcodeStringScanned;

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
            _watch = new Timer(Watch, null, POLL_MS, POLL_MS);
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
            DeviceFile file;
            bool connectedChanged, error = false;
            string barcode = null;
            lock (_sync)
            {
                if (_watch == null)
                {
                    return;
                }
                try
                {
                    file = Load();
                    _reportedError = false;
                }
                catch (IOException)
                {
                    return; // the file is being written; the next look reads it
                }
                catch (Exception)
                {
                    error = !_reportedError; // a device file that can't be read: reported once
                    _reportedError = true;
                    file = null;
                }
                connectedChanged = file != null && file.Connected != _reportedConnected;
                if (connectedChanged)
                {
                    _reportedConnected = file.Connected;
                }
                if (file != null && file.Connected && file.Barcode != null && file.Barcode != _reportedBarcode)
                {
                    barcode = file.Barcode;
                }
                if (file != null)
                {
                    _reportedBarcode = file.Barcode;
                }
            }
            if (error)
            {
                DPMEventError?.Invoke(0, (int)dpmCtrlError.DPMCERR_SETTINGSFAILED);
            }
            if (connectedChanged && file.Connected)
            {
                DPMEventDeviceReady?.Invoke(0);
            }
            else if (connectedChanged)
            {
                DPMEventDeviceDisconnected?.Invoke(0);
            }
            if (barcode != null)
            {
                DPMEventBarcodeStringScanned?.Invoke(0, ref barcode);
            }
        }

        /// <summary>The limits of a device type: five keyword usages of 20 contents each, 10 user strings.</summary>
        public IDPMDeviceCapabilities get_DPMCapabilities(dpmDeviceType deviceType)
        {
            return new DPMDeviceCapabilities(deviceType);
        }

        /// <summary>Reads the settings of a configuration file; a null name gives default settings.</summary>
        public IDPMDeviceSettings ImportConfigurationFile(string file)
        {
            var values = new Dictionary<string, string>();
            if (file == null)
            {
                return new DPMDeviceSettings(values);
            }
            if (!File.Exists(file))
            {
                throw new COMException("Configuration file not found: " + file, (int)dpmCtrlError.DPMCERR_FILENOTEXIST);
            }
            XElement root;
            try
            {
                root = XDocument.Load(file).Root;
            }
            catch (System.Xml.XmlException e)
            {
                throw new COMException("Not a configuration file: " + e.Message, (int)dpmCtrlError.DPMCERR_SETTINGSFAILED);
            }
            foreach (XElement s in root.Elements("Setting"))
            {
                values[(string)s.Attribute("Name")] = (string)s.Attribute("Value");
            }
            return new DPMDeviceSettings(values);
        }

        /// <summary>Writes the settings to a new configuration file; an existing file is not overwritten.</summary>
        public void ExportConfigurationFile(string file, IDPMDeviceSettings settings)
        {
            if (File.Exists(file))
            {
                throw new COMException("Configuration file exists: " + file, (int)dpmCtrlError.DPMCERR_FILEALREADYEXIST);
            }
            new XDocument(new XElement("DPMConfiguration", DeviceFile.SettingElements(((DPMDeviceSettings)settings).Values))).Save(file);
        }

        /// <summary>One reader or writer of the device file at a time in this process.</summary>
        internal static readonly object FileLock = new object();

        internal static DeviceFile Load()
        {
            lock (FileLock)
            {
                return LoadFile();
            }
        }

        private static DeviceFile LoadFile()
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
                Drive = (string)root.Attribute("Drive"),
                Barcode = (string)root.Attribute("Barcode"),
                PIN = (string)root.Attribute("PIN"),
                PUK = (string)root.Attribute("PUK"),
                Symbol = (string)root.Attribute("Symbol"),
                MACAddress = (string)root.Attribute("MACAddress"),
                EncryptionPassword = (string)root.Attribute("EncryptionPassword"),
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
        public string Drive;
        public string Barcode;
        public string PIN;
        public string PUK;
        public string Symbol;
        public string MACAddress;
        public string EncryptionPassword;
        public Dictionary<string, string> Settings = new Dictionary<string, string>();

        /// <summary>The device's drive: the Drive value, else the folder "drive" beside the device file.</summary>
        public string DrivePath => Drive ?? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(DPMControlClass.FilePath)), "drive");

        internal static IEnumerable<XElement> SettingElements(Dictionary<string, string> settings)
        {
            return settings.OrderBy(s => s.Key, StringComparer.Ordinal)
                .Select(s => new XElement("Setting", new XAttribute("Name", s.Key), new XAttribute("Value", s.Value)));
        }

        public void Save()
        {
            lock (DPMControlClass.FileLock)
            {
                SaveFile();
            }
        }

        private void SaveFile()
        {
            string path = DPMControlClass.FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            var root = new XElement("DPM",
                new XAttribute("DeviceType", (int)DeviceType), new XAttribute("FirmwareVersion", FirmwareVersion),
                new XAttribute("BuildNumber", BuildNumber), new XAttribute("Connected", Connected),
                SettingElements(Settings));
            var optional = new[]
            {
                Tuple.Create("WelcomeScreenHash", WelcomeScreenHash), Tuple.Create("LastDateTimeSync", LastDateTimeSync),
                Tuple.Create("Drive", Drive), Tuple.Create("Barcode", Barcode), Tuple.Create("PIN", PIN),
                Tuple.Create("PUK", PUK), Tuple.Create("Symbol", Symbol), Tuple.Create("MACAddress", MACAddress),
                Tuple.Create("EncryptionPassword", EncryptionPassword)
            };
            foreach (var attribute in optional.Where(a => a.Item2 != null))
            {
                root.Add(new XAttribute(attribute.Item1, attribute.Item2));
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

        /// <summary>The folder that holds the device's files (created when missing).</summary>
        public string DriveLetter
        {
            get { return Directory.CreateDirectory(_file.DrivePath).FullName; }
        }

        public IDPMDeviceCapabilities DeviceCapacilities => new DPMDeviceCapabilities(_file.DeviceType);

        public bool PUKSet => !string.IsNullOrEmpty(DPMControlClass.Load().PUK);

        /// <summary>Shows a symbol on the display: the file keeps the last one shown.</summary>
        public void DisplaySymbol(object symbol)
        {
            DeviceFile now = DPMControlClass.Load();
            now.Symbol = Convert.ToString(symbol, CultureInfo.InvariantCulture);
            now.Save();
        }

        /// <summary>Deletes a file from the root of the device's drive.</summary>
        public void DeleteFile(string fileName)
        {
            string path = Path.Combine(_file.DrivePath, Path.GetFileName(fileName));
            if (!File.Exists(path))
            {
                throw new COMException("File not found on the device: " + fileName, (int)dpmCtrlError.DPMCERR_FILENOTEXIST);
            }
            File.Delete(path);
        }

        public string PUK
        {
            set
            {
                DeviceFile now = DPMControlClass.Load();
                now.PUK = value;
                now.Save();
            }
        }

        public string MACAddress => _file.MACAddress ?? "";

        /// <summary>Sets the PIN; once a PUK is set, the PUK given must match it.</summary>
        public void set_PIN(string puk, string pin)
        {
            DeviceFile now = DPMControlClass.Load();
            if (!string.IsNullOrEmpty(now.PUK) && now.PUK != puk)
            {
                throw new COMException("Wrong PUK", (int)dpmCtrlError.DPMCERR_ACCESSDENIED);
            }
            now.PIN = pin;
            now.Save();
        }

        /// <summary>Sets the encryption password; the old one given must match the one set.</summary>
        public void set_EncryptionPassword(string oldPassword, string newPassword)
        {
            DeviceFile now = DPMControlClass.Load();
            if ((now.EncryptionPassword ?? "") != (oldPassword ?? ""))
            {
                throw new COMException("Wrong encryption password", (int)dpmCtrlError.DPMCERR_ACCESSDENIED);
            }
            now.EncryptionPassword = newPassword;
            now.Save();
        }

        public void ResetToFactoryDefaults()
        {
            DeviceFile now = DPMControlClass.Load();
            now.Settings.Clear();
            now.PIN = null;
            now.Save();
        }
    }

    /// <summary>The limits of a device type: five keyword usages of 20 contents, 10 user strings; DPM4 types (26-31)
    /// have device security.</summary>
    public class DPMDeviceCapabilities : IDPMDeviceCapabilities
    {
        private readonly dpmDeviceType _type;

        internal DPMDeviceCapabilities(dpmDeviceType type)
        {
            _type = type;
        }

        public int KeywordUsageMax => 5;
        public int KeywordContentMax => 20;
        public int UserStringMax => 10;
        public bool KeywordBarcodeScan => true;
        public bool KeywordVoiceCommand => true;
        public bool KeywordMandatory => true;
        public bool Security => (int)_type >= 26 && (int)_type <= 31;
        public bool Encryption => Security;
        public bool KeywordsReadOnly => false;

        /// <summary>Model numbers by device type, in the DPM library's numbering of the types.</summary>
        private static readonly Dictionary<int, int> ProductIds = new Dictionary<int, int>
        {
            { 0, 9350 }, { 1, 9350 }, { 2, 9400 }, { 3, 9400 }, { 4, 9750 }, { 5, 9250 }, { 6, 9220 }, { 7, 9450 }, { 8, 9450 },
            { 9, 9360 }, { 10, 9360 }, { 11, 9850 }, { 12, 9850 }, { 13, 5610 }, { 14, 5610 }, { 16, 9370 }, { 17, 9500 },
            { 18, 9520 }, { 19, 9620 }, { 20, 9600 }, { 21, 9550 }, { 22, 9380 }, { 23, 9390 }, { 24, 9375 }, { 26, 8000 },
            { 27, 8200 }, { 28, 8500 }, { 29, 6000 }, { 30, 7000 }, { 31, 7200 }
        };

        public int ProductId => ProductIds.TryGetValue((int)_type, out int id) ? id : 0;
        /// <summary>A standard and an advanced display.</summary>
        public int DisplayModeCount => 2;
        public bool Instruction => true;
        public bool RequiredInputType => true;
        public bool ProhibitFileAlteration => true;
        public bool ScanKeywordsFromBarcode => BarcodeEvent;
        public bool LinkKeywords => true;
        public bool FunctionKey => true;
        public bool FourPosSwitch => true;
        /// <summary>Only the barcode recorder (8500) scans barcodes.</summary>
        public bool BarcodeEvent => _type == dpmDeviceType.dpmDevice8500;
        public bool BarcodeScanButton => BarcodeEvent;
    }
}

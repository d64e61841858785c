// Stand-in part of the SpeechMike COM control: the devices it "sees", kept in an XML file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PIA.SpMikeCtrl
{
    /// <summary>
    /// One device: its identity, state, settings and button assignments.
    /// </summary>
    internal sealed class Device
    {
        public const int VendorId = 0x0911;

        public int LFH;
        public int Type;
        public string Name;
        public string SerialNumber;
        public bool Connected;
        public ushort FirmwareMajor;
        public ushort FirmwareMinor;
        public int Battery;
        public int Wireless;
        public int RemoteControl;
        public int ConnectionMode;
        public readonly Dictionary<string, int> Settings = new Dictionary<string, int>();
        public readonly Dictionary<int, int> Buttons = new Dictionary<int, int>();
        public readonly HashSet<int> BarcodeTriggers = new HashSet<int>();
        public readonly Dictionary<int, int> Pedals = new Dictionary<int, int>();
        public readonly Dictionary<int, int> FootButtons = new Dictionary<int, int>();
        /// <summary>Keyboard-mode (button) and browser-mode (button + 1000) hotkeys: event, modifiers, key, gamepad.</summary>
        public readonly Dictionary<int, int[]> Hotkeys = new Dictionary<int, int[]>();

        public static int HotkeyIndex(spmSpeechMikeButtons button, bool browserMode)
        {
            return (int)button + (browserMode ? 1000 : 0);
        }

        /// <summary>The control's device id: LFH number in the high word, vendor id in the low word.</summary>
        public int Id
        {
            get { return (LFH << 16) | VendorId; }
        }

        public int Setting(string name)
        {
            int value;
            return Settings.TryGetValue(name, out value) ? value : 0;
        }
    }

    /// <summary>
    /// The device file. Its path is the environment variable SPEECHMIKE_STANDIN_FILE, else
    /// %LOCALAPPDATA%\SpeechMikeStandIn\devices.xml; a missing file is created with one SpeechMike
    /// Premium and one foot control. Editing the file (for example Connected="false") while the
    /// control is active is seen as plugging or unplugging a device.
    /// </summary>
    internal sealed class DeviceStore
    {
        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("SPEECHMIKE_STANDIN_FILE");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SpeechMikeStandIn", "devices.xml")
                    : path;
            }
        }

        public List<Device> Devices = new List<Device>();
        public string Text = string.Empty;

        public static DeviceStore Load()
        {
            string path = FilePath;
            if (!File.Exists(path))
            {
                var created = new DeviceStore { Devices = DefaultDevices() };
                created.Save();
                return created;
            }
            string text = File.ReadAllText(path);
            return new DeviceStore { Text = text, Devices = Parse(text) };
        }

        public void Save()
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            Text = new XDocument(new XElement("SpeechMikeControl", Devices.Select(ToXml))).ToString();
            File.WriteAllText(path, Text);
        }

        private static List<Device> DefaultDevices()
        {
            var mike = new Device
            {
                LFH = 3500, Type = 6, Name = "SpeechMike Premium", SerialNumber = "SMP3500-000001", Connected = true,
                FirmwareMajor = 2, FirmwareMinor = 5, RemoteControl = 1
            };
            // Record, Stop, Play, Fast forward, Fast rewind, EOL on the six main buttons.
            for (int button = 0; button < 6; button++)
            {
                mike.Buttons[button] = button + 1;
            }
            var footControl = new Device
            {
                LFH = 2330, Type = 3, Name = "Foot Control", SerialNumber = "FC2330-000001", Connected = true,
                FirmwareMajor = 1, FirmwareMinor = 0
            };
            return new List<Device> { mike, footControl };
        }

        private static XElement ToXml(Device d)
        {
            return new XElement("Device",
                new XAttribute("LFH", d.LFH), new XAttribute("Type", d.Type), new XAttribute("Name", d.Name),
                new XAttribute("SerialNumber", d.SerialNumber), new XAttribute("Connected", d.Connected),
                new XAttribute("Firmware", d.FirmwareMajor + "." + d.FirmwareMinor),
                new XAttribute("Battery", d.Battery), new XAttribute("Wireless", d.Wireless),
                new XAttribute("RemoteControl", d.RemoteControl), new XAttribute("ConnectionMode", d.ConnectionMode),
                d.Settings.Select(s => new XElement("Setting", new XAttribute("Name", s.Key), new XAttribute("Value", s.Value))),
                d.Buttons.Select(b => new XElement("Button", new XAttribute("Index", b.Key), new XAttribute("Event", b.Value),
                    new XAttribute("BarcodeTrigger", d.BarcodeTriggers.Contains(b.Key)))),
                d.Pedals.Select(p => new XElement("Pedal", new XAttribute("Index", p.Key), new XAttribute("Message", p.Value))),
                d.FootButtons.Select(p => new XElement("FootButton", new XAttribute("Index", p.Key), new XAttribute("Message", p.Value))),
                d.Hotkeys.Select(h => new XElement("Hotkey", new XAttribute("Index", h.Key), new XAttribute("Value", string.Join(",", h.Value)))));
        }

        private static List<Device> Parse(string text)
        {
            var devices = new List<Device>();
            foreach (XElement e in XDocument.Parse(text).Root.Elements("Device"))
            {
                string[] firmware = ((string)e.Attribute("Firmware") ?? "0.0").Split('.');
                var d = new Device
                {
                    LFH = (int)e.Attribute("LFH"),
                    Type = (int)e.Attribute("Type"),
                    Name = (string)e.Attribute("Name") ?? string.Empty,
                    SerialNumber = (string)e.Attribute("SerialNumber") ?? string.Empty,
                    Connected = (bool?)e.Attribute("Connected") ?? true,
                    FirmwareMajor = ushort.Parse(firmware[0], CultureInfo.InvariantCulture),
                    FirmwareMinor = firmware.Length > 1 ? ushort.Parse(firmware[1], CultureInfo.InvariantCulture) : (ushort)0,
                    Battery = (int?)e.Attribute("Battery") ?? 0,
                    Wireless = (int?)e.Attribute("Wireless") ?? 0,
                    RemoteControl = (int?)e.Attribute("RemoteControl") ?? 0,
                    ConnectionMode = (int?)e.Attribute("ConnectionMode") ?? 0
                };
                foreach (XElement s in e.Elements("Setting"))
                {
                    d.Settings[(string)s.Attribute("Name")] = (int)s.Attribute("Value");
                }
                foreach (XElement b in e.Elements("Button"))
                {
                    d.Buttons[(int)b.Attribute("Index")] = (int)b.Attribute("Event");
                    if ((bool?)b.Attribute("BarcodeTrigger") == true)
                    {
                        d.BarcodeTriggers.Add((int)b.Attribute("Index"));
                    }
                }
                foreach (XElement p in e.Elements("Pedal"))
                {
                    d.Pedals[(int)p.Attribute("Index")] = (int)p.Attribute("Message");
                }
                foreach (XElement p in e.Elements("FootButton"))
                {
                    d.FootButtons[(int)p.Attribute("Index")] = (int)p.Attribute("Message");
                }
                foreach (XElement h in e.Elements("Hotkey"))
                {
                    d.Hotkeys[(int)h.Attribute("Index")] = ((string)h.Attribute("Value")).Split(',').Select(v => int.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                }
                devices.Add(d);
            }
            return devices;
        }
    }
}

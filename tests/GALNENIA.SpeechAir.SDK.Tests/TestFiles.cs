/*
 * Builds the XML documents and binary firmware packages that the tests feed to the SDK.
 * OSConfigOut and RecorderConfigOut assemble whole config.out documents from the shared Root,
 * Setting, App and List helpers. Callers either stream them to a processor through ToStream or
 * save them into the device folder. The tests assert against values written here, such as owner
 * Dr. Miller, version 6.1.2 and authors Miller and Smith. WriteFirmware lays out a .SAFW file
 * whose stored hash covers only the image, and it can write a damaged package whose image no
 * longer matches that hash.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace GALNENIA.SpeechAir.SDK.Tests
{
    /// <summary>Writes the files the tests read: a device's config.out documents and .SAFW firmware packages.</summary>
    internal static class TestFiles
    {
        /// <summary>
        /// Every plain setting carries ID, Locked and Value. Locked is written as lower-case true
        /// or false, and XAttribute turns value into text, so ints such as 1440 appear as digits.
        /// </summary>
        public static XElement Setting(string id, object value, bool locked = false)
        {
            return new XElement("Setting", new XAttribute("ID", id), new XAttribute("Locked", locked ? "true" : "false"), new XAttribute("Value", value));
        }

        /// <summary>
        /// ID takes the serial number and Version the software version; Direction is always out
        /// here, while the control test expects in on what the SDK writes.
        /// </summary>
        private static XElement Root(string type, string id, string version)
        {
            return new XElement("Configuration", new XAttribute("Type", type), new XAttribute("Direction", "out"),
                new XAttribute("ID", id), new XAttribute("Version", version), new XAttribute("FileVersion", "1"));
        }

        /// <summary>The SpeechAir OS config.out of a device with one locked WLAN and two apps.</summary>
        public static XDocument OSConfigOut(string serial = "SA0001234", string version = "6.1.2")
        {
            // The serial becomes the root ID, which the control test expects back as the device's
            // SerialNumber.
            var root = Root("SpeechAir", serial, version);
            foreach (var id in new[] { "WLANEnabled", "UserNetworksEnabled", "VPNEnabled", "AutorotateScreenEnabled", "UninstallAppEnabled",
                                       "LocationAccessEnabled", "UnknownSourcesEnabled", "CameraEnabled", "USBDataTransferEnabled",
                                       "SpellCheckerEnabled", "BackupRestoreEnabled", "GoogleAccountSetupEnabled", "AutomaticDateTimeEnabled",
                                       "Use24HourFormatEnabled" })
                root.Add(Setting(id, "true"));
            foreach (var id in new[] { "BluetoothEnabled", "ShowOwnerInfoOnLockscreen", "VisiblePasswordsEnabled", "AppVerificationEnabled",
                                       "DeveloperOptionsEnabled" })
                root.Add(Setting(id, "false"));
            // ScreenLockMode is stored as PIN and locked, which differs from the default None that
            // the repository test reads.
            root.Add(Setting("SmartButtonStartApp", "com.speech"),
                     Setting("ScreenLockMode", "PIN", locked: true),
                     Setting("ScreenLockPIN", "4711"),
                     Setting("OwnerInfo", "Dr. Miller"),
                     Setting("Language", "de-DE"),
                     Setting("NTPServerAddress", "pool.ntp.example"),
                     Setting("TimeZone", "GMT_plus100_Amsterdam_Berlin"),
                     Setting("DateFormat", "DDMMYYYY"),
                     Setting("PowerSaving", "180"),
                     new XElement("Setting", new XAttribute("ID", "Wallpaper"), new XAttribute("Locked", "false"), new XAttribute("ValueHash", "")),
                     new XElement("InstalledApps",
                         App("com.zentevik.recorder", 42, "3.1", "Dictation Recorder"),
                         App("com.example.mail", 7, "1.0", "Mail")),
                     new XElement("WLANNetworks",
                         new XElement("Network", new XAttribute("SSID", "Office"), new XAttribute("Locked", "true"),
                             new XAttribute("SecurityMode", "WPA"), new XAttribute("WPAPassword", "secret12"))));
            return new XDocument(root);
        }

        /// <summary>
        /// VersionCode is a long written out as digits.
        /// </summary>
        private static XElement App(string package, long code, string versionName, string name)
        {
            return new XElement("App", new XAttribute("PackageName", package), new XAttribute("VersionCode", code),
                new XAttribute("VersionName", versionName), new XAttribute("DisplayName", name));
        }

        /// <summary>The Dictation Recorder (SpeechAirPDR) config.out.xml with two authors and one mobile server.</summary>
        public static XDocument RecorderConfigOut(string serial = "SA0001234")
        {
            // Type SpeechAirPDR with a fixed version; the serial defaults to the OS document's, so
            // both documents describe one device.
            var root = Root("SpeechAirPDR", serial, "3.1");
            root.Add(Setting("DataListAuthorColumn", 0), Setting("DataListRefreshInterval", 1440), Setting("DataListURL", ""),
                     Setting("DataListVisibleColumn1", 1), Setting("DataListVisibleColumn2", 2),
                     Setting("DefaultAuthor", 1), Setting("DefaultCategory", 0), Setting("DefaultWorktype", 0), Setting("DefaultDelivery", 0),
                     Setting("DeleteDictations", "10 days"), Setting("DictationHub", "false"), Setting("EditMode", "Overwrite"),
                     Setting("EmailSending", "true"), Setting("EncryptionKey", ""), Setting("SpeechLive", "false"),
                     Setting("MandatoryDataList", "false"), Setting("MandatoryDelivery", "false"), Setting("MandatoryAuthor", "true", locked: true),
                     Setting("MandatoryBarcode", "false"), Setting("MandatoryCategory", "false"), Setting("MandatoryWorktype", "false"),
                     Setting("AudioFormat", "DS2"), Setting("JumpBackTime", 2), Setting("RecordNotificationBeep", "true"),
                     Setting("SendAfterEOL", "false"), Setting("SliderConfiguration", "International"), Setting("SmartButton", "EOL"),
                     Setting("VoiceActivation", "false"), Setting("MicrophoneSensitivity", "High"),
                     Setting("MicrophoneDirectivityInHand", "Directional"), Setting("MicrophoneDirectivityOnDesk", "Meeting"),
                     Setting("UseEncryption", "false"),
                     Setting("RecordScreenText1", "Author"), Setting("RecordScreenText2", "Worktype"),
                     Setting("RecordScreenText3", "Category"), Setting("RecordScreenText4", "Barcode"));
            // Authors gets two names and Worktypes one; Categories and Delivery stay empty, but
            // List still writes all 20 slots.
            root.Add(List("Authors", "Miller", "Smith"), List("Categories"), List("Worktypes", "Letter"), List("Delivery"));
            // NetworkShare is one setting with several attributes; its SubfolderType Author is
            // what the repository test overwrites with Serialnumber.
            root.Add(new XElement("Setting", new XAttribute("ID", "NetworkShare"), new XAttribute("Locked", "false"),
                new XAttribute("Password", ""), new XAttribute("Path", @"\\server\dictations"), new XAttribute("SubfolderType", "Author"),
                new XAttribute("Username", "recorder")));
            // MobileServer1 to MobileServer5 are separate settings, and only the first has a URL,
            // which the repository test reads as MobileServer1URL.
            for (int i = 1; i <= 5; i++)
            {
                root.Add(new XElement("Setting", new XAttribute("ID", "MobileServer" + i), new XAttribute("Locked", "false"),
                    new XAttribute("Password", ""), new XAttribute("URL", i == 1 ? "https://mobile.example/api" : ""), new XAttribute("Username", "")));
            }
            return new XDocument(root);
        }

        /// <summary>
        /// Always writes Item1 to Item20 and fills slots past the given items with empty text.
        /// Example: List("Authors", "Miller", "Smith") gives Item1 Miller, Item2 Smith, and Item3
        /// to Item20 empty.
        /// </summary>
        private static XElement List(string id, params string[] items)
        {
            var element = new XElement("Setting", new XAttribute("ID", id), new XAttribute("Locked", "false"));
            for (int i = 1; i <= 20; i++)
                element.Add(new XAttribute("Item" + i, i <= items.Length ? items[i - 1] : ""));
            return element;
        }

        /// <summary>
        /// Rewinds to the start after saving, so the processor reads the whole document from the
        /// returned stream.
        /// </summary>
        public static MemoryStream ToStream(XDocument doc)
        {
            var stream = new MemoryStream();
            doc.Save(stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>Writes a .SAFW package: "SAFW", version length, version, hash of the image, image.</summary>
        public static void WriteFirmware(string path, string version, byte[] image, bool damaged = false)
        {
            // The hash is always taken over the intact image, so a damaged package stores a hash
            // that its body does not match.
            byte[] hash;
            using (var sha = SHA256.Create())
                hash = sha.ComputeHash(image);
            var versionBytes = Encoding.UTF8.GetBytes(version);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("SAFW"));
                // A two-byte unsigned length that counts UTF-8 bytes, not characters, written
                // little-endian by BinaryWriter; for example 6.2.0 gives 5.
                writer.Write((ushort)versionBytes.Length);
                writer.Write(versionBytes);
                // The 32 SHA-256 bytes go in raw, with no length prefix, directly before the
                // image.
                writer.Write(hash);
                // A damaged image is reversed, so its length stays the same (5000 in the tests)
                // but its content no longer matches the stored hash.
                writer.Write(damaged ? image.Reverse().ToArray() : image);
            }
        }
    }
}

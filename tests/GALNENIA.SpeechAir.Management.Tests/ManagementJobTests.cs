/*
 * Replays the management program's jobs against a device folder under the temp path. The
 * constructor installs a pumping synchronization context and points the device environment
 * variables at that folder. ConnectDevice writes the two configuration reports and waits for the
 * control's connect event, and each test then reads, edits and writes settings through the
 * repositories the program uses. PumpingContext runs posted callbacks on the test thread while
 * PumpUntil loops, so the control's events arrive without a message loop. Dispose deinitializes
 * the control, restores the old context and deletes the folder.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.SDK.Tests;
using Xunit;

namespace GALNENIA.SpeechAir.Management.Tests
{
    /// <summary>
    /// The management software's jobs as MainViewModel joins them, without its window: a SpeechAir on the stand-in
    /// device (a folder named by SPEECHAIR_DEVICE_ROOT) loaded into the editor, defaults, restore, file and write back.
    /// </summary>
    public class ManagementJobTests : IDisposable
    {
        /// <summary>
        /// Queues every Post instead of running it, so callbacks run only inside PumpUntil on the
        /// thread that calls it; Send is not overridden and keeps the base behaviour of running the
        /// callback at once.
        /// </summary>
        private class PumpingContext : SynchronizationContext
        {
            private readonly BlockingCollection<Action> _Queue = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state) => _Queue.Add(() => d(state));

            /// <summary>
            /// Runs queued callbacks until done returns true or the timeout passes, checking done
            /// before each wait, so a condition that already holds returns true at once. With the
            /// 10000 ms default and an empty queue, TryTake waits out the remaining time and the
            /// method returns false.
            /// </summary>
            public bool PumpUntil(Func<bool> done, int timeoutMs = 10000)
            {
                var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
                while (!done())
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    // Waits no longer than the time left, so a control that never posts cannot
                    // hold the test past the deadline.
                    if (_Queue.TryTake(out var work, left))
                        work();
                }
                return true;
            }
        }

        /// <summary>
        /// A new GUID per instance gives each test its own folder, because xUnit creates a new
        /// instance of the class for every test.
        /// </summary>
        private readonly string _Root = Path.Combine(Path.GetTempPath(), "psam-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor replaces the context, so Dispose can put it back.
        /// </summary>
        private readonly SynchronizationContext _OldContext = SynchronizationContext.Current;
        private readonly PumpingContext _Context = new PumpingContext();
        private SpeechAirControl _Control;

        public ManagementJobTests()
        {
            SynchronizationContext.SetSynchronizationContext(_Context);
            // Set before ConnectDevice calls Initialize, so the control finds the folder the
            // reports are written to.
            Environment.SetEnvironmentVariable("SPEECHAIR_DEVICE_ROOT", _Root);
            Environment.SetEnvironmentVariable("SPEECHAIR_DEVICE_LFH", "2100");
        }

        public void Dispose()
        {
            // Null when a test never connected a device.
            _Control?.Deinitialize();
            SynchronizationContext.SetSynchronizationContext(_OldContext);
            if (Directory.Exists(_Root))
                Directory.Delete(_Root, true);
        }

        /// <summary>Plugs in a SpeechAir with the recorder app and waits for MainViewModel.InitDevice's connect event.</summary>
        private ISpeechAirDevice ConnectDevice(bool anyLocked = false)
        {
            var os = TestFiles.OSConfigOut();
            var recorder = TestFiles.RecorderConfigOut();
            // Clears every Locked flag unless asked not to, because under MasterLockDisabled a
            // locked setting refuses value changes and the tests edit freely.
            if (!anyLocked)
            {
                // Changing attribute values leaves the element tree unchanged, so the lazy query
                // can keep enumerating while it edits.
                foreach (var locked in os.Descendants().Concat(recorder.Descendants()).Attributes("Locked"))
                    locked.Value = "false";
            }
            Directory.CreateDirectory(Path.Combine(_Root, "SpeechAir"));
            // The OS report goes to SpeechAir/config.out and the recorder's to
            // DictationRecorder/config.out.xml; the writes later appear beside them as config.in
            // and config.in.xml.
            os.Save(Path.Combine(_Root, "SpeechAir", "config.out"));
            Directory.CreateDirectory(Path.Combine(_Root, "DictationRecorder"));
            recorder.Save(Path.Combine(_Root, "DictationRecorder", "config.out.xml"));

            ISpeechAirDevice connected = null;
            _Control = new SpeechAirControl();
            // The handler only records the device; PumpUntil runs posted callbacks until it has
            // been called.
            _Control.DeviceConnected += d => connected = d;
            // MasterLockDisabled makes the control a plain client, which cannot change locked
            // settings or set locks.
            _Control.Initialize(SpeechAirControlMode.MasterLockDisabled);
            Assert.True(_Context.PumpUntil(() => connected != null), "no DeviceConnected event");
            return connected;
        }

        // The editor (EditorConfigurationWithPDR) is a WPF class, which Mono can't load; what each of its rows does is
        // done here by name: LoadValue from one repository, SaveField to the other. The editor's firmware object (021)
        // is reached by reflection, since its type is internal there.
        private static readonly string[] Names = { "NTPServerAddress", "CameraEnabled", "Author1", "Author2", "JumpBackTime", "DefaultAuthorIndex",
                                                   "MicrophoneSensitivity", "SliderConfiguration", "NetworkShare_Path", "MobileServer1URL" };

        /// <summary>
        /// Copies the lock and value of every name in Names, then the firmware object, which is
        /// always saved as locked.
        /// </summary>
        private static void CopyRows(XDocumentRepository to, SpeechAirManagementConfigurationRepository from)
        {
            foreach (var name in Names)
                to.SaveField(name, from.LoadLocked(name), from.LoadValue<object>(name));
            to.SaveField("Firmware", true, from.LoadValue<object>("Firmware"));
        }

        /// <summary>
        /// Reads a public property by name on an object whose type the test cannot name.
        /// </summary>
        private static object Get(object target, string property) => target.GetType().GetProperty(property).GetValue(target);

        [Fact]
        public void DeviceSettingsAreReadAndWrittenBackWithAFirmwareUpdate()
        {
            var device = ConnectDevice();
            Assert.True(device.IsConfigurationAccessible);
            Assert.True(device.IsZentevikDictationRecorderInstalled);

            // SpeechAir_DeviceConnected: the editor loads through this repository
            var repository = new SpeechAirManagementConfigurationRepository(device.SpeechAirOSConfiguration, device.ZentevikDictationRecorderConfiguration);
            // The values come from the reports written at connect, read through the repository the
            // editor uses.
            Assert.Equal("pool.ntp.example", repository.LoadValue<string>("NTPServerAddress"));
            Assert.Equal("Smith", repository.LoadValue<string>("Author2"));
            Assert.Equal(SliderConfiguration.International, repository.LoadValue<object>("SliderConfiguration"));
            // The firmware object's type is internal, so its version and path are read and set by
            // reflection; firmware read from the device has no path until a file is chosen.
            var firmware = repository.LoadValue<object>("Firmware");
            Assert.Equal("6.1.2", Get(firmware, "DeviceFirmwareVersion"));
            Assert.Null(Get(firmware, "Path"));

            // SendCurrentConfigurationToSpeechAir: the edited rows are saved to the device's configuration, then written
            string update = Path.Combine(_Root, "update.safw");
            // Writes a firmware file of version 6.2.0 with four payload bytes, which must later
            // reach the device folder unchanged as update.img.
            TestFiles.WriteFirmware(update, "6.2.0", new byte[] { 1, 2, 3, 4 });
            firmware.GetType().GetProperty("Path").SetValue(firmware, update);
            // A second repository over the same configuration objects: SaveField changes those
            // objects, so the write sees the edits whichever repository made them.
            var write = new SpeechAirManagementConfigurationRepository(device.SpeechAirOSConfiguration, device.ZentevikDictationRecorderConfiguration);
            write.SaveField("NTPServerAddress", true, "ntp.clinic.example");
            write.SaveField("Author3", true, "Jones");
            // 3u because the index is an unsigned setting, as LoadValue<uint> reads it in the next
            // test.
            write.SaveField("DefaultAuthorIndex", true, 3u);
            write.SaveField("Firmware", true, firmware);
            // Writes config.in and config.in.xml and copies the chosen firmware image beside them.
            device.WriteConfigurationToDevice();

            var osIn = XDocument.Load(Path.Combine(_Root, "SpeechAir", "config.in")).Root;
            Assert.Equal("ntp.clinic.example", (string)osIn.Elements("Setting").Single(e => (string)e.Attribute("ID") == "NTPServerAddress").Attribute("Value"));
            // The firmware setting names the copied image by a relative path; the copy itself is
            // compared byte for byte on the next line.
            Assert.Equal("update.img", (string)osIn.Elements("Setting").Single(e => (string)e.Attribute("ID") == "Firmware").Attribute("RelativePath"));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(Path.Combine(_Root, "SpeechAir", "update.img")));
            var recorderIn = XDocument.Load(Path.Combine(_Root, "DictationRecorder", "config.in.xml")).Root;
            // Author3 reaches the recorder's Authors setting as its Item3 attribute, so author
            // slots map to one-based attribute names.
            Assert.Equal("Jones", (string)recorderIn.Elements("Setting").Single(e => (string)e.Attribute("ID") == "Authors").Attribute("Item3"));
        }

        [Fact]
        public void DefaultsAndTheValuesReadAtConnectAreLoaded()
        {
            var device = ConnectDevice();
            var current = new SpeechAirManagementConfigurationRepository(device.SpeechAirOSConfiguration, device.ZentevikDictationRecorderConfiguration);

            // the snapshot SpeechAir_DeviceConnected keeps in _OriginalValueBuffer
            var buffer = new MemoryStream();
            // Builds the buffer as the connect handler does: the rows are copied into an XML
            // repository, which is then serialised to the stream.
            var snapshot = new XDocumentRepository(XDocumentRepository.RepositoryType.DeviceConfigurationBuffer);
            CopyRows(snapshot, current);
            snapshot.WriteXmlTo(buffer);

            // LoadDefaultConfiguration
            var defaults = new SpeechAirManagementConfigurationRepository(device.SpeechAirOSConfiguration, device.ZentevikDictationRecorderConfiguration, loadDefaults: true);
            Assert.Equal("", defaults.LoadValue<string>("Author1"));
            Assert.NotEqual("pool.ntp.example", defaults.LoadValue<string>("NTPServerAddress"));
            Assert.True(defaults.LoadLocked("Author1"));

            // GetCurrentSpeechAirConfiguration: the buffer is rewound and read again
            buffer.Seek(0, SeekOrigin.Begin);
            // Reading with the same repository type restores every copied row from the XML alone,
            // including the enum, the unsigned index and the firmware object.
            var restored = new XDocumentRepository(buffer, XDocumentRepository.RepositoryType.DeviceConfigurationBuffer);
            Assert.Equal("Miller", restored.LoadValue<string>("Author1"));
            Assert.Equal("pool.ntp.example", restored.LoadValue<string>("NTPServerAddress"));
            Assert.Equal(SliderConfiguration.International, restored.LoadValue<object>("SliderConfiguration"));
            Assert.Equal(1u, restored.LoadValue<uint>("DefaultAuthorIndex"));
            Assert.True(restored.LoadValue<bool>("CameraEnabled"));
            Assert.Equal("6.1.2", Get(restored.LoadValue<object>("Firmware"), "DeviceFirmwareVersion"));
        }

        [Fact]
        public void ConfigurationFileRoundTripIsEncryptedAndChecked()
        {
            var device = ConnectDevice();
            var current = new SpeechAirManagementConfigurationRepository(device.SpeechAirOSConfiguration, device.ZentevikDictationRecorderConfiguration);
            string path = Path.Combine(_Root, "clinic.pches");

            // SaveConfiguration
            var repository = new XDocumentRepository(XDocumentRepository.RepositoryType.ConfigurationFile);
            // Copies the connected rows, then adds a fourth author that exists only in the file.
            CopyRows(repository, current);
            repository.SaveField("Author4", true, "Baker");
            // withPDR selects one device kind for the file; loading the file as the other kind is
            // refused further down.
            ConfigurationFile.Save(path, repository, withPDR: true);
            byte[] content = File.ReadAllBytes(path);
            // The file starts with a fixed six-byte header and the rest is encrypted, so the added
            // author's name does not appear in the bytes.
            Assert.Equal(new byte[] { (byte)'P', (byte)'S', (byte)'A', (byte)'M', 1, 2 }, content.Take(6));
            Assert.DoesNotContain("Baker", System.Text.Encoding.UTF8.GetString(content));

            // OpenConfiguration
            var opened = ConfigurationFile.Load(path, withPDR: true);
            Assert.Equal("Baker", opened.LoadValue<string>("Author4"));
            Assert.Equal("Smith", opened.LoadValue<string>("Author2"));
            Assert.Equal(MicrophoneSensitivity.High, opened.LoadValue<object>("MicrophoneSensitivity"));
            Assert.Equal(2, opened.LoadValue<int>("JumpBackTime"));
            Assert.True(opened.LoadLocked("Author4"));
            // a file keeps the firmware file to install, not the version the device had
            Assert.Equal("", Get(opened.LoadValue<object>("Firmware"), "Path"));

            // a file of the other device kind, or no configuration file at all, is refused with the user's message
            var kind = Assert.Throws<ConfigurationFileException>(() => ConfigurationFile.Load(path, withPDR: false));
            Assert.Equal(Properties.Resources.ConfigurationFile_WithoutPDRExpected, kind.Message);
            // Plain XML with a valid root still fails, because the header is checked before the
            // content is parsed.
            File.WriteAllText(path, "<SpeechAirManagementConfiguration Version=\"1\" />");
            var header = Assert.Throws<ConfigurationFileException>(() => ConfigurationFile.Load(path, withPDR: true));
            Assert.Equal(Properties.Resources.ConfigurationFile_InvalidHeader, header.Message);
        }

        [Fact]
        public void ConfigurationXmlIsRefusedWhenItsRootOrTypesDoNotFit()
        {
            // Reads the XML directly as a configuration-file repository, without the header and
            // the encryption.
            XDocumentRepository Read(string xml) => new XDocumentRepository(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)), XDocumentRepository.RepositoryType.ConfigurationFile);

            // Version 2 is refused when the repository is built, before any setting is read.
            Assert.Throws<InvalidDataException>(() => Read("<SpeechAirManagementConfiguration Version=\"2\" />"));

            // a setting may only name a type assignable to the one the editor asks for
            var repository = Read("<SpeechAirManagementConfiguration Version=\"1\">" +
                "<Setting Name=\"OwnerInfo\" Type=\"System.IO.FileInfo\" Assembly=\"mscorlib\" Value=\"x\" />" +
                "<Setting Name=\"JumpBackTime\" Type=\"System.Int32\" Assembly=\"mscorlib\" Value=\"3\" /></SpeechAirManagementConfiguration>");
            // FileInfo is not assignable to string, so the typed read fails for this one setting
            // while the Int32 setting beside it still reads.
            Assert.Throws<InvalidDataException>(() => repository.LoadValue<string>("OwnerInfo"));
            Assert.Equal(3, repository.LoadValue<int>("JumpBackTime"));
            // A name the document does not hold throws rather than giving a default.
            Assert.Throws<InvalidOperationException>(() => repository.LoadValue<string>("NTPServerAddress"));
        }

        [Fact]
        public void DeviceInfoNamesTheDeviceType()
        {
            // 1100 and 2100 have their own resource texts; any other number falls back to the
            // prefix followed by the number, so 3300 becomes LFH 3300.
            Assert.Equal(Properties.Resources.DeviceInfoWindow_DeviceTypeText_1100, new DeviceInfoViewModel(1100).DeviceTypeText);
            Assert.Equal(Properties.Resources.DeviceInfoWindow_DeviceTypeText_2100, new DeviceInfoViewModel(2100).DeviceTypeText);
            Assert.Equal("LFH 3300", new DeviceInfoViewModel(3300).DeviceTypeText);
        }
    }
}

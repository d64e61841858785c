/*
 * Drives the shared SpeechMikeManager through the devices listed in an XML file whose path the
 * tests put in SPEECHMIKE_STANDIN_FILE. Each test rewrites that file, activates the manager and
 * checks counts, device details, button and foot-control settings, and the connect and disconnect
 * events. Dispose deactivates the manager, so the next test starts with a fresh activation.
 * Because the manager is shared, event handlers are removed in finally blocks. Events after a file
 * change arrive asynchronously, so those tests poll with WaitFor.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using ValdeZa.SpeechExec.AudioManager.Enums;
using Xunit;

namespace ValdeZa.SpeechExec.AudioManager.Tests
{
    /// <summary>
    /// SpeechMikeManager over the SpeechMike control stand-in, whose devices are those of the
    /// device file the tests write (SPEECHMIKE_STANDIN_FILE).
    /// </summary>
    public class SpeechMikeManagerTests : IDisposable
    {
        /// <summary>
        /// The test later reads this device's single Button element back as the Record event of
        /// Button1.
        /// </summary>
        private const string PREMIUM = "<Device LFH='3500' Type='6' Name='SpeechMike Premium' SerialNumber='SMP-1' Firmware='2.5' Connected='true'><Button Index='0' Event='1' /></Device>";
        private const string FOOT_CONTROL = "<Device LFH='2330' Type='3' Name='Foot Control' SerialNumber='FC-1' Firmware='1.0' Connected='true' />";
        /// <summary>
        /// Static, so it is fixed once, before SpeechMikeManager.I is first touched.
        /// </summary>
        private static readonly string DeviceFile;
        private readonly SpeechMikeManager _manager;

        static SpeechMikeManagerTests()
        {
            // This runs before any test in the class, so the environment variable is set before
            // the constructor first asks for the manager.
            DeviceFile = Path.Combine(Wave.TempFolder(), "devices.xml");
            Environment.SetEnvironmentVariable("SPEECHMIKE_STANDIN_FILE", DeviceFile);
        }

        public SpeechMikeManagerTests()
        {
            WriteDevices(PREMIUM, FOOT_CONTROL);
            // Every test uses the same manager; the file is written first, so the next Activate
            // sees exactly these two devices.
            _manager = SpeechMikeManager.I;
        }

        public void Dispose()
        {
            _manager.Deactivate();
        }

        private static void WriteDevices(params string[] devices)
        {
            File.WriteAllText(DeviceFile, "<SpeechMikeControl>" + string.Concat(devices) + "</SpeechMikeControl>");
        }

        private static int IdOf(int lfh)
        {
            // Puts the LFH number in the upper 16 bits over fixed low bits; for 3500 that is 3500
            // × 65536 = 229,376,000, OR 0x0911, giving 229,378,321.
            return (lfh << 16) | 0x0911;
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms for up to five seconds, then asserts once more. A condition that
            // turns true during the last wait still passes, and one that never does fails with the
            // message.
            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (!condition() && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition(), "condition not met in time");
        }

        [Fact]
        public void ActivatesCountsAndDescribesTheDevices()
        {
            var connected = new ConcurrentQueue<SpeechMikeDeviceInfo>();
            Action<SpeechMikeDeviceInfo> onConnected = info => connected.Enqueue(info);
            // Subscribed before Activate, so the connection events of the two devices already in
            // the file are seen.
            _manager.DeviceConnected += onConnected;
            try
            {
                _manager.Activate();
            }
            finally
            {
                // Removed in finally so the shared manager keeps no handler from this test, even
                // when Activate throws.
                _manager.DeviceConnected -= onConnected;
            }

            // Events arrive in the file's order: the 3500 device first, then the 2330 one.
            Assert.Equal(new[] { 3500, 2330 }, connected.Select(d => d.LFHNumber));
            Assert.Equal(2, _manager.GetNumberOfDevices(SpeechMikeDeviceType.All));
            Assert.Equal(1, _manager.GetNumberOfDevices(SpeechMikeDeviceType.AllSpeechMike));
            Assert.Equal(1, _manager.GetNumberOfDevices(SpeechMikeDeviceType.FootControl));
            Assert.Equal(0, _manager.GetNumberOfDpmDevices());

            SpeechMikeDeviceInfo mike = _manager.GetDeviceInfo(0);
            Assert.Equal("SpeechMike Premium", mike.DeviceTypeName);
            Assert.Equal("SMP-1", mike.SerialNumber);
            // The firmware attribute '2.5' is expected to format as 2.05.
            Assert.Equal("2.05", mike.Firmware.Main.FormatFirmwareVersion());
            Assert.Null(mike.Firmware.AirBridge);
            Assert.Equal(SpeechMikeConnectionMode.ConnectedViaDockingStation, mike.ConnectionMode);
            Assert.True(mike.IsSpeechMikeOrFootControlOrSpeechOne);
            // The 2330 device has a firmware attribute too, yet its Main firmware is expected to
            // be null.
            Assert.Null(_manager.GetDeviceInfoFromId(IdOf(2330)).Firmware.Main);
            Assert.Null(_manager.GetDeviceInfo(2));
        }

        [Fact]
        public void ButtonEventsBarcodeModeAndSettingsAreKeptByTheDevice()
        {
            _manager.Activate();
            int id = IdOf(3500);
            // Before any change, the button reads the Record event given by the Event attribute in
            // the device file.
            Assert.Equal(SpeechMikeConfigurationEvent.Record, _manager.GetButtonEvent(id, SpeechMikeButton.Button1));

            _manager.SetButtonEvent(id, SpeechMikeButton.Button1, SpeechMikeConfigurationEvent.Play);
            _manager.SetBarcodeMode(id, SpeechMikeBarcodeMode.BarcodeEvent);
            _manager.EnableBarcodeTriggerForButton(id, SpeechMikeButton.Button7, true);
            SpeechMikeDeviceConfiguration configuration = _manager.GetDeviceConfiguration(id);
            configuration.ScrollWheel = true;
            configuration.TrackballSpeed = SpeechMikeTrackballSpeed.Slow2;
            // Changes made on the configuration object do not take effect until
            // UploadConfiguration is called.
            Assert.False(_manager.IsScrollWheelEnabled(id));
            configuration.UploadConfiguration();

            // Activating again reads what the device keeps.
            _manager.Deactivate();
            _manager.Activate();
            Assert.Equal(SpeechMikeConfigurationEvent.Play, _manager.GetButtonEvent(id, SpeechMikeButton.Button1));
            Assert.Equal(SpeechMikeBarcodeMode.BarcodeEvent, _manager.GetBarcodeMode(id));
            Assert.True(_manager.IsBarcodeTriggerEnabledForButton(id, SpeechMikeButton.Button7));
            Assert.False(_manager.IsBarcodeTriggerEnabledForButton(id, SpeechMikeButton.Button1));
            Assert.True(_manager.IsScrollWheelEnabled(id));
            Assert.Equal(SpeechMikeTrackballSpeed.Slow2, _manager.GetTrackballSpeed(id));
        }

        [Fact]
        public void FootControlMessagesAreKeptPerButtonAndPedal()
        {
            _manager.Activate();
            _manager.SetFootControlButtonMessage(FootControlButton.Left, SpeechMikeControlDeviceEvent.PlayPressed);
            _manager.SetFootControlPedalMessage(SpeechMikeDeviceID.FootControlLFH2330, 2, SpeechMikeControlDeviceEvent.StopPressed);

            // The button message set without a device id is read back for the 2330 device, the
            // only foot control present.
            Assert.Equal(SpeechMikeControlDeviceEvent.PlayPressed, _manager.GetFootControlButtonMessage(SpeechMikeDeviceID.FootControlLFH2330, FootControlButton.Left));
            Assert.Equal(SpeechMikeControlDeviceEvent.NoEvent, _manager.GetFootControlButtonMessage(FootControlButton.Right));
            Assert.Equal(SpeechMikeControlDeviceEvent.StopPressed, _manager.GetFootControlPedalMessage(SpeechMikeDeviceID.FootControlLFH2330, 2));
        }

        [Fact]
        public void UnpluggingAndPluggingADeviceRaisesItsEvents()
        {
            int disconnected = 0;
            var connected = new ConcurrentQueue<int>();
            Action onDisconnected = () => Interlocked.Increment(ref disconnected);
            Action<SpeechMikeDeviceInfo> onConnected = info => connected.Enqueue(info.LFHNumber);
            _manager.Activate();
            // Handlers are added after Activate, so the events of the initial devices are not
            // counted.
            _manager.DeviceDisconnected += onDisconnected;
            _manager.DeviceConnected += onConnected;
            try
            {
                // Marking the foot control disconnected in the file should raise
                // DeviceDisconnected once and drop it from the foot control count.
                WriteDevices(PREMIUM, FOOT_CONTROL.Replace("Connected='true'", "Connected='false'"));
                WaitFor(() => disconnected == 1);
                Assert.Equal(0, _manager.GetNumberOfDevices(SpeechMikeDeviceType.FootControl));

                WriteDevices(PREMIUM, FOOT_CONTROL);
                WaitFor(() => connected.Contains(2330));
                Assert.Equal(1, _manager.GetNumberOfDevices(SpeechMikeDeviceType.FootControl));
            }
            finally
            {
                _manager.DeviceDisconnected -= onDisconnected;
                _manager.DeviceConnected -= onConnected;
            }
        }

        [Fact]
        public void OnlyTheFirstAirSpeechMikeDecidesOutOfRange()
        {
            // Wireless='1' on the Type 6 device alone leaves the flag false; only the Type 4
            // devices added below are expected to decide it.
            WriteDevices(PREMIUM.Replace("Connected='true'", "Connected='true' Wireless='1'"), FOOT_CONTROL);
            _manager.Activate();
            Assert.False(_manager.IsFirstConnectedSpeechMikeAirOutOfRange);

            // Two Type 4 devices follow the first two. Index 2, with Wireless='1', is the first of
            // them and decides the flag; index 3, with Wireless='0', is in range.
            WriteDevices(PREMIUM, FOOT_CONTROL,
                "<Device LFH='3000' Type='4' Name='SpeechMike Air' SerialNumber='SMA-1' Firmware='1.2' Wireless='1' />",
                "<Device LFH='3010' Type='4' Name='SpeechMike Air' SerialNumber='SMA-2' Firmware='1.2' Wireless='0' />");
            // Activate is called again without Deactivate and is expected to read the rewritten
            // file.
            _manager.Activate();
            Assert.True(_manager.IsFirstConnectedSpeechMikeAirOutOfRange);
            Assert.True(_manager.IsOutOfRange(2));
            Assert.False(_manager.IsOutOfRange(3));
        }

        [Fact]
        public void OnlyDpm4ModelsCountAsSupportedDpmDevices()
        {
            WriteDevices(PREMIUM,
                "<Device LFH='8000' Type='1' Name='DPM 8000' SerialNumber='D-1' Firmware='1.0' />",
                "<Device LFH='9600' Type='1' Name='DPM 9600' SerialNumber='D-2' Firmware='1.0' />");
            _manager.Activate();

            // Of the two Type 1 devices, only one counts unless unsupported types are included.
            Assert.Equal(1, _manager.GetNumberOfDpmDevices());
            Assert.Equal(2, _manager.GetNumberOfDpmDevices(includeUnsupportedDPMDeviceTypes: true));
        }
    }
}

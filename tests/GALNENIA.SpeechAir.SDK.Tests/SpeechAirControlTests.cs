/*
 * Runs SpeechAirControl against a temporary folder named by SPEECHAIR_DEVICE_ROOT. The tests write
 * config.out files into its SpeechAir and DictationRecorder subfolders, and the SDK writes
 * config.in files back. The constructor installs a pumping synchronization context before each
 * test, and Dispose restores the previous context and deletes the folder, so every test starts
 * with no device. Device events reach a test only while it pumps that context through PumpUntil.
 * Initialize and Deinitialize rules, and the firmware-version and hash helpers, are tested without
 * a device.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using GALNENIA.SpeechAir.Common.Configuration;
using Xunit;

namespace GALNENIA.SpeechAir.SDK.Tests
{
    /// <summary>
    /// The SDK's device jobs through SpeechAirControl and the stand-in device: a folder that stands for the SpeechAir's
    /// storage root, named by SPEECHAIR_DEVICE_ROOT.
    /// </summary>
    [Collection("device")]
    public class SpeechAirControlTests : IDisposable
    {
        /// <summary>A UI-thread-like context: posted work runs on the test thread while it pumps.</summary>
        private class PumpingContext : SynchronizationContext
        {
            /// <summary>
            /// Holds posted callbacks until PumpUntil runs them on the pumping thread; only Post
            /// calls are queued here.
            /// </summary>
            private readonly BlockingCollection<Action> _Queue = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state) => _Queue.Add(() => d(state));

            /// <summary>
            /// Runs queued work until done returns true or timeoutMs passes, and reports whether
            /// done became true. done is checked before each wait, so a condition that is already
            /// met returns true without running anything. TryTake waits at most the remaining time,
            /// so a quiet queue cannot overrun the deadline. Example: with 1500 ms and no posts, it
            /// waits once for about 1500 ms, then left is no longer positive and it returns false.
            /// </summary>
            public bool PumpUntil(Func<bool> done, int timeoutMs = 10000)
            {
                var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
                while (!done())
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    if (_Queue.TryTake(out var work, left))
                        work();
                }
                return true;
            }
        }

        /// <summary>
        /// A new GUID per test instance, so files left by one test cannot appear in another.
        /// </summary>
        private readonly string _Root = Path.Combine(Path.GetTempPath(), "speechair-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured in a field initializer, before the constructor replaces the context, so Dispose
        /// can restore it.
        /// </summary>
        private readonly SynchronizationContext _OldContext = SynchronizationContext.Current;
        private readonly PumpingContext _Context = new PumpingContext();

        public SpeechAirControlTests()
        {
            SynchronizationContext.SetSynchronizationContext(_Context);
            // Environment variables are process-wide, which is why the class sits in the device
            // collection; the 2100 set next comes back as the connected device's LFHNumber.
            Environment.SetEnvironmentVariable("SPEECHAIR_DEVICE_ROOT", _Root);
            Environment.SetEnvironmentVariable("SPEECHAIR_DEVICE_LFH", "2100");
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_OldContext);
            // Some tests delete the root themselves or never create it, hence the existence check.
            if (Directory.Exists(_Root))
                Directory.Delete(_Root, true);
        }

        /// <summary>
        /// Writes config.out for the OS and, if asked, config.out.xml for the recorder; a root
        /// without SpeechAir/config.out raises no connect event.
        /// </summary>
        private void PlugInDevice(bool withRecorder)
        {
            Directory.CreateDirectory(Path.Combine(_Root, "SpeechAir"));
            TestFiles.OSConfigOut().Save(Path.Combine(_Root, "SpeechAir", "config.out"));
            if (withRecorder)
            {
                Directory.CreateDirectory(Path.Combine(_Root, "DictationRecorder"));
                TestFiles.RecorderConfigOut().Save(Path.Combine(_Root, "DictationRecorder", "config.out.xml"));
            }
        }

        [Fact]
        public void ConnectedDeviceIsReadWrittenAndDisconnected()
        {
            PlugInDevice(withRecorder: true);
            var control = new SpeechAirControl();
            ISpeechAirDevice connected = null;
            bool disconnected = false;
            // Handlers are attached before Initialize so that a device already present in the
            // folder is reported to them.
            control.DeviceConnected += d => connected = d;
            control.DeviceDisconnected += () => disconnected = true;
            control.Initialize(SpeechAirControlMode.MasterLockDisabled);
            try
            {
                // The connect event is seen only while the test thread pumps the context.
                Assert.True(_Context.PumpUntil(() => connected != null), "no DeviceConnected event");
                Assert.Same(connected, control.ConnectedDevice);
                Assert.Equal("SA0001234", connected.SerialNumber);
                Assert.Equal(2100, connected.LFHNumber);
                Assert.True(connected.IsConfigurationAccessible);
                Assert.True(connected.IsZentevikDictationRecorderInstalled);

                var os = connected.SpeechAirOSConfiguration;
                Assert.Equal("Dr. Miller", os.OwnerInfo.Value);
                Assert.Equal("6.1.2", os.Firmware.Version);
                os.OwnerInfo.Value = "Dr. Jones";
                // The test expects this added network under WLANNetworks/AddOrUpdate in config.in.
                os.WLANs.Add(new WLAN { SSID = "Home", SecurityMode = SecurityMode.WPA, WPAPassword = "home1234" }, false);
                var recorder = connected.ZentevikDictationRecorderConfiguration;
                Assert.Equal("Smith", recorder.Authors.Value[2]);
                // Authors.Value is indexed from 1: slot 2 holds Smith, the second parsed name, and
                // slot 3 was empty before this.
                recorder.Authors.Value[3] = "Jones";

                // The assertions below read config.in and config.in.xml straight from the folder
                // to see what this call wrote.
                connected.WriteConfigurationToDevice();

                var osIn = XDocument.Load(Path.Combine(_Root, "SpeechAir", "config.in")).Root;
                Assert.Equal("in", (string)osIn.Attribute("Direction"));
                Assert.Equal("Dr. Jones", (string)osIn.Elements("Setting").Single(e => (string)e.Attribute("ID") == "OwnerInfo").Attribute("Value"));
                Assert.Equal("Home", (string)osIn.Element("WLANNetworks").Element("AddOrUpdate").Attribute("SSID"));
                var recorderIn = XDocument.Load(Path.Combine(_Root, "DictationRecorder", "config.in.xml")).Root;
                var authors = recorderIn.Elements("Setting").Single(e => (string)e.Attribute("ID") == "Authors");
                // Item1 to Item3 hold the two parsed names plus the one set above, so unchanged
                // slots are written back as well.
                Assert.Equal(new[] { "Miller", "Smith", "Jones" }, Enumerable.Range(1, 3).Select(i => (string)authors.Attribute("Item" + i)));

                // Deleting the whole root unplugs the device; the control must then raise
                // DeviceDisconnected, mark the device not connected and clear ConnectedDevice.
                Directory.Delete(_Root, true);
                Assert.True(_Context.PumpUntil(() => disconnected), "no DeviceDisconnected event");
                Assert.False(connected.IsConnected);
                Assert.Null(control.ConnectedDevice);
            }
            finally
            {
                // In finally so the control is deinitialized even when an assertion fails.
                control.Deinitialize();
            }
        }

        [Fact]
        public void PendingChangeMakesConfigurationInaccessible()
        {
            PlugInDevice(withRecorder: false);
            // An existing config.in marks a pending change: the device still connects, but its
            // configuration is not accessible.
            File.WriteAllText(Path.Combine(_Root, "SpeechAir", "config.in"), "<Configuration />");
            var control = new SpeechAirControl();
            ISpeechAirDevice connected = null;
            control.DeviceConnected += d => connected = d;
            control.Initialize(SpeechAirControlMode.MasterLockDisabled);
            try
            {
                Assert.True(_Context.PumpUntil(() => connected != null), "no DeviceConnected event");
                Assert.False(connected.IsConfigurationAccessible);
                // No DictationRecorder folder was written, so the recorder is reported as not
                // installed.
                Assert.False(connected.IsZentevikDictationRecorderInstalled);
                // Both reading the configuration and writing it throw
                // ConfigurationAccessNotAllowedException while the change is pending.
                Assert.Throws<ConfigurationAccessNotAllowedException>(() => connected.SpeechAirOSConfiguration);
                Assert.Throws<ConfigurationAccessNotAllowedException>(() => connected.WriteConfigurationToDevice());
            }
            finally
            {
                control.Deinitialize();
            }
        }

        [Fact]
        public void FolderWithoutConfigurationIsIgnored()
        {
            Directory.CreateDirectory(_Root);
            var control = new SpeechAirControl();
            ISpeechAirDevice connected = null;
            control.DeviceConnected += d => connected = d;
            control.Initialize(SpeechAirControlMode.MasterLockDisabled);
            try
            {
                // Expected to time out: with no SpeechAir folder under the root, no
                // DeviceConnected arrives within 1500 ms and PumpUntil returns false.
                Assert.False(_Context.PumpUntil(() => connected != null, 1500));
                Assert.Null(control.ConnectedDevice);
            }
            finally
            {
                control.Deinitialize();
            }
        }

        [Fact]
        public void InitializeRules()
        {
            var control = new SpeechAirControl();
            // Mode throws before Initialize, and a mode value cast from 7 is rejected with
            // ArgumentException.
            Assert.Throws<InvalidOperationException>(() => control.Mode);
            Assert.Throws<ArgumentException>(() => control.Initialize((SpeechAirControlMode)7));

            // Initialize needs a current SynchronizationContext and throws NotSupportedException
            // without one; the pumping context is restored right after so the rest of the test can
            // initialize.
            SynchronizationContext.SetSynchronizationContext(null);
            Assert.Throws<NotSupportedException>(() => control.Initialize(SpeechAirControlMode.MasterLockDisabled));
            SynchronizationContext.SetSynchronizationContext(_Context);

            control.Initialize(SpeechAirControlMode.MasterLockEnabled);
            var second = new SpeechAirControl();
            try
            {
                Assert.Equal(SpeechAirControlMode.MasterLockEnabled, control.Mode);
                Assert.Throws<InvalidOperationException>(() => control.Initialize(SpeechAirControlMode.MasterLockEnabled));
                // A second instance cannot take MasterLockEnabled mode while this one holds it,
                // and the same instance cannot initialize twice.
                Assert.Throws<MasterLockEnabledModeNotAllowedException>(() => second.Initialize(SpeechAirControlMode.MasterLockEnabled));
            }
            finally
            {
                // (the named mutex of MasterLockEnabled mode outlives Deinitialize under Mono, so it is taken once here)
                control.Deinitialize();
            }
            // Deinitialize on a control that is no longer initialized throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => control.Deinitialize());
        }

        [Fact]
        public void CalculateHashAndFirmwareVersionFromFiles()
        {
            Directory.CreateDirectory(_Root);
            var control = new SpeechAirControl();
            // 5000 bytes counting 0 to 255 over and over as the byte cast wraps, so the image is
            // not uniform and its reversed copy differs.
            var image = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            string firmware = Path.Combine(_Root, "update.safw");
            TestFiles.WriteFirmware(firmware, "6.2.0", image);
            string picture = Path.Combine(_Root, "wallpaper.PNG");
            File.WriteAllBytes(picture, new byte[] { 1, 2, 3 });

            // The version comes from the package header that WriteFirmware lays out.
            Assert.Equal("6.2.0", control.GetFirmwareVersion(firmware));
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                // a firmware package is hashed without its header; other files whole
                Assert.Equal(sha.ComputeHash(image), control.CalculateHashFromFile(firmware));
                Assert.Equal(sha.ComputeHash(new byte[] { 1, 2, 3 }), control.CalculateHashFromFile(picture));
            }

            string damaged = Path.Combine(_Root, "damaged.safw");
            TestFiles.WriteFirmware(damaged, "6.2.0", image, damaged: true);
            // This package stores the hash of the intact image but carries the image reversed, so
            // the check fails and no version is returned.
            Assert.Throws<InvalidDataException>(() => control.GetFirmwareVersion(damaged));
            string notFirmware = Path.Combine(_Root, "other.safw");
            File.WriteAllBytes(notFirmware, new byte[100]);
            // A hundred zero bytes lack the SAFW marker, so a .safw file that is not a package is
            // rejected; a missing .txt file fails with ArgumentException.
            Assert.Throws<InvalidDataException>(() => control.CalculateHashFromFile(notFirmware));
            Assert.Throws<ArgumentException>(() => control.CalculateHashFromFile(Path.Combine(_Root, "notes.txt")));
        }
    }
}

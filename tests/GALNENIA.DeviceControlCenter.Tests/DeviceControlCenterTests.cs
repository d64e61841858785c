/*
 * Exercises the device-control jobs that need no windows: device listing and plugging, firmware
 * import, upgrade and download checks, application profiles, the updater mutex check, and the
 * consistency of the factory defaults. Each test points SPEECHMIKE_STANDIN_FILE at a devices.xml
 * in its own temporary folder, and tests that need devices call SpeechMike.Init themselves.
 * Dispose shuts the static control down, clears the FirmwareFolder setting and deletes the folder,
 * so no device or firmware state reaches the next test in the "speechmike" collection. Firmware
 * files are written by WriteFirmware, and profiles come from SampleConfiguration.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Input;
using System.Xml.Linq;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;
using GALNENIA.DeviceControlCenter.Engine.FirmwareDownload;
using PIA.SpMikeCtrl;
using Xunit;

namespace GALNENIA.DeviceControlCenter.Tests
{
    /// <summary>
    /// The Device Control Center's jobs below its windows (WPF, which Mono lacks): the devices of the stand-in SpeechMike
    /// control (a device file named by SPEECHMIKE_STANDIN_FILE), firmware, application profiles and the updater lock.
    /// </summary>
    [Collection("speechmike")]
    public class DeviceControlCenterTests : IDisposable
    {
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "dcc-" + Guid.NewGuid().ToString("N"));

        public DeviceControlCenterTests()
        {
            Directory.CreateDirectory(_Folder);
            Environment.SetEnvironmentVariable("SPEECHMIKE_STANDIN_FILE", Path.Combine(_Folder, "devices.xml"));
        }

        public void Dispose()
        {
            SpeechMike.Shutdown();
            // Emptying the persisted folder setting keeps later tests from finding this test's
            // firmware store.
            Config.SetValue("FirmwareFolder", "", false);
            Directory.Delete(_Folder, true);
        }

        /// <summary>A firmware file as the stand-in control reads it.</summary>
        private static void WriteFirmware(string path, int major, int minor)
        {
            // A header line with the device type's number and the version as major.minor, then
            // image data. Major 2 and minor 6 give a version read back as 2.6.
            File.WriteAllText(path, string.Format("SPMFW {0} {1}.{2}\nimage", (int)spmFirmwareDeviceType.spmFirmwareSpeechMikePremium, major, minor));
        }

        [Fact]
        public void ConnectedDevicesAreListedWithTheirFactoryDefaultsAndFollowPlugging()
        {
            // Device-list events may arrive on another thread. The blocking collection lets the
            // test wait for them with a timeout.
            var changes = new BlockingCollection<Tuple<SpeechMike.DeviceListChangeOperation, int>>();
            SpeechMike.DeviceListChangedDelegate handler = (operation, id) => changes.Add(Tuple.Create(operation, id));
            SpeechMike.DeviceListChanged += handler;
            try
            {
                SpeechMike.Init();
                // Init raises DeviceAdded once for each connected device in the file: two of them
                // here.
                Assert.Equal(2, changes.Count(c => c.Item1 == SpeechMike.DeviceListChangeOperation.DeviceAdded));
                // Drains the start-up events so only changes caused by the file edit remain.
                while (changes.TryTake(out _)) { }
                var devices = SpeechMike.DeviceList;
                var mike = devices.Single(d => d.LFH == 3500);
                Assert.True(mike.IsSpeechMike);
                Assert.Equal(DeviceCategory.SpeechMike, mike.Category);
                Assert.Equal("ButtonUnderneath1", mike.GetTriggerButtonId());
                Assert.Equal(new Version(2, 5), mike.FirmwareVersion);
                Assert.True(mike.IsFirmwareUpgradeSupported && mike.IsDeviceAvailable && mike.IsPickAndDropSupported);
                var foot = devices.Single(d => d.LFH == 2330);
                Assert.True(foot.IsFootControl);
                Assert.False(foot.IsFirmwareUpgradeSupported);

                // unplugging the foot control, and plugging in a device the factory defaults don't know
                string file = Environment.GetEnvironmentVariable("SPEECHMIKE_STANDIN_FILE");
                var xml = XDocument.Load(file);
                // Marks the foot control as disconnected and adds a device with LFH 9999, which
                // the factory defaults do not know. Saving the file is what the control reacts to.
                xml.Root.Elements("Device").Single(d => (int)d.Attribute("LFH") == 2330).SetAttributeValue("Connected", false);
                xml.Root.Add(new XElement("Device", new XAttribute("LFH", 9999), new XAttribute("Type", 1), new XAttribute("Name", "Other"), new XAttribute("SerialNumber", "X")));
                xml.Save(file);

                // Waits up to five seconds for the removal. A further second with no event shows
                // that the unknown device is never added to the list.
                Assert.True(changes.TryTake(out var change, 5000));
                Assert.Equal(SpeechMike.DeviceListChangeOperation.DeviceRemoved, change.Item1);
                Assert.Equal(foot.Id, change.Item2);
                Assert.False(changes.TryTake(out change, 1000));
                Assert.Equal(new[] { 3500 }, SpeechMike.DeviceList.Select(d => d.LFH));
            }
            finally
            {
                // The event is static, so the handler is removed in finally whatever the outcome;
                // otherwise it would outlive the test.
                SpeechMike.DeviceListChanged -= handler;
            }
        }

        [Fact]
        public void FirmwareIsImportedFromAFolderAndUpgradesTheDevice()
        {
            SpeechMike.Init();
            var mike = SpeechMike.DeviceList.Single(d => d.LFH == 3500);
            string store = Path.Combine(_Folder, "store");
            Config.SetValue("FirmwareFolder", store, false);
            string source = Path.Combine(_Folder, "import");
            Directory.CreateDirectory(source);
            WriteFirmware(Path.Combine(source, "smp_2_06.fw"), 2, 6);
            WriteFirmware(Path.Combine(source, "smp_2_07.fw"), 2, 7);
            File.WriteAllText(Path.Combine(source, "readme.txt"), "release notes");
            // The store is still empty, so the device on 2.5 has nothing to upgrade to.
            Assert.False(SpeechMike.Firmware.HasAnyUpgradeAvailable(mike));

            // FirmwareUpgradePage.ImportFiles
            Assert.Equal(2, SpeechMike.Firmware.ImportFiles(source));
            Assert.Equal(new[] { new Version(2, 6), new Version(2, 7) },
                SpeechMike.Firmware.GetFirmwareVersionList(spmFirmwareDeviceType.spmFirmwareSpeechMikePremium).OrderBy(v => v));
            Assert.False(File.Exists(Path.Combine(store, "readme.txt")));
            Assert.True(SpeechMike.Firmware.HasAnyUpgradeAvailable(mike));

            // FirmwareUploadWindow: the upgrade reports its progress, then the device comes back with the new version
            var progress = new BlockingCollection<int>();
            var reconnected = new ManualResetEventSlim();
            SpeechMike.Control.SPMEventFirmwareUpgradeProgress += (id, percent) => progress.Add(percent);
            // Filters by the device's ID, so only this device coming back releases the wait.
            SpeechMike.Control.SPMEventDeviceConnected += id => { if (id == mike.Id) reconnected.Set(); };
            SpeechMike.Firmware.StartFirmwareUpgrade(mike, new Version(2, 7));
            // Waits up to ten seconds for the reconnect. The last reported progress must be 100,
            // and the same DeviceInfo object must now carry the new version.
            Assert.True(reconnected.Wait(10000), "the device did not come back");
            Assert.Equal(100, progress.Last());
            Assert.Equal(new Version(2, 7), mike.FirmwareVersion);
            // 2.7 is the newest version in the store, so no further upgrade is offered.
            Assert.False(SpeechMike.Firmware.HasAnyUpgradeAvailable(mike));
        }

        [Fact]
        public void FirmwareDownloadCheckTakesOnlyWhatIsNewerThanBundledAndDevices()
        {
            SpeechMike.Init();
            var mike = SpeechMike.DeviceList.Single(d => d.LFH == 3500);
            string store = Path.Combine(_Folder, "store");
            Config.SetValue("FirmwareFolder", store, false);
            Directory.CreateDirectory(store);
            WriteFirmware(Path.Combine(store, "smp_2_06.fw"), 2, 6);
            // The 3.0 file lies next to the manifest, and the manifest names it only by a relative
            // URL. The download below succeeds because that URL is resolved against the manifest's
            // location.
            WriteFirmware(Path.Combine(_Folder, "smp_3_00.fw"), 3, 0);
            string manifest = Path.Combine(_Folder, "manifest.xml");
            new XElement("Manifest", new XElement("Firmware", new XAttribute("DeviceType", "spmFirmwareSpeechMikePremium"),
                new XAttribute("Version", "3.0"), new XAttribute("Url", "smp_3_00.fw"))).Save(manifest);

            // One result for the device type of the given devices. The latest local version is
            // 2.6, the newest in the store.
            var info = FirmwareDownloadChecker.ReadManifest(new Uri(manifest).AbsoluteUri, new[] { mike }).Single();
            Assert.Equal(new Version(2, 6), info.LatestLocalFirmwareVersion);
            Assert.Equal(new Version(3, 0), info.ManifestVersion);
            Assert.True(info.IsNewerAvailableToDownload());
            // Exactly one file is downloaded, and it lands in the firmware store, where the 3.0
            // version then appears.
            Assert.Equal(1, FirmwareDownloadChecker.DownloadNewerFirmware(new Uri(manifest).AbsoluteUri, new[] { mike }));
            Assert.Contains(new Version(3, 0), SpeechMike.Firmware.GetFirmwareVersionList(spmFirmwareDeviceType.spmFirmwareSpeechMikePremium));

            // bundled firmware as new as the manifest's, devices already on it, or no address: nothing to download
            Assert.False(new FirmwareFileInfo(spmFirmwareDeviceType.spmFirmwareSpeechMikePremium, new[] { new Version(2, 0) }) { ManifestVersion = new Version(3, 0), DownloadUrl = "x" }.IsNewerAvailableToDownload());
            Assert.False(new FirmwareFileInfo(spmFirmwareDeviceType.spmFirmwareSpeechMikePremium, new[] { new Version(4, 0) }) { ManifestVersion = new Version(3, 1), DownloadUrl = "x" }.IsNewerAvailableToDownload());
            // A URL of only whitespace counts as no address.
            Assert.False(new FirmwareFileInfo(spmFirmwareDeviceType.spmFirmwareSpeechMikePremium, new[] { new Version(2, 0) }) { ManifestVersion = new Version(3, 1), DownloadUrl = " " }.IsNewerAvailableToDownload());
        }

        /// <summary>
        /// Three profiles in a fixed order: an active default profile with no target application,
        /// the active Editor profile with a three-step operation, and an inactive Mail profile. The
        /// tests rely on Editor being at index 1.
        /// </summary>
        private static ApplicationControlConfiguration SampleConfiguration()
        {
            var configuration = new ApplicationControlConfiguration { DragonMuteMode = DragonMuteMode.MuteDevice };
            var record = new Operation { Name = "Save", Event = spmControlDeviceEvent.spmRecordPressed, ModifierKey = ModifierKeys.Control };
            record.Steps.Add(new OperationElementHotkey { Hotkey = new Hotkey { Key = Key.S, Modifiers = ModifierKeys.Control } });
            record.Steps.Add(new OperationElementDelay { Delay = 250 });
            record.Steps.Add(new OperationElementDragonCommand { DragonCommand = DragonCommand.MouseGridHoldEnd });
            var editor = new ApplicationProfile { TargetApplication = "Editor", Active = true };
            editor.OperationList.Add(record);
            var play = new Operation { Event = spmControlDeviceEvent.spmPlayReleased };
            play.Steps.Add(new OperationElementText { Text = "played" });
            var defaults = new ApplicationProfile { Active = true };
            defaults.OperationList.Add(play);
            configuration.ApplicationProfileList.Add(defaults);
            configuration.ApplicationProfileList.Add(editor);
            configuration.ApplicationProfileList.Add(new ApplicationProfile { TargetApplication = "Mail", Active = false });
            return configuration;
        }

        [Fact]
        public void ProfilesAreExportedImportedAndCopied()
        {
            // ApplicationControlConfigurationPage.SaveConfigToFile (whole configuration) and LoadConfigFromFile
            string file = Path.Combine(_Folder, "profiles.xml");
            // Saves the whole configuration and loads it into a fresh object. Profile order, the
            // null target of the default profile and each step's type and values all survive.
            SampleConfiguration().Save(file);
            var loaded = new ApplicationControlConfiguration();
            loaded.Load(file);
            Assert.Equal(DragonMuteMode.MuteDevice, loaded.DragonMuteMode);
            Assert.Equal(new[] { null, "Editor", "Mail" }, loaded.ApplicationProfileList.Select(p => p.TargetApplication));
            var operation = loaded.ApplicationProfileList[1].OperationList.Single();
            Assert.Equal(spmControlDeviceEvent.spmRecordPressed, operation.Event);
            Assert.Equal(ModifierKeys.Control, operation.ModifierKey);
            Assert.Equal(new[] { OperationElementType.Hotkey, OperationElementType.Delay, OperationElementType.DragonCommand }, operation.Steps.Select(s => s.Type).ToArray());
            Assert.Equal(Key.S, ((OperationElementHotkey)operation.Steps[0]).Hotkey.Key);
            Assert.Equal(250, ((OperationElementDelay)operation.Steps[1]).Delay);

            // Apply and Test hand over copies: a later edit reaches neither the copy nor its steps
            var copy = (ApplicationControlConfiguration)loaded.Clone();
            ((OperationElementHotkey)operation.Steps[0]).Hotkey.Key = Key.P;
            loaded.ApplicationProfileList.RemoveAt(2);
            Assert.Equal(3, copy.ApplicationProfileList.Count);
            Assert.Equal(Key.S, ((OperationElementHotkey)copy.ApplicationProfileList[1].OperationList[0].Steps[0]).Hotkey.Key);
            var step = (OperationElementHotkey)copy.ApplicationProfileList[1].OperationList[0].Steps[0];
            // Cloning a single step also copies its Hotkey object instead of sharing it.
            Assert.NotSame(step.Hotkey, ((OperationElementHotkey)step.Clone()).Hotkey);

            // A document whose root is not a configuration is refused with
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new ApplicationControlConfiguration().Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("<Other />"))));
        }

        [Fact]
        public void ProfileOfAProgramIsItsActiveProfileElseTheDefault()
        {
            var configuration = SampleConfiguration();
            // The lookup ignores case. An inactive profile or an unknown program falls back to the
            // default profile, and with the default inactive as well the result is null.
            Assert.Equal("Editor", configuration.GetProfile("editor").TargetApplication);
            Assert.Null(configuration.GetProfile("Mail").TargetApplication);
            Assert.Null(configuration.GetProfile("Other").TargetApplication);
            configuration.ApplicationProfileList[0].Active = false;
            Assert.Null(configuration.GetProfile("Other"));
        }

        [Fact]
        public void RunningUpdaterClientIsSeenThroughItsMutex()
        {
            // Check looks for the named mutex, and StateChanged fires only when the answer
            // changes. The first check finds nothing and raises no event.
            var check = new PRDMCheck();
            bool? reported = null;
            check.StateChanged += running => reported = running;
            check.Check();
            Assert.False(check.IsRunning);
            Assert.Null(reported);
            // Creating the mutex with initial ownership stands for a running updater. The next
            // check reports it as running.
            using (var updater = new Mutex(true, PRDMCheck.MutexName))
            {
                check.Check();
                Assert.True(check.IsRunning);
                Assert.True(reported);
                // This thread owns the mutex, so it releases it before the using block closes the
                // handle. The last check then reports false.
                updater.ReleaseMutex();
            }
            check.Check();
            Assert.False(reported);
        }

        [Fact]
        public void FactoryDefaultsNameTheControlsButtonsEventsAndTexts()
        {
            // The resource texts of the Configuration assembly, located through one of its types.
            var texts = new ResourceManager("GALNENIA.DeviceControlCenter.Configuration.Properties.Resources",
                typeof(GALNENIA.DeviceControlCenter.Configuration.EditorMode).Assembly);
            var defaults = XElement.Parse(Helpers.FactoryDefaults);
            foreach (var device in defaults.Element("Devices").Elements("Device"))
            {
                // For foot controls, DefaultEventId "Record" must exist as spmRecordPressed. For
                // other devices, the button ID must name an spmSpeechMikeButtons value and the
                // event an spmConfigurationEvents value with the spmEvent prefix.
                bool foot = (string)device.Attribute("Category") == "FootControl";
                foreach (var button in device.Element("Buttons").Elements("Button"))
                {
                    string id = (string)button.Attribute("Id"), eventId = (string)button.Attribute("DefaultEventId");
                    if (foot)
                        Assert.True(Enum.IsDefined(typeof(spmControlDeviceEvent), "spm" + eventId + "Pressed"), eventId);
                    else
                    {
                        Assert.True(Enum.IsDefined(typeof(spmSpeechMikeButtons), "spm" + id), id);
                        Assert.True(Enum.IsDefined(typeof(spmConfigurationEvents), "spmEvent" + eventId), eventId);
                    }
                    // The text key is the ButtonName attribute when present, otherwise
                    // SpeechMikeEvent_ followed by the event ID.
                    Assert.NotNull(texts.GetString((string)button.Attribute("ButtonName") ?? "SpeechMikeEvent_" + eventId));
                }
            }
            // Keyed by DeviceType; ToDictionary throws if two event lists share a device type.
            var lists = defaults.Element("EventLists").Elements("EventList").ToDictionary(l => (string)l.Attribute("DeviceType"), l => l.Elements("Event").Select(e => (string)e.Attribute("Id")).ToList());
            foreach (string id in lists["ApplicationControlEvents"])
            {
                // Every application-control event needs both a Pressed and a Released value and
                // must also be listed in AllEvents.
                Assert.True(Enum.IsDefined(typeof(spmControlDeviceEvent), "spm" + id + "Pressed") && Enum.IsDefined(typeof(spmControlDeviceEvent), "spm" + id + "Released"), id);
                Assert.Contains(id, lists["AllEvents"]);
            }
            Assert.All(lists["AllEvents"], id => Assert.NotNull(texts.GetString("Event_" + id)));
            Assert.All(lists["SpeechMike"], id => Assert.NotNull(texts.GetString("SpeechMikeEvent_" + id)));
            // GetEventId maps a device event back to its ID without the prefix and suffix. Zero
            // maps to NoEvent.
            Assert.Equal("Record", SpeechMike.GetEventId(spmControlDeviceEvent.spmRecordPressed));
            Assert.Equal("NoEvent", SpeechMike.GetEventId(0));
        }
    }
}

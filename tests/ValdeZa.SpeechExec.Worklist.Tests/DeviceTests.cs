using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GALNENIA.SpeechExec.DictController.Tests;
using SpExec.Common.Profiles;
using ValdeZa.SpeechExec.AudioManager;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// The device steps of initializeWLInstance after WorklistStart's, as far as Mono lets them run: the recorder's
    /// controller, the DPM and SpeechAir controllers, the main window's toolbar model and, after the main window, the
    /// SpeechMike helper. The main window hosts WPF: a form of its base class stands for it, on the test's UI thread.
    /// Their tests run after the worklist's collection: once the recorder was tried, Mono reports the missing WPF
    /// assembly to a later start of the worklist's Main (InvalidLicenseTests) as a type load failure.
    /// </summary>
    internal sealed class WorklistDevices : IDisposable
    {
        internal WorklistDevices()
        {
            try
            {
                PlayRecController.initializeLicensing();
            }
            catch (SystemException)
            {
                // Its dictation object holds a WPF window, which Mono can't load on a first try; the controller stays.
            }
            DPMController.initialize();
            SpeechAirController.Initialize();
            typeof(WorklistMainClass).GetMethod("InitializeMainToolbarVM", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            SpeechMike2ConfigHelper.initialize();
        }

        /// <summary>Runs the job with the main window shown (on the UI thread).</summary>
        internal static void WithMainWindow(Action<Form> job)
        {
            FieldInfo mainForm = typeof(WorklistMainClass).GetField("m_MainForm", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var main = new SpecialMinimizableForm())
            {
                main.Show();
                mainForm.SetValue(WorklistMainClass.I, main);
                try
                {
                    job(main);
                }
                finally
                {
                    mainForm.SetValue(WorklistMainClass.I, null);
                }
            }
        }

        /// <summary>Lets the UI thread run what was handed to it until the condition holds.</summary>
        internal static void Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            SpeechMike2ConfigHelper.deinitialize();
            SpeechAirController.Deinitialize();
            DPMController.deinitialize();
            PlayRecController.deinitialize();
        }
    }

    /// <summary>
    /// The SpeechMike reset the settings' SpeechMike page offers (UserSettController hands it to SpeechMike2ConfigHelper),
    /// over the SpeechMike stand-in: a device whose buttons and settings were changed is put back to a new device's.
    /// </summary>
    [Collection("Worklist devices")]
    public class SpeechMikeResetTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "speechmike-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly WorklistStart _worklist = new WorklistStart();
        private readonly WorklistDevices _devices;

        public SpeechMikeResetTests()
        {
            Environment.SetEnvironmentVariable("SPEECHMIKE_STANDIN_FILE", _file);
            SpeechMike();
            _devices = new WorklistDevices();
            // The control reads its devices and reports them connected.
            SpeechMike2ConfigHelper.I.activateMike();
        }

        public void Dispose()
        {
            _devices.Dispose();
            _worklist.Dispose();
            Environment.SetEnvironmentVariable("SPEECHMIKE_STANDIN_FILE", null);
            File.Delete(_file);
        }

        /// <summary>A SpeechMike Premium whose first button plays, sixth inserts and seventh sends a command, locked, with the scroll wheel on.</summary>
        private void SpeechMike()
        {
            new XDocument(new XElement("SpeechMikeControl", new XElement("Device", new XAttribute("LFH", 3500), new XAttribute("Type", 6),
                new XAttribute("Name", "SpeechMike Premium"), new XAttribute("SerialNumber", "SMP3500-000007"), new XAttribute("Firmware", "2.5"),
                new XElement("Setting", new XAttribute("Name", "Lock"), new XAttribute("Value", 1)),
                new XElement("Setting", new XAttribute("Name", "ScrollWheel"), new XAttribute("Value", 1)),
                new[] { (0, SpeechMikeConfigurationEvent.Play), (5, SpeechMikeConfigurationEvent.Insert), (19, SpeechMikeConfigurationEvent.Command) }
                    .Select(b => new XElement("Button", new XAttribute("Index", b.Item1), new XAttribute("Event", (int)b.Item2)))))).Save(_file);
        }

        [Fact]
        public void ResetPutsTheButtonsAndSettingsBackToANewDevicesAndReportsIt_ButNotWithoutADevice()
        {
            var ui = new UiThread().OnMessageBox();
            ui.Run(() => WorklistDevices.WithMainWindow(main =>
            {
                SpeechMike2ConfigHelper.I.resetConnectedSpeechMikeDevice(SpeechMikeDeviceType.All);

                // Unplugged, a reset finds nothing to reset and reports nothing (a message box would stay open here).
                var file = XDocument.Load(_file);
                file.Root.Element("Device").SetAttributeValue("Connected", false);
                file.Save(_file);
                WorklistDevices.Until(() => SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.AllSpeechMike) == 0);
                SpeechMike2ConfigHelper.I.resetConnectedSpeechMikeDevice(SpeechMikeDeviceType.All);
            }));

            Assert.Equal(new[] { UICommonStrings.MESSAGE_RESET_DEVICE_SUCCESSFUL }, ui.Messages);
            // Read back from the device file, as the control reads it when the device is plugged in again.
            var device = XDocument.Load(_file).Root.Element("Device");
            Func<int, int> buttonEvent = index => (int?)device.Elements("Button").SingleOrDefault(b => (int)b.Attribute("Index") == index)?.Attribute("Event") ?? 0;
            var newDevice = new[] { SpeechMikeConfigurationEvent.Record, SpeechMikeConfigurationEvent.Stop, SpeechMikeConfigurationEvent.Play,
                SpeechMikeConfigurationEvent.FastForward, SpeechMikeConfigurationEvent.FastRewind, SpeechMikeConfigurationEvent.EOL };
            Assert.All(Enum.GetValues(typeof(SpeechMikeButton)).Cast<int>(), b =>
                Assert.Equal(b < 6 ? (int)newDevice[b] : 0, buttonEvent(b)));
            Assert.All(device.Elements("Setting").Where(s => (string)s.Attribute("Name") != "DisplayState"), s => Assert.Equal(0, (int)s.Attribute("Value")));
        }
    }

    /// <summary>
    /// Downloading a DPM's dictations into the worklist, over the DPM stand-in connected as the DPM controller sees it:
    /// two dictations of two authors; one author's profile names his folder, the other's dictation (end of letter
    /// set) goes to the user's finished folder; they leave the DPM when its download settings say so.
    /// </summary>
    [Collection("Worklist devices")]
    public class DpmDownloadTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dpm-" + Guid.NewGuid().ToString("N"));
        private readonly string _drive;
        private readonly string _smith;
        private readonly string _finished;
        private WorklistStart _worklist;
        private WorklistDevices _devices;

        public DpmDownloadTests()
        {
            _drive = Directory.CreateDirectory(Path.Combine(_dir, "drive")).FullName;
            _smith = Path.Combine(_dir, "smith");
            _finished = Directory.CreateDirectory(Path.Combine(_dir, "finished")).FullName;
            Environment.SetEnvironmentVariable("DPM_STANDIN_FILE", Path.Combine(_dir, "dpm.xml"));
            using (var files = new DictationFiles())
            {
                foreach (var (name, author) in new[] { ("DPM0001.DSS", "SMITH"), ("DPM0002.DSS", "JONES") })
                {
                    File.Move(files.Dss(name, DictationFiles.Dpm2Header(author, "Letter", true, new DateTime(2024, 3, 5, 10, 20, 30), 65000)), Path.Combine(_drive, name));
                }
            }
        }

        public void Dispose()
        {
            _devices?.Dispose();
            _worklist?.Dispose();
            Environment.SetEnvironmentVariable("DPM_STANDIN_FILE", null);
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>The DPM 9450 of the stand-in, with its drive and its download setting.</summary>
        private void Dpm(bool connected, bool deleteFilesAfterDownload)
        {
            new XDocument(new XElement("DPM", new XAttribute("DeviceType", 7), new XAttribute("FirmwareVersion", "2.10"), new XAttribute("BuildNumber", 15),
                new XAttribute("Connected", connected), new XAttribute("Drive", _drive),
                new XElement("Setting", new XAttribute("Name", "DeleteFilesAfterDownload"), new XAttribute("Value", deleteFilesAfterDownload)))).Save(Path.Combine(_dir, "dpm.xml"));
        }

        /// <summary>
        /// The worklist with the user's settings (automatic or manual download; the DPM's settings read on connection;
        /// not brought to the front then, which asks the recorder), then the DPM plugged in: the DPM controller hands
        /// its ready event to the main window's thread.
        /// </summary>
        private void Connected(bool automaticDownload, bool deleteFilesAfterDownload, Action job)
        {
            Dpm(false, deleteFilesAfterDownload);
            _worklist = new WorklistStart(u =>
            {
                u.setBoolItemValue(SettingIDs.DPM_AutoDownloadEnabled, automaticDownload, false);
                u.setBoolItemValue(SettingIDs.DPM_ManualDownloadEnabled, !automaticDownload, false);
                u.setBoolItemValue(SettingIDs.DPM_LoadDPMSettingsAutomatically, true, false);
                u.setBoolItemValue(SettingIDs.WL_ShowAppWhenDPMConnected, false, false);
                u.SettingsObject.setFolderItem(new FolderItem("finished", FolderType.AUTH_FINISH_FOLDER, _finished, "Finished"));
                var profiles = new ProfileCollection();
                profiles.Add(new AuthorProfile("SMITH") { UseDestinationFolder = true, DestinationFolder = _smith });
                profiles.Add(new AuthorProfile("JONES"));
                u.setStringItemValue(SettingIDs.Rules_AuthorProfiles, XMLProfileListHelper.toBase64(profiles), false);
            });
            _devices = new WorklistDevices();
            new UiThread().Run(() => WorklistDevices.WithMainWindow(main =>
            {
                // What DPMController's own hand-over does through the main window (which Mono can't make).
                DPMController.I.DPM.DPMEventDeviceReady += id => main.BeginInvoke((Action)(() => DPMController.I.DPM.OnDeviceReady(id)));
                Dpm(true, deleteFilesAfterDownload);
                WorklistDevices.Until(() => DictContWrapper.DPM2Path == _drive);
                job();
            }));
        }

        private string[] Downloaded => Directory.GetFiles(_smith, "*.DSS").Concat(Directory.GetFiles(_finished, "*.DSS"))
            .Select(f => f.Substring(_dir.Length)).ToArray();

        private string[] OnDevice => Directory.GetFiles(_drive).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        [Fact]
        public void ManualDownloadCopiesEachDictationToItsAuthorsFolder_AndLeavesThemOnTheDpmThatKeepsThem()
        {
            Connected(false, false, () =>
            {
                FunctionalityHandlers.performDPMAutoDownload();
                Assert.Empty(Directory.GetFiles(_dir, "*.DSS", SearchOption.AllDirectories).Where(f => !f.StartsWith(_drive)));

                FunctionalityHandlers.performDPMManualDownload();
            });

            Assert.Equal(new[] { "/smith/DPM0001.DSS", "/finished/DPM0002.DSS" }, Downloaded);
            Assert.Equal("JONES", DictContWrapper.getDictationPropertyObjectWithExceptionThrown(Path.Combine(_finished, "DPM0002.DSS")).Author);
            Assert.Equal(new[] { "DPM0001.DSS", "DPM0002.DSS" }, OnDevice);
        }

        /// <summary>
        /// The automatic download on connection: DPMController's ready handler executes the automatic download
        /// functionality; the functionalities are registered after the main window and executed through it, which
        /// Mono can't make, so the functionality's handler runs here, once the DPM is ready.
        /// </summary>
        [Fact]
        public void AutomaticDownloadMovesEachDictationToItsAuthorsFolder_OffTheDpmThatDeletesThem()
        {
            Connected(true, true, FunctionalityHandlers.performDPMAutoDownload);

            Assert.Equal(new[] { "/smith/DPM0001.DSS", "/finished/DPM0002.DSS" }, Downloaded);
            Assert.Equal("SMITH", DictContWrapper.getDictationPropertyObjectWithExceptionThrown(Path.Combine(_smith, "DPM0001.DSS")).Author);
            Assert.Empty(OnDevice);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ValdeZa.SpeechExec.DPM;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using SpExec.Common.Profiles;
using Xunit;

namespace GALNENIA.SpeechExec.DPM.Tests
{
    /// <summary>
    /// The DPM handler as the worklist's DPMController drives it, on the DPM stand-in: a DPM 9450 whose settings and
    /// dictations (its drive) are kept in a folder; the handler reports it ready and disconnected; its settings dialog
    /// and wizard change its settings. (The worklist's download of its dictations runs in the worklist's tests.)
    /// </summary>
    public sealed class DpmHandlerTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dpm-" + Guid.NewGuid().ToString("N"));
        private readonly string _deviceFile;
        private readonly string _drive;

        public DpmHandlerTests()
        {
            _deviceFile = Path.Combine(_dir, "dpm.xml");
            _drive = Directory.CreateDirectory(Path.Combine(_dir, "drive")).FullName;
            Environment.SetEnvironmentVariable("DPM_STANDIN_FILE", _deviceFile);
            Device(true);
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>The device file: a DPM 9450 (the DPM library's type 7) with its drive folder.</summary>
        private void Device(bool connected, params XElement[] settings)
        {
            new XDocument(new XElement("DPM", new XAttribute("DeviceType", (int)enDpmDeviceType.DPM_9450_00),
                new XAttribute("FirmwareVersion", "2.10"), new XAttribute("BuildNumber", 15), new XAttribute("Connected", connected),
                new XAttribute("Drive", _drive), settings)).Save(_deviceFile);
        }

        private static string SettingOnDevice(string name)
        {
            return (string)XDocument.Load(Environment.GetEnvironmentVariable("DPM_STANDIN_FILE")).Root.Elements("Setting")
                .SingleOrDefault(s => (string)s.Attribute("Name") == name)?.Attribute("Value");
        }

        /// <summary>A handler on a ready device, as DPMController.initializeInstance and its ready handler set it up.</summary>
        private static DpmHandler ReadyHandler()
        {
            var dpm = new DpmHandler();
            dpm.Initialize("Author", "SMITH");
            var ready = new ManualResetEventSlim();
            // DPMController runs OnDeviceReady on its main window's thread.
            dpm.DPMEventDeviceReady += id => dpm.OnDeviceReady(id);
            dpm.DeviceReady += id => ready.Set();
            Assert.True(ready.Wait(TimeSpan.FromSeconds(10)), "the DPM was not reported ready");
            dpm.TransferSettingsFromDevice();
            return dpm;
        }

        [Fact]
        public void ADisconnectedDpmIsReported()
        {
            DpmHandler dpm = ReadyHandler();
            try
            {
                var gone = new ManualResetEventSlim();
                dpm.DeviceDisconnected += id => gone.Set();
                Device(false);
                Assert.True(gone.Wait(TimeSpan.FromSeconds(10)), "the disconnection was not reported");
                Assert.False(dpm.IsReady);
                Assert.Equal("", dpm.DriveLetter);
            }
            finally
            {
                dpm.Deinitialize();
            }
        }

        private static DpmSettingsDialogArgs Args()
        {
            return new DpmSettingsDialogArgs(null, enDpmDeviceType.DPM_9450_00, false, new ProfileCollection(), DPMAdvancedSettingsPage.General,
                new[] { "Author", "Worktype", "Comment", "Delivery", "Keyword5" });
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TheSettingsDialogShowsTheDeviceSettings_AndAChangedOneIsWrittenToTheDevice()
        {
            Device(true, new XElement("Setting", new XAttribute("Name", "DeviceBeep"), new XAttribute("Value", "False")));
            DpmHandler dpm = ReadyHandler();
            try
            {
                bool shownBefore = true;
                DialogResult result = DialogDriver.Run(() => dpm.ShowSettingsDialog(Args()), dialog =>
                {
                    var beep = Find<CheckBox>(dialog, "checkBoxGenDeviceBeep");
                    shownBefore = beep.Checked;
                    // The pages beside the tree are wide enough for the General page (not squeezed by the splitter between them).
                    Assert.True(Find<Control>(dialog, "ultraTabControl").Width > Find<Control>(dialog, "panDummy01").Right);
                    beep.Checked = true;
                    ((IButtonControl)Find<Control>(dialog, "btnOK")).PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.False(shownBefore);

                // After OK the worklist sends the settings to the device (DPMController.transferSettingsToDPM).
                Assert.True(dpm.TransferSettingsToDevice());
            }
            finally
            {
                dpm.Deinitialize();
            }
            Assert.Equal("True", SettingOnDevice("DeviceBeep"));
            DpmHandler reread = ReadyHandler();
            try
            {
                Assert.True(reread.DeviceSettings.DeviceBeep);
            }
            finally
            {
                reread.Deinitialize();
            }
        }

        [Fact]
        public void TheWizardRunsItsPagesToTheEnd()
        {
            DpmHandler dpm = ReadyHandler();
            try
            {
                int pages = 0;
                DialogResult result = DialogDriver.Run(() => dpm.ShowWizardDialog(Args()), dialog =>
                {
                    var next = Find<Button>(dialog, "btnNext");
                    var finish = Find<Button>(dialog, "btnFinish");
                    while (!finish.Visible && pages < 20)
                    {
                        next.PerformClick();
                        pages++;
                    }
                    finish.PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.True(pages > 3, "the wizard showed " + pages + " pages after the first");
            }
            finally
            {
                dpm.Deinitialize();
            }
        }
    }
}

/*
 * Drives DeviceSettings against a DPMControlClass whose recorder state is kept in an XML file
 * inside a fresh temporary folder. The file's path goes into an environment variable before the
 * control is built. Each test reads settings from device 0 through FromDevice, then changes or
 * inspects them. Where a test writes to the device, it builds a second DeviceSettings to read the
 * result back. Dispose deinitializes the control before the folder and its file are deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.DPM;
using Xunit;

namespace GALNENIA.SpeechExec.DPM.Tests
{
    /// <summary>
    /// The DPM settings jobs through DeviceSettings on the DPM stand-in: settings read from the recorder,
    /// keywords written back, configuration files exported and imported.
    /// </summary>
    public class DeviceSettingsTests : IDisposable
    {
        /// <summary>
        /// Unique per instance. xUnit builds a new instance for each test, so no test sees another
        /// test's device file.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dpm-" + Guid.NewGuid().ToString("N"));
        private readonly DPMControlClass _ctrl;

        public DeviceSettingsTests()
        {
            Directory.CreateDirectory(_dir);
            // The variable is process-wide, so it is set here before the control is created, and
            // each test instance points it at its own file.
            Environment.SetEnvironmentVariable("DPM_STANDIN_FILE", Path.Combine(_dir, "dpm.xml"));
            _ctrl = new DPMControlClass();
        }

        public void Dispose()
        {
            // Runs before the folder is deleted, so the control is shut down while its file is
            // still there.
            _ctrl.Deinitialize();
            Directory.Delete(_dir, true);
        }

        private DeviceSettings FromDevice()
        {
            // Each call reads device 0 afresh, so a second call shows what the device holds after
            // a write rather than the earlier object's values.
            IDPMDevice device = _ctrl.get_DPMDevice(0);
            return new DeviceSettings(_ctrl, device.DeviceType, device.DeviceSettings, true);
        }

        [Fact]
        public void KeywordsWrittenToTheDeviceAreReadBackFromIt()
        {
            DeviceSettings settings = FromDevice();
            // Both values are only set on the settings object here; the reread below checks what
            // the transfer put on the device.
            settings.SetKeywordUsageString(1, "Worktype");
            settings.SetKeywordContentString(1, 0, "Letter");

            Assert.True(settings.TransferKeywordsDirect());

            DeviceSettings reread = FromDevice();
            Assert.Equal("Worktype", reread.GetKeywordUsageString(1));
            Assert.Equal("Letter", reread.GetKeywordContentString(1, 0));
        }

        [Fact]
        public void TextTheDeviceRefusesIsStoredWithoutAccents()
        {
            DeviceSettings settings = FromDevice();
            settings.SetKeywordUsageString(0, "Dr Šimon");
            // Š comes back as S. The rest of the text is kept and only the accent is dropped.
            Assert.Equal("Dr Simon", settings.GetKeywordUsageString(0));
        }

        [Fact]
        public void UserStringCountIsCappedAtTheDeviceMaximum()
        {
            DeviceSettings settings = FromDevice();
            // 99 lies above the device maximum, so the stored count is clamped to
            // Caps.UserStringMax rather than rejected.
            settings.UserStringCount = 99;
            Assert.Equal(settings.Caps.UserStringMax, settings.UserStringCount);
        }

        [Fact]
        public void ModifyKeyword1ReportsAFailureOnlyWhenAskedToThrow()
        {
            DeviceSettings settings = FromDevice();
            // The device file is replaced after the settings were read, so the device is written
            // as not connected when the keyword is modified.
            File.WriteAllText(Path.Combine(_dir, "dpm.xml"), "<DPM DeviceType=\"20\" Connected=\"false\" />");

            // With the last argument false the failure is only returned as false; with it true the
            // same failure surfaces as a COMException.
            Assert.False(settings.ModifyKeyword1("Dr Smith", true, false));
            Assert.Throws<COMException>(() => settings.ModifyKeyword1("Dr Smith", true, true));
        }

        [Fact]
        public void EachDeviceTypeGetsItsOwnBarcodeScanButtons()
        {
            DeviceSettings standard = FromDevice();
            DeviceSettings premium = FromDevice();
            // Both objects come from the same device and only the DeviceType property differs, so
            // that property is what selects the button set.
            premium.DeviceType = dpmDeviceType.dpm9540_SpeechMike_Premium_Zentevik_9540;

            int[] standardButtons = standard.getAllBarcodeScanButtonsColl().ToArray().Select(b => b.Value.Id).ToArray();
            int[] premiumButtons = premium.getAllBarcodeScanButtonsColl().ToArray().Select(b => b.Value.Id).ToArray();

            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, standardButtons);
            // The premium type drops ids 1, 4 and 5 and adds 9, 10 and 11, keeping nine buttons in
            // both lists.
            Assert.Equal(new[] { 0, 2, 3, 6, 7, 8, 9, 10, 11 }, premiumButtons);
        }
    }
}

/*
 * Backs up the Enterprise Manager's system configuration end to end. Each test instance gets a
 * fresh SEE root and a unique archive path. The constructor points the configuration at that root
 * before the main form starts, and Dispose removes both. The test answers the save dialog and the
 * message box, then opens the archive to check its entries.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests
{
    public class BackupTests : IDisposable
    {
        private readonly SeeRoot _root = new SeeRoot();
        /// <summary>
        /// A fresh GUID for each test instance keeps runs from writing to the same archive.
        /// </summary>
        private readonly string _backup = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N") + ".seerootzip");

        public BackupTests()
        {
            Program.Initialize();
            ConfigurationManager.Instance.SEERootDirPath = _root.Folder;
            Program.Start(new FrmEMMain());
        }

        public void Dispose()
        {
            _root.Dispose();
            File.Delete(_backup);
        }

        [Fact]
        public void TheSeeRootIsBackedUpWithItsChecksum()
        {
            var ui = new UiThread();
            ui.On<FrmFileSave>(form =>
            {
                UiThread.All(form).First(c => c.Name == "txtPath").Text = _backup;
                UiThread.Find<Button>(form, "btnOK").PerformClick();
            }).OnMessageBox().Run(() => EMFunctionalityHelper.I.ShowBackupSystemConfiguration());

            Assert.Equal(new[] { "The system configuration was backed up." }, ui.Messages);
            using (ZipArchive zip = ZipFile.OpenRead(_backup))
            {
                Assert.Equal("v1:", new StreamReader(zip.GetEntry("seeroot.checksum").Open()).ReadToEnd());
                Assert.NotNull(zip.GetEntry("SystemConfiguration/SpeechExecEnterprise.groups"));
            }
            // The checksum is written only into the archive, and the SEE root itself must be left
            // without it.
            Assert.False(File.Exists(Path.Combine(_root.Folder, "seeroot.checksum")));
        }
    }
}

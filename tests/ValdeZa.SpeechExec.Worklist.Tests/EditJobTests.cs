using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GALNENIA.SpeechExec.DictController.Tests;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// The edit menu's jobs on the dictations selected in the worklist's file list (the grid of the main window,
    /// here on a form of its own), through FunctionalityHandlers as the menu runs them, with the dialogs answered.
    /// </summary>
    [Collection("Worklist")]
    public class EditJobTests : IDisposable
    {
        private readonly WorklistStart _worklist = new WorklistStart();
        private readonly DictationFiles _files = new DictationFiles();

        public void Dispose()
        {
            _worklist.Dispose();
            _files.Dispose();
        }

        private string Recorded(string name, string author)
        {
            string wav = _files.Wav(name, 1000);
            IDictationProperty prop = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(wav);
            prop.Author = author;
            prop.SaveDictationProperties();
            return wav;
        }

        /// <summary>Shows the folder in the file list, selects the dictations (by file name) and runs the job.</summary>
        private void OnSelected(UiThread ui, string[] names, Action job)
        {
            ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var grid = new FileListGrid { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    form.Show();
                    grid.Initialize();
                    FileListController.Instance.attachGrid(grid);
                    MainGridController.addGridController(FileListController.Instance);
                    FolderDSManager.I.addWatchedFolder(new FolderItem("h26cedit", FolderType.GENERIC_FOLDER, _files.Folder, "Letters"));
                    MainGridController.changeView(FolderDSManager.I.getWatchedFolderDS("h26cedit"));
                    var list = (DSFILELIST)FolderDSManager.I.getWatchedFolderDS("h26cedit");
                    FileListController.Instance.reselectSelectedDictations(names.Select(n => list.DICTATION.Rows.Cast<DSFILELIST.DICTATIONRow>().Single(r => (string)r["WL_FILENAME"] == n).FILESPEC).ToList());
                    Assert.Equal(names.Length, FileListController.Instance.SelectedDictationFileSpecs.Length);
                    job();
                }
            });
        }

        [Fact]
        public void RenameGivesTheDictationTheNewNameAndRefusesOneThatIsTaken()
        {
            string letter = Recorded("letter.wav", "SMITH");
            Recorded("memo.wav", "SMITH");

            var ui = new UiThread()
                .On<FrmGeneralStringInput>(f =>
                {
                    UiThread.Find<TextBox>(f, "textBox1").Text = "memo";
                    UiThread.Find<Button>(f, "btnOK").PerformClick();
                })
                .OnMessageBox()
                .On<FrmGeneralStringInput>(f =>
                {
                    UiThread.Find<TextBox>(f, "textBox1").Text = "report";
                    UiThread.Find<Button>(f, "btnOK").PerformClick();
                });
            OnSelected(ui, new[] { "letter.wav" }, FunctionalityHandlers.renameSelectedDictation);

            Assert.Contains("memo", ui.Messages.Single());
            Assert.False(File.Exists(letter));
            Assert.True(File.Exists(_files.Path_("report.wav")));
            Assert.True(File.Exists(_files.Path_("report.wav.xml")) || File.Exists(_files.Path_("report.xml")));
            Assert.Equal("SMITH", DictContWrapper.getDictationPropertyObjectWithExceptionThrown(_files.Path_("report.wav")).Author);
            Assert.True(File.Exists(_files.Path_("memo.wav")));
        }
    }
}

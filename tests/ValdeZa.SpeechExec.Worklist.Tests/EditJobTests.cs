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
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Workflow;
using ValdeZa.SpeechExec.Common.Utility;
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
            prop.State = enDictationState.DICTATION_SUSPENDED;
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
                    FolderDSManager.I.addWatchedFolder(new FolderItem("edit", FolderType.GENERIC_FOLDER, _files.Folder, "Letters"));
                    MainGridController.changeView(FolderDSManager.I.getWatchedFolderDS("edit"));
                    var list = (DSFILELIST)FolderDSManager.I.getWatchedFolderDS("edit");
                    FileListController.Instance.reselectSelectedDictations(names.Select(n => list.DICTATION.Rows.Cast<DSFILELIST.DICTATIONRow>().Single(r => (string)r["WL_FILENAME"] == n).FILESPEC).ToList());
                    Assert.Equal(names.Length, FileListController.Instance.SelectedDictationFileSpecs.Length);
                    job();
                }
            });
        }

        /// <summary>The convert job on two ordinary dictations selected in the file list asks for the target format.</summary>
        [Fact]
        public void ConvertingOrdinaryDictationsAsksForTheTargetFormatWithNoWarning()
        {
            Recorded("letter.wav", "SMITH");
            Recorded("memo.wav", "SMITH");
            bool asked = false;
            var ui = new UiThread().On<FrmChooseAudFormatBase>(f =>
            {
                asked = true;
                f.Close();
            });
            OnSelected(ui, new[] { "letter.wav", "memo.wav" }, FunctionalityHandlers.convertSelectedDictations);

            Assert.True(asked);
            Assert.Empty(ui.Messages);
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
            // The folder watcher ignores the worklist's own move: the list shows the new name at once.
            Assert.Contains(((DSFILELIST)FolderDSManager.I.getWatchedFolderDS("edit")).DICTATION.Rows.Cast<DSFILELIST.DICTATIONRow>(), r => (string)r["WL_FILENAME"] == "report.wav");
        }
    
        /// <summary>
        /// Copy to another folder with a new state, as the copy and import jobs hand the chosen files to
        /// DictCopyHelper (the per-file form: the user's form first asks the DPM recorder, which needs the recorder
        /// controller Mono can't make); then a state change as DictStateHelper's worker makes it for each file.
        /// </summary>
        [Fact]
        public void CopyToAnotherFolderWithANewStateAndChangeTheStateAgain()
        {
            string letter = Recorded("letter.wav", "SMITH");
            string typing = Path.Combine(_files.Folder, "typing");

            var result = DictCopyHelper.copyDictations(new[] { letter }, new[] { typing }, false, enCopyDictationsCreateTargetFolders.YES, false, "",
                false, enDictationState.TRANSCRIPTION_PENDING, enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED, false);

            string copy = Path.Combine(typing, "letter.wav");
            Assert.False(result.UserAborted);
            Assert.True(File.Exists(letter), "a copy keeps the original");
            Assert.Equal(File.ReadAllBytes(letter).Length, File.ReadAllBytes(copy).Length);
            IDictationProperty copied = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(copy);
            Assert.Equal(enDictationState.TRANSCRIPTION_PENDING, copied.State);
            Assert.Equal("SMITH", copied.Author);
            Assert.NotEqual(enDictationState.TRANSCRIPTION_PENDING, DictContWrapper.getDictationPropertyObjectWithExceptionThrown(letter).State);

            WorkflowManager.setDictationState(copy, enDictationState.TRANSCRIPTION_SUSPENDED, true, string.Empty, true);
            Assert.Equal(enDictationState.TRANSCRIPTION_SUSPENDED, DictContWrapper.getDictationPropertyObjectWithExceptionThrown(copy).State);
        }

        /// <summary>
        /// Deleting the selected dictation to the recycle bin as the delete job does (the user's setting): the files
        /// go to the recycle bin (here the freedesktop trash), the row leaves the list, the other dictation stays.
        /// </summary>
        [Fact]
        public void ADeletedDictationGoesToTheRecycleBinAndLeavesTheList()
        {
            string letter = Recorded("letter.wav", "SMITH");
            string memo = Recorded("memo.wav", "SMITH");
            string trash = Path.Combine(_files.Folder, "trash");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", trash);
            FolderDSManager.I.addWatchedFolder(new FolderItem("delete", FolderType.GENERIC_FOLDER, _files.Folder, "Letters"));
            var list = (DSFILELIST)FolderDSManager.I.getWatchedFolderDS("delete");
            string letterSpec = list.DICTATION.Rows.Cast<DSFILELIST.DICTATIONRow>().Single(r => (string)r["WL_FILENAME"] == "letter.wav").FILESPEC;
            byte[] sound = File.ReadAllBytes(letter);
            try
            {
                FilesByFolderCollection deleted = DeleteHelper.deleteDictations(new[] { letterSpec }, UserSettController.QuickAccess.WL_DeleteToRecycleBin, false);
                FolderDSManager.I.deleteDictationEntries(deleted);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            }

            Assert.True(UserSettController.QuickAccess.WL_DeleteToRecycleBin);
            Assert.Empty(Directory.GetFiles(_files.Folder, "letter.*"));
            Assert.Equal(sound, File.ReadAllBytes(Path.Combine(trash, "Trash", "files", "letter.wav")));
            Assert.True(File.Exists(Path.Combine(trash, "Trash", "files", "letter.wav.xml")));
            Assert.True(File.Exists(memo));
            Assert.Equal(new[] { "memo.wav" }, list.DICTATION.Rows.Cast<DSFILELIST.DICTATIONRow>().Where(r => r.RowState != System.Data.DataRowState.Deleted).Select(r => (string)r["WL_FILENAME"]));
        }

        /// <summary>Encryption and decryption of a dictation with a password, as the encryption job's worker runs them.</summary>
        [Fact]
        public void ADictationIsEncryptedWithThePasswordAndDecryptedAgain()
        {
            string letter = Recorded("letter.wav", "SMITH");
            byte[] plain = File.ReadAllBytes(letter);

            new EncryptionPerformer(letter, letter, "secret", enEncryptMode.Enc_Auto, null).Encrypt();
            Assert.True(DictContWrapper.DictFileMan.IsFileEncrypted(letter));
            Assert.NotEqual(plain, File.ReadAllBytes(letter));

            Assert.ThrowsAny<Exception>(() => new EncryptionPerformer(letter, letter, "wrong", enEncryptMode.Enc_Auto, null).Decrypt());
            new EncryptionPerformer(letter, letter, "secret", enEncryptMode.Enc_Auto, null).Decrypt();
            Assert.False(DictContWrapper.DictFileMan.IsFileEncrypted(letter));
            Assert.Equal(plain, File.ReadAllBytes(letter));
        }

        /// <summary>The search dialog on the file list: "Find all" selects the dictation whose author holds the text.</summary>
        [Fact]
        public void FindAllSelectsTheDictationsThatMatch()
        {
            Recorded("letter.wav", "SMITH");
            Recorded("memo.wav", "MILLER");
            Recorded("report.wav", "Smithers");

            var ui = new UiThread();
            OnSelected(ui, new string[0], () =>
            {
                using (var search = new FrmSearch())
                {
                    search.Show();
                    var lookIn = UiThread.Find<ComboBox>(search, "cmbLookIn");
                    lookIn.SelectedItem = lookIn.Items.Cast<StringListItem>().Single(i => i.ID == "Author");
                    UiThread.Find<ComboBox>(search, "cmbFindWhat").Text = "smith";
                    UiThread.Find<Button>(search, "btnFindAll").PerformClick();
                }
                Assert.Equal(new[] { "letter.wav", "report.wav" }, FileListController.Instance.SelectedDictationFileSpecs.Select(f => f.Substring(f.LastIndexOfAny(new[] { '/', '\\' }) + 1)).OrderBy(n => n));
            });
            Assert.True(DictSearchHelper.SearchSucceeded);
        }
    }
}

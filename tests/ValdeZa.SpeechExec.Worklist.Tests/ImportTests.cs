/*
 * Prepares two WAV dictations with a saved author and state, and a user folder named typing that
 * is registered at worklist start. A folder tree is built from the user's settings and placed in
 * FolderTreeController's static TREE. On a UI thread, handlers registered per form answer each
 * dialog as it opens: the import dialog opens the file dialog and the folder dialog, ticks delete,
 * then imports. The answers read back from the dialog are passed to DictCopyHelper.copyDictations.
 * The test then checks that the sources are gone and that the copies carry the new state with the
 * author unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GALNENIA.SpeechExec.DictController.Tests;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// The import job as showImportDictationDialog runs it: the import dialog with the files chosen in the file dialog,
    /// the destination chosen in the folder dialog over the user's folder tree, the new state and "delete the source
    /// files"; then the copy with those answers (the per-file form of DictCopyHelper: the user's form first asks the
    /// DPM recorder, which Mono can't make).
    /// </summary>
    [Collection("Worklist")]
    public class ImportTests : IDisposable
    {
        private readonly DictationFiles _files = new DictationFiles();
        /// <summary>
        /// Unique temp folder the import targets, removed with its contents in Dispose.
        /// </summary>
        private readonly string _typing = Path.Combine(Path.GetTempPath(), "typing-" + Guid.NewGuid().ToString("N"));
        private readonly WorklistStart _worklist;

        public ImportTests()
        {
            Directory.CreateDirectory(_typing);
            // The user has a folder of his own besides the defaults: the import goes there.
            _worklist = new WorklistStart(u => u.SettingsObject.setFolderItem(new FolderItem("typing", FolderType.GENERIC_FOLDER, _typing, "Typing", false, false, true)));
        }

        public void Dispose()
        {
            _worklist.Dispose();
            _files.Dispose();
            Directory.Delete(_typing, true);
        }

        /// <summary>The worklist's folder tree with the user's folders, each root node as loadUserFolders makes it (its
        /// other steps report to the main window, which Mono can't make).</summary>
        private static WorklistTree UserFolders()
        {
            var tree = new WorklistTree();
            // The private static overload taking a FolderItem and a nullable bool, picked by exact
            // parameter types.
            MethodInfo createFolderNode = typeof(FolderTreeController).GetMethod("createFolderNode", BindingFlags.NonPublic | BindingFlags.Static,
                null, new[] { typeof(FolderItem), typeof(bool?) }, null);
            // Null entries are skipped, and ordering by not Visible puts visible folders first,
            // since false sorts before true.
            foreach (FolderItem item in UserSettController.I.SettingsObject.getFolderItems().Where(i => i != null).OrderBy(i => !i.Visible))
            {
                // The item's path is resolved before the existence check, and that result is
                // passed on to how the node is created, renamed and added.
                bool exists = Directory.Exists(DirectoryHelper.resolvePath(item.Path));
                var node = (FolderNodeBase)createFolderNode.Invoke(null, new object[] { item, exists });
                if (node == null || node.FolderType == FolderType.DPM_FOLDER)
                    continue; // hidden from the role, or the device tree's
                node.rename(item.DisplayName, exists);
                tree.addRootNode(node, exists);
            }
            return tree;
        }

        [Fact]
        public void ImportedDictationsMoveIntoTheChosenFolderWithTheNewState()
        {
            string[] sources = new[] { "letter.wav", "memo.wav" }.Select(n =>
            {
                string wav = _files.Wav(n, 1000);
                IDictationProperty prop = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(wav);
                prop.Author = "SMITH";
                // Saved as suspended, so the later check shows the import changed the state.
                prop.State = enDictationState.DICTATION_SUSPENDED;
                prop.SaveDictationProperties();
                return wav;
            }).ToArray();
            string destination = null;
            string[] selected = null;
            bool delete = false;
            enDictationState state = enDictationState.UNKNOWN;

            var ui = new UiThread()
                .On<FrmImportDict>(f =>
                {
                    f.Controls.Find("btnBrowse", true).OfType<Button>().Single().PerformClick();
                    f.Controls.Find("btnChangeDestinationFolder", true).OfType<Button>().Single().PerformClick();
                    UiThread.Find<CheckBox>(f, "chkDeleteFiles").Checked = true;
                    // Import is checked as enabled only after files and a destination have been
                    // chosen.
                    Assert.True(UiThread.Find<Button>(f, "btnImport").Enabled);
                    UiThread.Find<Button>(f, "btnImport").PerformClick();
                })
                .On("DialogForm", f =>
                {
                    // Mono's open file dialog: both files typed into the file name box.
                    object dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    // The file dialog's private fields hold the name box and the open button; the
                    // names are typed quoted and space-separated so that both files are selected.
                    Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    ((ComboBox)field("fileNameComboBox")).Text = string.Join(" ", sources.Select(s => "\"" + s + "\""));
                    ((Button)field("openSaveButton")).PerformClick();
                })
                .On<FrmFolderInputTree>(f =>
                {
                    // Selecting the node by path works because UserFolders put the typing folder
                    // into the tree.
                    f.selectNodeByFolderPath(_typing);
                    f.Controls.Find("btnOK", true).OfType<Button>().Single().PerformClick();
                });
            // The dialog's destination request reads this static tree, so it is set before the
            // dialog opens and cleared in finally, so that later tests never see it.
            FieldInfo tree = typeof(FolderTreeController).GetField("TREE", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                ui.Run(() =>
                {
                    tree.SetValue(null, UserFolders());
                    using (var import = new FrmImportDict())
                    {
                        import.RequestDestinationFolder += (BrowseForFolderEventHandler)Delegate.CreateDelegate(typeof(BrowseForFolderEventHandler),
                            typeof(FunctionalityHandlers).GetMethod("onImportRequestDestinationFolder", BindingFlags.NonPublic | BindingFlags.Static));
                        // ShowDialog returns only after the handlers above have clicked Import.
                        Assert.Equal(DialogResult.OK, import.ShowDialog());
                        // The destination comes back as the chosen path with a trailing backslash
                        // added.
                        Assert.Equal(DirectoryHelper.addMissingBackslash(_typing), import.DestinationPath);
                        destination = import.DestinationPath;
                        selected = import.SelectedFiles;
                        delete = import.DeleteSourceFiles;
                        state = import.NewDictState;
                    }
                });
            }
            finally
            {
                tree.SetValue(null, null);
            }
            // One destination per selected file, all the same folder; the delete flag and new
            // state are the ones the dialog returned.
            var result = DictCopyHelper.copyDictations(selected, selected.Select(s => destination).ToArray(), delete, false, "",
                false, state, enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED);

            Assert.False(result.UserAborted);
            Assert.Null(result.SourceFilesWasNotDelete);
            Assert.Equal(sources.OrderBy(s => s), selected.OrderBy(s => s));
            // The pattern also matches names that continue after .wav, so nothing named after the
            // sources may remain in the source folder.
            Assert.Empty(Directory.GetFiles(_files.Folder, "*.wav*"));
            foreach (string name in new[] { "letter.wav", "memo.wav" })
            {
                IDictationProperty imported = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(Path.Combine(_typing, name));
                // The state was suspended before and is pending now because it comes from the
                // dialog's NewDictState, while the author survives the copy.
                Assert.Equal(enDictationState.TRANSCRIPTION_PENDING, imported.State);
                Assert.Equal("SMITH", imported.Author);
            }
        }
    }
}

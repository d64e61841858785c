/*
 * Runs three checks on a started worklist. Deleting one dictation raises FolderContentsChanged
 * once for each folder item watching its folder. Plain text dragged over a WorklistTree, raised
 * through the protected OnDragEnter by reflection on a UI thread, throws nothing. The
 * new-dictations pop-up reorders the rows it is given so that urgent ones come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GALNENIA.SpeechExec.DictController.Tests;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.Forms.DataSets;
using ValdeZa.SpeechExec.Worklist.Forms.NotificationDialogs;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// The folder list, the folder tree and the new-dictations pop-up, on the worklist brought up as its start does.
    /// </summary>
    [Collection("Worklist")]
    public class FolderTreeAndPopUpTests : IDisposable
    {
        /// <summary>
        /// A new worklist and file folder are made per test, and both are released in Dispose.
        /// </summary>
        private readonly WorklistStart _worklist = new WorklistStart();
        private readonly DictationFiles _files = new DictationFiles();

        public void Dispose()
        {
            _worklist.Dispose();
            _files.Dispose();
        }

        [Fact]
        public void ADictationDeletedFromAFolderThatTwoFolderItemsWatchRefreshesBoth()
        {
            string wav = _files.Wav("letter.wav", 1000);
            FolderDSManager.I.addWatchedFolder(new FolderItem("first", FolderType.GENERIC_FOLDER, _files.Folder, "Letters"));
            // Two items with different ids watch the same path.
            FolderDSManager.I.addWatchedFolder(new FolderItem("second", FolderType.GENERIC_FOLDER, _files.Folder, "Also letters"));
            var changed = new List<string>();
            FolderDSManager.I.FolderContentsChanged += (id, type) => changed.Add(id);

            // Both ids must be reported, in any order, so the delete has to notify every item that
            // watches the path.
            FolderDSManager.I.deleteDictationEntry(wav);

            Assert.Equal(new[] { "first", "second" }, changed.OrderBy(id => id));
        }

        [Fact]
        public void TextDraggedOverTheFolderTreeIsNoFailure()
        {
            new UiThread().Run(() =>
            {
                using (var tree = new WorklistTree())
                {
                    var text = new DragEventArgs(new DataObject(DataFormats.Text, "a note"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                    // OnDragEnter is protected, so it is called through reflection; the test
                    // passes when no exception comes out.
                    typeof(Control).GetMethod("OnDragEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { text });
                }
            });
        }

        [Fact]
        public void TheNewDictationsPopUpListsUrgentDictationsFirst()
        {
            var listed = new DSNotifDictations.DictationsDataTable();
            listed.AddDictationsRow("MILLER", DateTime.Now, TimeSpan.FromSeconds(3), "miller.wav", false);
            // This row's last flag is set, unlike the first row's, and the assertion expects it
            // listed first.
            listed.AddDictationsRow("SMITH", DateTime.Now, TimeSpan.FromSeconds(4), "smith.wav", true);
            string[] shown = null;
            new UiThread().Run(() =>
            {
                using (var popUp = new FrmNewDictNotif(true))
                {
                    popUp.SetNotificationDictations(listed);
                    // The pop-up keeps its rows in a private dataset field, read here by
                    // reflection after SetNotificationDictations.
                    var rows = ((DSNotifDictations)typeof(FrmNewDictNotif).GetField("dsNotifDictations", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(popUp)).Dictations;
                    shown = Enumerable.Range(0, rows.Count).Select(i => rows[i].FilePath).ToArray();
                }
            });
            Assert.Equal(new[] { "smith.wav", "miller.wav" }, shown);
        }
    }
}

using System;
using System.Linq;
using System.Windows.Forms;
using GALNENIA.SpeechExec.DictController.Tests;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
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
    /// The View menu's column settings: the file list's columns in a check box list, whose checked columns and order
    /// become the user's column settings and the columns the file list (here on a form of its own) shows. The columns are
    /// named by their captions, which the file list's grid takes from its data set.
    /// </summary>
    [Collection("Worklist")]
    public class ColumnSettingsTests : IDisposable
    {
        private readonly WorklistStart _worklist = new WorklistStart();
        private readonly DictationFiles _files = new DictationFiles();

        public void Dispose()
        {
            _worklist.Dispose();
            _files.Dispose();
        }

        private static int IndexOf(FrmCheckBoxList dialog, string columnID)
        {
            return Array.FindIndex(dialog.Items, item => ((VisPropCheckItem)item).UniqueID == columnID);
        }

        /// <summary>The file list grid on the form, attached to its controller, showing a watched folder of the files.</summary>
        private FileListGrid ShowFolder(Form form, string folderID)
        {
            var grid = new FileListGrid { Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            form.Show();
            grid.Initialize();
            FileListController.Instance.attachGrid(grid);
            MainGridController.addGridController(FileListController.Instance);
            FolderDSManager.I.addWatchedFolder(new FolderItem(folderID, FolderType.GENERIC_FOLDER, _files.Folder, "Letters"));
            MainGridController.changeView(FolderDSManager.I.getWatchedFolderDS(folderID));
            return grid;
        }

        [Fact]
        public void AFolderIsShownWithTheUsersColumnsInTheirOrderAndNoneOfTheWorklistsOwn()
        {
            _files.Wav("letter.wav", 1000);
            UserSettController.QuickAccess.WL_DictationListColumnsOrder = "Author,WL_LOCKED,WL_HASSPECINSTR,WL_FILENAME,Worktype,Status";
            UserSettController.QuickAccess.WL_HiddenDictationListColumnIDs = "Priority";
            string[] shown = null;
            new UiThread().Run(() =>
            {
                using (var form = new Form())
                {
                    // The order on screen: the grid's shown columns by their display index.
                    DataGridView grid = ShowFolder(form, "columnorder");
                    shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex)
                        .Select(c => c.DataPropertyName).ToArray();
                }
            });

            Assert.Equal(new[] { "Author", "WL_LOCKED", "WL_HASSPECINSTR", "WL_FILENAME", "Worktype", "Status" }, shown.Take(6));
            Assert.DoesNotContain("Priority", shown);
            Assert.Empty(shown.Intersect(DSFILELIST.DICTATIONDataTable.InnerColumns));
        }

        [Fact]
        public void AColumnMovedUpAndOneUncheckedBecomeTheUsersColumnOrderAndTheListsColumns()
        {
            _files.Wav("letter.wav", 1000);
            bool authorShownAtFirst = false;
            string[] offered = null;
            var ui = new UiThread().On<FrmCheckBoxListWithSeparator>(f =>
            {
                authorShownAtFirst = f.GetItemChecked(IndexOf(f, "Author"));
                offered = f.Items.Select(item => item.ToString()).ToArray();
                // The user selects Status, moves it up above Worktype, unchecks Author and presses OK.
                var list = UiThread.Find<CheckedListBox>(f, "chkls");
                list.SelectedIndex = IndexOf(f, "Status");
                UiThread.Find<Button>(f, "btnUp").PerformClick();
                list.SetItemChecked(IndexOf(f, "Author"), false);
                UiThread.Find<Button>(f, "btnOK").PerformClick();
            });
            FileListGrid grid = null;
            ui.Run(() =>
            {
                using (var form = new Form())
                {
                    grid = ShowFolder(form, "hiddencolumn");
                    FunctionalityHandlers.showColumnSettingsDialog();
                }
            });

            Assert.True(authorShownAtFirst);
            // Each column is offered by its caption, the file list's own ones too; the data set's table is no column.
            Assert.Contains("Locked", offered);
            Assert.Contains("Dictation Length", offered);
            Assert.DoesNotContain("DICTATION", offered);
            Assert.StartsWith("WL_LOCKED,WL_HASSPECINSTR,WL_FILENAME,Author,Status,Worktype,Priority,",
                UserSettController.QuickAccess.WL_DictationListColumnsOrder);
            string[] hidden = UserSettController.QuickAccess.WL_HiddenDictationListColumnIDs.Split(',');
            Assert.Contains("Author", hidden);
            Assert.DoesNotContain("Status", hidden);
            Assert.True(grid.Columns["Author"].Hidden);
            Assert.False(grid.Columns["Status"].Hidden);
            Assert.True(grid.Columns["Status"].Header.VisiblePosition < grid.Columns["Worktype"].Header.VisiblePosition);
        }
    }
}

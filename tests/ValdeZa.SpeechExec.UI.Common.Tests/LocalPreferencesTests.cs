/*
 * Checks that LocalPreferencesManager writes what is stored to the user's preferences file and
 * reads it back when create() runs again, which stands in for the next start of the program. The
 * constructor sets the app type and starts every test without a file, and Dispose deletes the
 * file. LocalPreferencesManager.I is the instance made by the latest create(), so tests fetch it
 * again after each create(). The shared collection keeps these tests and the filter designer tests
 * from running at the same time against the single file and instance.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using Xunit;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The local preferences of a SpeechExec Pro user: kept in the user's local_preferences file, read at create().
    /// </summary>
    [Collection("LocalPreferences")]
    public class LocalPreferencesTests : IDisposable
    {
        /// <summary>
        /// The path of the non-enterprise preferences file in the local user preference folder.
        /// </summary>
        private readonly string _file;

        public LocalPreferencesTests()
        {
            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.PRO, true, false, false);
            _file = DirectoryHelper.LOCAL_USER_PREF_FOLDER + "local_preferences";
            // create() runs once before the file is deleted, so the second create() reads no file
            // and starts from empty preferences.
            LocalPreferencesManager.create();
            File.Delete(_file);
            LocalPreferencesManager.create();
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        [Fact]
        public void StoredPreferencesAreReadBackFromTheFileAtTheNextStart()
        {
            LocalPreferencesManager lpm = LocalPreferencesManager.I;
            // The first argument keys each entry, and entries under 1 and 2 are kept apart, which
            // is why a last file under 1 leaves key 2 empty.
            lpm.storeLastFile(1, "/tmp/work/a.dss", "/dict/a.dss");
            lpm.storeUpdaterInfo(1, "SpeechExec", new DateTime(2026, 12, 1, 10, 30, 0));
            lpm.storeHiddenDictationPropertiesInfo(1, new StringCollection { "Comment", "Department" });
            lpm.storeUIItemInfo(2, "toolbar.player", false);
            lpm.storeSelectedFolderInfo(1, FolderType.AUTH_FINISH_FOLDER, "/dict/finished");
            GridFilter filter = GridFilterManager.createGridFilter(FilterLogicalOperatorEnum.OR,
                new[] { new GridFilterItem("AuthorName", "Author", FilterOperatorEnum.EQUALS, "Bob") }, "Bob's", "guid-1");
            lpm.storeFilteringInfo(1, true, filter);

            // The store calls have already written the file, so the create() that follows reads
            // the stored values back from disk.
            Assert.True(File.Exists(_file));
            LocalPreferencesManager.create();
            lpm = LocalPreferencesManager.I;

            LastFileInfo last = lpm.loadLastFile(1);
            Assert.Equal("/tmp/work/a.dss", last.WorkFileSpec);
            Assert.Equal("/dict/a.dss", last.OrigFileSpec);
            // A key that never had a last file gives null, not an empty entry.
            Assert.Null(lpm.loadLastFile(2));
            // The stored time of day does not come back: only the date part is read back, at
            // midnight.
            Assert.Equal(new DateTime(2026, 12, 1), lpm.loadUpdaterInfo(1, "SpeechExec").LastRunDateTime);
            Assert.Equal("Comment,Department", lpm.loadHiddenDictationPropertiesInfo(1).HiddenPropertyIDsAsCommaSeparatedString);
            Assert.False(lpm.loadUIItemInfo(2, "toolbar.player").Visible);
            // the selected folder is not saved by its own store, but by the save of create()
            Assert.Equal("/dict/finished", lpm.loadSelectedFolderInfo(1).StoredFolderPath);

            FilteringInfo filtering = lpm.loadFilteringInfo(1);
            Assert.True(filtering.FilterActive);
            Assert.Equal("guid-1", filtering.Filter.Guid);
            Assert.Equal(FilterLogicalOperatorEnum.OR, filtering.Filter.LogicalOperator);
            Assert.Equal("Bob", filtering.Filter.FilterItems[0].Value);

            lpm.clearLastFile(1);
            // Clearing keeps an entry with an empty WorkFileSpec, unlike the null of a key that
            // was never stored.
            Assert.Equal("", lpm.loadLastFile(1).WorkFileSpec);
        }

        [Fact]
        public void ClearingTheFolderStatesOfARoleForgetsAllOfThemAndKeepsOtherRoles()
        {
            LocalPreferencesManager lpm = LocalPreferencesManager.I;
            string[] folders = { "inbox", "finished", "archive" };
            foreach (string folder in folders)
            {
                lpm.storeFolderExpandedStateInfo(1, WorklistAppType.PRO, folder, true);
            }
            lpm.storeFolderExpandedStateInfo(2, WorklistAppType.PRO, "inbox", true);

            // The clear removes every folder entry for key 1 and the given app type, whatever the
            // folder names are.
            lpm.clearFolderExpandedStateInfo(1, WorklistAppType.PRO);

            Assert.All(folders, folder => Assert.Null(lpm.loadFolderExpandedStateInfo(1, WorklistAppType.PRO, folder)));
            Assert.True(lpm.loadFolderExpandedStateInfo(2, WorklistAppType.PRO, "inbox").IsExpanded);
        }

        [Fact]
        public void AnEnterpriseUserHasAFileOfHisOwn()
        {
            SpeechExecEnvironment.deinitialize();
            // The user name given here and the enterprise flag set on the next line make the
            // manager write to the plain file name plus "." and that user name.
            SpeechExecEnvironment.initialize("", "", "", "", "anna", "");
            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.PRO, true, true, false);
            string annasFile = _file + ".anna";
            try
            {
                LocalPreferencesManager.create();
                LocalPreferencesManager.I.storeLastFile(1, "/tmp/work/b.dss", "/dict/b.dss");
                Assert.True(File.Exists(annasFile));
                Assert.Contains("/dict/b.dss", File.ReadAllText(annasFile));
                // The plain file exists because create() in the constructor saves it, and it must
                // not receive the enterprise user's data.
                Assert.DoesNotContain("/dict/b.dss", File.ReadAllText(_file));
            }
            finally
            {
                // Restores the non-enterprise app type and removes the environment so later tests
                // go back to the shared file.
                AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.PRO, true, false, false);
                SpeechExecEnvironment.deinitialize();
                File.Delete(annasFile);
            }
        }

        [Fact]
        public void AFormGetsBackItsStoredBoundsAndState()
        {
            // With a Manual start position the stored Left and Top are used as they are, not
            // replaced by a position Windows picks. The form is never shown.
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Left = 40, Top = 50, Width = 500, Height = 300 })
            {
                LocalPreferencesManager.I.storeFormSettings(form);
            }
            LocalPreferencesManager.create();

            using (Form form = new Form { StartPosition = FormStartPosition.Manual })
            {
                LocalPreferencesManager.I.loadFormAttributes(form);
                Assert.Equal(40, form.Left);
                Assert.Equal(50, form.Top);
                Assert.Equal(500, form.Width);
                Assert.Equal(300, form.Height);
                Assert.Equal(FormWindowState.Normal, LocalPreferencesManager.I.getStoredFormState(form));
            }
        }

        [Fact]
        public void AGridLayoutIsStillSavedAfterALoadWithARepeatedColumnFailed()
        {
            var table = new DataTable();
            table.Columns.Add("AUTHOR");
            table.Columns.Add("WORKTYPE");
            using (var form = new Form { Name = "FrmList" })
            using (var grid = new UltraGrid { Name = "gri", DataSource = table })
            {
                form.Controls.Add(grid);
                form.Show();
                // A column list that repeats AUTHOR makes the load throw ArgumentException, and
                // the test checks that this failure does not keep the following store from
                // working.
                Assert.Throws<ArgumentException>(() => LocalPreferencesManager.I.loadGridColumnSettings(grid, "", "AUTHOR,AUTHOR", null));
                grid.DisplayLayout.Bands[0].Columns["AUTHOR"].Width = 222;
                LocalPreferencesManager.I.storeGridColumnSettings(grid);
            }
            LocalPreferencesManager.create();

            // The new grid uses the same form and grid names as the first, so the load finds the
            // layout saved under them and restores the width of 222.
            using (var form = new Form { Name = "FrmList" })
            using (var grid = new UltraGrid { Name = "gri", DataSource = table })
            {
                form.Controls.Add(grid);
                form.Show();
                Assert.True(LocalPreferencesManager.I.loadGridColumnSettings(grid));
                Assert.Equal(222, grid.DisplayLayout.Bands[0].Columns["AUTHOR"].Width);
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;
using Xunit;
using CommonUserSettings = ValdeZa.SpeechExec.Common.UserSettings.UserSettings;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The controls of the general settings dialog. The dialog itself (FrmPreferences with its SettingsPanel) hosts
    /// a WPF element and can't be made under Mono; its folder list and hotkey controls can.
    /// </summary>
    public class SettingsPanelTests : IDisposable
    {
        private const int Author = (int)enWorklistUserRoleEnum.Author;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "h20a-settings-" + Guid.NewGuid().ToString("N"));

        public SettingsPanelTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void AChangedFolderPathAndHotkeyAreWrittenToTheUserFile()
        {
            string userFile = Path.Combine(_folder, "user.xml");
            SysSettingsController.Reinitialize(Path.Combine(_folder, "sys.xml"), false);
            CommonUserSettings.createNewWithSystemDefaults(userFile, false, false, true);
            var settings = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
            settings.initFromFile(userFile);

            using (var form = new Form())
            using (var folders = new FolderListPanel { UserRole = enWorklistUserRoleEnum.Author })
            using (var hotkeys = new HotKeyConf { UserRole = enWorklistUserRoleEnum.Author })
            {
                form.Controls.Add(folders);
                form.Controls.Add(hotkeys);
                form.Show();
                // What the panel base does when it fills the controls (setFolderPanelValue, setHotkeyPanelValue).
                folders.Folders = settings.getFolderItems(Author);
                hotkeys.HotkeyItems = settings.getAllHotkeyItems(Author);

                var grid = Find<FolderListGrid>(folders, "gri");
                var row = grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().First(r => (string)r.Cells["TYPE"].Value == FolderType.AUTH_FINISH_FOLDER.ID);
                string folderId = (string)row.Cells["ID"].Value;
                row.Cells["PATH"].Value = "/tmp/finished-dictations";

                HotkeyItem hotkey = hotkeys.HotkeyItems.First(h => h.HotkeyTab != enHotkeyTab.tabRecognition);
                hotkeys.SelectedHotkey = hotkey;
                var shortcut = Find<TextBox>(hotkeys, "txtShortcut");
                typeof(TextBox).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(shortcut, new object[] { new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F9) });
                Find<Button>(hotkeys, "btnAssign").PerformClick();

                // What the panel base does when it takes the settings back (setSettingFromFolderPanel, setSettingFromHotkeyPanel).
                settings.setAllFolderItems(folders.Folders, true, Author);
                settings.setAllHotkeyItems(hotkeys.HotkeyItems, true, Author);
                settings.saveToFile(userFile);

                var reloaded = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
                reloaded.initFromFile(userFile);
                Assert.Equal("/tmp/finished-dictations", reloaded.getFolderItems(Author).Single(f => f.ID == folderId).Path.TrimEnd('\\'));
                HotkeyItem saved = reloaded.getAllHotkeyItems(Author).Single(h => h.Function.FuncID == hotkey.Function.FuncID);
                Assert.Equal((int)Keys.F9, saved.ScanCode);
                Assert.True(saved.Ctrl && saved.Shift && !saved.Alt);
                Assert.Contains("/tmp/finished-dictations", File.ReadAllText(userFile));
            }
        }
    }
}

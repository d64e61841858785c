/*
 * Tests the general settings dialog's job without its real form. A private panel subclass ties the
 * folder list and hotkey controls to their setting IDs and loads a user settings object read from
 * a user file in a temp folder. The first test edits grid cells and the hotkey control, copies the
 * controls back into the settings, saves them and reloads the file to check what was kept. The
 * second test records which property names the speech service view model announces when voice
 * recognition is switched. The third deletes a filter and reads the filter list at the moment the
 * panel raises its change event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.Filtering;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;
using ValdeZa.SpeechExec.UICommon.Controls.Treenodes;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Xunit;
using CommonUserSettings = ValdeZa.SpeechExec.Common.UserSettings.UserSettings;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The general settings dialog. FrmPreferences (with its SettingsPanel) hosts a WPF element and can't be made under
    /// Mono; its job runs here through the panel base that SettingsPanel builds on, joined as FrmPreferences joins it:
    /// SettingsObject and transferSettingsToControls when it opens, transferSettingsFromControls on OK (then the worklist
    /// saves the user file), nothing on Cancel.
    /// </summary>
    public class SettingsPanelTests : IDisposable
    {
        /// <summary>
        /// The role as an int, the form getFolderItems and getAllHotkeyItems take it in.
        /// </summary>
        private const int Author = (int)enWorklistUserRoleEnum.Author;
        /// <summary>
        /// A new GUID per test instance, so two tests never share the system or user file.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));

        public SettingsPanelTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // The delete is recursive because the tests leave sys.xml and user.xml in the folder.
            Directory.Delete(_folder, true);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant by control name, and Single throws unless exactly one
            // control matches, so a missing or duplicated name fails the test here.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The folder list and the hotkeys, tied to their settings as SettingsPanel.setSettIDsToControls ties them.</summary>
        private sealed class PreferencesPanel : TreeSettingsPanelBase
        {
            internal readonly FolderListPanel Folders = new FolderListPanel { Dock = DockStyle.Top };
            internal readonly HotKeyConf Hotkeys = new HotKeyConf { Dock = DockStyle.Bottom };

            public PreferencesPanel()
            {
                panAll.ClientArea.Controls.Add(Folders);
                panAll.ClientArea.Controls.Add(Hotkeys);
            }

            protected override void setSettIDsToControls()
            {
                // The base mappings are kept first, then each control is tied to its setting ID so
                // the transfers in both directions reach these two controls.
                base.setSettIDsToControls();
                setSettIDToCtl(SettingIDs.Folder_OverrideSettingsItem, Folders);
                setSettIDToCtl(SettingIDs.WL_HotkeyOverrideSettingsItem, Hotkeys);
            }

            internal void Open(CommonUserSettings settings)
            {
                // The role is set before the settings are assigned, so the folder items and
                // hotkeys loaded into the controls are the Author ones that the test reads.
                UserRole = enWorklistUserRoleEnum.Author;
                SettingsObject = settings;
                // Copies the settings into the controls, so calling Open again replaces any edits
                // that were never transferred back, which is how the Cancel step is shown.
                transferSettingsToControls();
            }
        }

        [Fact]
        public void TheUsersSettingsAreShown_OkSavesAChangedFolderPathAndHotkey_CancelSavesNothing()
        {
            string userFile = Path.Combine(_folder, "user.xml");
            // Points the system settings at a file in the temp folder, so the user file built next
            // takes its defaults from there.
            SysSettingsController.Reinitialize(Path.Combine(_folder, "sys.xml"), false);
            CommonUserSettings.createNewWithSystemDefaults(userFile, false, false, true);
            var settings = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
            settings.initFromFile(userFile);
            // The finish folder is picked by its type, and its ID is the key the grid rows are
            // matched on.
            FolderItem finishFolder = settings.getFolderItems(Author).First(f => f.Type.ID == FolderType.AUTH_FINISH_FOLDER.ID);
            string pathBefore = finishFolder.Path;

            using (var form = new Form())
            using (var panel = new PreferencesPanel { Dock = DockStyle.Fill })
            {
                form.Controls.Add(panel);
                // The form is shown before Open, so the panel's controls exist on screen when the
                // settings are copied into them.
                form.Show();
                panel.Open(settings);
                var grid = Find<FolderListGrid>(panel.Folders, "gri");
                // A function rather than a row, so each call reads the grid's current rows after
                // every Open.
                Func<UltraGridRow> finishRow = () => grid.Rows.Cast<UltraGridRow>().Single(r => (string)r.Cells["ID"].Value == finishFolder.ID);
                Assert.Equal(pathBefore, (string)finishRow().Cells["PATH"].Value);

                // Cancel: the edit stays in the dialog; the settings and the user file keep the old path.
                string fileBefore = File.ReadAllText(userFile);
                // Only the grid cell changes: the next two asserts show that neither the settings
                // object nor the file sees the edit until the controls are transferred back.
                finishRow().Cells["PATH"].Value = "/tmp/cancelled-path";
                Assert.Equal(pathBefore, settings.getFolderItems(Author).Single(f => f.ID == finishFolder.ID).Path);
                Assert.Equal(fileBefore, File.ReadAllText(userFile));

                // Opened again: the stored path; a new path and a hotkey (Ctrl+Shift+F9 pressed, Assign clicked), then OK.
                panel.Open(settings);
                Assert.Equal(pathBefore, (string)finishRow().Cells["PATH"].Value);
                finishRow().Cells["PATH"].Value = "/tmp/finished-dictations";
                // Takes any hotkey outside the recognition tab, and its function ID finds it again
                // after the reload.
                HotkeyItem hotkey = panel.Hotkeys.HotkeyItems.First(h => h.HotkeyTab != enHotkeyTab.tabRecognition);
                panel.Hotkeys.SelectedHotkey = hotkey;
                var shortcut = Find<TextBox>(panel.Hotkeys, "txtShortcut");
                // OnKeyDown is protected, so reflection raises the key event as a real key press
                // would, and the shortcut box records Ctrl+Shift+F9.
                typeof(TextBox).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(shortcut, new object[] { new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F9) });
                Find<Button>(panel.Hotkeys, "btnAssign").PerformClick();
                // This is the OK path: the controls are copied into the settings, then the
                // settings are saved explicitly.
                panel.transferSettingsFromControls();
                settings.saveToFile(userFile);

                var reloaded = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
                reloaded.initFromFile(userFile);
                // The trailing backslash is trimmed because the stored path may carry one.
                Assert.Equal("/tmp/finished-dictations", reloaded.getFolderItems(Author).Single(f => f.ID == finishFolder.ID).Path.TrimEnd('\\'));
                HotkeyItem saved = reloaded.getAllHotkeyItems(Author).Single(h => h.Function.FuncID == hotkey.Function.FuncID);
                // ScanCode holds the F9 key value alone, while Ctrl, Shift and Alt are checked as
                // separate flags.
                Assert.Equal((int)Keys.F9, saved.ScanCode);
                Assert.True(saved.Ctrl && saved.Shift && !saved.Alt);
                Assert.Contains("/tmp/finished-dictations", File.ReadAllText(userFile));

                // SettingsPanel's tree has a node for each of its keys: none is without a label.
                Assert.All(Enum.GetNames(typeof(SettingsPanel.TreeNodeKeysEnum)), key => Assert.False(string.IsNullOrEmpty(new SettingsTreeNode(key).Text), key));
            }
        }

        /// <summary>
        /// The finish option's warnings, bound to these flags by SettingsPanel.InitSpeechLiveServiceControls, are told
        /// when voice recognition is switched (Mono's bindings don't listen, so the announcements are checked).
        /// </summary>
        [Fact]
        public void SwitchingVoiceRecognitionAnnouncesTheSpeechRecognitionFinishOptionsWarnings()
        {
            // The service is enabled and a finish option is chosen before the handler is attached,
            // so only the voice recognition switch is recorded.
            var viewModel = new SpeechLiveServiceViewModel { IsSpeechLiveServiceEnabled = true, SelectedDictFinishOption = new EnumValue(4, "Speech recognition") };
            var announced = new List<string>();
            viewModel.PropertyChanged += (s, e) => announced.Add(e.PropertyName);

            viewModel.IsVoiceRecognitionEnabled = true;

            // Once voice recognition is on, the warning that settings are missing clears and the
            // state with both enabled holds.
            Assert.False(viewModel.IsTSOrSRDictFinishOptionSelectedButSettingsAreNotEnabled);
            Assert.True(viewModel.IsTSOrSRDictFinishOptionSelectedAndSettingsAreEnabledForBoth);
            Assert.Contains(nameof(viewModel.IsTSOrSRDictFinishOptionSelectedButSettingsAreNotEnabled), announced);
            Assert.Contains(nameof(viewModel.IsVoiceRecognitionDictFinishOptionSelectedAndSpeechLiveServiceAndVoiceRecognitionEnabled), announced);
            Assert.Contains(nameof(viewModel.IsTSOrSRDictFinishOptionSelectedAndSettingsAreEnabledForBoth), announced);
        }

        [Fact]
        public void AFilterDeletedFromTheFilterListIsGoneWhenTheListAnnouncesTheChange()
        {
            // Each filter gets a fresh GUID, and the filter tree keys its nodes by that GUID when
            // a node is selected later.
            GridFilter bobs = GridFilterManager.createGridFilter(FilterLogicalOperatorEnum.AND,
                new[] { new GridFilterItem("AuthorName", "Author", FilterOperatorEnum.EQUALS, "Bob") }, "Bob's", Guid.NewGuid().ToString());
            GridFilter anns = GridFilterManager.createGridFilter(FilterLogicalOperatorEnum.AND,
                new[] { new GridFilterItem("AuthorName", "Author", FilterOperatorEnum.EQUALS, "Ann") }, "Ann's", Guid.NewGuid().ToString());
            using (var form = new Form())
            using (var panel = new FilterListPanel { Dock = DockStyle.Fill })
            {
                string[] announced = null;
                // The names are captured inside the handler, so the assert sees the list as it
                // stood when the event was raised.
                panel.FilterSettingsChanged += (s, e) => announced = panel.UserFilters.Select(f => f.Name).ToArray();
                form.Controls.Add(panel);
                form.Show();
                // Assigning the list fills the tree with one node for each filter.
                panel.FilterList = new ValdeZa.SpeechExec.Common.Filtering.FilterList(null, new[] { bobs, anns }, "");

                Find<UltraTree>(panel, "treeFilters").GetNodeByKey(anns.Guid).Selected = true;
                Find<Button>(panel, "btnDeleteFilter").PerformClick();

                // Only Bob's remains: Ann's node was selected, and the delete removed it before
                // the event fired.
                Assert.Equal(new[] { "Bob's" }, announced);
            }
        }
    }
}

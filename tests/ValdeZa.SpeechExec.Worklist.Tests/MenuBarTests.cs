using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GALNENIA.SpeechExec.DictController.Tests;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Helpers.InitHelpers;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// The main window's menu bar, built as the worklist builds it: the "TB_MNU" menu bar of the window's toolbars
    /// manager (as its designer makes it, on a form of its own), attached to MainToolbarController and filled by
    /// MainToolbarInitHelper, as WorklistMainClass does. (The menus' items are shown as the functionalities are
    /// registered, which needs the recorder's audio manager; the tests begin behind it.)
    /// </summary>
    [Collection("Worklist")]
    public class MenuBarTests : IDisposable
    {
        private readonly WorklistStart _worklist = new WorklistStart();
        private readonly DictationFiles _files = new DictationFiles();

        public void Dispose()
        {
            MainToolbarController.detach();
            _worklist.Dispose();
            _files.Dispose();
        }

        /// <summary>The window's toolbars manager with its menu bar, on the form.</summary>
        private static UltraToolbarsManager MenuBar(Form form, out UltraToolbarsDockArea top)
        {
            var tm = new UltraToolbarsManager { DockWithinContainer = form };
            top = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top, ToolbarsManager = tm };
            tm.Toolbars.Add(new UltraToolbar("TB_MNU") { IsMainMenuBar = true });
            form.Controls.Add(top);
            return tm;
        }

        private static void Wait()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(30);
            }
        }

        [Fact]
        public void ATopMenuOpensWithItsItems()
        {
            string[] items = null;
            bool open = false;
            new UiThread().Run(() =>
            {
                using (var form = new Form())
                {
                    var tm = MenuBar(form, out UltraToolbarsDockArea top);
                    MainToolbarController.attach(tm);
                    MainToolbarInitHelper.initMainToolbarMan(tm);
                    form.Show();
                    Wait();

                    var file = (ToolStripMenuItem)top.Controls.OfType<MenuStrip>().Single().Items["MNU_FILE_TOP"];
                    file.ShowDropDown();
                    Wait();
                    open = file.DropDown.Visible;
                    items = file.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name).ToArray();
                    file.HideDropDown();
                }
            });

            Assert.True(open);
            Assert.Contains("MNU_FILE_EXIT_APP", items);
        }

        /// <summary>
        /// The file list's grid is attached first, then the menus are made, as the worklist starts; a right click on a
        /// dictation opens the dictation menu's items, the ones the Edit menu shares.
        /// </summary>
        [Fact]
        public void ARightClickOnADictationOpensTheDictationMenu()
        {
            _files.Wav("letter.wav", 1000);
            string[] items = null;
            bool open = false;
            new UiThread().Run(() =>
            {
                using (var form = new Form())
                {
                    var tm = MenuBar(form, out _);
                    var grid = new FileListGrid { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    form.Show();
                    grid.Initialize();
                    FileListController.Instance.attachGrid(grid);
                    MainGridController.addGridController(FileListController.Instance);
                    MainToolbarController.attach(tm);
                    MainToolbarInitHelper.initMainToolbarMan(tm);
                    FolderDSManager.I.addWatchedFolder(new FolderItem("menu", FolderType.GENERIC_FOLDER, _files.Folder, "Letters"));
                    MainGridController.changeView(FolderDSManager.I.getWatchedFolderDS("menu"));
                    Wait();

                    var menu = grid.ContextMenuStrip;
                    menu.Show(grid, grid.GetCellDisplayRectangle(0, 0, false).Location);
                    Wait();
                    open = menu.Visible;
                    items = menu.Items.Cast<ToolStripItem>().Select(i => i.Name).ToArray();
                    menu.Close();
                }
            });

            Assert.True(open);
            Assert.Equal(new[] { "MNU_EDIT_RENAME_DICT", "MNU_EDIT_DELETE_DICT", "", "MNU_EDIT_MOVE_TO_FOLDER" }, items.Take(4));
            Assert.Contains("MNU_EDIT_DICT_PROPERTIES", items);
        }
    }
}

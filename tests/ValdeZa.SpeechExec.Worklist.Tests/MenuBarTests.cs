using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.Worklist.Controllers;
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

        public void Dispose()
        {
            MainToolbarController.detach();
            _worklist.Dispose();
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
                    var tm = new UltraToolbarsManager { DockWithinContainer = form };
                    var top = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top, ToolbarsManager = tm };
                    tm.Toolbars.Add(new UltraToolbar("TB_MNU") { IsMainMenuBar = true });
                    form.Controls.Add(top);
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
    }
}

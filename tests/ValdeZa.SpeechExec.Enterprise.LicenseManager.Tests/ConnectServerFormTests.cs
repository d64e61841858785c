/*
 * Drives the License Manager's main window and its dialogs against a real license server process,
 * started on a free port for each test. WhenShown answers a modal dialog with a WinForms timer
 * that ticks inside the dialog's modal loop, finds the visible form of the given type and runs the
 * scripted action once. Pump spins the message loop until a condition holds, and Field reaches
 * private controls by reflection. Since LicensingGlobals is static, each test builds its licensing
 * interface anew before logging in.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager.Tests
{
    /// <summary>
    /// The License Manager's main window and its dialogs against a running license server, driven as the program
    /// shows them: the server checks the admin password, a fresh server's password is empty.
    /// </summary>
    public class ConnectServerFormTests
    {
        [Fact]
        public void AWrongPasswordConfirmedWithEnterIsRefusedAndTheRightOneOpensTheMainWindow()
        {
            using (var server = new LicenseServerProcess(FreePort()))
            {
                // A fresh program holds no admin session: an earlier test's login is dropped.
                LicensingGlobals.CreateLicensingInterface("127.0.0.1", server.Port, null);
                Exception refused = null;
                bool openAfterRefusal = false;
                // The refused login arrives through Application.ThreadException. The handler keeps
                // the exception for the assertion and is removed in finally so it does not reach
                // other tests.
                ThreadExceptionEventHandler handler = (s, e) => refused = e.Exception;
                Application.ThreadException += handler;
                try
                {
                    using (var main = new LicenseManagerMainForm())
                    using (WhenShown<ConnectServerForm>(dialog =>
                    {
                        Field<UltraTextEditor>(dialog, "ServerAddressTxt").Text = "127.0.0.1";
                        Field<UltraNumericEditor>(dialog, "nupdServerPort").Value = server.Port;
                        var password = Field<UltraTextEditor>(dialog, "PasswordTxt");
                        password.Text = "wrong";
                        // Enter goes through PreProcessMessage, as the message loop would pass it,
                        // so the dialog's own key handling runs rather than a direct button click.
                        PressEnter(dialog, password);
                        // Checked right after the refusal: the dialog must still be visible and
                        // must not have been accepted.
                        openAfterRefusal = dialog.Visible && dialog.DialogResult != DialogResult.OK;
                        // The retry uses the fresh server's initial password.
                        password.Text = "";
                        PressEnter(dialog, password);
                    }))
                    {
                        // The connect dialog is expected to open once the main window is shown.
                        // The using block keeps the timer alive while Pump waits.
                        main.Show();
                        // Waiting for session rows means waiting until the correct login has gone
                        // through.
                        Pump(() => Field<ServerInfoDS>(main, "InfoDS").Session.Rows.Count > 0);
                    }
                }
                finally
                {
                    Application.ThreadException -= handler;
                }
                Assert.IsType<EnterpriseLicenseInvalidPasswordException>(refused);
                Assert.True(openAfterRefusal);
            }
        }

        [Fact]
        public void DeleteEndsASelectedClientSessionAndRefreshRereadsTheSessions()
        {
            using (var server = new LicenseServerProcess(FreePort()))
            {
                // Two clients each request a licence; together with the admin session, the grid is
                // expected to show three sessions.
                new LicenseClient.LicenseClient("127.0.0.1", server.Port, 0).RequestLicense();
                var ending = new LicenseClient.LicenseClient("127.0.0.1", server.Port, 0);
                ending.RequestLicense();
                using (var main = LoggedInMainWindow(server.Port, ""))
                {
                    UltraGrid grid = main.SessionGrid;
                    Assert.Equal(3, grid.Rows.Count);
                    Assert.Equal("Session ID", grid.DisplayLayout.Bands[0].Columns["SessionId"].Header.Caption);
                    ulong own = LicensingGlobals.SessionId;
                    // Any session other than the admin's own is picked, so deleting it cannot end
                    // the session the window itself uses.
                    UltraGridRow client = grid.Rows.Cast<UltraGridRow>().First(r => (ulong)r.Cells["SessionId"].Value != own);
                    ulong clientId = (ulong)client.Cells["SessionId"].Value;
                    client.Selected = true;
                    // After Delete the grid drops from 3 rows to 2, and the server no longer
                    // reports that session.
                    Field<Button>(main, "btnDeleteClient").PerformClick();
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.DoesNotContain(LicensingGlobals.LicenseServer.GetServerInfo(own).Session.Rows.Cast<ServerInfoDS.SessionRow>(), r => (ulong)r["SessionId"] == clientId);

                    // Freeing a licence ends that client's session on the server. Refresh rereads
                    // the sessions, and the admin's session must then be the only row left.
                    ending.FreeLicense();
                    Field<Button>(main, "btnRefresh").PerformClick();
                    Assert.Equal(own, (ulong)grid.Rows.Cast<UltraGridRow>().Single().Cells["SessionId"].Value);
                }
            }
        }

        [Fact]
        public void ServerChangePasswordChangesTheAdminPasswordOfTheNextLogin()
        {
            using (var server = new LicenseServerProcess(FreePort()))
            using (var main = LoggedInMainWindow(server.Port, ""))
            using (WhenShown<ChangePasswordForm>(dialog =>
            {
                Field<UltraTextEditor>(dialog, "NewPasswordTxt").Text = "secret";
                Field<UltraTextEditor>(dialog, "ConfirmPasswordTxt").Text = "secret";
                Field<Button>(dialog, "OKBtn").PerformClick();
            }))
            {
                // The menu strip is found inside the top toolbar dock area, reached by reflection.
                var menuBar = Field<UltraToolbarsDockArea>(main, "_FormBase_Toolbars_Dock_Area_Top").Controls.OfType<MenuStrip>().Single();
                var serverMenu = (ToolStripMenuItem)menuBar.Items["MNU_SERVER"];
                // The drop-down is opened first, as a user would open it, so Available reflects
                // the opened menu.
                serverMenu.ShowDropDown();
                Assert.Equal(new[] { "Change password...", "Exit" }, serverMenu.DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Available).Select(i => i.Text));
                serverMenu.DropDownItems["MNU_SERVER_CHANGEPASSWORD"].PerformClick();

                // A new licensing interface drops the current admin session, so the next logins
                // are checked against the password the server now stores.
                LicensingGlobals.CreateLicensingInterface("127.0.0.1", server.Port, null);
                Assert.Throws<EnterpriseLicenseInvalidPasswordException>(() => LicensingGlobals.AdminLogin(""));
                Assert.NotEqual(0UL, LicensingGlobals.AdminLogin("secret").ClientInfo[0].SessionId);
            }
        }

        [Fact]
        public void ChangeEmailNotificationsSavesTheSettingsOnTheServerAndTheNextOpeningShowsThem()
        {
            using (var server = new LicenseServerProcess(FreePort()))
            using (var main = LoggedInMainWindow(server.Port, ""))
            {
                using (WhenShown<LowLicenseNotificationForm>(dialog =>
                {
                    Field<UltraCheckEditor>(dialog, "chkSendLowLicNotif").Checked = true;
                    Field<NumericUpDown>(dialog, "nupdThreshold").Value = 20;
                    // The SMTP fields are on the second tab. DoEvents lets the tab switch be
                    // processed before those fields are filled.
                    Field<UltraTabControl>(dialog, "tabControl").SelectedTab = Field<UltraTabPageControl>(dialog, "tpSmtpSettings").Tab;
                    Application.DoEvents();
                    Field<UltraTextEditor>(dialog, "txtSmtpServer").Text = "127.0.0.1";
                    Field<UltraTextEditor>(dialog, "txtSmtpSenderAddress").Text = "licenses@example.com";
                    Field<UltraTextEditor>(dialog, "txtCustomRecipients").Text = "admin@example.com";
                    Field<Button>(dialog, "btnOK").PerformClick();
                }))
                {
                    ClickMenu(main, "MNU_EMAILNOTIF_TOP", "MNU_CHANGE_LICENSE_NOTIFICATION");
                }

                // The values are read back from the server and then from its settings file under
                // the server's home, which shows they were persisted.
                LicenseNotificationSettings saved = LicensingGlobals.LicenseServer.GetLicenseNotificationSettings();
                Assert.True(saved.IsLicenseNotificationEnabled);
                Assert.Equal(20, saved.LicenseNotificationThreshold);
                Assert.Equal("admin@example.com", saved.LicenseNotificationRecipients);
                string settingsFile = Path.Combine(server.Home, ".config/Zentevik Speech/SpeechExec/EnterpriseLicenseServer/EnterpriseLicenseServer.settings");
                Assert.Contains("admin@example.com", File.ReadAllText(settingsFile));

                string shown = null;
                // The second opening is only read and then cancelled, and its fields must show
                // what the first opening saved.
                using (WhenShown<LowLicenseNotificationForm>(dialog =>
                {
                    // The four values are joined with spaces so that one assertion checks them
                    // all; the recipients are trimmed before the comparison.
                    shown = Field<UltraTextEditor>(dialog, "txtSmtpServer").Text + " " + Field<UltraTextEditor>(dialog, "txtSmtpSenderAddress").Text
                        + " " + Field<NumericUpDown>(dialog, "nupdThreshold").Value + " " + Field<UltraTextEditor>(dialog, "txtCustomRecipients").Text.Trim();
                    Field<Button>(dialog, "btnCancel").PerformClick();
                }))
                {
                    ClickMenu(main, "MNU_EMAILNOTIF_TOP", "MNU_CHANGE_LICENSE_NOTIFICATION");
                }
                Assert.Equal("127.0.0.1 licenses@example.com 20 admin@example.com", shown);
            }
        }

        /// <summary>Opens the menu and clicks its item, as the user does.</summary>
        private static void ClickMenu(LicenseManagerMainForm main, string menu, string item)
        {
            var menuBar = Field<UltraToolbarsDockArea>(main, "_FormBase_Toolbars_Dock_Area_Top").Controls.OfType<MenuStrip>().Single();
            var popup = (ToolStripMenuItem)menuBar.Items[menu];
            popup.ShowDropDown();
            popup.DropDownItems[item].PerformClick();
        }

        /// <summary>The main window after the login dialog's own calls, with the sessions it lists at its start.</summary>
        private static LicenseManagerMainForm LoggedInMainWindow(int port, string password)
        {
            LicensingGlobals.CreateLicensingInterface("127.0.0.1", port, null);
            LicensingGlobals.AdminLogin(password);
            var main = new LicenseManagerMainForm();
            main.Show();
            // Waits for both the initial session rows and the toolbar controls, because tests
            // reach into the toolbar's menu right afterwards.
            Pump(() => main.SessionGrid.Rows.Count > 0 && Field<UltraToolbarsDockArea>(main, "_FormBase_Toolbars_Dock_Area_Top").Controls.Count > 0);
            return main;
        }

        /// <summary>Runs the action once on the first shown dialog of the type, from inside its modal loop.</summary>
        private static System.Windows.Forms.Timer WhenShown<T>(Action<T> action) where T : Form
        {
            // A WinForms Timer ticks on the UI thread, so it keeps firing while a modal dialog
            // runs its own message loop.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // Ticks that come before the dialog is shown do nothing.
                if (dialog == null) return;
                // Stopped before the action runs, so a later tick cannot enter it again while the
                // action pumps messages.
                timer.Stop();
                action(dialog);
            };
            timer.Start();
            // Returned so that callers dispose it with using, which stops it even if the dialog
            // never appeared.
            return timer;
        }

        /// <summary>The Enter key as the message loop hands it to the dialog of the focused control.</summary>
        private static void PressEnter(Form dialog, Control focused)
        {
            // Builds a key-down message for Enter, addressed to the focused control's handle.
            Message keyDown = Message.Create(focused.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
            dialog.PreProcessMessage(ref keyDown);
        }

        private static void Pump(Func<bool> done)
        {
            // Gives up after 60 seconds; the final assertion then fails because the condition is
            // still false.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private static int FreePort()
        {
            // Port 0 lets the system assign a free loopback port, which is read back and released
            // for the server to take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static T Field<T>(object form, string name)
        {
            // Looks up a private instance field declared on the object's runtime type. An unknown
            // name makes GetField return null, so the GetValue call then throws.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}

/*
 * Checks the Enterprise Manager's License Server login and its licence gate against one real
 * License Server process shared by the whole class. The fixture starts that server once, opens an
 * admin session and changes the administrator password. Each test's constructor then stores the
 * server as the login dialog's remembered choice, so the dialog opens already pointed at it. The
 * tests script the login dialog and the message boxes in the order they are expected to appear,
 * and check the message texts collected.
 */
using System;
using System.Windows.Forms;
using GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests
{
    /// <summary>
    /// A License Server on 127.0.0.1 whose administrator has set the password "Adm1n" (as with the License Manager);
    /// it holds no licence, as every server here.
    /// </summary>
    public sealed class AdminLicenseServer : IDisposable
    {
        public const int Port = 31011;
        public const string Password = "Adm1n";

        public AdminLicenseServer()
        {
            Server = new LicenseServerProcess(Port);
            LicensingGlobals.CreateLicensingInterface("127.0.0.1", Port, null);
            // The admin session is opened with the new server's initial password and then changed,
            // so every test in the class logs in with Password.
            LicensingGlobals.AdminLogin("");
            LicensingGlobals.LicenseServer.AdminChangePassword(LicensingGlobals.SessionId, LicensingGlobals.EncodePassword(""), LicensingGlobals.EncodePassword(Password));
        }

        public LicenseServerProcess Server { get; }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// IClassFixture gives all tests of this class one shared AdminLicenseServer, so they all run
    /// against the changed password and a server without licences.
    /// </summary>
    public class LoginAndLicenceTests : IClassFixture<AdminLicenseServer>
    {
        public LoginAndLicenceTests()
        {
            Program.Initialize();
            // The License Server as the login dialog remembers it from an earlier login.
            ConfigurationManager.Instance.SelectedLoginType = 1;
            ConfigurationManager.Instance.SelectedLicenseServerName = "127.0.0.1";
            ConfigurationManager.Instance.SelectedLicenseServerPort = AdminLicenseServer.Port;
            ConfigurationManager.Instance.LicenceServerNameList = "127.0.0.1";
            ConfigurationManager.Instance.LicenceServerPortList = AdminLicenseServer.Port.ToString();
            Program.Start(new FrmEMMain());
        }

        private static Action<LicenceRequestFrm> LogIn(string password)
        {
            return form =>
            {
                var box = UiThread.Find<TextBox>(form, "txtPassword");
                // Ensures the password box masks its input before the test types into it.
                Assert.NotEqual('\0', box.PasswordChar);
                box.Text = password;
                UiThread.Find<Button>(form, "btnOK").PerformClick();
            };
        }

        [Fact]
        public void TheAdministratorLogsInWithTheLicenseServersPasswordAndAWrongOneIsRefused()
        {
            // Stays None unless the request form returns; the test expects OK after the second,
            // correct attempt.
            DialogResult result = DialogResult.None;
            var ui = new UiThread();
            ui.On(LogIn("wrong")).OnMessageBox().On(LogIn(AdminLicenseServer.Password)).Run(() =>
            {
                SpExec.Enterprise.ADSync.Common.ADUser user;
                result = EMLicenseHelper.I.ShowLicenceRequestForm(isModal: true, isLicenseAdmin: true, autoLogin: false, usr: out user);
            });

            // Only the wrong password raises a message box, and the correct login that follows
            // shows none.
            Assert.Equal(new[] { "The password is invalid." }, ui.Messages);
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void TheLicenseManagerAndTheDictationStatisticsAreRefusedWithoutTheirLicences()
        {
            var ui = new UiThread();
            // After one login, each StartTool call is expected to raise one message box, because
            // the server holds neither licence type.
            ui.On(LogIn(AdminLicenseServer.Password)).OnMessageBox().OnMessageBox().Run(() =>
            {
                SpExec.Enterprise.ADSync.Common.ADUser user;
                EMLicenseHelper.I.ShowLicenceRequestForm(isModal: true, isLicenseAdmin: true, autoLogin: false, usr: out user);
                EMFunctionalityHelper.I.StartTool(EMFunctionalityHelper.MNU_TOOL_LICENSE_ADMIN, null);
                EMFunctionalityHelper.I.StartTool(EMFunctionalityHelper.MNU_TOOL_STATISTICS, null);
            });

            Assert.Equal(new[] { "This licence type is not available on the Enterprise License server.", "This licence type is not available on the Enterprise License server." }, ui.Messages);
        }
    }
}

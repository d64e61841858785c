using System;
using System.Reflection;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager.Tests
{
    /// <summary>
    /// The License Manager's login dialog against a running license server (port 24810): the server checks the
    /// admin password, a fresh server's password is empty.
    /// </summary>
    public class ConnectServerFormTests
    {
        private const int Port = 24810;

        [Fact]
        public void LoginIsRefusedWithAWrongPasswordAndTheMainWindowListsTheServersSessions()
        {
            using (new LicenseServerProcess(Port))
            using (var form = new ConnectServerForm())
            {
                Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(form, "ServerAddressTxt").Text = "127.0.0.1";
                Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(form, "nupdServerPort").Value = Port;
                var password = Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(form, "PasswordTxt");
                MethodInfo ok = typeof(ConnectServerForm).GetMethod("OKBtn_Click", BindingFlags.Instance | BindingFlags.NonPublic);

                password.Text = "wrong";
                var refused = Assert.Throws<TargetInvocationException>(() => ok.Invoke(form, new object[] { form, EventArgs.Empty }));
                Assert.IsType<EnterpriseLicenseInvalidPasswordException>(refused.InnerException);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                password.Text = "";
                ok.Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);

                // The main window then lists the server's licences (none can be installed here) and its sessions.
                using (var main = new LicenseManagerMainForm())
                {
                    typeof(LicenseManagerMainForm).GetMethod("RefreshServerInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                    var info = Field<ServerInfoDS>(main, "InfoDS");
                    Assert.Equal(0, info.LicenseList.Rows.Count);
                    Assert.True(info.Session.Rows.Count >= 1);
                }
            }
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}

/*
 * Drives a running license server end to end from xUnit. LicensingTests share one
 * LicenseServerFixture through the "LicenseServer" collection and reach the server through the
 * static LicensingGlobals proxy and session. ServerLifetimeTests start a separate
 * LicenseServerProcess on its own port in each test. Admin calls first log in with a blank
 * password so that LicensingGlobals.SessionId holds an admin session. A test that changes the
 * password puts the blank one back, because every other test in the collection logs in with it.
 * With no licence installed, the server is expected to refuse client requests and report an empty
 * licence list.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using SpExec.Core.Email.Profiles;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using Xunit;

namespace GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another against the same server, so state such
    /// as the admin password and the notification settings carries over from one test to the next.
    /// </summary>
    [Collection("LicenseServer")]
    public class LicensingTests
    {
        private readonly LicenseServerFixture _fixture;

        public LicensingTests(LicenseServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// The property is read on every use, so each call goes to whatever proxy LicensingGlobals
        /// holds at that moment.
        /// </summary>
        private static ILicenseServer Server => LicensingGlobals.LicenseServer;

        [Fact]
        public void RequestLicenseIsRefusedWhileNoLicenceIsInstalled()
        {
            // Connects as a Dictate client to the fixture's port; the 20 here is the same amount
            // later passed to RequestLicense.
            var client = new LicenseClient("127.0.0.1", LicenseServerFixture.ServerPort, (uint)LicenseClient.LicenseId.Dictate, 20);

            // These are two different refusals: asking for a licence type fails because none is
            // installed, and reading the current licence fails because none was granted.
            Assert.Throws<EnterpriseLicenseTypeNotAvailableException>(() => client.RequestLicense(20));
            Assert.Throws<EnterpriseLicenseNotAvailableException>(() => client.GetCurrentLicense());
        }

        [Fact]
        public void GetServerInfoListsLicenceTypesAndSessions()
        {
            ClientInfoDS admin = LicensingGlobals.AdminLogin("");

            ServerInfoDS info = Server.GetServerInfo(LicensingGlobals.SessionId);

            Assert.Equal(0, info.ServerInfo[0].LicenseSchema);
            Assert.Equal(0, info.LicenseList.Count);
            // The cast unboxes the column, so it throws InvalidCastException unless the column
            // holds a ulong; Single throws unless exactly one row carries the admin session's id.
            DataRow session = info.Session.Rows.Cast<DataRow>().Single(r => (ulong)r["SessionId"] == admin.ClientInfo[0].SessionId);
            Assert.Equal("License administrator", session["LicenseName"]);
        }

        [Fact]
        public void AdminCallsRefuseASessionThatIsNoAdminSession()
        {
            // 12345 is an arbitrary id that is not the admin's session, so both admin-only calls
            // must reject it.
            Assert.Throws<EnterpriseLicenseInvalidSessionException>(() => Server.GetServerInfo(12345));
            Assert.Throws<EnterpriseLicenseInvalidSessionException>(() => Server.ExportLicense(12345));
        }

        [Fact]
        public void AdminLoginRefusesAWrongPassword()
        {
            Assert.Throws<EnterpriseLicenseInvalidPasswordException>(() => LicensingGlobals.AdminLogin("wrong"));
        }

        [Fact]
        public void AdminChangePasswordChangesTheAdminPassword()
        {
            LicensingGlobals.AdminLogin("");
            // Changing the password requires the current one; a wrong old password must leave it
            // unchanged, which the next call relies on.
            Assert.Throws<EnterpriseLicenseInvalidPasswordException>(() =>
                Server.AdminChangePassword(LicensingGlobals.SessionId, LicensingGlobals.EncodePassword("wrong"), LicensingGlobals.EncodePassword("n3w")));

            Server.AdminChangePassword(LicensingGlobals.SessionId, LicensingGlobals.EncodePassword(""), LicensingGlobals.EncodePassword("n3w"));
            try
            {
                // After the change, the blank password no longer works and the new one yields a
                // positive session id.
                Assert.Throws<EnterpriseLicenseInvalidPasswordException>(() => LicensingGlobals.AdminLogin(""));
                Assert.True(LicensingGlobals.AdminLogin("n3w").ClientInfo[0].SessionId > 0);
            }
            finally
            {
                // Restores the blank password even when an assertion fails, so later tests that
                // log in with an empty password keep working.
                Server.AdminChangePassword(LicensingGlobals.SessionId, LicensingGlobals.EncodePassword("n3w"), LicensingGlobals.EncodePassword(""));
            }
        }

        [Fact]
        public void InstallLicenseRefusesAFileThatIsNotValidlySigned()
        {
            LicensingGlobals.AdminLogin("");
            // One buffer has a short prefix and 40 filler bytes ahead of the XML, and the other is
            // the XML alone; both must fail the signature check instead of being parsed.
            byte[] unsigned = Encoding.ASCII.GetBytes("SEE11" + new string('x', 40) + "<LicenseFileDS />");
            byte[] noHeader = Encoding.ASCII.GetBytes("<LicenseFileDS />");

            Assert.Throws<EnterpriseLicenseEncryptionException>(() => Server.InstallLicense(LicensingGlobals.SessionId, unsigned));
            Assert.Throws<EnterpriseLicenseEncryptionException>(() => Server.InstallLicense(LicensingGlobals.SessionId, noHeader));
            // A refused install must not add anything to the licence list.
            Assert.Equal(0, Server.GetServerInfo(LicensingGlobals.SessionId).LicenseList.Count);
        }

        [Fact]
        public void InstallDemoLicenseRefusesAWrongKey()
        {
            LicensingGlobals.AdminLogin("");

            Assert.Throws<EnterpriseLicenseInvalidPasswordException>(() => Server.InstallDemoLicense(LicensingGlobals.SessionId, "demo"));
            Assert.Equal(0, Server.GetServerInfo(LicensingGlobals.SessionId).LicenseList.Count);
        }

        [Fact]
        public void AClientClockFortyHoursOffIsRefused()
        {
            // The clock offset is tried in both directions, 40 hours ahead of the server's time
            // and 40 hours behind it.
            foreach (int hours in new[] { 40, -40 })
            {
                Assert.Throws<EnterpriseLicenseInvalidStateException>(() => Server.AdminLogin(0, "ws", "machine", "user", "user",
                    LicensingGlobals.EncodePassword(""), LicensingGlobals.Version, DateTime.Now.AddHours(hours)));
            }
        }

        [Fact]
        public void NotificationSettingsAreKeptInTheSettingsFile()
        {
            // The settings are written through the proxy and then read back, and the file check
            // below proves that they reached disk and are not only held in memory.
            Server.SetLicenseNotificationSettings(new LicenseNotificationSettings
            {
                IsLicenseNotificationEnabled = true,
                LicenseNotificationThreshold = 75,
                LicenseNotificationRecipients = "admin@example.test;it@example.test",
            });
            Server.SetLicenseExpirationNotificationSetting(false);

            LicenseNotificationSettings settings = Server.GetLicenseNotificationSettings();
            Assert.True(settings.IsLicenseNotificationEnabled);
            Assert.Equal(75, settings.LicenseNotificationThreshold);
            Assert.Equal("admin@example.test;it@example.test", settings.LicenseNotificationRecipients);
            Assert.False(Server.GetLicenseExpirationNotificationSetting());
            // Searches the fixture's home folder recursively; Single fails if the settings file is
            // missing or exists more than once.
            string file = Directory.GetFiles(_fixture.Server.Home, "EnterpriseLicenseServer.settings", SearchOption.AllDirectories).Single();
            Assert.Contains("<LicenseNotificationThreshold>75</LicenseNotificationThreshold>", File.ReadAllText(file));
        }

        [Fact]
        public void TestDeliveryProfileConnectsToTheSmtpServer()
        {
            // Counts the EHLO greetings already seen, so the check below measures only this test's
            // connection even if earlier tests used the same listener.
            int greetings = _fixture.Smtp.Commands.Count(c => c.StartsWith("EHLO"));
            var profile = new SmtpProfile("smtp") { Server = "127.0.0.1", PortNumber = 21820, SenderAddress = "server@example.test" };

            // An empty string means the test delivery succeeded, and the EHLO count rising by
            // exactly one shows that the fixture's listener on 21820 was reached.
            Assert.Equal("", Server.TestDeliveryProfile(profile.ToByteArray()));
            Assert.Equal(greetings + 1, _fixture.Smtp.Commands.Count(c => c.StartsWith("EHLO")));

            profile.PortNumber = 21841;
            // Nothing in this test listens on 21841, so the result is expected to be a non-empty
            // error text.
            Assert.NotEqual("", Server.TestDeliveryProfile(profile.ToByteArray()));
        }
    }

    /// <summary>
    /// Each test starts its own server process on a distinct port, so these tests don't depend on
    /// the shared fixture.
    /// </summary>
    public class ServerLifetimeTests
    {
        [Fact]
        public void TheServerStartsFromItsConsoleCommandListensAndStopsCleanly()
        {
            using (var server = new LicenseServerProcess(21802))
            {
                ILicenseServer proxy = LicensingGlobals.InitializeLicensingInterface("127.0.0.1", 21802);
                // Reading Version is the first remote call, and it proves that the process is
                // listening on its port.
                Assert.Equal(new Version(3, 1), proxy.Version);

                Assert.True(server.Stop());
                Assert.Contains(" stopped", server.Output);
                Assert.Equal(0, server.ExitCode);
                // After Stop, the same proxy can no longer reach the server, so any remote call
                // throws.
                Assert.ThrowsAny<Exception>(() => proxy.Version);
            }
        }

        [Fact]
        public void AFreshServerRunsItsExpiryCheckWithoutAnError()
        {
            using (var server = new LicenseServerProcess(21804))
            {
                // Polls the process output every 100 ms for at most 50 rounds, about 5 seconds,
                // until the expiry check has written its line.
                for (int i = 0; i < 50 && !server.Output.Contains("LicenseExpirationCheck"); i++)
                    System.Threading.Thread.Sleep(100);

                Assert.Contains("LicenseExpirationCheck skipped because the license has no expiration date!", server.Output);
                string log = Path.Combine(server.Home, ".local/share/SpeechExec/Logs/GALNENIA.SpeechExec.Enterprise.LicenseServer.log");
                // The log file under the process's home must show no IndexOutOfRangeException from
                // that check.
                Assert.DoesNotContain("IndexOutOfRangeException", File.ReadAllText(log));
            }
        }

        [Fact]
        public void TheServerStillAnswersAClientAfterTheLeaseManagersFirstPoll()
        {
            using (new LicenseServerProcess(21803))
            {
                // Waits 15 seconds so that the request arrives after the lease manager's first
                // poll, which the test name refers to; the refusal that follows proves the server
                // still answers.
                System.Threading.Thread.Sleep(15000);
                var client = new LicenseClient("127.0.0.1", 21803, (uint)LicenseClient.LicenseId.Dictate, 20);

                Assert.Throws<EnterpriseLicenseTypeNotAvailableException>(() => client.RequestLicense(20));
            }
        }
    }
}

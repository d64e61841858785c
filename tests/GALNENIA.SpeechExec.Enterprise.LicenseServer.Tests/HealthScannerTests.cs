/*
 * Exercises the license server's Health Scanner over remoting, using the shared
 * LicenseServerFixture with its two HTTP listeners and its SMTP listener. Each test builds
 * configuration items and sends them as JSON to TestHealthScanConnection or SetHealthScanItems.
 * The JSON answer is read back as scan results, one per step. The checks cover which step is
 * reached last and whether it succeeded, the refusal of invalid items, and the periodic scan that
 * mails once when an item stops being OK.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using SpExec.Core.Email.Profiles;
using SpExec.Core.Email.Settings;
using TORDALOR.Enterprise.HealthScannerInterface;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using Xunit;

namespace GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests
{
    [Collection("LicenseServer")]
    public class HealthScannerTests
    {
        private readonly LicenseServerFixture _fixture;

        public HealthScannerTests(LicenseServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Mobile server items are checked over HTTP and all others over TCP; every item gets a new
        /// ID and is enabled.
        /// </summary>
        private static HealthScanConfigurationItem Item(HealthScannerServiceType type, string url, string port, string name = null) => new HealthScanConfigurationItem
        {
            ID = Guid.NewGuid(),
            ServiceType = type,
            ProtocolType = type == HealthScannerServiceType.MOBILESERVER ? HealthScannerProtocolType.HTTP : HealthScannerProtocolType.TCP,
            ServerURL = url,
            ServerPort = port,
            IsEnabled = true,
            FriendlyName = name,
        };

        /// <summary>
        /// The scanner's remoting methods take and return JSON strings, so the item is serialized
        /// on the way in and the result is deserialized on the way out.
        /// </summary>
        private ScanResult[] Test(HealthScanConfigurationItem item) =>
            JsonConvert.DeserializeObject<HealthScanResult>(_fixture.HealthScanner.TestHealthScanConnection(JsonConvert.SerializeObject(item))).ScanResults;

        [Fact]
        public void TestHealthScanConnectionFindsAMobileServerAlive()
        {
            // The alive listener answers every request with its fixed text, so every step succeeds
            // up to the status test.
            ScanResult[] results = Test(Item(HealthScannerServiceType.MOBILESERVER, _fixture.AliveMobileServer.Url, "21830"));

            Assert.All(results, r => Assert.Equal(HealthScanResultCode.SUCCESSFUL, r.ResultCode));
            Assert.Equal(HealthScanStep.TEST_SERVER_STATUS, results.Last().ScanStep);
        }

        [Fact]
        public void TestHealthScanConnectionReportsAMobileServerThatIsNotAlive()
        {
            // The silent listener answers with a different text, so the last step, the status
            // test, fails.
            ScanResult last = Test(Item(HealthScannerServiceType.MOBILESERVER, _fixture.SilentMobileServer.Url, "21831")).Last();

            Assert.Equal(HealthScanStep.TEST_SERVER_STATUS, last.ScanStep);
            Assert.Equal(HealthScanResultCode.FAILED, last.ResultCode);
        }

        [Fact]
        public void TestHealthScanConnectionReachesAWorkflowManager()
        {
            // Disposing the listener at the end of the using block frees its port for later tests.
            using (new WorkflowManagerListener(21840))
            {
                ScanResult[] results = Test(Item(HealthScannerServiceType.WORKFLOWMANAGER, "127.0.0.1", "21840"));

                Assert.All(results, r => Assert.Equal(HealthScanResultCode.SUCCESSFUL, r.ResultCode));
                Assert.Equal(HealthScanStep.TEST_SERVER_STATUS, results.Last().ScanStep);
            }
        }

        [Fact]
        public void TestHealthScanConnectionReportsAWorkflowManagerThatDoesNotAnswer()
        {
            // No listener is opened on this port here. The remoting interface is still created,
            // but the status test fails.
            ScanResult[] results = Test(Item(HealthScannerServiceType.WORKFLOWMANAGER, "127.0.0.1", "21841"));

            Assert.Equal(HealthScanResultCode.SUCCESSFUL, results.Single(r => r.ScanStep == HealthScanStep.CREATE_REMOTING_INTERFACE).ResultCode);
            Assert.Equal(HealthScanResultCode.FAILED, results.Single(r => r.ScanStep == HealthScanStep.TEST_SERVER_STATUS).ResultCode);
        }

        [Fact]
        public void TestHealthScanConnectionRefusesAnInvalidItem()
        {
            // A bare host is given where the other mobile server tests use the listener's URL.
            // Validation fails and no further step runs, hence Single.
            ScanResult result = Test(Item(HealthScannerServiceType.MOBILESERVER, "127.0.0.1", "21830")).Single();

            Assert.Equal(HealthScanStep.VALIDATE_SETTINGS, result.ScanStep);
            Assert.Equal(HealthScanResultCode.FAILED, result.ResultCode);
        }

        [Fact]
        public void SetHealthScanItemsKeepsValidItemsAndRefusesInvalidOnes()
        {
            string items = JsonConvert.SerializeObject(new[] { Item(HealthScannerServiceType.WORKFLOWMANAGER, "127.0.0.1", "21841") });
            _fixture.HealthScanner.SetHealthScanItems(items);

            // A host containing a space is refused with ArgumentException, and the stored items
            // stay exactly the ones set before, string for string.
            string invalid = JsonConvert.SerializeObject(new[] { Item(HealthScannerServiceType.WORKFLOWMANAGER, "my host", "21841") });
            Assert.Throws<ArgumentException>(() => _fixture.HealthScanner.SetHealthScanItems(invalid));
            Assert.Equal(items, _fixture.HealthScanner.GetHealthScanItems());
        }

        [Fact]
        public void ThePeriodicScanMailsOnceWhenAnItemTurnsNotOk()
        {
            var delivery = new DeliverySettings();
            // Points the server's mail delivery at the fixture's SMTP listener and names a
            // recipient, so the scanner's mail can be caught.
            delivery.Add(new SmtpProfile("smtp") { Server = "127.0.0.1", PortNumber = 21820, SenderAddress = "server@example.test" });
            LicensingGlobals.LicenseServer.SetDeliverySettings(delivery.ToByteArray());
            LicenseNotificationSettings notification = LicensingGlobals.LicenseServer.GetLicenseNotificationSettings();
            notification.LicenseNotificationRecipients = "admin@example.test";
            LicensingGlobals.LicenseServer.SetLicenseNotificationSettings(notification);
            _fixture.HealthScanner.SetHealthScanItems(JsonConvert.SerializeObject(new[]
            {
                Item(HealthScannerServiceType.MOBILESERVER, _fixture.AliveMobileServer.Url, "21830", "Alive mobile server"),
                Item(HealthScannerServiceType.MOBILESERVER, _fixture.SilentMobileServer.Url, "21831", "Silent mobile server"),
            }));
            int before = _fixture.Smtp.Mails.Length;

            // The server scans every 30 seconds: the first scan finds the silent server not OK and mails.
            string mail = _fixture.Smtp.WaitForMails(before + 1, TimeSpan.FromSeconds(75)).Skip(before).FirstOrDefault();
            Assert.NotNull(mail);
            Assert.Contains("Silent mobile server", mail);

            // The next scan finds it not OK again: its previous result is kept, so no second mail.
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(35));
            // The 35-second wait is longer than one 30-second interval, so at least one further
            // scan has run by now.
            Assert.Equal(before + 1, _fixture.Smtp.Mails.Length);
        }
    }
}

/*
 * Starts, once for the whole LicenseServer collection, the listeners the Health Scanner probes. It
 * then starts the license server process with a 30-second scan interval and a 5-second timeout,
 * and connects the licensing client and a remoting proxy to it. The listeners come first so that
 * the server's first scan already finds them. Test parallelization is off for the whole assembly,
 * because the tests share fixed ports and one server. Dispose stops the server before the
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using SpeechExec.Tests.Shared;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerInterface.Configuration;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests
{
    /// <summary>
    /// One license server on port 21801 for the tests of its remoting interface, with the services its Health
    /// Scanner looks at and an SMTP server for its mails. It scans every 30 seconds, the shortest interval it allows.
    /// </summary>
    public sealed class LicenseServerFixture : IDisposable
    {
        public const int ServerPort = 21801;

        public LicenseServerFixture()
        {
            Smtp = new SmtpListener(21820);
            AliveMobileServer = new HttpAnswerListener(21830, "Server is alive");
            SilentMobileServer = new HttpAnswerListener(21831, "starting");
            Server = new LicenseServerProcess(ServerPort, new Dictionary<string, string>
            {
                { "HealthScanIntervalInSeconds", "30" },
                { "HealthScanTimeoutInSeconds", "5" },
            });
            LicensingGlobals.CreateLicensingInterface("127.0.0.1", ServerPort, null);
            // Activator.GetObject only builds a proxy for the TCP URL; the connection is made on
            // the first call.
            HealthScanner = (IHealthScanner)Activator.GetObject(typeof(IHealthScanner),
                "tcp://127.0.0.1:" + ServerPort + "/" + HealthScannerRemotingConfiguration.c_HealthScannerServerInterfaceName);
        }

        public LicenseServerProcess Server { get; }
        public SmtpListener Smtp { get; }
        public HttpAnswerListener AliveMobileServer { get; }
        public HttpAnswerListener SilentMobileServer { get; }
        public IHealthScanner HealthScanner { get; }

        public void Dispose()
        {
            Server.Dispose();
            Smtp.Dispose();
            AliveMobileServer.Dispose();
            SilentMobileServer.Dispose();
        }
    }

    [CollectionDefinition("LicenseServer")]
    public class LicenseServerCollection : ICollectionFixture<LicenseServerFixture>
    {
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValdeZa.SpeechExec.DPM.Enums;
using Xunit;

namespace ValdeZa.SpeechExec.Updater.Tests
{
    /// <summary>
    /// An update server on 127.0.0.1 that serves the manifest, the readme and the installer.
    /// </summary>
    public sealed class UpdateServer : IDisposable
    {
        public const string Url = "http://127.0.0.1:24610/";
        /// <summary>
        /// The installer bytes count up and wrap because the cast keeps only the low byte, so index
        /// 256 gives 0 and index 300 gives 44. The download test compares the downloaded file to
        /// this array byte for byte.
        /// </summary>
        public static readonly byte[] Installer = Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray();
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Read each time the manifest is served, so a test can change it after the server has
        /// started and the next manifest request carries the new value.
        /// </summary>
        public string ReqSpaceMB = "1";

        public UpdateServer()
        {
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Requests are served on a background thread so the test thread can drive the updater
            // synchronously; being a background thread, it never keeps the process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext blocks until a request arrives; closing the listener in Dispose makes
                // it throw, and either exception ends the serving thread.
                try { context = _listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                byte[] body;
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/manifest.xml":
                        body = Encoding.UTF8.GetBytes("<SoftwareUpdater><Version><Version>1.0</Version></Version>" +
                            "<Updater><ClientVersion>11.8.0.100</ClientVersion><ReqSpaceMB>" + ReqSpaceMB + "</ReqSpaceMB>" +
                            "<ReadmeURL>" + Url + "readme.txt</ReadmeURL><ImageURL>" + Url + "setup.exe</ImageURL></Updater></SoftwareUpdater>");
                        break;
                    case "/readme.txt": body = Encoding.UTF8.GetBytes("What is new in 11.9"); break;
                    case "/setup.exe": body = Installer; break;
                    // Any other path gets 404 with an empty body, which still goes through the
                    // length and close steps below.
                    default: context.Response.StatusCode = 404; body = new byte[0]; break;
                }
                // The content length must be set before anything is written, because the headers
                // go out with the first write.
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    /// <summary>
    /// xUnit does not run tests of the same collection in parallel; every test binds the same fixed
    /// prefix, so parallel instances would clash.
    /// </summary>
    [Collection("UpdateServer")]
    public class SoftwareUpdaterTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so every test gets a fresh server and
        /// config file, released again in Dispose.
        /// </summary>
        private readonly UpdateServer _server = new UpdateServer();
        /// <summary>
        /// A unique temp file per instance keeps concurrent runs from overwriting each other's
        /// client config.
        /// </summary>
        private readonly string _clientConfig = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N") + ".xml");

        public SoftwareUpdaterTests()
        {
            WriteClientConfig("11.8.0.100");
        }

        /// <summary>
        /// The default build version equals the manifest's ClientVersion, which is what makes the
        /// listed update apply to this client.
        /// </summary>
        private void WriteClientConfig(string buildVersion, string manifestUrl = UpdateServer.Url + "manifest.xml")
        {
            File.WriteAllText(_clientConfig, "<SoftwareUpdater1.0><AppVersionConfig><ManifestUrl>" + manifestUrl + "</ManifestUrl>" +
                "<BuildVersion>" + buildVersion + "</BuildVersion><PatchVersion>0.0.0.0</PatchVersion></AppVersionConfig></SoftwareUpdater1.0>");
        }

        public void Dispose()
        {
            _server.Dispose();
            File.Delete(_clientConfig);
        }

        [Fact]
        public void AnUpdateForTheClientVersionIsFoundAndDownloaded()
        {
            var updater = new SoftwareUpdater { LocalConfigFile = _clientConfig, DownloadAsync = false };
            bool detected = false;
            updater.OnUpdateDetected += (s, e) => detected = true;
            UpdateCompleteEventArgs done = null;
            updater.OnUpdateComplete += (s, e) => done = e;

            // The check itself downloads the readme into DownloadDirectory, which the next
            // assertion reads.
            Assert.True(updater.CheckForUpdates(null, out bool error));
            Assert.False(error);
            Assert.Equal("What is new in 11.9", File.ReadAllText(Path.Combine(updater.DownloadDirectory, "readme.txt")));

            // With DownloadAsync false the download finishes within this call, so OnUpdateComplete
            // has already set done when the assertions run.
            updater.DownloadUpdate();
            Assert.True(done.UpdateSucceeded, done.ErrorMessage);
            string binary = (string)done.Binaries[0];
            Assert.Equal("setup.exe", Path.GetFileName(binary));
            Assert.Equal(UpdateServer.Installer, File.ReadAllBytes(binary));
            // The detected flag is polled for up to about one second (50 × 20 ms) rather than
            // expected at once.
            for (int i = 0; i < 50 && !detected; i++) Thread.Sleep(20);
            Assert.True(detected);
        }

        [Fact]
        public void AClientVersionTheServerDoesNotListGetsNoUpdate()
        {
            WriteClientConfig("11.9.0.1");
            var updater = new SoftwareUpdater { LocalConfigFile = _clientConfig };
            Assert.False(updater.CheckForUpdates(null, out bool error));
            Assert.False(error);
            Assert.Equal(UpdaterErrorInformation.enDetailedError.NoError, updater.ErrorInformation.Error);
        }

        [Fact]
        public void TooLittleDiskSpaceOrNoServerStopTheCheckWithTheirReason()
        {
            // Asks for 900000000 MB, far beyond any disk, so the updater stops with
            // NotEnoughDiskSpace and a positive missing amount.
            _server.ReqSpaceMB = "900000000";
            var updater = new SoftwareUpdater { LocalConfigFile = _clientConfig };
            Assert.False(updater.CheckForUpdates(null, out bool error));
            Assert.Equal(UpdaterErrorInformation.enDetailedError.NotEnoughDiskSpace, updater.ErrorInformation.Error);
            Assert.True(updater.ErrorInformation.MissingDiskSpaceMB > 0);

            // Points the manifest URL at a port the server does not listen on; the connection
            // fails, so this time the error flag is set.
            WriteClientConfig("11.8.0.100", "http://127.0.0.1:24611/manifest.xml");
            updater = new SoftwareUpdater { LocalConfigFile = _clientConfig };
            Assert.False(updater.CheckForUpdates(null, out error));
            Assert.True(error);
            Assert.Equal(UpdaterErrorInformation.enDetailedError.FailedToConnect, updater.ErrorInformation.Error);
        }

        [Fact]
        public void TheUserIsAskedWithTheUpdateDialogBeforeTheDownload()
        {
            // ShowUI true makes the updater raise OnQueryDownloadUpdate with its dialog, and the
            // handler answers in place of a user.
            var updater = new SoftwareUpdater { LocalConfigFile = _clientConfig, DownloadAsync = false, ShowUI = true };
            UpdateCompleteEventArgs done = null;
            updater.OnUpdateComplete += (s, e) => done = e;
            bool readmeOffered = false;
            updater.OnQueryDownloadUpdate += e =>
            {
                // The form is shown and its messages are pumped so its controls exist and have
                // their state before the handler reads them.
                e.QueryForm.Show();
                Application.DoEvents();
                readmeOffered = e.QueryForm.Controls[0].Controls.Find("btnReadme", false)[0].Enabled;
                Assert.Equal("A new version of SpeechExec is available.", e.QueryForm.Controls[0].Controls.Find("labelApplication", false)[0].Text);
                e.QueryForm.Close();
                // Answering No makes CheckForUpdatesAndDownload return false without downloading,
                // so OnUpdateComplete never runs and done stays null.
                e.QueryFormResult = DialogResult.No;
            };

            // answered No: nothing is downloaded
            Assert.False(updater.CheckForUpdatesAndDownload(null));
            Assert.True(readmeOffered);
            Assert.Null(done);
        }

        [Fact]
        public void DpmFirmwareCanBeUpdatedFromTheFirstMassDeliveredVersionOn()
        {
            // Each device type has its own minimum firmware, and an empty version is rejected. The
            // pairs below put the limits between 00.90 and 01.00, between 02.50 and 03.00, and
            // between 02.15 and 02.30, while 00.01 already suffices for DPM4_8000.
            Assert.False(SoftwareUpdater.IsFirmwareUpdatePossible(enDpmDeviceType.DPM_9450_00, ""));
            Assert.False(SoftwareUpdater.IsFirmwareUpdatePossible(enDpmDeviceType.DPM_9450_52, "00.90"));
            Assert.True(SoftwareUpdater.IsFirmwareUpdatePossible(enDpmDeviceType.DPM_9450_52, "01.00"));
            Assert.False(SoftwareUpdater.IsFirmwareUpdatePossible(enDpmDeviceType.DPM_9360_00, "02.50"));
            Assert.True(SoftwareUpdater.IsFirmwareUpdatePossible(enDpmDeviceType.DPM_9360_00, "03.00"));
            Assert.True(SoftwareUpdater.IsFirmwareUpdatePossible(enDpmDeviceType.DPM4_8000, "00.01"));
            Assert.False(SoftwareUpdater.IsFirmwareUpdatePossible(enDpmDeviceType.DPM_9350_00, "02.15"));
            Assert.True(SoftwareUpdater.IsFirmwareUpdatePossible(enDpmDeviceType.DPM_9350_00, "02.30"));
        }
    }
}

using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Exceptions;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using Xunit;

namespace ValdeZa.SpeechExec.Common.Tests
{
    /// <summary>
    /// The config service client against an HTTP listener on 127.0.0.1 that answers as the SEE
    /// Config Service does: the version header and a zip of the SEE root.
    /// </summary>
    [Collection("Globals")]
    public class ConfigServiceTests : SeeRoot
    {
        /// <summary>
        /// Fixed port and path; the URL is stored without its trailing slash, while the listener
        /// prefix needs it.
        /// </summary>
        private const string Url = "http://127.0.0.1:21401/see/";
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Each test sets this before the manager sends its request; Serve reads it for every
        /// request.
        /// </summary>
        private Action<HttpListenerContext> _answer;
        private byte[] _uploaded;

        public ConfigServiceTests()
        {
            EnterpriseAuthor.Start();
            using (var key = EnterpriseAuthor.InstallerKey())
            {
                key.SetValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL, Url.TrimEnd('/'));
            }
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(() => Serve());
        }

        /// <summary>
        /// Closing the listener makes the blocked GetContext throw, so Serve returns; group
        /// settings and the registry value are then reset for the next test.
        /// </summary>
        public override void Dispose()
        {
            _listener.Close();
            GroupSettingsManager.Deinitialize();
            GroupSettingsManager.UseConfigService = false;
            EnterpriseAuthor.RemoveValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL);
            base.Dispose();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Both exceptions mean the listener was closed, which ends the loop.
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                try
                {
                    if (context.Request.HttpMethod == "POST")
                    {
                        var body = new MemoryStream();
                        context.Request.InputStream.CopyTo(body);
                        // Kept so a test can compare the uploaded bytes with the file it sent.
                        _uploaded = body.ToArray();
                    }
                    _answer(context);
                }
                finally
                {
                    // The response is closed even when _answer throws, so the client does not wait
                    // for a reply that never ends.
                    context.Response.Close();
                }
            }
        }

        private static void Reply(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// The header and a zip of the SEE root's files, one entry per file as the service writes it.
        /// </summary>
        private byte[] SeeRootAnswer(byte[] header)
        {
            // Adds a user file named after the current user, so the zip holds a user configuration
            // too.
            File.WriteAllText(Path.Combine(Folder, "UserConfiguration", Environment.UserName + ".xml"), "<DSSYSSETT />");
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
                {
                    // Entry names are paths relative to Folder: the Substring drops the folder and
                    // its separator.
                    archive.CreateEntryFromFile(file, file.Substring(Folder.Length + 1));
                }
            }
            var answer = new MemoryStream();
            // The version header comes first, and the zip bytes follow it directly in the body.
            answer.Write(header, 0, header.Length);
            zip.WriteTo(answer);
            return answer.ToArray();
        }

        [Fact]
        public void TheSeeRootIsDownloadedAndUsedAndTheUserSettingsAreUploaded()
        {
            byte[] seeRoot = SeeRootAnswer(ConfigServerVersionValidator.GetVersionData());
            string query = null;
            _answer = context => { query = context.Request.Url.PathAndQuery; Reply(context, 200, seeRoot); };
            var manager = new ConfigServerManager();

            Assert.True(manager.ConfigServerURLExistsInRegistry());
            manager.DownloadSEERoot();

            // The download request is expected on the user path with userRole=0.
            Assert.Equal("/see/user?userRole=0", query);
            Assert.True(GroupSettingsManager.UseConfigService);
            string tempRoot = GroupSettingsManager.TempSEERootDir;
            // The system defaults file from the zip is extracted unchanged under the temporary SEE
            // root.
            Assert.Equal(File.ReadAllBytes(SystemDefaultsFile), File.ReadAllBytes(Path.Combine(tempRoot, "SystemConfiguration", "GALNENIA.SpeechExec.SystemDefaultSettings.xml")));

            GroupSettingsManager.Deinitialize();
            // Reinitializing while UseConfigService is set makes the settings manager read from
            // the temporary root.
            GroupSettingsManager.Initialize();
            Assert.Equal(Path.Combine(tempRoot, "SystemConfiguration", "GALNENIA.SpeechExec.SystemDefaultSettings.xml"), GroupSettingsManager.I.SystemDefaultSettingsFile);
            Assert.Equal(LoginTypeEnum.NoLogin, GroupSettingsManager.I.LoginSettings.LoginType);

            string userFile = Path.Combine(Folder, "UserConfiguration", "jdoe.xml");
            File.WriteAllText(userFile, "<DSSYSSETT />");
            _answer = context => Reply(context, 200, new byte[0]);
            // The upload is expected as a POST whose body is exactly the file's bytes.
            manager.UploadUserConfig(userFile);
            Assert.Equal(File.ReadAllBytes(userFile), _uploaded);

            manager.CleanupTempSEERoot();
            Assert.False(Directory.Exists(tempRoot));
        }

        [Fact]
        public void AZipWithAFolderEntryIsExtracted()
        {
            byte[] header = ConfigServerVersionValidator.GetVersionData();
            _answer = context =>
            {
                var zip = new MemoryStream();
                using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                {
                    // A directory entry, ending in a slash, comes before the file inside it, and
                    // extraction must accept it.
                    archive.CreateEntry("SystemConfiguration/");
                    archive.CreateEntryFromFile(SystemDefaultsFile, "SystemConfiguration/GALNENIA.SpeechExec.SystemDefaultSettings.xml");
                }
                var body = new MemoryStream();
                body.Write(header, 0, header.Length);
                zip.WriteTo(body);
                // Without keep-alive, the connection closes after the reply.
                context.Response.KeepAlive = false;
                Reply(context, 200, body.ToArray());
            };
            new ConfigServerManager().DownloadSEERoot();

            Assert.Equal(File.ReadAllBytes(SystemDefaultsFile),
                File.ReadAllBytes(Path.Combine(GroupSettingsManager.TempSEERootDir, "SystemConfiguration", "GALNENIA.SpeechExec.SystemDefaultSettings.xml")));
        }

        [Fact]
        public void TheServiceVersionAndTheZipEntriesAreChecked()
        {
            // Changing the version text inside the header makes validation fail, and a download
            // that gets it throws.
            byte[] otherVersion = Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(ConfigServerVersionValidator.GetVersionData()).Replace("v001", "v002"));
            Assert.False(ConfigServerVersionValidator.ValidateVersionData(otherVersion));
            _answer = context => Reply(context, 200, SeeRootAnswer(otherVersion));
            Assert.Throws<InvalidSEEConfigServerVersionException>(() => new ConfigServerManager().DownloadSEERoot());

            File.WriteAllText(Path.Combine(Folder, "escape.txt"), "outside");
            byte[] header = ConfigServerVersionValidator.GetVersionData();
            _answer = context =>
            {
                var zip = new MemoryStream();
                using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                {
                    // An entry name that climbs out of the extraction folder makes the download
                    // throw InvalidDataException, and the config service stays unused.
                    archive.CreateEntryFromFile(Path.Combine(Folder, "escape.txt"), "../../escape.txt");
                }
                var body = new MemoryStream();
                body.Write(header, 0, header.Length);
                zip.WriteTo(body);
                Reply(context, 200, body.ToArray());
            };
            Assert.Throws<InvalidDataException>(() => new ConfigServerManager().DownloadSEERoot());
            Assert.False(GroupSettingsManager.UseConfigService);
        }

        [Fact]
        public void ServiceErrorsCarryTheirText()
        {
            // 401 and 404 replies become a connection exception whose Reason is the matching
            // message text.
            _answer = context => Reply(context, 401, new byte[0]);
            var unauthorized = Assert.Throws<SEEConfigServerConnectionException>(() => new ConfigServerManager().DownloadSEERoot());
            Assert.Equal(CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_UNAUTHORIZED, unauthorized.Reason);

            _answer = context => Reply(context, 404, new byte[0]);
            Assert.Equal(CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_NOT_FOUND,
                Assert.Throws<SEEConfigServerConnectionException>(() => new ConfigServerManager().DownloadSEERoot()).Reason);

            // Status 566 carries a JSON list of steps; the Reason is the text for the step whose
            // result is FAIL, here 005_SEERootExists.
            _answer = context => Reply(context, 566, Encoding.UTF8.GetBytes(
                "[{\"StepID\":\"001_SEERootFoundInConfig\",\"StepResult\":\"OK\"},{\"StepID\":\"005_SEERootExists\",\"StepResult\":\"FAIL\"}]"));
            Assert.Equal(CommonStrings.MESSAGE_ERROR_SEE_CONFIG_SERVER_566_005_SEERootExists,
                Assert.Throws<SEEConfigServerConnectionException>(() => new ConfigServerManager().UploadUserConfig(SystemDefaultsFile)).Reason);

            using (var key = EnterpriseAuthor.InstallerKey())
            {
                // An ftp URL in the registry is expected to be refused as invalid.
                key.SetValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL, "ftp://127.0.0.1/see");
            }
            Assert.Throws<InvalidSEEConfigServerUrlException>(() => new ConfigServerManager().DownloadSEERoot());
        }
    }
}

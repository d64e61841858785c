/*
 * Hosts the configuration web service on port 22410 through WebAppHost, with its SEERoot setting
 * pointed at a ServiceSeeRoot folder. Tests reach it over raw HTTP and through the author client's
 * ConfigServerManager. ConfigService is an xUnit class fixture, so one host and one root serve all
 * the tests of ConfigServiceTests. The fixture sets the app type and common registry settings
 * before it creates the root and the host. The tests cover downloading the SEE root, role checks,
 * merging posted user settings, the self-test, the master-data query without a database, and the
 * root-structure check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Enterprise.ServiceCommon.MasterData;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SEEConfigServiceForIIS.Enums;
using SEEConfigServiceForIIS.Helpers;
using SpeechExec.Tests.Shared;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace SEEConfigServiceForIIS.Tests
{
    /// <summary>
    /// The SEE configuration service 066 in the IIS stand-in on 127.0.0.1, over an SEE root made for
    /// the account the tests run under; the client is the Enterprise author's (009 ConfigServerManager).
    /// </summary>
    public sealed class ConfigService : IDisposable
    {
        public readonly ServiceSeeRoot SeeRoot;
        public readonly WebAppHost Host;

        public ConfigService()
        {
            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.PRO, true, true, false);
            CommonRegistrySettings.initialize(false, WorklistAppType.PRO, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            SeeRoot = new ServiceSeeRoot();
            // The host's SEERoot setting points at the root folder created just above, which is
            // why the root has to be built first.
            Host = new WebAppHost("066_SEEConfigServiceForIIS", 22410, new Dictionary<string, string> { { "SEERoot", SeeRoot.Folder } });
        }

        public void Dispose()
        {
            // The host is stopped before its root folder is removed, the reverse of the order of
            // creation.
            Host.Dispose();
            SeeRoot.Dispose();
        }
    }

    public class ConfigServiceTests : IClassFixture<ConfigService>
    {
        private readonly ConfigService _Service;

        public ConfigServiceTests(ConfigService service)
        {
            _Service = service;
        }

        private HttpResponseMessage Send(HttpMethod method, string path, byte[] body = null)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(method, _Service.Host.Address + path);
                if (body != null)
                    request.Content = new ByteArrayContent(body);
                // Blocks on the send; SendAsync buffers the response body by default, so the
                // content can still be read after the client is disposed.
                return client.SendAsync(request).Result;
            }
        }

        [Fact]
        public void TheAuthorsClientDownloadsItsSEERootFromTheService()
        {
            // Points the client at the service by writing the service address, without its
            // trailing slash, into the machine-wide config server URL value.
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
                key.SetValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL, _Service.Host.Address.TrimEnd('/'));
            var manager = new ConfigServerManager();
            try
            {
                manager.DownloadSEERoot();

                string tempRoot = GroupSettingsManager.TempSEERootDir;
                // The downloaded user file must match the central one byte for byte, and it is
                // stored under the user's name in UserConfiguration.
                Assert.Equal(File.ReadAllBytes(_Service.SeeRoot.UserFile), File.ReadAllBytes(Path.Combine(tempRoot, "UserConfiguration", _Service.SeeRoot.UserName + ".xml")));
                Assert.Equal(File.ReadAllBytes(_Service.SeeRoot.SystemDefaultsFile), File.ReadAllBytes(Path.Combine(tempRoot, "SystemConfiguration", "GALNENIA.SpeechExec.SystemDefaultSettings.xml")));
                Assert.True(File.Exists(Path.Combine(tempRoot, "SystemConfiguration", "SpeechExecEnterprise.groups")));
                Assert.True(File.Exists(Path.Combine(tempRoot, "DictationProperties", "GALNENIA.SpeechExec.DictationPropConfiguration.xml")));
            }
            finally
            {
                // Cleanup runs even when an assertion fails: it removes the temporary root, resets
                // the static UseConfigService flag and deletes the registry value, so no other
                // test is left pointed at this service.
                manager.CleanupTempSEERoot();
                GroupSettingsManager.UseConfigService = false;
                CommonRegistrySettings.CommonInstance.DeleteRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL, false);
            }
        }

        [Fact]
        public void ARoleTheUserWasNotCreatedFor_IsGone()
        {
            // userRole=1 asks for a role other than the one the test user was set up for, and the
            // service answers 410 Gone with a reason phrase.
            HttpResponseMessage response = Send(HttpMethod.Get, "user?userRole=1");

            Assert.Equal(HttpStatusCode.Gone, response.StatusCode);
            Assert.Equal("User does not belong to group", response.ReasonPhrase);
        }

        [Fact]
        public void PostedSettingsAreMergedIntoTheCentralFile_ButNotOverWhatTheAdminLocked()
        {
            // Starts from the central user file, which still has the new-user wizard switched on,
            // changes two settings, and saves them to a temporary file to get the upload bytes.
            var user = _Service.SeeRoot.LoadUser();
            Assert.Equal("true", user.getItem(SettingIDs.WL_StartupNewUserWizard, ServiceSeeRoot.Author).Value);
            user.setItem(SettingIDs.WL_StartupNewUserWizard, "false", ServiceSeeRoot.Author);
            user.setItem(SettingIDs.Enterprise_LicenseServerName, "user-host", ServiceSeeRoot.Author);
            string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            user.saveToFile(local);
            byte[] upload = File.ReadAllBytes(local);
            File.Delete(local);

            // A two-byte body that is not well-formed XML is refused with 400 before the real
            // upload is posted.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Post, "user?userRole=0", new byte[] { (byte)'<', (byte)'x' }).StatusCode);
            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Post, "user?userRole=0", upload).StatusCode);

            var central = _Service.SeeRoot.LoadUser();
            // The wizard flag is taken from the upload, but the licence server name keeps the
            // central admin-host instead of the uploaded user-host; per the test name, this is the
            // setting the admin locked.
            Assert.Equal("false", central.getItem(SettingIDs.WL_StartupNewUserWizard, ServiceSeeRoot.Author).Value);
            Assert.Equal("admin-host", central.getItem(SettingIDs.Enterprise_LicenseServerName, ServiceSeeRoot.Author).Value);
        }

        [Fact]
        public void TheSelfTestListsTheSEERootSteps()
        {
            HttpResponseMessage response = Send(HttpMethod.Get, "test/testconfig");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            JArray steps = JArray.Parse(response.Content.ReadAsStringAsync().Result);
            // The steps must come back in exactly this order, and each must have StepResult
            // SUCCESS.
            Assert.Equal(new[] { "001_SEERootFoundInConfig", "005_SEERootExists", "010_SEERootWritable", "015_SEERootStructureCorrect" }, steps.Select(x => (string)x["StepID"]));
            Assert.All(steps, x => Assert.Equal("SUCCESS", (string)x["StepResult"]));
        }

        [Fact]
        public void MasterDataWithoutADatabaseConfigured_IsAnErrorWithAnIncidentNumber()
        {
            // Queries master data for an arbitrary record id while no database is configured; the
            // call reports a status instead of throwing.
            MasterDataResponse response = new ConfigServerManager().QueryMasterDataInfo(_Service.Host.Address, "4711");

            Assert.Equal(MasterDataQueryStatus.GeneralError, response.Status);
            Assert.Contains("MasterData.MSSQL.Server", response.AdditionalInfo);
            // The incident number is eight digits, a dash, six digits, a dash, and eight lowercase
            // letters or digits.
            Assert.Matches(@"^\d{8}-\d{6}-[a-z0-9]{8}$", response.IncidentNumber);
            Assert.Null(response.Record);
            // The database self-test is for the configured Windows groups only; none are.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "masterdata/testconfig").StatusCode);
        }

        [Fact]
        public void TheStructureCheckNamesEveryMissingFile()
        {
            // Builds a root with the three expected folders but none of the files that belong in
            // them.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            foreach (string folder in new[] { "SystemConfiguration", "DictationProperties", "UserConfiguration" })
                Directory.CreateDirectory(Path.Combine(root, folder));
            try
            {
                // Assert.Throws matches the exact type, so the helper must throw a plain
                // Exception, and its message must name all three missing files at once, not only
                // the first.
                var error = Assert.Throws<Exception>(() => new SEERootDirHelper().ValidateSEERootDirectoryElement(root, SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 0));
                Assert.Contains("Group definition file cannot be found", error.Message);
                Assert.Contains("System default settings file cannot be found", error.Message);
                Assert.Contains("Dictation property configuration file cannot be found", error.Message);

                // The fixture's root is complete, so this call must return without throwing.
                new SEERootDirHelper().ValidateSEERootDirectoryElement(_Service.SeeRoot.Folder, SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 0);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}

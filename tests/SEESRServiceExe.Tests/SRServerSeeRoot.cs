/*
 * Builds a throw-away SEERoot in a temporary folder, points the SR server's registry key at it,
 * and tears the registry value down again after each test. The static Folder is shared by every
 * instance, so all derived test classes in the process reuse one root, and it is deleted only when
 * the process exits. The constructor lays out the root's folders and files. WriteProfile must then
 * be called to supply the service account's profile before the server under test is started.
 */
using System;
using System.IO;
using SEEDNSSrServerImpl.Helpers;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.DictController;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SEESRServiceExe.Tests
{
    /// <summary>
    /// Test classes marked with the "SR server" collection share this definition, so xUnit runs
    /// them one after another rather than side by side.
    /// </summary>
    [CollectionDefinition("SR server")]
    public class SRServerCollection
    {
    }

    /// <summary>
    /// An SEERoot as the Enterprise Manager sets it up for the SR server, named in the SR server's registry key, with
    /// the service account's XML profile holding the SR input folder and a license server on 127.0.0.1.
    /// </summary>
    public abstract class SRServerSeeRoot : IDisposable
    {
        /// <summary>One SEERoot for the process: the program reads its group settings once.</summary>
        protected static readonly string Folder = Path.Combine(Path.GetTempPath(), "sr-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The SR input folder is created by the constructor, so a profile pointing here passes the
        /// writable-folder check.
        /// </summary>
        protected string InputFolder { get { return Path.Combine(Folder, "srinput"); } }
        private string UserConfiguration { get { return Path.Combine(Folder, "UserConfiguration"); } }

        /// <summary>
        /// The root outlives every single test and is removed only at process exit; an IOException
        /// during that delete is ignored, so a locked file leaves the folder behind without failing
        /// the run.
        /// </summary>
        static SRServerSeeRoot()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => { try { Directory.Delete(Folder, true); } catch (IOException) { } };
        }

        protected SRServerSeeRoot()
        {
            CommonRegistrySettings.initialize(false, WorklistAppType.SRSERVER, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            string systemConfiguration = Path.Combine(Folder, "SystemConfiguration");
            Directory.CreateDirectory(systemConfiguration);
            Directory.CreateDirectory(Path.Combine(Folder, "DictationProperties"));
            Directory.CreateDirectory(UserConfiguration);
            Directory.CreateDirectory(InputFolder);
            string sysFile = Path.Combine(Folder, "sysdef.xml");
            // The system definition file is written first, because the group definition on the
            // next line is derived from it.
            SysSettingsController.CreateNewSystemSettings(sysFile).saveToFile(sysFile);
            SEERootDirHelper.CreateGroupDefFileForSysDefFileIfValid(sysFile, systemConfiguration);
            SupportedAudioFormats.writeToFile(Path.Combine(systemConfiguration, "GALNENIA.SpeechExec.SupportedAudioFormats.xml"), new[] { SupportedAudioFormats.QUALITYPLAY });
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", Path.Combine(Folder, "DictationProperties", "GALNENIA.SpeechExec.DictationPropConfiguration.xml"));
            // Writing the SEERoot value under this key is what lets the program under test find
            // Folder; without it the first start-up check fails.
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                key.SetValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_ROOT, Folder);
            }
        }

        /// <summary>Writes the service account's XML profile.</summary>
        protected void WriteProfile(string inputFolder, string licenseServer, int licensePort)
        {
            // The profile starts from fresh system defaults built from the same sysdef.xml, then
            // receives only the three author-role items the start-up checks read.
            var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, SysSettingsController.CreateNewSystemSettings(Path.Combine(Folder, "sysdef.xml")));
            userSettings.setItem(SettingIDs.SR_QueueForEnterpriseFolder, inputFolder, (int)enWorklistUserRoleEnum.Author);
            userSettings.setItem(SettingIDs.Enterprise_LicenseServerName, licenseServer, (int)enWorklistUserRoleEnum.Author);
            userSettings.setItem(SettingIDs.Enterprise_LicenseServerPort, licensePort.ToString(), (int)enWorklistUserRoleEnum.Author);
            // The file is named after the current Windows user, so the server running under that
            // account finds its own profile.
            userSettings.saveAllRolesToFile(Path.Combine(UserConfiguration, PreconditionsHelper.GetWindowsUserName() + ".xml"));
        }

        public virtual void Dispose()
        {
            // Only the registry value is removed here; the folder and its files stay for the next
            // test because Folder is static.
            CommonRegistrySettings.CommonInstance.DeleteRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_ROOT, false);
        }
    }
}

/*
 * Builds a throwaway SEE root in the temp folder, laid out the way the Enterprise Manager expects
 * to find one, for tests to point the configuration at. Dispose removes the whole tree through an
 * external rm process and waits for it to finish.
 */
using System;
using System.Diagnostics;
using System.IO;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests
{
    /// <summary>
    /// A new SEE root as an installation sets it up: the system defaults and their group definition, the supported
    /// audio formats, the default dictation property configuration and an empty user folder.
    /// </summary>
    internal sealed class SeeRoot : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test instance its own root.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "seeroot-" + Guid.NewGuid().ToString("N"));

        public SeeRoot()
        {
            Directory.CreateDirectory(SystemConfiguration);
            Directory.CreateDirectory(Path.Combine(Folder, "DictationProperties"));
            Directory.CreateDirectory(UserConfiguration);
            string sysFile = Path.Combine(Folder, "sysdef.xml");
            // The system settings go into a temporary sysdef.xml only so that the group definition
            // file can be generated from them into SystemConfiguration. The sysdef file is then
            // deleted, so the root keeps the generated group file instead.
            SysSettingsController.CreateNewSystemSettings(sysFile).saveToFile(sysFile);
            SEERootDirHelper.CreateGroupDefFileForSysDefFileIfValid(sysFile, SystemConfiguration);
            File.Delete(sysFile);
            SupportedAudioFormats.writeToFile(Path.Combine(SystemConfiguration, "GALNENIA.SpeechExec.SupportedAudioFormats.xml"),
                new[] { SupportedAudioFormats.QUALITYPLAY });
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en",
                Path.Combine(Folder, "DictationProperties", "GALNENIA.SpeechExec.DictationPropConfiguration.xml"));
        }

        public string SystemConfiguration => Path.Combine(Folder, "SystemConfiguration");
        public string UserConfiguration => Path.Combine(Folder, "UserConfiguration");
        public string GroupsFile => Path.Combine(SystemConfiguration, "SpeechExecEnterprise.groups");

        public void Dispose()
        {
            // WaitForExit makes sure the folder is gone before Dispose returns.
            Process.Start("rm", $"-rf \"{Folder}\"").WaitForExit();
        }
    }
}

/*
 * Creates a complete SEE root for the current account in its own temporary folder, using the
 * program's settings classes rather than hand-written files. The constructor writes system
 * settings with an overriding license server name and derives the group definition from them. It
 * adds the supported formats and dictation property configuration, then reinitialises the system
 * settings from this root and creates the user file with the author role marked as created.
 * LoadUser reads that file back, and Dispose deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using CommonUserSettings = ValdeZa.SpeechExec.Common.UserSettings.UserSettings;

namespace SpeechExec.Tests.Shared
{
    /// <summary>
    /// An SEE root as the Enterprise Manager sets it up, made with the program's own code, for the
    /// account the tests run under (the user the IIS stand-in authenticates): system defaults, the
    /// group definition, supported formats, dictation property configuration and the user's
    /// settings with the author role created.
    /// </summary>
    public sealed class ServiceSeeRoot : IDisposable
    {
        /// <summary>
        /// This is the role index passed to every setItem call, as an int.
        /// </summary>
        public const int Author = (int)enWorklistUserRoleEnum.Author;
        /// <summary>
        /// Each instance gets its own folder, unlike the shared static root of the SR server tests.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "seeroot-" + Guid.NewGuid().ToString("N"));
        public readonly string UserName = Environment.UserName;

        public string SystemConfiguration => Path.Combine(Folder, "SystemConfiguration");
        public string SystemDefaultsFile => Path.Combine(SystemConfiguration, "GALNENIA.SpeechExec.SystemDefaultSettings.xml");
        /// <summary>
        /// The user file is named after Environment.UserName, the same account the tests and the
        /// web host run under.
        /// </summary>
        public string UserFile => Path.Combine(Folder, "UserConfiguration", UserName + ".xml");

        /// <summary>
        /// By default the dictation property file holds only an empty root element; a test can pass
        /// its own XML instead.
        /// </summary>
        public ServiceSeeRoot(string dictationPropertyConfiguration = "<DictationPropConfiguration />")
        {
            Directory.CreateDirectory(SystemConfiguration);
            Directory.CreateDirectory(Path.Combine(Folder, "DictationProperties"));
            Directory.CreateDirectory(Path.Combine(Folder, "UserConfiguration"));

            string sysFile = Path.Combine(Folder, "sysdef.xml");
            SysSettings sys = SysSettingsController.CreateNewSystemSettings(sysFile);
            sys.setItem(SettingIDs.Enterprise_LicenseServerName, "admin-host", Author);
            // The override flag on the author role makes the system value take precedence over any
            // user value for the license server name.
            sys.setItemSysOverride(SettingIDs.Enterprise_LicenseServerName, Author, true);
            sys.saveToFile(sysFile);
            SEERootDirHelper.CreateGroupDefFileForSysDefFileIfValid(sysFile, SystemConfiguration);
            SupportedAudioFormats.writeToFile(Path.Combine(SystemConfiguration, "GALNENIA.SpeechExec.SupportedAudioFormats.xml"),
                new[] { SupportedAudioFormats.QUALITYPLAY });
            File.WriteAllText(Path.Combine(Folder, "DictationProperties", "GALNENIA.SpeechExec.DictationPropConfiguration.xml"), dictationPropertyConfiguration);

            // This must follow the file writes above and come before the user file is created, so
            // that the user is built from this root's system defaults.
            SysSettingsController.Reinitialize(SystemDefaultsFile, false);
            CommonUserSettings.createNewWithSystemDefaults(UserFile, false, false, true);
            CommonUserSettings user = LoadUser();
            user.setItem(SettingIDs.User_RolesCreated, "true", Author);
            user.saveToFile(UserFile);
        }

        public CommonUserSettings LoadUser()
        {
            // Each call builds a new object and rereads UserFile, so it reflects whatever was last
            // saved to disk.
            var user = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
            user.initFromFile(UserFile);
            return user;
        }

        public void Dispose()
        {
            // The folder is deleted by running rm and waiting for it to finish.
            Process.Start("rm", $"-rf \"{Folder}\"").WaitForExit();
        }
    }
}

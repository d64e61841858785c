/*
 * Checks how user settings are built from the system defaults held by SysSettingsController, and
 * how locks behave across a save and reload. The first test gives the defaults an admin-locked
 * license server name and a wizard flag, then creates a user file from them. On reload, the user's
 * change to the admin-locked item gives way to the admin value. The user's change to the unlocked
 * item is kept together with its user lock. The second test creates a user file with a different
 * flag and reads the Transcriptionist's finished folder back.
 */
using System.IO;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Shared;
using Xunit;
using CommonUserSettings = ValdeZa.SpeechExec.Common.UserSettings.UserSettings;

namespace ValdeZa.SpeechExec.Common.Tests
{
    [Collection("SysSettingsController")]
    public class UserSettingsTests : TempFolder
    {
        /// <summary>
        /// The settings API takes roles as int, so the cast is done once here.
        /// </summary>
        private const int Author = (int)enWorklistUserRoleEnum.Author;

        [Fact]
        public void UserSettingsTakeTheSystemDefaultsAndKeepAdminLocks()
        {
            string sysFile = Path.Combine(Folder, "sys.xml");
            string userFile = Path.Combine(Folder, "user.xml");
            SysSettingsController.Reinitialize(sysFile, false);
            SysSettings sys = SysSettingsController.GetSystemSettings(true);
            sys.setItem(SettingIDs.Enterprise_LicenseServerName, "admin-host", Author);
            sys.setItemSysOverride(SettingIDs.Enterprise_LicenseServerName, Author, true);
            sys.setItem(SettingIDs.WL_StartupNewUserWizard, "false", Author);
            sys.saveToFile(sysFile);
            // Reinitialising after the save makes the controller hold the defaults just saved, so
            // the user file below is created from them.
            SysSettingsController.Reinitialize(sysFile, false);

            // The file is created on disk; the returned object is replaced below by one read back
            // from that file.
            CommonUserSettings user = CommonUserSettings.createNewWithSystemDefaults(userFile, false, false, true);
            Assert.True(SettingsValidator.isValidCfgFile(userFile, SettingsType.USER));

            // The user settings are bound to the controller's current system settings and the
            // Author role before initFromFile, so the file is read against those defaults.
            user = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
            user.initFromFile(userFile);
            // false comes from the system defaults set above, which shows they were copied into
            // the new user file.
            Assert.Equal("false", user.getItem(SettingIDs.WL_StartupNewUserWizard, Author).Value);
            Assert.NotNull(user.getFolderItem(FolderType.AUTH_FINISH_FOLDER));

            // The user changes both settings and locks one of them; only the admin lock wins.
            user.setItem(SettingIDs.Enterprise_LicenseServerName, "user-host", Author);
            user.setItem(SettingIDs.WL_StartupNewUserWizard, "true", Author);
            user.setItemUserLocked(SettingIDs.WL_StartupNewUserWizard, Author, true);
            // Saving and reading into a fresh object makes the checks below reflect the file, not
            // the in-memory changes.
            user.saveToFile(userFile);

            var reloaded = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
            reloaded.initFromFile(userFile);
            // The result is admin-host, not user-host: the SysOverride set in the defaults makes
            // the system value win on reload.
            Assert.Equal("admin-host", reloaded.getItem(SettingIDs.Enterprise_LicenseServerName, Author).Value);
            Assert.True(reloaded.getItem(SettingIDs.Enterprise_LicenseServerName, Author).SysOverride);
            // This item has no admin lock, so both the user's value and the user lock survive.
            Assert.Equal("true", reloaded.getItem(SettingIDs.WL_StartupNewUserWizard, Author).Value);
            Assert.True(reloaded.getItem(SettingIDs.WL_StartupNewUserWizard, Author).UserLocked);
        }

        [Fact]
        public void ATranscriptionistsFinishedFolderInTranscribeModeReadsBackAsItsOwnKind()
        {
            string userFile = Path.Combine(Folder, "user.xml");
            SysSettingsController.Reinitialize(Path.Combine(Folder, "sys.xml"), false);
            // Unlike the first test, true is passed as the second argument; the file is then read
            // for the Transcriptionist role.
            CommonUserSettings.createNewWithSystemDefaults(userFile, true, false, true);

            var user = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Transcriptionist);
            user.initFromFile(userFile);
            var finished = user.getFolderItem(FolderType.TRANSCRIBE_FINISHED_FOLDER);
            // The folder must not come back typed as the author's finish folder. It must carry the
            // transcriptionist's own display text from the resources.
            Assert.NotEqual(FolderType.AUTH_FINISH_FOLDER, finished.Type);
            Assert.Equal(Resources.CommonStrings.FOLDER_TEXT_TRFIN, finished.DisplayName);
        }
    }
}

/*
 * Checks system defaults through the shared SysSettingsController. The first test creates a
 * defaults file and validates it as system settings but not user settings. It then changes a
 * role-specific value, its override flag and a folder item, and reads them back after
 * reinitialising. Two smaller tests cover a hotkey on empty settings and the string conversion of
 * SettingDataType. The collection attribute runs these tests one after another with the other
 * tests that reinitialise the same controller.
 */
using System.IO;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace ValdeZa.SpeechExec.Common.Tests
{
    [Collection("SysSettingsController")]
    public class SystemSettingsTests : TempFolder
    {
        [Fact]
        public void SystemDefaultsAreCreatedChangedAndSavedToAValidFile()
        {
            string file = Path.Combine(Folder, "sys.xml");
            // The path does not exist yet; the File.Exists check right after shows that
            // reinitialising and fetching the settings creates it.
            SysSettingsController.Reinitialize(file, false);
            SysSettings sys = SysSettingsController.GetSystemSettings(true);

            Assert.True(File.Exists(file));
            Assert.True(SettingsValidator.validateFile(file));
            Assert.True(SettingsValidator.isValidCfgFile(file, SettingsType.SYSTEM));
            Assert.False(SettingsValidator.isValidCfgFile(file, SettingsType.USER));

            // The value is set for the Transcriptionist role only; after reloading, the Author
            // role's value is checked to be different.
            sys.setItem(SettingIDs.Enterprise_LicenseServerName, "license-host", (int)enWorklistUserRoleEnum.Transcriptionist);
            sys.setItemSysOverride(SettingIDs.Enterprise_LicenseServerName, (int)enWorklistUserRoleEnum.Transcriptionist, true);
            sys.setFolderItem(new FolderItem("f1", FolderType.AUTH_ARCHIVE_FOLDER, @"C:\Archive", "Archive", true, false, true), (int)enWorklistUserRoleEnum.Author);
            sys.saveToFile(file);
            Assert.True(SettingsValidator.validateFile(file));

            // Reinitialising from the saved file makes the values checked below the ones read back
            // from disk.
            SysSettingsController.Reinitialize(file, false);
            SysSettings reloaded = SysSettingsController.GetSystemSettings(true);
            SettingItemBase item = reloaded.getItem(SettingIDs.Enterprise_LicenseServerName, (int)enWorklistUserRoleEnum.Transcriptionist);
            Assert.Equal("license-host", item.Value);
            Assert.True(item.SysOverride);
            Assert.NotEqual("license-host", reloaded.getItem(SettingIDs.Enterprise_LicenseServerName, (int)enWorklistUserRoleEnum.Author).Value);
            // The path was given as C:\Archive but reads back lower-cased with a trailing
            // backslash, so comparisons must use that form.
            Assert.Equal(@"c:\archive\", reloaded.getFolderItem("f1", (int)enWorklistUserRoleEnum.Author).Path);
            // No hotkey was set in this test, so a non-empty list shows hotkey defaults come with
            // the created file.
            Assert.NotEmpty(reloaded.getAllHotkeyItems((int)enWorklistUserRoleEnum.Author));
        }

        [Fact]
        public void AnOnlineRecorderHotkeyIsSetInSettingsThatHaveNoHotkeysYet()
        {
            var sys = new SysSettings();
            // A new SysSettings holds no hotkeys; the test shows an item set on it is still stored
            // with its scan code.
            var stop = new HotkeyItem(HotkeyableFunctionIDs.STOP_ONLINE_RECORDER, 0x3B, true, false, false);

            sys.setHotKeyItem(stop, true, (int)enWorklistUserRoleEnum.Author);

            Assert.Equal(0x3B, sys.getHotkeyItem(HotkeyableFunctionIDs.STOP_ONLINE_RECORDER, (int)enWorklistUserRoleEnum.Author).ScanCode);
        }

        [Fact]
        public void ASettingTypeGivenAsItsDeclaredTokenConverts()
        {
            // Assigning a string uses SettingDataType's implicit conversion. Assert.Same shows
            // "str" yields the very STRING instance, not an equal copy.
            SettingDataType type = "str";

            Assert.Same(SettingDataType.STRING, type);
        }
    }
}

/*
 * Exercises GroupManager against a group definition file in a fresh temporary folder, where each
 * group's settings are kept in a separate file beside it. The constructor writes an empty
 * definition and initializes the one manager that each test uses, and Dispose deinitializes it
 * before deleting the folder. Tests check both the manager's answers and the files on disk. One
 * test reloads the saved definition into a second manager.
 */
using System;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager.Tests
{
    public class GroupManagerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "groups-" + Guid.NewGuid().ToString("N"));
        private readonly string _groupFile;
        private readonly GroupManager _manager = new GroupManager();

        public GroupManagerTests()
        {
            Directory.CreateDirectory(_folder);
            _groupFile = Path.Combine(_folder, "SpeechExecEnterprise.groups");
            // A new SEE root holds an empty group definition file.
            new DSGROUPSETT().WriteXml(_groupFile);
            // Initializing on the empty file adds the default group and its settings file, as the
            // first test checks.
            _manager.Initialize(_groupFile);
        }

        public void Dispose()
        {
            _manager.Deinitialize();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private string SettingsFileOf(int groupId)
        {
            // Settings file names in the definition are relative to the folder that holds the
            // groups file.
            return Path.Combine(_folder, _manager.GetGroupInfo(groupId).GRP_SYSDEFFILENAME);
        }

        [Fact]
        public void LoadingAnEmptyDefinitionAddsTheDefaultGroupAndSystemRows()
        {
            int defaultId = _manager.GetIDOfDefaultGroup();

            Assert.Equal("GALNENIA.SpeechExec.SystemDefaultSettings.xml", _manager.GetGroupInfo(defaultId).GRP_SYSDEFFILENAME);
            Assert.True(File.Exists(SettingsFileOf(defaultId)));
            Assert.Equal(LoginTypeEnum.NoLogin, _manager.GetLoginSettings().LoginType);
            Assert.Equal(enSecurityLevel.STANDARD_SECURITY, _manager.GetSecurityLevel());
            Assert.Equal(enOperatingMode.SIMPLE, _manager.OperatingMode);
            // With these sort arguments the default group comes first, and its GRP_NAME equals the
            // display name.
            var first = (DSGROUPSETT.GROUPRow)_manager.GetGroups(true, true, SortMode.ASC).Rows[0];
            Assert.Equal(GroupManager.DisplayNameOfDefaultGroup, first.GRP_NAME);
            Assert.Equal("<Users without group>", GroupManager.DisplayNameOfDefaultGroup);
        }

        [Fact]
        public void ANewGroupGetsItsOwnSettingsFileWithTheLicenseServer()
        {
            // The port is checked as text in the new group's settings, for both the author role
            // and the transcriptionist role.
            int id = _manager.AddGroup("Radiology", @"\\dictserver\dict", "license-host", 13668);

            string file = SettingsFileOf(id);
            // The file name must be the group name, an underscore, a 36-character lowercase GUID
            // with hyphens, and the settings extension. The dots in the extension are escaped for
            // the regex.
            Assert.Matches(@"^Radiology_[0-9a-f-]{36}" + StringConstants.SETTINGS_FILE_EXTENSION.Replace(".", @"\.") + "$", Path.GetFileName(file));
            SysSettings settings = SysSettingsController.CreateNewSystemSettings(file, false);
            foreach (var role in new[] { enWorklistUserRoleEnum.Author, enWorklistUserRoleEnum.Transcriptionist })
            {
                Assert.Equal("license-host", settings.getItem(SettingIDs.Enterprise_LicenseServerName, (int)role).Value);
                Assert.Equal("13668", settings.getItem(SettingIDs.Enterprise_LicenseServerPort, (int)role).Value);
                Assert.Equal("false", settings.getItem(SettingIDs.WL_StartupNewUserWizard, (int)role).Value.ToLower());
                Assert.True(settings.getItem(SettingIDs.Enterprise_SpeechServiceUrl, (int)role).SysOverride);
                Assert.True(settings.getItem(SettingIDs.Enterprise_MasterDataServiceUrl, (int)role).SysOverride);
                Assert.True(settings.getItem(SettingIDs.SR_SpeechKit_LanguageAndTopicsList, (int)role).SysOverride);
            }
            // Lookup by group name ignores surrounding spaces and case.
            Assert.Equal(id, _manager.GetGroupIDByGroupName(" radiology "));
        }

        [Fact]
        public void GroupsAreRenamedCopiedAndDeletedWithTheirFiles()
        {
            int id = _manager.AddGroup("Radiology", "", "license-host", 13667);
            string oldFile = SettingsFileOf(id);

            // Renaming gives the settings file a name with the new prefix, and the old file is
            // gone.
            _manager.RenameGroup(id, "Radiology", "Cardiology");
            string renamedFile = SettingsFileOf(id);
            Assert.False(File.Exists(oldFile));
            Assert.StartsWith("Cardiology_", Path.GetFileName(renamedFile));
            // RenameGroup checks the old name too: once the group is called Cardiology, passing
            // the right id with the old name fails.
            Assert.Throws<GroupNotFoundException>(() => _manager.RenameGroup(id, "Radiology", "Oncology"));

            DSGROUPSETT.GROUPRow copy = _manager.CopyGroup(id, "Oncology");
            // A copy gets its own settings file with the same text as the source's file.
            Assert.Equal(File.ReadAllText(renamedFile), File.ReadAllText(SettingsFileOf(copy.GRP_ID)));

            _manager.AddNewUser("jdoe", id);
            // Deleting with DBRowWithXmlFile also removes the settings file and the group's users.
            _manager.DeleteGroup(id, GroupManager.GroupDeleteFlags.DBRowWithXmlFile);
            Assert.False(_manager.IsGroupExisting(id));
            Assert.False(File.Exists(renamedFile));
            Assert.False(_manager.UserAlreadyExist("jdoe"));

            int defaultId = _manager.GetIDOfDefaultGroup();
            // The default group is still there after the same delete call.
            _manager.DeleteGroup(defaultId, GroupManager.GroupDeleteFlags.DBRowWithXmlFile);
            Assert.True(_manager.IsGroupExisting(defaultId));
        }

        [Fact]
        public void UsersAreAddedMovedAndDeleted()
        {
            int radiology = _manager.AddGroup("Radiology", "", "license-host", 13667);
            int cardiology = _manager.AddGroup("Cardiology", "", "license-host", 13667);

            _manager.AddNewUser("jdoe", radiology);
            _manager.AddNewUser("asmith", radiology);
            // Members come back sorted by user name, not in the order they were added.
            Assert.Equal(new[] { "asmith", "jdoe" }, _manager.GetGroupMembers(radiology).Select(r => r.USR_NAME));

            // The user name matches regardless of case, and the stored name keeps its lowercase
            // spelling.
            _manager.MoveUser("JDOE", cardiology);
            Assert.Equal("jdoe", Assert.Single(_manager.GetGroupMembers(cardiology)).USR_NAME);
            Assert.Throws<UserNotFoundException>(() => _manager.MoveUser("nobody", cardiology));
            // An id that no group has gives GroupNotFoundException.
            Assert.Throws<GroupNotFoundException>(() => _manager.MoveUser("jdoe", 4711));

            _manager.DeleteUser("asmith");
            Assert.Empty(_manager.GetGroupMembers(radiology));
            Assert.True(_manager.UserAlreadyExist("jdoe"));
        }

        [Fact]
        public void SavedSettingsAreThereAfterReloading()
        {
            int id = _manager.AddGroup("Radiology", "", "license-host", 13667);
            _manager.AddNewUser("jdoe", id);
            _manager.SetLoginSettings(new LoginSettings(LoginTypeEnum.WindowsAuthentication, "", "", ""));
            _manager.SetSecurityLevel(enSecurityLevel.HIGH_SECURITY);
            // SaveGroupDefinition writes the definition, which a second, separate manager then
            // reads back from disk.
            _manager.SaveGroupDefinition();

            var reloaded = new GroupManager();
            reloaded.Initialize(_groupFile);

            Assert.Equal(id, reloaded.GetGroupIDByGroupName("Radiology"));
            Assert.Equal(id, reloaded.GetGroupPropertiesForUser("jdoe").ID);
            Assert.Equal(LoginTypeEnum.WindowsAuthentication, reloaded.GetLoginSettings().LoginType);
            Assert.Equal(enSecurityLevel.HIGH_SECURITY, reloaded.GetSecurityLevel());
            Assert.Contains("VERSION_NUMBER=\"3.0\"", File.ReadAllText(_groupFile));
        }

        [Fact]
        public void DuplicateAndInvalidNamesGiveLocalizedErrors()
        {
            int id = _manager.AddGroup("Radiology", "", "license-host", 13667);
            _manager.AddNewUser("jdoe", id);

            // Group names are trimmed and compared without case, and the message quotes the
            // trimmed name.
            var group = Assert.Throws<GroupNameAlreadyExistsException>(() => _manager.AddGroup(" RADIOLOGY", "", "", 0));
            Assert.Equal("The group name 'RADIOLOGY' already exists.", group.LocalizedMessage);
            // The default group's display name also counts as an existing group name.
            Assert.Throws<GroupNameAlreadyExistsException>(() => _manager.AddGroup(GroupManager.DisplayNameOfDefaultGroup, "", "", 0));
            var user = Assert.Throws<UserNameAlreadyExistsException>(() => _manager.AddNewUser("jdoe", id));
            Assert.Equal("The user name 'jdoe' already exists.", user.LocalizedMessage);
            // An empty user name is refused with its own exception, and the message quotes the
            // empty name.
            var empty = Assert.Throws<InvalidUserNameException>(() => _manager.AddNewUser("", id));
            Assert.Equal("The user name '' is not valid.", empty.LocalizedMessage);
            Assert.Throws<GroupNotFoundException>(() => _manager.AddNewUser("asmith", 4711));

            // The name is fully qualified because System.IO also has a FileNotFoundException. This
            // one belongs to the group manager and has a localized message naming the file.
            var missing = Assert.Throws<ValdeZa.SpeechExec.Enterprise.EMGroupManager.FileNotFoundException>(() => new GroupManager().Initialize(Path.Combine(_folder, "none.groups")));
            Assert.Contains("none.groups", missing.LocalizedMessage);
            // A well-formed file whose root isn't a group definition is refused on load.
            File.WriteAllText(_groupFile, "<TEAMS />");
            Assert.Throws<InvalidGroupDefnintionFileException>(() => new GroupManager().Initialize(_groupFile));
        }
    }
}

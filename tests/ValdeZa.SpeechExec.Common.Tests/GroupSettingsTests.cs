using System;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.GroupSettings.Exceptions;
using Xunit;

namespace ValdeZa.SpeechExec.Common.Tests
{
    [Collection("Globals")]
    public class GroupSettingsTests : SeeRoot
    {
        public GroupSettingsTests()
        {
            // Runs before every test, because xUnit builds a new instance of the class for each
            // fact.
            EnterpriseAuthor.Start();
        }

        public override void Dispose()
        {
            // Resets the static manager so that a later test calling Initialize does not start
            // from this test's state.
            GroupSettingsManager.Deinitialize();
            // Clears the root value that the registry test writes, so no other test in the Globals
            // collection finds it.
            EnterpriseAuthor.RemoveValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_ROOT);
            base.Dispose();
        }

        [Fact]
        public void TheProgramLoadsTheSeeRootNamedInTheRegistry()
        {
            AddUserToNewGroup("Radiology", "jdoe", "radiology-license-host");
            using (var key = EnterpriseAuthor.InstallerKey())
            {
                key.SetValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_ROOT, Folder);
            }

            // Deinitialize then Initialize rebuilds the static manager from the registry value
            // just written rather than from any earlier state.
            GroupSettingsManager.Deinitialize();
            GroupSettingsManager.Initialize();

            GroupSettingsManager manager = GroupSettingsManager.I;
            // Before a user is named, the manager holds only the system-wide defaults file and
            // UserIsInGroup is false. The path is compared with forward slashes so the check holds
            // whichever separator the manager joins with.
            Assert.True(manager.SystemDefaultSettingsFileAcquired);
            Assert.Equal(SystemDefaultsFile, manager.SystemDefaultSettingsFile.Replace('\\', '/'));
            Assert.False(manager.UserIsInGroup);
            Assert.EndsWith("GALNENIA.SpeechExec.SupportedAudioFormats.xml", manager.SupportedAudioFormatsFile);

            // Naming a user and role moves the manager onto the group's own defaults file and
            // fills GroupName.
            manager.GetSystemDefaultSettingsFile("jdoe", enWorklistUserRoleEnum.Author);
            Assert.Equal("Radiology", manager.GroupName);
            Assert.EndsWith("Radiology.GroupSystemDefaultSettings.xml", manager.SystemDefaultSettingsFile);
        }

        [Fact]
        public void AUserGetsTheSystemDefaultsOfHisGroup()
        {
            AddUserToNewGroup("Radiology", "jdoe", "radiology-license-host");

            // The account is given with a domain prefix, while the group was created with the bare
            // name, so the lookup has to match on the account name alone.
            var manager = new GroupSettingsManager(Folder, @"CLINIC\jdoe", enWorklistUserRoleEnum.Author, true);

            Assert.Equal("Radiology", manager.GroupName);
            Assert.True(manager.UserIsInGroup);
            Assert.Equal(LoginTypeEnum.NoLogin, manager.LoginSettings.LoginType);
            Assert.Equal(new Version(3, 0), manager.VersionNumber);
            // Loads the group's defaults as an ordinary system settings file. It checks that the
            // license host passed to AddUserToNewGroup was stored for the Author role.
            SysSettings sys = SysSettingsController.CreateNewSystemSettings(manager.SystemDefaultSettingsFile, false);
            Assert.Equal("radiology-license-host", sys.getItem(SettingIDs.Enterprise_LicenseServerName, (int)enWorklistUserRoleEnum.Author).Value);
        }
    
        [Fact]
        public void WithActiveDirectorySynchronizationOnlyGroupMembersMayStart()
        {
            AddUserToNewGroup("Radiology", "jdoe", "radiology-license-host");
            // Turning on IsADSynchronizationEnabled in the enterprise configuration makes group
            // membership a condition for starting.
            File.WriteAllText(Path.Combine(SystemConfiguration, "SpeechExecEnterpriseConfigurationRoot.settings"),
                "<Settings><IsADSynchronizationEnabled>True</IsADSynchronizationEnabled></Settings>");

            var manager = new GroupSettingsManager(Folder, "jdoe", enWorklistUserRoleEnum.Transcriptionist, true);
            Assert.True(manager.IsADSynchronizationEnabled);
            Assert.Equal("Radiology", manager.GroupName);

            // An account that is in no group makes the constructor throw
            // UserNotAuthorizedToStartApplication.
            Assert.Throws<UserNotAuthorizedToStartApplication>(() => new GroupSettingsManager(Folder, "nobody", enWorklistUserRoleEnum.Author, true));
        }

        [Fact]
        public void AMissingOrInvalidGroupDefinitionFailsWithItsOwnException()
        {
            // Three broken states are built in turn from a backup of the good file. A missing file
            // raises the root validation exception naming the file. A renamed GROUP element and an
            // older VERSION_NUMBER both raise InvalidGroupDefinitionFileException.
            File.Move(GroupFile, GroupFile + ".bak");
            var missing = Assert.Throws<SEERootDirValidationException>(() => new GroupSettingsManager(Folder, "jdoe", enWorklistUserRoleEnum.Author, true));
            Assert.Contains("SpeechExecEnterprise.groups", missing.Message);

            File.WriteAllText(GroupFile, File.ReadAllText(GroupFile + ".bak").Replace("<GROUP ", "<TEAM "));
            Assert.Throws<InvalidGroupDefinitionFileException>(() => new GroupSettingsManager(Folder, "jdoe", enWorklistUserRoleEnum.Author, true));

            File.WriteAllText(GroupFile, File.ReadAllText(GroupFile + ".bak").Replace("VERSION_NUMBER=\"3.0\"", "VERSION_NUMBER=\"2.5\""));
            Assert.Throws<InvalidGroupDefinitionFileException>(() => new GroupSettingsManager(Folder, "jdoe", enWorklistUserRoleEnum.Author, true));
        }

        [Fact]
        public void TheGroupDefinitionValidatorChecksSchemaAndNamespace()
        {
            AddUserToNewGroup("Radiology", "jdoe", "radiology-license-host");
            // Returns the defaults files that the group definition refers to, both the group's own
            // file and the system-wide one.
            var files = SEERootDirHelper.ValidateGroupDefinitionFile(GroupFile);
            Assert.Contains("Radiology.GroupSystemDefaultSettings.xml", files.Cast<string>());
            Assert.Contains("GALNENIA.SpeechExec.SystemDefaultSettings.xml", files.Cast<string>());
            Assert.True(new GroupDefinitionXMLValidator().ValidateFile(GroupFile).IsValid);

            // Moving the root element into another namespace fails the schema check. The helper
            // then returns null instead of a list.
            File.WriteAllText(GroupFile, File.ReadAllText(GroupFile).Replace("<DSGROUPSETT>", "<DSGROUPSETT xmlns=\"urn:other\">"));
            Assert.False(new GroupDefinitionXMLValidator().ValidateFile(GroupFile).IsValid);
            Assert.Null(SEERootDirHelper.ValidateGroupDefinitionFile(GroupFile));
        }

        [Fact]
        public void AServiceUrlMustBeHttpWithoutSpaces()
        {
            // Accepts http and https with a host part. An empty host, another scheme, a space
            // inside, or null are all refused.
            Assert.True(SEERootDirHelper.ValidateServiceUrl("http://127.0.0.1:21400/see"));
            Assert.True(SEERootDirHelper.ValidateServiceUrl("https://config"));
            Assert.False(SEERootDirHelper.ValidateServiceUrl("http://"));
            Assert.False(SEERootDirHelper.ValidateServiceUrl("ftp://config"));
            Assert.False(SEERootDirHelper.ValidateServiceUrl("http://con fig"));
            Assert.False(SEERootDirHelper.ValidateServiceUrl(null));
        }

        [Fact]
        public void AGroupCanReplaceTheValuesOfADictationProperty()
        {
            AddUserToNewGroup("Radiology", "jdoe", "radiology-license-host");
            // Edits the group file as a typed data set. A GROUP_DICTPROP row tied to the user's
            // group ID replaces the Worktype values with a comma-separated list and asks for group
            // values only.
            DSGROUPSETT groups = new DSGROUPSETT();
            groups.ReadXml(GroupFile);
            int groupId = groups.GetGroupPropertiesForUser("jdoe").ID;
            DSGROUPSETT.GROUP_DICTPROPRow row = (DSGROUPSETT.GROUP_DICTPROPRow)groups.GROUP_DICTPROP.NewRow();
            row.DICT_PROP_GRP_ID = groupId;
            row.DICT_PROP_ID = "Worktype";
            row.DICT_PROP_CUSTOM_VALUES = "Letter,Report";
            row.DICT_PROP_USE_VALUES = (int)UseCustomDictPropValue.USE_GROUP_VALUES_ONLY;
            groups.GROUP_DICTPROP.Rows.Add(row);
            groups.WriteXml(GroupFile);

            var manager = new GroupSettingsManager(Folder, "jdoe", enWorklistUserRoleEnum.Author, true);
            UseCustomDictPropValue mode;
            // The property is asked for in lowercase and still matches, so IDs are compared
            // without regard to case. The comma list comes back split into its two values.
            Assert.Equal(new[] { "Letter", "Report" }, manager.GetCustomizableDictationPropertyValues("worktype", out mode));
            Assert.Equal(UseCustomDictPropValue.USE_GROUP_VALUES_ONLY, mode);
            // A property with no group row returns null and reports USE_SYSTEM_VALUES_ONLY through
            // the out parameter.
            Assert.Null(manager.GetCustomizableDictationPropertyValues("Comment", out mode));
            Assert.Equal(UseCustomDictPropValue.USE_SYSTEM_VALUES_ONLY, mode);
        }
}
}

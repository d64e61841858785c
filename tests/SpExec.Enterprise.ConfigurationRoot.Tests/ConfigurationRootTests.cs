/*
 * Tests the Enterprise configuration root against a throwaway folder tree. RepositorySettings
 * stores the central paths, license servers and SMAPI server lists, and checks host[:port] syntax.
 * RepositoryAccessProvider guards the SystemConfiguration folder with a lock file that names its
 * holder. Repository adds users to groups that GroupManager saved. Every repository change in
 * these tests happens while a ReadWrite lock handle is held, and the results are then reread from
 * the files the code wrote.
 */
using System;
using System.IO;
using SpExec.Enterprise.ConfigurationRoot;
using SpExec.Enterprise.ConfigurationRoot.Exceptions;
using SpExec.Enterprise.ConfigurationRoot.Storage;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace SpExec.Enterprise.ConfigurationRoot.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own root folder, and
    /// Dispose removes it afterwards.
    /// </summary>
    public class ConfigurationRootTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so the folder name is unique and
        /// safe in a path.
        /// </summary>
        private readonly string _seeRoot = Path.Combine(Path.GetTempPath(), "root-" + Guid.NewGuid().ToString("N"));
        private readonly string _systemConfiguration;

        public ConfigurationRootTests()
        {
            _systemConfiguration = Path.Combine(_seeRoot, "SystemConfiguration");
            // Created ahead of time because both the settings file and the lock file are expected
            // inside this folder.
            Directory.CreateDirectory(_systemConfiguration);
        }

        public void Dispose()
        {
            // Only IOException is ignored here, for example a file still held open. Any other
            // exception thrown during cleanup still reaches the test runner.
            try { Directory.Delete(_seeRoot, true); } catch (IOException) { }
        }

        [Fact]
        public void RepositorySettingsAreSavedAndReadBack()
        {
            var settings = new RepositorySettings(_seeRoot);
            settings.CentralDictationRootPath = @"\\dictserver\dict";
            settings.IsADSynchronizationEnabled = true;
            settings.DefaultEnterpriseLicenseServerName = "license-host";
            settings.DefaultEnterpriseLicenseServerPort = 13668;
            settings.EMSEnabled = true;
            settings.EMSLicenseServerPort = 13670;
            // The middle entry has a port that is not a number. The reload below shows it is
            // dropped, while "smapi1" with no port and "smapi2:8080" are kept.
            settings.SetRemoteSMAPIServers("smapi1;bad:port;smapi2:8080");
            settings.Save();

            var reloaded = new RepositorySettings(_seeRoot);
            Assert.Equal(@"\\dictserver\dict", reloaded.CentralDictationRootPath);
            Assert.True(reloaded.IsADSynchronizationEnabled);
            Assert.Equal("license-host", reloaded.DefaultEnterpriseLicenseServerName);
            Assert.Equal(13668, reloaded.DefaultEnterpriseLicenseServerPort);
            Assert.True(reloaded.EMSEnabled);
            Assert.Equal(13670, reloaded.EMSLicenseServerPort);
            Assert.Equal(new[] { "smapi1", "smapi2:8080" }, reloaded.GetRemoteSMAPIServers());
            Assert.True(File.Exists(Path.Combine(_systemConfiguration, "SpeechExecEnterpriseConfigurationRoot.settings")));
        }

        [Fact]
        public void ServerListsAcceptHostAndPortOnly()
        {
            var settings = new RepositorySettings(_seeRoot);

            // Newlines separate entries just as semicolons do, and the empty entries from ";;" are
            // tolerated. The port 65535 is the top of the accepted range.
            Assert.True(settings.IsServersSyntaxValid("srv1;srv2:80" + Environment.NewLine + "10.0.0.1:65535;;"));
            // Port 0 fails, port 65536 is out of range, an empty host fails, and more than one
            // colon fails. That last rule also rules out IPv6 literals.
            Assert.False(settings.IsServersSyntaxValid("srv1;srv2:0"));
            Assert.False(settings.IsServersSyntaxValid("srv1:65536"));
            Assert.False(settings.IsServersSyntaxValid(":80"));
            Assert.False(settings.IsServersSyntaxValid("fe80::1"));
            // Spaces are trimmed and the port is read as a number, so " 080" comes back as "80".
            // Entries that fail, such as "bad:x", are dropped and the rest are joined with ";".
            Assert.Equal("srv1;srv2:80", settings.GetValidServersString(" srv1 ;srv2: 080" + Environment.NewLine + "bad:x"));
            // When no entry is valid the result is the empty string, not null.
            Assert.Equal("", settings.GetValidServersString("a:b:c"));
        }

        [Fact]
        public void ALockedRepositoryNamesTheApplicationThatHoldsTheLock()
        {
            var provider = new RepositoryAccessProvider(_systemConfiguration);
            // The lock file is read line by line: user, application, workstation, guid. A lock
            // written by another process is therefore found by a new provider.
            File.WriteAllText(provider.LockFilePath, string.Join(Environment.NewLine, "admin", "SEADSyncTool", "WS01", Guid.NewGuid().ToString()));

            // The exception carries the parsed holder data. Its localized message turns the
            // application value into a readable name.
            var locked = Assert.Throws<RepositoryLockedException>(() => provider.LockRepository(LockingType.ReadWrite));
            Assert.Equal("admin", locked.LockingData.UserName);
            Assert.Equal(LockingType.SEADSyncTool, locked.LockingData.Application);
            Assert.Equal("WS01", locked.LockingData.Workstation);
            Assert.Equal("Currently another administrator is changing the Enterprise system configuration. UserName: admin, " +
                "Application: SpeechMagic Active Directory Synchronization Tool, Workstation: WS01", locked.LocalizedMessage);

            // With only two lines and an application name it does not know, the parser gives
            // LockingType.Unknown and Guid.Empty instead of failing.
            File.WriteAllText(provider.LockFilePath, "admin" + Environment.NewLine + "NoSuchTool");
            locked = Assert.Throws<RepositoryLockedException>(() => provider.LockRepository(LockingType.ReadWrite));
            Assert.Equal(LockingType.Unknown, locked.LockingData.Application);
            Assert.Equal(Guid.Empty, locked.LockingData.Guid);
            Assert.Contains("The application is unknown", locked.LocalizedMessage);
        }

        [Fact]
        public void ALockIsHeldUntilItsHandleIsDisposed()
        {
            var provider = new RepositoryAccessProvider(_systemConfiguration);
            // The returned handle owns the lock file, and the lock lasts until that handle is
            // disposed.
            IDisposable held = provider.LockRepository(LockingType.EnterpriseManager);

            var other = new RepositoryAccessProvider(_systemConfiguration);
            // A second provider on the same folder is refused even for a Write lock. The holder's
            // user name is the current Windows user.
            var locked = Assert.Throws<RepositoryLockedException>(() => other.LockRepository(LockingType.Write));
            Assert.Equal(Environment.UserName, locked.LockingData.UserName);
            Assert.Contains("Application: Enterprise Manager", locked.LocalizedMessage);

            held.Dispose();
            // Disposing a second time must not throw or delete a lock taken by someone else in the
            // meantime.
            held.Dispose();
            Assert.False(File.Exists(provider.LockFilePath));
            // Once the file is gone another provider can take the lock. Disposing at once leaves
            // the folder clean for Dispose.
            other.LockRepository(LockingType.Write).Dispose();
        }

        [Fact]
        public void ImportedUsersAreAddedToTheirGroup()
        {
            var groups = new GroupManager();
            string groupFile = Path.Combine(_systemConfiguration, "SpeechExecEnterprise.groups");
            // An empty group dataset is written first, because GroupManager.Initialize reads an
            // existing file.
            new DSGROUPSETT().WriteXml(groupFile);
            groups.Initialize(groupFile);
            int radiology = groups.AddGroup("Radiology", "", "license-host", 13667);
            groups.AddNewUser("jdoe", radiology);
            // Saved before the Repository is created, because the Repository reads groups from
            // this file.
            groups.SaveGroupDefinition();

            var repository = new Repository(_seeRoot);
            using (repository.AccessProvider.LockRepository(LockingType.ReadWrite))
            {
                repository.Initialize();
                Assert.Equal("Radiology", repository.GetGroupInformation(radiology).Name);
                // An unknown group id gives null rather than an exception.
                Assert.Null(repository.GetGroupInformation(4711));
                // User names are compared without regard to case, so "JDoe" matches the stored
                // "jdoe".
                Assert.True(repository.IsUserNameTaken("JDoe"));
                Assert.False(repository.IsUserNameTaken("asmith"));

                repository.AddUser(radiology, "asmith", "Anne Smith", UserRole.User,
                    new SettingItemBase[] { new StringSettingItem(SettingIDs.SR_SpeechMagic_UserName, "asmith-sm", false, false, false) });
                Assert.True(repository.IsUserNameTaken("asmith"));
                // A duplicate that differs only in case is refused, and so is a group id that does
                // not exist. Both throw the shared base exception.
                Assert.Throws<EnterpriseConfiguratioRootExceptionBase>(() => repository.AddUser(radiology, "ASmith", "", UserRole.User, null));
                Assert.Throws<EnterpriseConfiguratioRootExceptionBase>(() => repository.AddUser(4711, "bjones", "", UserRole.User, null));
            }

            // A fresh GroupManager rereads the group file after the lock is released. This proves
            // AddUser wrote the membership to disk.
            var reloaded = new GroupManager();
            reloaded.Initialize(groupFile);
            GroupProperties group = reloaded.GetGroupPropertiesForUser("asmith");
            Assert.Equal(radiology, group.ID);
            var groupSettings = SysSettingsController.CreateNewSystemSettings(Path.Combine(_systemConfiguration, group.GroupSysDefFileName), false);
            // The user file must hold both the author and the transcriptionist role. Each role
            // carries the display name, the SpeechMagic setting passed to AddUser, and a
            // RolesCreated flag.
            foreach (var role in new[] { enWorklistUserRoleEnum.Author, enWorklistUserRoleEnum.Transcriptionist })
            {
                var user = new UserSettings(groupSettings, role);
                user.initFromFile(Path.Combine(_seeRoot, "UserConfiguration", "asmith.xml"), false, false, groupSettings);
                Assert.Equal("Anne Smith", user.getItem(SettingIDs.User_DisplayedName, (int)role).Value);
                Assert.Equal("asmith-sm", user.getItem(SettingIDs.SR_SpeechMagic_UserName, (int)role).Value);
                // ToLower makes the check accept "True" as well as "true", whichever way the flag
                // is written.
                Assert.Equal("true", user.getItem(SettingIDs.User_RolesCreated, (int)role).Value.ToLower());
            }
        }
    }
}

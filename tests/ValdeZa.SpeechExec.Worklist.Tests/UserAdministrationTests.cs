/*
 * Creates new users with the worklist's configuration tool in a temporary SEE root and reads their
 * settings files back through SettingsXMLHelper. Each test points ConfigurationManager at the
 * fixture's root, reads the groups file and takes its first group, whose system definition file
 * becomes the base of the new user. The first test checks the created roles, displayed name and
 * folders. The second makes a template user, then builds a named user's settings from that
 * template and decodes its author profiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EMConfigTool;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// The worklist's configuration tool as the Enterprise Manager (053) uses it: a new user's settings file in the
    /// SEE root, read back as the Enterprise Manager reads its users. (The user administration, FrmAdminWizard, holds
    /// 061's settings panel, whose toolbar customizer is hosted WPF: Mono can't load it.)
    /// </summary>
    [Collection("Worklist")]
    public class UserAdministrationTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own root with a groups
        /// file and system and user configuration folders; Dispose removes it.
        /// </summary>
        private readonly SeeRoot _root = new SeeRoot();

        public void Dispose()
        {
            _root.Dispose();
        }

        [Fact]
        public void ANewUsersSettingsFileHoldsItsRoleNameAndFolders()
        {
            // The configuration manager is created and pointed at the fixture's root before the
            // tool runs, so the user is made against that root's files.
            ConfigurationManager.Create();
            ConfigurationManager.Instance.SEERootDirPath = _root.Folder;
            var groups = new DSGROUPSETT();
            groups.ReadXml(_root.GroupsFile);
            // Only the first group row is used; its system definition file name, joined to the
            // system configuration folder, is the new user's base settings.
            DSGROUPSETT.GROUPRow group = (DSGROUPSETT.GROUPRow)groups.GROUP.Rows[0];
            string sysDef = Path.Combine(_root.SystemConfiguration, group.GRP_SYSDEFFILENAME);
            string userFile = Path.Combine(_root.UserConfiguration, "jdoe.xml");
            var repository = new ReadOnlyRepositorySettings(_root.Folder);

            var tool = new EpmConfigToolManager();
            var pending = new FolderItem("pending", FolderType.TRAN_PENDING_FOLDER, Path.Combine(_root.Folder, "pending"), "Pending");
            tool.CreateNewUser(sysDef, userFile, new List<enWorklistUserRoleEnum> { enWorklistUserRoleEnum.Author }, new List<FolderItem> { pending }, group.GRP_ID, "Dr. John Doe", repository);

            Assert.Equal("true", SettingsXMLHelper.GetSettingValue(userFile, SettingIDs.User_RolesCreated.ID, enWorklistUserRoleEnum.Author)[0], StringComparer.OrdinalIgnoreCase);
            // A null result for the Transcriptionist role becomes an empty list, so this check
            // holds both when the value is absent and when it is present but not "true".
            StringCollectionOrEmpty(SettingsXMLHelper.GetSettingValue(userFile, SettingIDs.User_RolesCreated.ID, enWorklistUserRoleEnum.Transcriptionist))
                .ForEach(v => Assert.NotEqual("true", v, StringComparer.OrdinalIgnoreCase));
            Assert.Equal("Dr. John Doe", SettingsXMLHelper.GetSettingValue(userFile, SettingIDs.User_DisplayedName.ID, enWorklistUserRoleEnum.Author)[0]);

            // The folder must come back under the same ID and with the same path it was created
            // with.
            Assert.Contains(SettingsXMLHelper.GetFolders(userFile, enWorklistUserRoleEnum.Author), f => f.ID == "pending" && f.Path == pending.Path);
        }

        [Fact]
        public void AUserMadeFromATemplateDictatesUnderItsOwnAuthorProfile()
        {
            ConfigurationManager.Create();
            ConfigurationManager.Instance.SEERootDirPath = _root.Folder;
            var groups = new DSGROUPSETT();
            groups.ReadXml(_root.GroupsFile);
            DSGROUPSETT.GROUPRow group = (DSGROUPSETT.GROUPRow)groups.GROUP.Rows[0];
            string template = Path.Combine(_root.UserConfiguration, "template.xml");
            var roles = new List<enWorklistUserRoleEnum> { enWorklistUserRoleEnum.Author };
            var tool = new EpmConfigToolManager();
            // The template is made with no folders and an empty displayed name; only its Author
            // role matters here.
            tool.CreateNewUser(Path.Combine(_root.SystemConfiguration, group.GRP_SYSDEFFILENAME), template, roles, null, group.GRP_ID, "", new ReadOnlyRepositorySettings(_root.Folder));

            tool.CreateSettingsForSelectedADUsers(_root.UserConfiguration, null, false, new Dictionary<string, string> { { "jdoe", "John Doe" } }, roles, false, template);

            // The author profiles setting is stored as Base64. It is decoded and filtered to
            // author profiles, and one must carry the key "jdoe", not the displayed name "John
            // Doe".
            string profiles = SettingsXMLHelper.GetSettingValue(Path.Combine(_root.UserConfiguration, "jdoe.xml"), SettingIDs.Rules_AuthorProfiles.ID, enWorklistUserRoleEnum.Author)[0];
            Assert.Contains(XMLProfileListHelper.fromBase64(profiles).OfType<SpExec.Common.Profiles.AuthorProfile>(), p => p.AuthorName == "jdoe");
        }

        /// <summary>
        /// Turns null into an empty list, otherwise copies the strings, so callers can iterate
        /// without a null check.
        /// </summary>
        private static List<string> StringCollectionOrEmpty(System.Collections.Specialized.StringCollection values)
        {
            return values == null ? new List<string>() : values.Cast<string>().ToList();
        }
    }
}

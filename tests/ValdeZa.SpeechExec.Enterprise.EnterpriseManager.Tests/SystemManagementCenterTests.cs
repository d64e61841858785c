/*
 * Drives the Enterprise Manager's System Management Center end to end against a scratch SEE root.
 * Each test runs the center inside a UiThread body, scripts the dialogs it opens in the order they
 * appear, and afterwards reads the groups file and the user settings files that the center wrote.
 * Several tests edit those files directly, then deinitialize and reinitialize the center so that
 * it reads them again. Two tests call private center methods by reflection to reach steps that
 * otherwise sit behind dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserMobileDeviceManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Forms;
using Xunit;
using CommonUserSettings = ValdeZa.SpeechExec.Common.UserSettings.UserSettings;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests
{
    public class SystemManagementCenterTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// SeeRoot, and Dispose disposes it after that test.
        /// </summary>
        private readonly SeeRoot _root = new SeeRoot();

        public SystemManagementCenterTests()
        {
            Program.Initialize();
            // The SEE root path is set after Program.Initialize and before the main form is
            // started, so the program starts with this test's folder.
            ConfigurationManager.Instance.SEERootDirPath = _root.Folder;
            Program.Start(new FrmEMMain());
        }

        public void Dispose()
        {
            // Deinitializes the center that the test's body initialized, before the root that it
            // used is disposed.
            EMSystemManagementCenter.Deinitialize(true, false);
            _root.Dispose();
        }

        /// <summary>Types the user's name, picks the role and presses OK in the new user dialog.</summary>
        private static Action<FrmNewUserNameAndRole> NewUser(string name, string roleButton)
        {
            // Returns an action for UiThread.On, whose form type is taken from this method's
            // return type. The name typed here is the one that CreateNewUser returns, as the first
            // test asserts.
            return form =>
            {
                UiThread.Find<TextBox>(form, "txtNewUserName").Text = name;
                UiThread.Find<RadioButton>(form, roleButton).Checked = true;
                UiThread.Find<Button>(form, "btnOK").PerformClick();
            };
        }

        /// <summary>The user's settings file marks the role as created.</summary>
        private static bool HasRole(string userFile, enWorklistUserRoleEnum role)
        {
            // Matches a SETTING element whose ID is the roles-created setting, whose ROLE is the
            // role's integer value as text, and whose VALUE is "true" in any letter case. A
            // missing attribute casts to null, so that element simply does not match.
            return System.Xml.Linq.XDocument.Load(userFile).Descendants("SETTING").Any(e => (string)e.Attribute("ID") == SettingIDs.User_RolesCreated.ID
                && (string)e.Attribute("ROLE") == ((int)role).ToString() && string.Equals((string)e.Attribute("VALUE"), "true", StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void GroupsAndTheirUsersAreKeptInTheSeeRoot()
        {
            // Set on the UI thread and read after Run returns; Run has already joined that thread
            // by then.
            int heart = -1, radiology = -1;
            Exception duplicate = null;
            // The two new-user steps are consumed in order, so the first dialog creates the author
            // and the second creates the transcriptionist, matching the two CreateNewUser calls
            // below.
            new UiThread()
                .On(NewUser("jdoe", "radAuthor"))
                .On(NewUser("tmiller", "radTranscriptionist"))
                .Run(() =>
                {
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter center = EMSystemManagementCenter.I;
                    center.SetEnterpriseLicenseSettings("127.0.0.1", 13667);
                    heart = center.AddGroup("Cardiology", "");
                    var role = enNewUserRole.AUTH;
                    Assert.Equal("jdoe", center.CreateNewUser(heart, ref role));
                    role = enNewUserRole.TRAN;
                    Assert.Equal("tmiller", center.CreateNewUser(heart, ref role));
                    // Renamed after both users exist; the groups file must then hold "Heart" and
                    // no "Cardiology".
                    center.RenameGroup(heart, "Heart");
                    radiology = center.AddGroup("Radiology", "");
                    // The transcriptionist moves to Radiology, which the USR_GRP_ID check on the
                    // transcriptionist below verifies.
                    center.MoveUsers(new[] { "tmiller" }, heart, radiology);
                    // "heart" differs from "Heart" only in letter case, so the expected
                    // GroupNameAlreadyExistsException shows that the name check ignores case.
                    // Record.Exception keeps the body running, and the assertion is made on the
                    // test thread.
                    duplicate = Record.Exception(() => center.AddGroup("heart", ""));
                });

            Assert.IsType<GroupNameAlreadyExistsException>(duplicate);
            var groups = new DSGROUPSETT();
            groups.ReadXml(_root.GroupsFile);
            // Filtering by the two ids ignores any other groups in the root, and OrderBy makes the
            // comparison independent of row order.
            Assert.Equal(new[] { "Heart", "Radiology" }, groups.GROUP.Where(g => g.GRP_ID == heart || g.GRP_ID == radiology).Select(g => g.GRP_NAME).OrderBy(n => n));
            Assert.DoesNotContain(groups.GROUP, g => g.GRP_NAME == "Cardiology");
            Assert.Equal(heart, groups.USER.Single(u => u.USR_NAME == "jdoe").USR_GRP_ID);
            Assert.Equal(radiology, groups.USER.Single(u => u.USR_NAME == "tmiller").USR_GRP_ID);
            // User settings files are named after the login and kept in the root's user
            // configuration folder.
            Assert.True(HasRole(Path.Combine(_root.UserConfiguration, "jdoe.xml"), enWorklistUserRoleEnum.Author));
            Assert.True(HasRole(Path.Combine(_root.UserConfiguration, "tmiller.xml"), enWorklistUserRoleEnum.Transcriptionist));
        }

        [Fact]
        public void AGroupsDictationPropertyValuesAndTheLoginSettingsAreSaved()
        {
            int heart = -1;
            // The dialogs come in the order listed. The edit form appears in two steps: the first
            // presses New, and after the string input closes, the second matches the same
            // still-open window again and presses OK.
            new UiThread()
                .On<FrmList>(form =>
                {
                    UiThread.Find<ListBox>(form, "listBox").SelectedItem = "Dictation Type";
                    UiThread.Find<Button>(form, "btnOK").PerformClick();
                })
                .On<FrmEditGroupSpecDictProp>(form => UiThread.Find<Button>(form, "btnNew").PerformClick())
                .On<FrmGeneralStringInput>(form =>
                {
                    UiThread.Find<TextBox>(form, "textBox1").Text = "Referral";
                    UiThread.Find<Button>(form, "btnOK").PerformClick();
                })
                .On<FrmEditGroupSpecDictProp>(form => UiThread.Find<Button>(form, "btnOK").PerformClick())
                .On<FrmLoginSettings>(form =>
                {
                    UiThread.Find<RadioButton>(form, "radWindowsAuth").Checked = true;
                    UiThread.Find<RadioButton>(form, "radHighSecurity").Checked = true;
                    UiThread.Find<Button>(form, "btnOK").PerformClick();
                })
                .Run(() =>
                {
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter center = EMSystemManagementCenter.I;
                    center.SetEnterpriseLicenseSettings("127.0.0.1", 13667);
                    heart = center.AddGroup("Heart", "");
                    // This call returns only after its dialogs have been answered, and the login
                    // settings dialog follows it.
                    center.ShowGroupSpecificDictationProperties(heart, null);
                    center.ShowLoginSettings();
                });

            var groups = new DSGROUPSETT();
            groups.ReadXml(_root.GroupsFile);
            DSGROUPSETT.GROUP_DICTPROPRow property = groups.GROUP_DICTPROP.Single(p => p.DICT_PROP_GRP_ID == heart);
            // The list shows "Dictation Type", but the property is stored under the ID
            // "DictationType".
            Assert.Equal("DictationType", property.DICT_PROP_ID);
            Assert.Equal("Referral", property.DICT_PROP_CUSTOM_VALUES);
            // A separate GroupManager reads the saved file, so these checks show that the login
            // settings reached the disk and were not only held in memory.
            var manager = new GroupManager();
            manager.Initialize(_root.GroupsFile);
            Assert.Equal(LoginTypeEnum.WindowsAuthentication, manager.GetLoginSettings().LoginType);
            Assert.Equal(enSecurityLevel.HIGH_SECURITY, manager.GetSecurityLevel());
            manager.Deinitialize();
        }

        [Fact]
        public void AUsersMobileDevicesWrittenOnceForEachOfTheUsersGroupsAreRead()
        {
            // The assignments path is read before Run and is written inside the body once the
            // center has created the user.
            string assignments = ConfigurationManager.Instance.UserMobileDeviceAssignmentsPath;
            UserMobileDeviceXmlData data = null;
            new UiThread()
                .On(NewUser("jdoe", "radAuthor"))
                .Run(() =>
                {
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter center = EMSystemManagementCenter.I;
                    center.SetEnterpriseLicenseSettings("127.0.0.1", 13667);
                    var role = enNewUserRole.AUTH;
                    center.CreateNewUser(center.AddGroup("Heart", ""), ref role);
                    // A save writes a user's assignment once for each group the user is a member of.
                    string user = "<User LoginName=\"jdoe\"><UserDetails><EmailAddress>jdoe@example.com</EmailAddress></UserDetails><Device ID=\"dev-1\" /></User>";
                    Directory.CreateDirectory(Path.GetDirectoryName(assignments));
                    // The same user element appears twice, as a save writes it once for each
                    // group; the Single check below passes only if the reader produces one row
                    // from both.
                    File.WriteAllText(assignments, "<UserToMobileDeviceAssignment>" + user + user + "</UserToMobileDeviceAssignment>");
                    // What UserMobileDeviceDataHandler loads behind its progress window.
                    data = new UserMobileDeviceXmlData(new UserMobileDeviceHelper().ReadUserMobileDeviceAssignmentsFile());
                });

            Assert.Equal("dev-1", data.DataSet.UserMobileDevices.Single(r => r.USER_LOGIN_NAME == "jdoe").MOBILE_DEVICE_ID);
        }

        /// <summary>
        /// Walks the tree depth first, yielding each node before its children, so First returns the
        /// highest matching node.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Infragistics.Win.UltraWinTree.UltraTreeNode> Nodes(System.Collections.IEnumerable nodes)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Nodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>The author's finished folder on the network, as the administrator sets it.</summary>
        private static void PutTheFinishedFolderOnTheNetwork(string userFile, string path)
        {
            // Replaces the PATH of every FOLDERS entry whose TYPE is the author finished-folder
            // ID, then saves the file in place.
            var file = System.Xml.Linq.XDocument.Load(userFile);
            foreach (var folder in file.Descendants("FOLDERS").Where(f => (string)f.Element("TYPE") == ValdeZa.SpeechExec.Common.IDs.FolderType.AUTH_FINISH_FOLDER_ID))
            {
                folder.Element("PATH").Value = path;
            }
            file.Save(userFile);
        }

        [Fact]
        public void ATranscriptionistLinkedToAnAuthorIsExportedWithThePair()
        {
            // The export file lives in the test's root folder.
            string csv = Path.Combine(_root.Folder, "relationships.csv");
            new UiThread()
                .On(NewUser("jdoe", "radAuthor"))
                .On(NewUser("tmiller", "radTranscriptionist"))
                .On<FrmUserRelationships>(form =>
                {
                    // The finished folders' tab lists the transcriptionists of the groups picked, or all of them.
                    UiThread.Find<CheckBox>(form, "chkShowAllTransPersons").Checked = true;
                    var tree = UiThread.Find<Infragistics.Win.UltraWinTree.UltraTree>(form, "treeAuthors");
                    // The author node is found by the end of its key, in any letter case, because
                    // a key can carry more than the login.
                    Nodes(tree.Nodes).First(n => n.Key.EndsWith("jdoe", StringComparison.OrdinalIgnoreCase)).Selected = true;
                    var grid = UiThread.Find<Infragistics.Win.UltraWinGrid.UltraGrid>(form, "griIndividualTrans");
                    grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().First(r => r.Cells["TRANS_USER_NAME"].Text == "tmiller").Selected = true;
                    UiThread.Find<Button>(form, "btnLinkTranPerson").PerformClick();
                    // Apply saves the link before Export opens the export dialog; that dialog is
                    // answered by the next step and returns before the form is closed.
                    UiThread.Find<Button>(form, "btnApply").PerformClick();
                    UiThread.Find<Button>(form, "btnExport").PerformClick();
                    form.Close();
                })
                .On<FrmExportUserRelationships>(form =>
                {
                    UiThread.Find<TextBox>(form, "txtFilePath").Text = csv;
                    // Semicolons match the Split(';') used by the assertion at the end of this
                    // test.
                    UiThread.Find<RadioButton>(form, "radSemicolon").Checked = true;
                    UiThread.Find<Button>(form, "btnOK").PerformClick();
                })
                .Run(() =>
                {
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter center = EMSystemManagementCenter.I;
                    center.SetEnterpriseLicenseSettings("127.0.0.1", 13667);
                    // The group gets a network path so that the author's finished folder, set
                    // next, lies on the network.
                    int heart = center.AddGroup("Heart", @"\\fileserver\dict");
                    var role = enNewUserRole.AUTH;
                    center.CreateNewUser(heart, ref role);
                    role = enNewUserRole.TRAN;
                    center.CreateNewUser(heart, ref role);
                    PutTheFinishedFolderOnTheNetwork(Path.Combine(_root.UserConfiguration, "jdoe.xml"), @"\\fileserver\dict\jdoe\finished");
                    // The System Management Center started again reads the changed settings.
                    EMSystemManagementCenter.Deinitialize(true, false);
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter.I.ShowUserRelationships(null);
                });

            // Passes if any line has both logins among its semicolon-separated fields.
            Assert.Contains(File.ReadAllLines(csv), line => line.Split(';').Contains("jdoe") && line.Split(';').Contains("tmiller"));
        }

        [Fact]
        public void ALinkedFolderFollowsTheFinishedFolderThatTheGroupLocksForItsAuthors()
        {
            string transFile = Path.Combine(_root.UserConfiguration, "tmiller.xml");
            new UiThread()
                .On(NewUser("jdoe", "radAuthor"))
                .On(NewUser("tmiller", "radTranscriptionist"))
                .On<FrmUserRelationships>(form =>
                {
                    UiThread.Find<CheckBox>(form, "chkShowAllTransPersons").Checked = true;
                    var tree = UiThread.Find<Infragistics.Win.UltraWinTree.UltraTree>(form, "treeAuthors");
                    Nodes(tree.Nodes).First(n => n.Key.EndsWith("jdoe", StringComparison.OrdinalIgnoreCase)).Selected = true;
                    var grid = UiThread.Find<Infragistics.Win.UltraWinGrid.UltraGrid>(form, "griIndividualTrans");
                    grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().First(r => r.Cells["TRANS_USER_NAME"].Text == "tmiller").Selected = true;
                    UiThread.Find<Button>(form, "btnLinkTranPerson").PerformClick();
                    UiThread.Find<Button>(form, "btnApply").PerformClick();
                    form.Close();
                })
                .Run(() =>
                {
                    // A SEE root kept in the simple operating mode, in which the Enterprise Manager makes the linked folders.
                    var groups = new DSGROUPSETT();
                    // The operating mode is written to the groups file before Initialize, so the
                    // center starts in the simple mode.
                    groups.ReadXml(_root.GroupsFile);
                    groups.OperatingMode = enOperatingMode.SIMPLE;
                    groups.WriteXml(_root.GroupsFile);
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter center = EMSystemManagementCenter.I;
                    center.SetEnterpriseLicenseSettings("127.0.0.1", 13667);
                    int heart = center.AddGroup("Heart", @"\\fileserver\dict");
                    var role = enNewUserRole.AUTH;
                    center.CreateNewUser(heart, ref role);
                    role = enNewUserRole.TRAN;
                    center.CreateNewUser(heart, ref role);
                    PutTheFinishedFolderOnTheNetwork(Path.Combine(_root.UserConfiguration, "jdoe.xml"), @"\\fileserver\dict\jdoe\finished");
                    EMSystemManagementCenter.Deinitialize(true, false);
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter.I.ShowUserRelationships(null);
                    // The group's settings lock another finished folder for its existing users.
                    string groupFile = EMSystemManagementCenter.I.GetSettingsFileForGroup(heart);
                    // Builds the group's settings from its file, adds a finished folder for the
                    // Author role under a new network path, and saves it back.
                    SysSettings group = SysSettingsController.CreateNewSystemSettings(groupFile, false);
                    group.setFolderItem(new FolderItem(FolderItem.createFolderKey(), ValdeZa.SpeechExec.Common.IDs.FolderType.AUTH_FINISH_FOLDER,
                        @"\\fileserver\dict\heart\finished", "Finished", true, false, true, false, true, false), (int)enWorklistUserRoleEnum.Author);
                    group.saveToFile(groupFile);
                    // What EditGroupSettings does once the group settings dialog is closed with OK.
                    EMSystemManagementCenter.Deinitialize(true, false);
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    // Runs the private step that relinks the group's folders, with the group's id
                    // as its only argument, on the newly started center.
                    typeof(EMSystemManagementCenter).GetMethod("UpdateAllLinksInGroup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(EMSystemManagementCenter.I, new object[] { heart });
                });

            // At least one of the transcriptionist's folders must now lie under the group's new
            // finished folder.
            Assert.Contains(System.Xml.Linq.XDocument.Load(transFile).Descendants("FOLDERS"), f => ((string)f.Element("PATH")).StartsWith(@"\\fileserver\dict\heart\finished", StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void ANewUsersSettingsFileGetsTheLinksOfItsGroupsPendingFolders()
        {
            string transFile = Path.Combine(_root.UserConfiguration, "tmiller.xml");
            DSUSERREL.USERRELRow[] links = null;
            new UiThread()
                .On(NewUser("jdoe", "radAuthor"))
                .On<FrmUserRelationships>(form =>
                {
                    var tree = UiThread.Find<Infragistics.Win.UltraWinTree.UltraTree>(form, "treeAuthors");
                    Nodes(tree.Nodes).First(n => n.Key.EndsWith("jdoe", StringComparison.OrdinalIgnoreCase)).Selected = true;
                    // This test links the whole Heart group of transcriptionists to the author,
                    // not a single transcriptionist.
                    var grid = UiThread.Find<Infragistics.Win.UltraWinGrid.UltraGrid>(form, "griTransGroups");
                    grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().First(r => r.Cells["TRANS_GROUPS_NAME"].Text == "Heart").Selected = true;
                    UiThread.Find<Button>(form, "btnLinkTranGroup").PerformClick();
                    UiThread.Find<Button>(form, "btnApply").PerformClick();
                    form.Close();
                })
                .Run(() =>
                {
                    var groups = new DSGROUPSETT();
                    groups.ReadXml(_root.GroupsFile);
                    groups.OperatingMode = enOperatingMode.SIMPLE;
                    groups.WriteXml(_root.GroupsFile);
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter center = EMSystemManagementCenter.I;
                    center.SetEnterpriseLicenseSettings("127.0.0.1", 13667);
                    int heart = center.AddGroup("Heart", @"\\fileserver\dict");
                    var role = enNewUserRole.AUTH;
                    center.CreateNewUser(heart, ref role);
                    PutTheFinishedFolderOnTheNetwork(Path.Combine(_root.UserConfiguration, "jdoe.xml"), @"\\fileserver\dict\jdoe\finished");
                    EMSystemManagementCenter.Deinitialize(true, false);
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    EMSystemManagementCenter.I.ShowUserRelationships(null);
                    // A member added to the group whose transcriptionists are linked to jdoe gets a new settings file.
                    EMSystemManagementCenter.I.GroupManager.AddNewUser("tmiller", heart);
                    typeof(EMSystemManagementCenter).GetMethod("CreateNewUserSettingsFileForUser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(EMSystemManagementCenter.I, new object[] { "tmiller" });
                    EMSystemManagementCenter.Deinitialize(true, false);
                    // Restarted so that the relations read next come from the saved files.
                    EMSystemManagementCenter.Initialize(false, null, EMSysAdminStartupMode.InitialStartup);
                    links = UserRelationshipManager.I.GetRelations("tmiller", RelationshipParticipantType.USER, enWorklistUserRoleEnum.Transcriptionist);
                });

            // Exactly one relation must exist, from the author to the new member, and its folder
            // ID must appear among the FOLDERS entries in the member's settings file.
            DSUSERREL.USERRELRow link = Assert.Single(links);
            Assert.Equal("jdoe", link.USERREL_AUTH_NAME);
            Assert.Contains(System.Xml.Linq.XDocument.Load(transFile).Descendants("FOLDERS"), f => (string)f.Attribute("ID") == link.USERREL_FOLDER_ID);
        }
    }
}

/*
 * Keeps the one loaded view of a SEE root for the System Management Center and carries out every
 * change to it. Initialize checks the root, may apply the domain group-name overrides, builds an
 * instance and calls Load, which re-reads the group definition, fills the group and user caches
 * and reads the relationship file; only then is the instance published through I. Changes follow
 * one pattern: check, maybe ask through a dialog, then change the group manager or the files
 * inside Lock() and call Save(), and after the lock refresh the cached GroupData or UserData and
 * raise an event for the window. GetGroupData and GetUserData fill the caches lazily, and removing
 * an entry forces a re-read.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using SpExec.Enterprise.ADSync.Common;
    using SpExec.Enterprise.ConfigurationRoot;
    using SpExec.Enterprise.ConfigurationRoot.Storage;
    using ValdeZa.SpeechExec.Common.Constants;
    using ValdeZa.SpeechExec.Common.GroupSettings;
    using ValdeZa.SpeechExec.DictController;
    using ValdeZa.SpeechExec.DictationPropertyConfigurationTool;
    using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
    using ValdeZa.SpeechExec.Common.IDs;
    using ValdeZa.SpeechExec.Common.SystemSettings;
    using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
    using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.MobileServiceLicensing;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
    using ValdeZa.SpeechExec.Shared;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using Help = ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Help;

    /// <summary>
    /// The System Management Center's data and operations on the SEE root: the group definition
    /// (SystemConfiguration\SpeechExecEnterprise.groups) through the group manager, the users' settings files
    /// (UserConfiguration\&lt;user&gt;.xml), the repository settings and the user relationships. Each change is
    /// written at once, with the repository locked against the other tools.
    /// </summary>
    internal partial class EMSystemManagementCenter
    {
        private static EMSystemManagementCenter _instance;

        private readonly string _seeRootPath;
        private readonly GroupManager _groupManager;
        private readonly Repository _repository;
        private readonly ADController m_ADController;
        /// <summary>
        /// Lazy caches: GetGroupData and GetUserData read the disk once and add here, and removing
        /// an entry makes the next call read the file again.
        /// </summary>
        private readonly List<GroupData> m_groupDataList = new List<GroupData>();
        private readonly List<UserData> m_userDataList = new List<UserData>();
        /// <summary>
        /// Relationship folder changes per author name that are not yet written;
        /// SaveUserRelationships and ReloadUserRelationships clear it, and the reload also drops
        /// those authors' cached UserData.
        /// </summary>
        private readonly Dictionary<string, Dictionary<RelationshipFolderType, FolderItem>> m_changedAuthorFolders =
            new Dictionary<string, Dictionary<RelationshipFolderType, FolderItem>>();
        /// <summary>
        /// The same for group finished folders, keyed by group id.
        /// </summary>
        private readonly Dictionary<int, FolderItem> m_changedGroupFinishedFolders = new Dictionary<int, FolderItem>();
        /// <summary>
        /// GetGroupMembers returns this table for the default group instead of asking the group
        /// manager; AddMembership and RemoveMembership keep it current.
        /// </summary>
        private DSGROUPSETT.USERDataTable m_membersOfDefaultGroup;
        /// <summary>
        /// Null means no pending change; SaveUserDisplayedNamesForPendingFoldersIfNeeded writes it
        /// when it differs and then resets it to null.
        /// </summary>
        private int? _displayedUserNameModeForPendingFolders;
        /// <summary>
        /// Set only while ShowSystemManagerCenter shows the window, so Owner parents dialogs to it
        /// then.
        /// </summary>
        private FrmSysConfMain m_frmSysConfMain;

        /// <summary>
        /// Only builds the helper objects; nothing is read from disk until Load, so a new instance
        /// starts with empty lists.
        /// </summary>
        private EMSystemManagementCenter(string seeRootPath, ADController adController)
        {
            Trace.LogEnter("EMSystemManagementCenter", "EMSystemManagementCenter", "{0}", seeRootPath);
            this._seeRootPath = seeRootPath;
            this.m_ADController = adController;
            this.Settings = new RepositorySettings(seeRootPath);
            this._repository = new Repository(seeRootPath);
            this._groupManager = new GroupManager();
        }

        internal event Action<string, string> UserDisplayNameUpdated;

        internal event Action SystemConfigurationRefreshed;

        internal event Action GroupListChanged;

        /// <summary>
        /// UserDeleted fires for each user inside the lock during DeleteUsers; UsersDeleted fires
        /// once, after the whole batch is saved and the lock released.
        /// </summary>
        internal event Action<string> UserDeleted;

        internal event Action<string[]> UsersDeleted;

        internal static EMSystemManagementCenter I
        {
            // Null until Initialize succeeds and again after Deinitialize, so check IsInitialized
            // first.
            get { return _instance; }
        }

        internal static bool IsInitialized
        {
            get { return _instance != null; }
        }

        /// <summary>
        /// The settings of the SEE root (SpeechExecEnterpriseConfigurationRoot.settings).
        /// </summary>
        internal RepositorySettings Settings { get; private set; }

        internal GroupManager GroupManager
        {
            get { return this._groupManager; }
        }

        internal enOperatingMode OperatingMode
        {
            // Read live from the group manager, so SwitchToExpertMode is seen here at once.
            get { return this._groupManager.OperatingMode; }
        }

        /// <summary>
        /// The users of the SEE root read so far, sorted by name.
        /// </summary>
        internal List<UserData> UserDataList
        {
            get { return this.m_userDataList; }
        }

        /// <summary>
        /// The users that have a settings file and are in no group.
        /// </summary>
        internal DSGROUPSETT.USERDataTable MembersOfDefaultGroup
        {
            get { return this.m_membersOfDefaultGroup; }
        }

        internal string SystemConfigFilesDir
        {
            get { return Path.Combine(this._seeRootPath, SEERootDirHelper.SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME); }
        }

        internal string UserConfigFilesDir
        {
            get { return Path.Combine(this._seeRootPath, SEERootDirHelper.USER_CONFIGURATION_ROOT_FOLDER_NAME); }
        }

        private string GroupDefinitionFile
        {
            get { return Path.Combine(this.SystemConfigFilesDir, SEERootDirHelper.DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME); }
        }

        private Form Owner
        {
            // The cast lets ?? pick between the center's window and the main form; when neither
            // exists, dialogs open without an owner.
            get { return (Form)this.m_frmSysConfMain ?? (Program.I == null ? null : Program.I.MainForm); }
        }

        /// <summary>
        /// Reads the SEE root of the Enterprise Manager's settings: checks it, applies the domain group names of
        /// SEESystemOverrides.json when the root is synchronized with the domain (asking first, unless already
        /// accepted), and loads groups, users and relationships.
        /// </summary>
        /// <param name="keepLoaded">true keeps a center that is loaded already.</param>
        internal static void Initialize(bool keepLoaded, ADController adController, EMSysAdminStartupMode startupMode)
        {
            Trace.LogEnter("EMSystemManagementCenter", "Initialize", "{0}, {1}", keepLoaded, startupMode);
            // With keepLoaded an existing center is kept as it is and nothing is re-read.
            if (keepLoaded && _instance != null)
            {
                return;
            }

            string seeRoot = ConfigurationManager.Instance.SEERootDirPath;
            // Throws before any instance exists when the root is not valid, so a failure leaves
            // the previous instance in place.
            SEERootDirHelper.ValidateSEERootDirectoryElement(seeRoot, SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 15);

            var center = new EMSystemManagementCenter(seeRoot, adController);
            if (center.Settings.IsADSynchronizationEnabled)
            {
                ADGroupOverrideSettings overrideSettings = new ADGroupOverrideHelper().LoadADGroupOverrideSettingsJson();
                // When the override is on and not yet accepted, the names are applied and the
                // exception ends Initialize with no center published; a caller that wants a loaded
                // center has to call again with GroupNameOverrideConfirmationAlreadyAccepted.
                if (overrideSettings.groupNameOverrideEnabled && startupMode != EMSysAdminStartupMode.GroupNameOverrideConfirmationAlreadyAccepted)
                {
                    ADFunctionality.OverrideGroupNames(overrideSettings);
                    throw new ADGroupNameValidationException(ADGroupNameValidationError.GroupNameOverrideSwitchedOnOrNamesDontMatch);
                }

                // Reached when the override is off or was already accepted; the same call runs in
                // both cases.
                ADFunctionality.OverrideGroupNames(overrideSettings);
            }

            center.Load();
            _instance = center;
            if (adController != null)
            {
                // Assigns rather than adds the handler, so only the latest center receives display
                // name updates from this controller.
                adController.UserDisplayNameUpdated = center.OnUserDisplayNameUpdated;
            }
        }

        /// <summary>
        /// Forgets the loaded SEE root.
        /// </summary>
        /// <param name="forgetRelationships">true also drops the relationship changes not saved.</param>
        /// <param name="save">true writes the group definition first.</param>
        internal static void Deinitialize(bool forgetRelationships, bool save)
        {
            Trace.LogEnter("EMSystemManagementCenter", "Deinitialize", "{0}, {1}", forgetRelationships, save);
            EMSystemManagementCenter center = _instance;
            if (center == null)
            {
                return;
            }

            // Saving comes before anything is dropped, so a failed write throws and leaves the
            // center loaded.
            if (save)
            {
                center.Save();
            }

            if (forgetRelationships)
            {
                // The pending transcriptionist folders to create and to delete, kept by
                // UserRelationshipManager, are emptied.
                UserRelationshipManager.I.TransPendingFoldersToCreate.Clear();
                UserRelationshipManager.I.TransPendingFoldersToDelete.Clear();
            }

            // The group manager is released before the instance is forgotten.
            center._groupManager.Deinitialize();
            _instance = null;
        }

        /// <summary>
        /// Shows the System Management Center until it is closed.
        /// </summary>
        internal void ShowSystemManagerCenter(ADUser authenticatedAdmin, MobileServiceLicenseManager mobileServiceLicenseManager)
        {
            Trace.LogEnter("EMSystemManagementCenter", "ShowSystemManagerCenter");
            try
            {
                Help.SetHelpFileType(Help.HelpFileType.SYSTEM_CONFIGURATION_CENTER);
                // The window is stored in the field so Owner uses it for every dialog opened while
                // it is shown.
                using (this.m_frmSysConfMain = new FrmSysConfMain(authenticatedAdmin, mobileServiceLicenseManager))
                {
                    this.m_frmSysConfMain.ShowDialog(Program.I.MainForm);
                }
            }
            finally
            {
                // Runs even after an exception: help goes back to the Enterprise Manager, and
                // Deinitialize(true, false) unloads the center and drops the pending relationship
                // folders without writing the group definition, so closing the window always
                // leaves no center behind.
                this.m_frmSysConfMain = null;
                Help.SetHelpFileType(Help.HelpFileType.ENTERPRISE_MANAGER);
                Deinitialize(true, false);
            }
        }

        /// <summary>
        /// Reads the SEE root again, with a progress window.
        /// </summary>
        internal void ReloadRepository(string progressText)
        {
            Trace.LogEnter("EMSystemManagementCenter", "ReloadRepository", "{0}", progressText);
            Exception error = null;
            using (var progress = new ValdeZa.SpeechExec.UICommon.Forms.TemplateForms.FrmProgress())
            {
                progress.Text = EMStrings.MESSAGE_CAPTION;
                progress.ProgressText = progressText;
                progress.IsProgressTextVisible = true;
                progress.IsProgressVisible = true;
                progress.IsProgressMarquee = true;
                progress.IsCancelVisible = false;
                // Load starts only on SecondPaint, after the progress window has been drawn, and
                // runs on a BackgroundWorker so the marquee keeps moving; when it completes, the
                // window closes and ShowDialog returns.
                progress.SecondPaint += (s, e) =>
                {
                    var worker = new BackgroundWorker();
                    worker.DoWork += (ws, we) => this.Load();
                    worker.RunWorkerCompleted += (ws, we) =>
                    {
                        // The worker's exception is kept and rethrown below on the calling thread,
                        // after the dialog has closed.
                        error = we.Error;
                        progress.Close();
                    };
                    worker.RunWorkerAsync();
                };
                progress.ShowDialog(this.Owner);
            }

            if (error != null)
            {
                throw error;
            }

            // Raised only after a successful reload, since an error is thrown before this line.
            this.SystemConfigurationRefreshed?.Invoke();
        }

        #region groups

        /// <summary>
        /// Adds a group with the root's licence server and the given central dictation root; its ID, or -1 for an
        /// empty name.
        /// </summary>
        /// <exception cref="GroupNameAlreadyExistsException">A group of that name exists (case is ignored).</exception>
        internal int AddGroup(string groupName, string centralDictRootPath)
        {
            Trace.LogEnter("EMSystemManagementCenter", "AddGroup", "{0}, {1}", groupName, centralDictRootPath);
            int id;
            using (this.Lock())
            {
                // Save runs inside the same lock even when the manager returns -1.
                id = this._groupManager.AddGroup(groupName, centralDictRootPath, this.Settings.DefaultEnterpriseLicenseServerName, this.Settings.DefaultEnterpriseLicenseServerPort);
                this.Save();
            }

            // Only a real id is cached and announced; GetGroupData reads the new group's settings
            // file now.
            if (id >= 0)
            {
                this.GetGroupData(id);
                this.GroupListChanged?.Invoke();
            }

            return id;
        }

        /// <summary>
        /// Renames a group; its relationships follow the new name.
        /// </summary>
        internal void RenameGroup(int groupID, string newGroupName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "RenameGroup", "{0}, {1}", groupID, newGroupName);
            DSGROUPSETT.GROUPRow row = this._groupManager.GetGroupInfo(groupID);
            if (row == null)
            {
                throw new GroupNotFoundException("The group " + groupID + " does not exist.",
                    string.Format(EMStrings.ERROR_COULD_NOT_RENAME_GROUP_BECAUSE_IT_DOES_NOT_EXIST, newGroupName));
            }

            // The old name is needed to rename the relationships below.
            string oldName = row.GRP_NAME;
            using (this.Lock())
            {
                this._groupManager.RenameGroup(groupID, oldName, newGroupName);
                this.Save();
                // The new name is read back from the group manager rather than taken from
                // newGroupName, so the relationships get the name as the manager stored it; both
                // files are written inside the one lock.
                UserRelationshipManager.I.RenameGroup(oldName, this._groupManager.GetGroupInfo(groupID).GRP_NAME);
                UserRelationshipManager.I.Save();
            }

            // The cached GroupData still holds the old name, so it is removed and GetGroupData
            // reads it again.
            int index = GroupData.IndexOf(this.m_groupDataList, groupID);
            if (index >= 0)
            {
                this.m_groupDataList.RemoveAt(index);
            }

            this.GetGroupData(groupID);
            this.GroupListChanged?.Invoke();
        }

        /// <summary>
        /// Copies a group with its settings under a new name the administrator gives; the new ID, or -1 when cancelled.
        /// </summary>
        internal int CopyGroup(int groupID)
        {
            Trace.LogEnter("EMSystemManagementCenter", "CopyGroup", "{0}", groupID);
            DSGROUPSETT.GROUPRow row = this._groupManager.GetGroupInfo(groupID);
            if (row == null)
            {
                throw new GroupNotFoundException("The group " + groupID + " does not exist.",
                    string.Format(EMStrings.ERROR_COULD_NOT_COPY_GROUP_BECAUSE_IT_DOES_NOT_EXIST, groupID));
            }

            // The input starts with the source group's name; a blank or cancelled answer returns
            // -1 before any lock is taken.
            string newName = this.AskName(EMStrings.COPY_GROUP, EMStrings.TEXT_NEW_GROUP_NAME, row.GRP_NAME);
            if (string.IsNullOrWhiteSpace(newName))
            {
                return -1;
            }

            int id;
            using (this.Lock())
            {
                // The copy is saved inside the same lock, so it is on disk before the window hears
                // of it.
                id = this._groupManager.CopyGroup(groupID, newName).GRP_ID;
                this.Save();
            }

            this.GetGroupData(id);
            this.GroupListChanged?.Invoke();
            return id;
        }

        /// <summary>
        /// Deletes a group after the administrator confirmed; its members get no group.
        /// </summary>
        internal void DeleteGroup(int groupID)
        {
            Trace.LogEnter("EMSystemManagementCenter", "DeleteGroup", "{0}", groupID);
            DSGROUPSETT.GROUPRow row = this._groupManager.GetGroupInfo(groupID);
            // The default group is never deleted, and an unknown id is ignored without a message.
            if (row == null || groupID == this._groupManager.GetIDOfDefaultGroup())
            {
                return;
            }

            if (MessageBox.Show(this.Owner, string.Format(EMStrings.CONFIRM_GROUP_DELETION, row.GRP_NAME), EMStrings.MESSAGE_CAPTION,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Members move to the default group first through MoveUsers, which takes and releases
            // its own lock and saves, so the move is written even if the deletion below fails.
            string[] members = (this._groupManager.GetGroupMembers(groupID) ?? new DSGROUPSETT.USERDataTable()).Users;
            this.MoveUsers(members, groupID, this._groupManager.GetIDOfDefaultGroup());
            using (this.Lock())
            {
                this._groupManager.DeleteGroup(groupID, GroupManager.GroupDeleteFlags.DBRowWithXmlFile);
                this.Save();
            }

            // Drops the cached entry and tells the window.
            this.SimpleDeleteGroupWithUIRefresh(groupID);
        }

        /// <summary>
        /// The group's data: its name, finished folder and %SE_CENTRAL_DICT_ROOT%, read from its settings file at the
        /// first call; null when there is no such group.
        /// </summary>
        internal GroupData GetGroupData(int groupID)
        {
            // A cache hit returns at once, without reading the settings file again.
            int index = GroupData.IndexOf(this.m_groupDataList, groupID);
            if (index >= 0)
            {
                return this.m_groupDataList[index];
            }

            DSGROUPSETT.GROUPRow row = this._groupManager.GetGroupInfo(groupID);
            if (row == null)
            {
                return null;
            }

            // The group's system definition file; when it is missing, finishedFolder stays null
            // and folderOverride false.
            string file = Path.Combine(this.SystemConfigFilesDir, row.GRP_SYSDEFFILENAME);
            FolderItem finishedFolder = null;
            bool folderOverride = false;
            if (File.Exists(file))
            {
                SysSettings settings = SysSettingsController.CreateNewSystemSettings(file, false);
                finishedFolder = settings.getFolderItem(FolderType.AUTH_FINISH_FOLDER, (int)enWorklistUserRoleEnum.Author);
                // The override holds only when the group's finished folder is locked by the admin
                // for existing users; UpdateAuthorFinishedFolderBasedOnGroup then pushes that
                // folder onto authors.
                folderOverride = finishedFolder != null && finishedFolder.LockedByAdminForExistingUser;
            }

            // The default group is named by GroupManager.DisplayNameOfDefaultGroup instead of its
            // row name.
            var data = new GroupData(groupID, groupID == this._groupManager.GetIDOfDefaultGroup() ? GroupManager.DisplayNameOfDefaultGroup : row.GRP_NAME,
                finishedFolder, folderOverride, this.GetSECentralDictRootPlaceholderValueFromSysDefFile(file));
            // Cached, so the settings file is read once per group until the entry is removed.
            GroupData.Add(this.m_groupDataList, data, true);
            return data;
        }

        /// <summary>
        /// The members of a group; for the default group, the users in no group.
        /// </summary>
        internal DSGROUPSETT.USERDataTable GetGroupMembers(int groupID)
        {
            // For the default group this is m_membersOfDefaultGroup, which may still be null;
            // callers guard with ?? new USERDataTable().
            return groupID == this._groupManager.GetIDOfDefaultGroup() ? this.m_membersOfDefaultGroup : this._groupManager.GetGroupMembers(groupID);
        }

        internal RoleCategorizedGroupMemberList GetRoleCategorizedGroupMemberList(int groupID)
        {
            DSGROUPSETT.USERDataTable members = this.GetGroupMembers(groupID);
            // A member counts as inaccessible when its settings file is missing; this costs one
            // File.Exists per member.
            string[] inaccessible = (members ?? new DSGROUPSETT.USERDataTable()).Users
                .Where(x => !File.Exists(this.GetSettingsFileForUser(x))).ToArray();
            return new RoleCategorizedGroupMemberList(groupID, members, inaccessible);
        }

        internal string GetSettingsFileForGroup(int groupID)
        {
            DSGROUPSETT.GROUPRow row = this._groupManager.GetGroupInfo(groupID);
            // Null for an unknown group; otherwise the file under SystemConfiguration named in the
            // group row.
            return row == null ? null : Path.Combine(this.SystemConfigFilesDir, row.GRP_SYSDEFFILENAME);
        }

        /// <summary>
        /// Removes a group from the lists and tells the window.
        /// </summary>
        private void SimpleDeleteGroupWithUIRefresh(int groupID)
        {
            int index = GroupData.IndexOf(this.m_groupDataList, groupID);
            if (index >= 0)
            {
                this.m_groupDataList.RemoveAt(index);
            }

            this.GroupListChanged?.Invoke();
        }

        #endregion

        #region users

        /// <summary>
        /// The user's data, read from the settings file at the first call when <paramref name="loadIfMissing"/>;
        /// null when there is no such user.
        /// </summary>
        internal UserData GetUserData(string userName, bool loadIfMissing)
        {
            // Blank names give null at once; cache lookups compare the trimmed name ignoring case,
            // so " Bob " finds "bob".
            if (string.IsNullOrWhiteSpace(userName))
            {
                return null;
            }

            UserData known = this.m_userDataList.FirstOrDefault(x => string.Equals(x.UserName, userName.Trim(), StringComparison.OrdinalIgnoreCase));
            // Without loadIfMissing only the cache is searched, so a user not read yet gives null
            // even if its file exists.
            if (known != null || !loadIfMissing)
            {
                return known;
            }

            // The path is the trimmed user name plus the settings extension, under
            // UserConfiguration; no file means no such user.
            string file = this.GetSettingsFileForUser(userName);
            if (!File.Exists(file))
            {
                return null;
            }

            // A role counts as created when the first value of User_RolesCreated for that role is
            // "true", ignoring case; a missing setting counts as false.
            bool author = IsTrue(SettingsXMLHelper.GetSettingValue(file, SettingIDs.User_RolesCreated.ID, enWorklistUserRoleEnum.Author));
            bool transcriptionist = IsTrue(SettingsXMLHelper.GetSettingValue(file, SettingIDs.User_RolesCreated.ID, enWorklistUserRoleEnum.Transcriptionist));
            StringCollection displayName = SettingsXMLHelper.GetSettingValue(file, SettingIDs.User_DisplayedName.ID, enWorklistUserRoleEnum.Author);
            var folders = new Dictionary<RelationshipFolderType, FolderItem>();
            // Of the author folders only three kinds are kept: the finished folder, found by type,
            // and the confidential and my-transcriptionist folders, found by their fixed ids; a
            // later folder of the same kind replaces an earlier one.
            foreach (FolderItem folder in SettingsXMLHelper.GetFolders(file, enWorklistUserRoleEnum.Author) ?? new List<FolderItem>())
            {
                if (folder.Type.ID == FolderType.AUTH_FINISH_FOLDER.ID)
                {
                    folders[RelationshipFolderType.AUTHOR_FINISHED] = folder;
                }
                else if (folder.ID == FolderItem.USER_CONFIDENTIAL_FOLDER_AUTHOR_ID)
                {
                    folders[RelationshipFolderType.AUTHOR_CONFIDENTIAL] = folder;
                }
                else if (folder.ID == FolderItem.USER_MYTRANSCRIPTIONIST_FOLDER_AUTHOR_ID)
                {
                    folders[RelationshipFolderType.AUTHOR_MY_TRANSCRIPTIONIST] = folder;
                }
            }

            // The name taken from the file name equals the trimmed requested name.
            string name = Path.GetFileNameWithoutExtension(file);
            // A displayed name equal to the login name is stored as null. Roles map: both roles
            // give BOTH, author only AUTH, transcriptionist only TRAN, neither NONE.
            var data = new UserData(name, displayName != null && displayName.Count > 0 && displayName[0] != name ? displayName[0] : null,
                author && transcriptionist ? enNewUserRole.BOTH : author ? enNewUserRole.AUTH : transcriptionist ? enNewUserRole.TRAN : enNewUserRole.NONE, folders);
            GroupProperties authorGroup = this._groupManager.GetGroupPropertiesForUser(name, enWorklistUserRoleEnum.Author);
            GroupProperties transcriptionistGroup = this._groupManager.GetGroupPropertiesForUser(name, enWorklistUserRoleEnum.Transcriptionist);
            // A user in no author group falls to the default group, and without a transcriptionist
            // group the author group is used: author group 4 and none for transcription gives 4
            // and 4.
            data.AuthorGroupID = authorGroup != null ? authorGroup.ID : this._groupManager.GetIDOfDefaultGroup();
            data.TranscriptionistGroupID = transcriptionistGroup != null ? transcriptionistGroup.ID : data.AuthorGroupID;
            // Cached, so later calls skip the file until the entry is removed.
            UserData.Add(this.m_userDataList, data, true);
            return data;
        }

        internal string GetSettingsFileForUser(string userName)
        {
            return Path.Combine(this.UserConfigFilesDir, (userName ?? string.Empty).Trim() + StringConstants.SETTINGS_FILE_EXTENSION);
        }

        /// <summary>
        /// The folder of a relationship folder type of an author.
        /// </summary>
        internal FolderItem GetRelationshipFolderItemOfAuthor(string authorName, RelationshipFolderType folderType, out bool isReadOnly)
        {
            isReadOnly = false;
            UserData data = this.GetUserData(authorName, true);
            FolderItem folder;
            // An unknown user, or a folder kind the user lacks, gives null with isReadOnly false.
            if (data == null || data.RelationshipFolders == null || !data.RelationshipFolders.TryGetValue(folderType, out folder))
            {
                return null;
            }

            // Read-only when the admin locked it for existing users or it is locked for the
            // current user.
            isReadOnly = folder.LockedByAdminForExistingUser || folder.LockedForCurrentUser;
            return folder;
        }

        /// <summary>
        /// The path of an author's folder: resolved (group variables and user name put in), or as configured.
        /// </summary>
        /// <param name="isNotUncPath">Set when the resolved path is no network path.</param>
        internal string GetFolderPathForUser(string userName, RelationshipFolderType folderType, bool resolve, ref bool isNotUncPath)
        {
            bool isReadOnly;
            FolderItem folder = this.GetRelationshipFolderItemOfAuthor(userName, folderType, out isReadOnly);
            // The unresolved path is the configured path, or "" when there is no folder;
            // isNotUncPath is left as it was on this path.
            if (!resolve)
            {
                return folder == null ? string.Empty : folder.Path;
            }

            string path = this.TryToResolveFolderPathForGroupOrAuthor(RelationshipParticipantType.USER, folderType, -1, userName);
            // The flag is only ever set to true, never reset, so a caller can pass one flag over
            // several users and learn whether any path was local; an empty path does not set it.
            if (!string.IsNullOrEmpty(path) && !path.StartsWith(@"\\"))
            {
                isNotUncPath = true;
            }

            return path;
        }

        /// <summary>
        /// Creates a user in a group: asks for the name, role and displayed name, writes the user's settings file from
        /// the group's settings and the membership; the new name, or null when cancelled.
        /// </summary>
        internal string CreateNewUser(int groupID, ref enNewUserRole userRole)
        {
            Trace.LogEnter("EMSystemManagementCenter", "CreateNewUser", "{0}, {1}", groupID, userRole);
            // The group is checked before any dialog opens.
            if (this._groupManager.GetGroupInfo(groupID) == null)
            {
                throw new GroupNotFoundException("The group " + groupID + " does not exist.",
                    string.Format(EMStrings.ERROR_COULD_NOT_CREATE_USER_BECAUSE_GROUP_DOES_NOT_EXIST, groupID));
            }

            using (var frm = new FrmNewUserNameAndRole(userRole, this.Settings.UseDisplayedUserNames))
            {
                // The name dialog is shown again after each name clash, until a free name is given
                // or the dialog is cancelled.
                while (true)
                {
                    if (frm.ShowDialog(this.Owner) != DialogResult.OK)
                    {
                        return null;
                    }

                    if (!this.UserAlreadyExists(frm.NewUserName))
                    {
                        break;
                    }

                    ErrorHelper.ShowError(this.Owner, string.Format(EMStrings.MESSAGE_ERROR_USER_NAME_ALREADY_EXISTS, frm.NewUserName));
                }

                // userRole is ref so the caller learns the role picked in the dialog; on cancel it
                // keeps its old value.
                userRole = frm.SelectedNewRole;
                string userName = frm.NewUserName.Trim();
                // The user is created with an empty displayed name.
                this.AddUser(userName, groupID, userRole, string.Empty);
                return userName;
            }
        }

        /// <summary>
        /// Creates users of the domain in a group: the configuration tool lets the administrator choose them and
        /// writes their settings files; the names with their displayed names, or null when cancelled.
        /// </summary>
        internal Dictionary<string, string> CreateExistingADUsers(int groupID, ref enNewUserRole userRole)
        {
            Trace.LogEnter("EMSystemManagementCenter", "CreateExistingADUsers", "{0}, {1}", groupID, userRole);
            DSGROUPSETT.GROUPRow row = this._groupManager.GetGroupInfo(groupID);
            if (row == null)
            {
                return null;
            }

            bool overwrite = false;
            string template = null;
            // The configuration tool writes the settings files; this method only adds the
            // memberships afterwards, under one lock with one Save.
            Dictionary<string, string> users = Program.I.EnterpriseManagerConfigToolManager.CreateExistingADUsers(this.Owner,
                Path.Combine(this.SystemConfigFilesDir, row.GRP_SYSDEFFILENAME), this.GetGroupDisplayName(row), (this.GetGroupMembers(groupID) ?? new DSGROUPSETT.USERDataTable()).Users,
                this.UserConfigFilesDir, groupID, ref overwrite, ref template, this.Settings);
            if (users == null)
            {
                return null;
            }

            using (this.Lock())
            {
                foreach (string userName in users.Keys)
                {
                    this.AddMembership(userName, groupID);
                }

                this.Save();
            }

            // Read after the lock so the cache holds the new users.
            foreach (string userName in users.Keys)
            {
                this.GetUserData(userName, true);
            }

            return users;
        }

        /// <summary>
        /// Moves users to another group; in simple mode their relationships and finished folders follow the group.
        /// </summary>
        internal void MoveUsers(string[] userNames, int sourceGroupID, int destGroupID)
        {
            Trace.LogEnter("EMSystemManagementCenter", "MoveUsers", "{0}, {1}", sourceGroupID, destGroupID);
            // The destination group is checked before locking; nothing is changed when it is
            // missing.
            if (this._groupManager.GetGroupInfo(destGroupID) == null)
            {
                throw new GroupNotFoundException("The group " + destGroupID + " does not exist.",
                    string.Format(EMStrings.ERROR_COULD_NOT_MOVE_USER_BECAUSE_DESTINATION_GROUP_DOES_NOT_EXIST, destGroupID));
            }

            bool relationshipsChanged = false;
            using (this.Lock())
            {
                foreach (string userName in userNames ?? new string[0])
                {
                    // All memberships are removed first, the default-group list included, so the
                    // user ends up in exactly one group.
                    this.RemoveMembership(userName);
                    this.AddMembership(userName, destGroupID);
                    UserData data = this.GetUserData(userName, true);
                    if (data != null)
                    {
                        // Both role groups are set to the destination, since a user here belongs
                        // to one group.
                        data.AuthorGroupID = destGroupID;
                        data.TranscriptionistGroupID = destGroupID;
                        // In simple mode the relationships defined by the old group are replaced
                        // by those of the new one, and the author's finished folder follows the
                        // group; the counts tell whether the relationship file has to be written.
                        if (this.OperatingMode == enOperatingMode.SIMPLE)
                        {
                            relationshipsChanged |= this.DeleteGroupDefinedRelationshipsForTrans(userName) > 0;
                            relationshipsChanged |= this.CreateGroupDefinedRelationshipsForTranscriptionist(destGroupID, userName) > 0;
                            this.UpdateAuthorFinishedFolderBasedOnGroup(data, destGroupID);
                        }
                    }
                }

                // The group definition is always saved; the relationship file only when a count
                // above zero came back.
                this.Save();
                if (relationshipsChanged)
                {
                    UserRelationshipManager.I.Save();
                }
            }
        }

        /// <summary>
        /// Deletes users: their memberships, settings files and relationships.
        /// </summary>
        internal void DeleteUsers(string[] userNames)
        {
            Trace.LogEnter("EMSystemManagementCenter", "DeleteUsers");
            using (this.Lock())
            {
                foreach (string userName in userNames ?? new string[0])
                {
                    // Per user the order is links, memberships, the settings file, then the cache
                    // entry.
                    this.DeleteLinksOfUser(userName);
                    this.RemoveMembership(userName);
                    // The read-only attribute is cleared first, because deleting a read-only file
                    // fails otherwise.
                    DirectoryHelper.clearReadOnlyFileAttributeSafe(this.GetSettingsFileForUser(userName));
                    DirectoryHelper.deleteFileSafe(this.GetSettingsFileForUser(userName));
                    this.m_userDataList.RemoveAll(x => string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase));
                    this.UserDeleted?.Invoke(userName);
                }

                // Both the group definition and the relationships are saved once for the whole
                // batch.
                this.Save();
                UserRelationshipManager.I.Save();
            }

            // Raised after the lock is released, with the array as it was passed, which may be
            // null.
            this.UsersDeleted?.Invoke(userNames);
        }

        /// <summary>
        /// Copies a user's settings under a new name the administrator gives, in the same group; the new name, or null
        /// when cancelled.
        /// </summary>
        internal string CopyUser(string userName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "CopyUser", "{0}", userName);
            UserData data = this.GetUserData(userName, true);
            if (data == null)
            {
                throw new UserNotFoundException("The user " + userName + " does not exist.",
                    string.Format(EMStrings.ERROR_COULD_NOT_COPY_USER_BECAUSE_IT_DOES_NOT_EXIST, userName));
            }

            // The input starts with the old name; a blank or cancelled answer returns null.
            string newName = this.AskName(EMStrings.COPY_USER, EMStrings.TEXT_NEW_USER_NAME, userName);
            if (string.IsNullOrWhiteSpace(newName))
            {
                return null;
            }

            newName = newName.Trim();
            // A name clash throws here instead of asking again, unlike in CreateNewUser.
            if (this.UserAlreadyExists(newName))
            {
                throw new UserNameAlreadyExistsException("The user " + newName + " exists.", string.Format(EMStrings.MESSAGE_ERROR_USER_NAME_ALREADY_EXISTS, newName));
            }

            using (this.Lock())
            {
                // File.Copy without overwrite throws IOException when the target file already
                // exists.
                File.Copy(this.GetSettingsFileForUser(userName), this.GetSettingsFileForUser(newName));
                // The copy joins only the source user's author group.
                this.AddMembership(newName, data.AuthorGroupID);
                this.Save();
            }

            this.GetUserData(newName, true);
            return newName;
        }

        /// <summary>
        /// Edits a user's settings with the configuration tool.
        /// </summary>
        internal void EditUserSettings(int groupID, string userName, enWorklistUserRoleEnum userRole)
        {
            Trace.LogEnter("EMSystemManagementCenter", "EditUserSettings", "{0}, {1}, {2}", groupID, userName, userRole);
            DSGROUPSETT.GROUPRow row = this._groupManager.GetGroupInfo(groupID);
            if (row == null)
            {
                throw new GroupNotFoundException("The group " + groupID + " does not exist.",
                    string.Format(EMStrings.ERROR_COULD_NOT_EDIT_USER_BECAUSE_ITS_GROUP_DOES_NOT_EXIST, userName));
            }

            var tool = Program.I.EnterpriseManagerConfigToolManager;
            tool.RepositoryAccessProvider = this._repository.AccessProvider;
            var folderIDs = new StringCollection();
            // The ids of the folders in the user's relationships for this role are handed to the
            // tool.
            folderIDs.AddRange(UserRelationshipManager.I.GetRelations(userName, RelationshipParticipantType.USER, userRole)
                .Select(x => x.USERREL_FOLDER_ID).ToArray());
            tool.ShowUserAdmin(this.Owner, Path.Combine(this.SystemConfigFilesDir, row.GRP_SYSDEFFILENAME), this.GetSettingsFileForUser(userName),
                this.OperatingMode, userRole, folderIDs, groupID, userName, this.Settings);
            // The cached entry is dropped and read again, since the tool may have changed roles,
            // the displayed name or folders in the file.
            int index = this.m_userDataList.FindIndex(x => string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                this.m_userDataList.RemoveAt(index);
            }

            this.GetUserData(userName, true);
        }

        /// <summary>
        /// Writes a user with the roles and displayed name: the settings file from the group's settings, and the
        /// membership.
        /// </summary>
        private void AddUser(string userName, int groupID, enNewUserRole role, string displayName)
        {
            // Callers check first that the group exists.
            DSGROUPSETT.GROUPRow row = this._groupManager.GetGroupInfo(groupID);
            var roles = new List<enWorklistUserRoleEnum>();
            // BOTH adds both roles and NONE adds none.
            if (role == enNewUserRole.AUTH || role == enNewUserRole.BOTH)
            {
                roles.Add(enWorklistUserRoleEnum.Author);
            }

            if (role == enNewUserRole.TRAN || role == enNewUserRole.BOTH)
            {
                roles.Add(enWorklistUserRoleEnum.Transcriptionist);
            }

            List<StringCollection> linksToCreate = null;
            // An author-only user gets no pending folders; otherwise the group's pending folders
            // and the links to create are worked out before the lock.
            List<FolderItem> pendingFolders = role == enNewUserRole.AUTH ? null : this.GetGroupDefinedPendingFoldersForTrans(groupID, ref linksToCreate);
            using (this.Lock())
            {
                // Creates UserConfiguration if it is missing; nothing happens when it exists.
                Directory.CreateDirectory(this.UserConfigFilesDir);
                Program.I.EnterpriseManagerConfigToolManager.CreateNewUser(Path.Combine(this.SystemConfigFilesDir, row.GRP_SYSDEFFILENAME),
                    this.GetSettingsFileForUser(userName), roles, pendingFolders, groupID, displayName, this.Settings);
                this.AddMembership(userName, groupID);
                this.Save();
                // The relationship file is written only when at least one link was created.
                if (this.CreateGroupDefinedLinksForTransListInDataSet(new List<string> { userName }, linksToCreate) > 0)
                {
                    UserRelationshipManager.I.Save();
                }
            }

            this.GetUserData(userName, true);
        }

        private void AddMembership(string userName, int groupID)
        {
            // Members of the default group are kept in the local list, not in the group
            // definition.
            if (groupID == this._groupManager.GetIDOfDefaultGroup())
            {
                this.AddUserToMembersOfDefaultGroupList(userName, groupID);
            }
            else
            {
                this._groupManager.AddNewUser(userName, groupID);
            }
        }

        private void RemoveMembership(string userName)
        {
            this.RemoveUserFromMembersOfDefaultGroupList(userName);
            // Loops until the manager no longer knows the user, so duplicate memberships are all
            // removed.
            while (this._groupManager.UserAlreadyExist(userName))
            {
                this._groupManager.DeleteUser(userName);
            }
        }

        /// <summary>
        /// Gives an author the finished folder of the group when the group enforces it.
        /// </summary>
        private void UpdateAuthorFinishedFolderBasedOnGroup(UserData userData, int groupID)
        {
            GroupData group = this.GetGroupData(groupID);
            // Nothing happens unless the group has a finished folder that it locks for existing
            // users and the user has the author role.
            if (userData == null || group == null || group.FinishedFolder == null || !group.FolderOverrideItem
                || (userData.UserRole != enNewUserRole.AUTH && userData.UserRole != enNewUserRole.BOTH))
            {
                return;
            }

            string file = this.GetSettingsFileForUser(userData.UserName);
            if (File.Exists(file))
            {
                // The old finished folder is removed before the group's is added, so the file
                // holds only one.
                SettingsXMLHelper.DeleteFolders(file, enWorklistUserRoleEnum.Author, new List<FolderType> { FolderType.AUTH_FINISH_FOLDER });
                SettingsXMLHelper.AddFolder(file, group.FinishedFolder, enWorklistUserRoleEnum.Author, true);
                // A clone is cached, so the user's entry does not share the group's FolderItem
                // object.
                userData.RelationshipFolders[RelationshipFolderType.AUTHOR_FINISHED] = group.FinishedFolder.Clone() as FolderItem;
            }
        }

        private void updateUserDisplayNameWithADQueryResult(UserData userData, string displayName)
        {
            // An empty name or an unchanged name does nothing, so no event fires without a change.
            if (userData == null || string.IsNullOrEmpty(displayName) || displayName == userData.DisplayName)
            {
                return;
            }

            userData.DisplayName = displayName;
            this.OnUserDisplayNameUpdated(userData.UserName, displayName);
        }

        #endregion

        #region relationships and settings dialogs

        /// <summary>
        /// Shows the author / transcriptionist relationships; the dialog saves them.
        /// </summary>
        internal void ShowUserRelationships(ADUser authenticatedAdmin)
        {
            Trace.LogEnter("EMSystemManagementCenter", "ShowUserRelationships");
            // A new ADController is made when Initialize was given none.
            using (var frm = new FrmUserRelationships(authenticatedAdmin, this.m_ADController ?? new ADController()))
            {
                frm.ShowDialog(this.Owner);
            }
        }

        /// <summary>
        /// Writes the relationship changes: the folders of the changed authors, the pending folders of the
        /// transcriptionists, and the relationship file.
        /// </summary>
        internal void SaveUserRelationships()
        {
            Trace.LogEnter("EMSystemManagementCenter", "SaveUserRelationships");
            using (this.Lock())
            {
                // Pending folders of transcriptionists are deleted first, then created or updated,
                // which yields the author folders for the author step; the relationship file is
                // written and the change lists cleared last, so an exception keeps the changes for
                // another try.
                this.SaveUserRelationships_DeletePendingFoldersFromTrans();
                var authorFolders = this.SaveUserRelationships_CreateNewAndUpdateExistingPendingFoldersForTrans();
                this.SaveUserRelationships_UpdateFoldersForAuthors(authorFolders);
                UserRelationshipManager.I.Save();
                this.m_changedAuthorFolders.Clear();
                this.m_changedGroupFinishedFolders.Clear();
            }
        }

        /// <summary>
        /// Drops the relationship changes not saved: reads the relationships again and forgets the folders changed in
        /// this session.
        /// </summary>
        internal void ReloadUserRelationships()
        {
            Trace.LogEnter("EMSystemManagementCenter", "ReloadUserRelationships");
            // Reads the relationship file again, dropping relationship changes held in memory.
            UserRelationshipManager.I.Initialize(Path.Combine(this.SystemConfigFilesDir, SEERootDirHelper.USER_RELATIONSHIPS_FILENAME));
            // The cached entries of changed authors and groups are dropped, so GetUserData and
            // GetGroupData read their files again instead of keeping unsaved folders.
            foreach (string author in this.m_changedAuthorFolders.Keys)
            {
                this.m_userDataList.RemoveAll(x => string.Equals(x.UserName, author, StringComparison.OrdinalIgnoreCase));
            }

            foreach (int groupID in this.m_changedGroupFinishedFolders.Keys)
            {
                this.m_groupDataList.RemoveAll(x => x.ID == groupID);
            }

            this.m_changedAuthorFolders.Clear();
            this.m_changedGroupFinishedFolders.Clear();
        }

        /// <summary>
        /// Shows the dictation property configuration of the SEE root.
        /// </summary>
        internal void ShowDictationPropertyConfiguration()
        {
            Trace.LogEnter("EMSystemManagementCenter", "ShowDictationPropertyConfiguration");
            new DictationPropertyConfigurationToolManager(true).showDialog(this.Owner, ConfigurationManager.Instance.PropertyConfigPath, false);
        }

        /// <summary>
        /// Edits the login type and security level of the SEE root.
        /// </summary>
        /// <exception cref="CannotSaveEMSystemSettingsException">The group definition could not be written.</exception>
        internal void ShowLoginSettings()
        {
            Trace.LogEnter("EMSystemManagementCenter", "ShowLoginSettings");
            using (var frm = new FrmLoginSettings(this._groupManager.GetLoginSettings(), this._groupManager.GetSecurityLevel()))
            {
                if (frm.ShowDialog(this.Owner) != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    using (this.Lock())
                    {
                        // Login type and security level are set and saved under one lock; any
                        // failure becomes CannotSaveEMSystemSettingsException with a readable
                        // message.
                        this._groupManager.SetLoginSettings(frm.LoginSettings);
                        this._groupManager.SetSecurityLevel(frm.SecurityLevel);
                        this.Save();
                    }
                }
                catch (Exception e)
                {
                    throw new CannotSaveEMSystemSettingsException(e.Message, ErrorHelper.GetErrorMessage(e));
                }
            }

            // Not raised on cancel, which returns earlier, nor on error, which throws.
            this.SystemConfigurationRefreshed?.Invoke();
        }

        /// <summary>
        /// Edits the values a group offers for its list properties (the properties of the dictation property
        /// configuration with a list of values): the group is the given one, or chosen; then the property, whose
        /// group values FrmEditGroupSpecDictProp edits beside the system's values.
        /// </summary>
        internal void ShowGroupSpecificDictationProperties(int initialSelectedGroupID, ADUser authenticatedAdmin)
        {
            Trace.LogEnter("EMSystemManagementCenter", "ShowGroupSpecificDictationProperties", "{0}", initialSelectedGroupID);
            int groupID = initialSelectedGroupID;
            // An unknown group or the default group makes the administrator choose one; the list
            // holds only the groups this admin manages, or all of them when no admin is given.
            if (this._groupManager.GetGroupInfo(groupID) == null || groupID == this._groupManager.GetIDOfDefaultGroup())
            {
                var groups = this._groupManager.GetGroups(false, false, SortMode.ASC).Cast<DSGROUPSETT.GROUPRow>()
                    .Where(x => authenticatedAdmin == null || authenticatedAdmin.IsAdminOfGroup(x.GRP_NAME)).ToArray();
                object chosen = this.Choose(EMStrings.GROUP_NAME, groups.Select(x => (object)x.GRP_NAME).ToArray());
                if (chosen == null)
                {
                    return;
                }

                groupID = groups.First(x => x.GRP_NAME == (string)chosen).GRP_ID;
            }

            var configuration = new DictationPropertyConfiguration();
            configuration.Initialize(ConfigurationManager.Instance.PropertyConfigPath);
            configuration.ReadPropertyConfiguration(false);
            // Only properties with an enumeration identifier have a value list, so only they are
            // offered.
            CommonDeclarations.PropertyConfigInfo[] listProperties = configuration.GetPropertyConfigurationInformationForAll()
                .Where(x => !string.IsNullOrEmpty(x.sEnumIdentifier)).ToArray();
            // Each property is shown by its label, or by its identifier when the label is empty;
            // the choice is matched back the same way, so of two properties with the same label
            // the first one wins.
            object property = this.Choose(this._groupManager.GetGroupInfo(groupID).GRP_NAME,
                listProperties.Select(x => (object)(string.IsNullOrEmpty(x.sLabel) ? x.sIdentifier : x.sLabel)).ToArray());
            if (property == null)
            {
                return;
            }

            CommonDeclarations.PropertyConfigInfo info = listProperties.First(x => (string.IsNullOrEmpty(x.sLabel) ? x.sIdentifier : x.sLabel) == (string)property);
            // The system's values are joined with ',', giving for instance "A,B,C", to be shown
            // beside the group's.
            string systemValues = string.Join(",", configuration.GetEnumItems(info.sIdentifier, info.sEnumIdentifier).Select(x => x.sItem));
            DSGROUPSETT.GROUP_DICTPROPDataTable properties = this._groupManager.GetCustomizableDictationPropertiesForGroup(groupID);
            // A copy taken before editing serves as the original for
            // UpdateGroupCustomDictationProperties.
            DSGROUPSETT.GROUP_DICTPROPDataTable original = (DSGROUPSETT.GROUP_DICTPROPDataTable)properties.Copy();
            DSGROUPSETT.GROUP_DICTPROPRow row = properties.Cast<DSGROUPSETT.GROUP_DICTPROPRow>().FirstOrDefault(x => x.DICT_PROP_ID == info.sIdentifier);
            // With no stored row the group starts with no custom values and UseValues 0.
            var values = new GroupPropertyValues(info.sIdentifier, (string)property, row == null || row.IsDICT_PROP_CUSTOM_VALUESNull() ? null : row.DICT_PROP_CUSTOM_VALUES,
                systemValues, row == null ? 0 : row.DICT_PROP_USE_VALUES);
            using (var frm = new FrmEditGroupSpecDictProp(values, this._groupManager.GetGroupInfo(groupID).GRP_NAME))
            {
                // The dialog edits values in place; cancel returns before anything is written.
                if (frm.ShowDialog(this.Owner) != DialogResult.OK)
                {
                    return;
                }
            }

            // The row is added only after OK, so cancelling leaves the table unchanged.
            if (row == null)
            {
                row = (DSGROUPSETT.GROUP_DICTPROPRow)properties.NewRow();
                row.DICT_PROP_GRP_ID = groupID;
                row.DICT_PROP_ID = info.sIdentifier;
                properties.Rows.Add(row);
            }

            // Null custom values are stored as the empty string.
            row.DICT_PROP_CUSTOM_VALUES = values.CustomValues ?? string.Empty;
            row.DICT_PROP_USE_VALUES = values.UseValues;
            using (this.Lock())
            {
                this._groupManager.UpdateGroupCustomDictationProperties(groupID, properties, original);
                this.Save();
            }
        }

        #endregion

        #region system settings

        internal void SetADSynchronization(bool enabled)
        {
            Trace.LogEnter("EMSystemManagementCenter", "SetADSynchronization", "{0}", enabled);
            // Root settings go to their own file through SaveSettings, not into the group
            // definition, so no repository lock is taken.
            this.Settings.IsADSynchronizationEnabled = enabled;
            this.SaveSettings();
        }

        /// <summary>
        /// Switches to the expert mode, in which the clients make the linked folders of the relationships.
        /// </summary>
        internal void SwitchToExpertMode()
        {
            Trace.LogEnter("EMSystemManagementCenter", "SwitchToExpertMode");
            using (this.Lock())
            {
                // The mode lives in the group definition, so it is set and saved under the lock.
                this._groupManager.OperatingMode = enOperatingMode.EXPERT;
                this.Save();
            }
        }

        /// <summary>
        /// The licence server new groups get.
        /// </summary>
        internal void SetEnterpriseLicenseSettings(string serverName, int serverPort)
        {
            Trace.LogEnter("EMSystemManagementCenter", "SetEnterpriseLicenseSettings", "{0}, {1}", serverName, serverPort);
            this.Settings.DefaultEnterpriseLicenseServerName = serverName;
            this.Settings.DefaultEnterpriseLicenseServerPort = serverPort;
            this.SaveSettings();
        }

        internal void SetSpeechMagicServerSettings(string remoteSMAPIServers, string dataSynchronizationServers)
        {
            Trace.LogEnter("EMSystemManagementCenter", "SetSpeechMagicServerSettings");
            this.Settings.SetRemoteSMAPIServers(remoteSMAPIServers);
            this.Settings.SetDataSynchronizationServers(dataSynchronizationServers);
            this.SaveSettings();
        }

        /// <summary>
        /// Lets the administrator choose the central dictation root new groups get; the chosen path, or null.
        /// </summary>
        internal string SetDefaultSECentralDictRootPath()
        {
            Trace.LogEnter("EMSystemManagementCenter", "SetDefaultSECentralDictRootPath");
            // The dialog starts at the current central root; cancel leaves the setting untouched.
            using (var dialog = new FolderBrowserDialog { SelectedPath = this.Settings.CentralDictationRootPath })
            {
                if (dialog.ShowDialog(this.Owner) != DialogResult.OK)
                {
                    return null;
                }

                this.Settings.CentralDictationRootPath = dialog.SelectedPath;
                this.SaveSettings();
                return dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Whether the displayed names of users are used; true when saved.
        /// </summary>
        internal bool SetUseDisplayedUserNames(bool useDisplayedUserNames)
        {
            Trace.LogEnter("EMSystemManagementCenter", "SetUseDisplayedUserNames", "{0}", useDisplayedUserNames);
            this.Settings.UseDisplayedUserNames = useDisplayedUserNames;
            this.SaveSettings();
            // Always true; a failed save throws from SaveSettings instead.
            return true;
        }

        /// <summary>
        /// Keeps how the pending folders of transcriptionists name their authors, to be saved when the center closes.
        /// </summary>
        internal void SetDisplayedUserNameModeForPendingFolders(int mode)
        {
            this._displayedUserNameModeForPendingFolders = mode;
        }

        /// <summary>
        /// Saves how pending folders name their authors, when it was changed.
        /// </summary>
        internal void SaveUserDisplayedNamesForPendingFoldersIfNeeded()
        {
            Trace.LogEnter("EMSystemManagementCenter", "SaveUserDisplayedNamesForPendingFoldersIfNeeded");
            // Written only when a mode was set and differs from the stored one; setting 2 while 2
            // is stored writes nothing. The pending value is reset either way.
            if (this._displayedUserNameModeForPendingFolders.HasValue
                && this._displayedUserNameModeForPendingFolders.Value != this.Settings.DisplayedUserNameModeForPendingFolders)
            {
                this.Settings.DisplayedUserNameModeForPendingFolders = this._displayedUserNameModeForPendingFolders.Value;
                this.SaveSettings();
            }

            this._displayedUserNameModeForPendingFolders = null;
        }

        /// <summary>
        /// Writes the mobile service settings the window changed.
        /// </summary>
        internal void SetEMSSettings()
        {
            Trace.LogEnter("EMSystemManagementCenter", "SetEMSSettings");
            this.SaveSettings();
        }

        /// <summary>
        /// Writes the SpeechLive services (their names and addresses, as Base64 of their JSON).
        /// </summary>
        internal void SetSpeechLiveServicesList(SpeechLiveServiceVM[] services)
        {
            Trace.LogEnter("EMSystemManagementCenter", "SetSpeechLiveServicesList");
            // Each service becomes a Name and Url pair; the JSON list is encoded as UTF-8 and then
            // Base64 before it is stored.
            string json = JsonConvert.SerializeObject(services.Select(x => new SpeechLiveServiceData { Name = x.ServiceName, Url = x.ServiceUrl }).ToList());
            this.Settings.EntSpeechLiveServicesList = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(json));
            this.SaveSettings();
        }

        /// <summary>
        /// Writes the group definition.
        /// </summary>
        internal void Save()
        {
            // Writes only the group definition; settings and relationships have their own saves,
            // and callers call this inside Lock().
            this._groupManager.SaveGroupDefinition();
        }

        private void SaveSettings()
        {
            try
            {
                this.Settings.Save();
            }
            catch (Exception e)
            {
                // Any save failure is wrapped with a localized message that includes the original
                // one.
                throw new CannotSaveEMSystemSettingsException(e.Message, string.Format(EMStrings.MESSAGE_TEXT_COULD_NOT_SAVE_EM_SYSTEM_SETTINGS, e.Message));
            }
        }

        #endregion

        /// <summary>
        /// Reads groups, users and relationships of the SEE root.
        /// </summary>
        private void Load()
        {
            // The manager is released and read again from the definition file so a reload sees
            // changes made by other tools; the caches are cleared before the lists are rebuilt.
            this._groupManager.Deinitialize();
            this._groupManager.Initialize(this.GroupDefinitionFile);
            this.m_groupDataList.Clear();
            this.m_userDataList.Clear();
            this.CreateGroupDataList();
            // The user folder is created before the user list is built, so a new root has a folder
            // to read.
            Directory.CreateDirectory(this.UserConfigFilesDir);
            this.CreateUserDataList();
            UserRelationshipManager.I.Initialize(Path.Combine(this.SystemConfigFilesDir, SEERootDirHelper.USER_RELATIONSHIPS_FILENAME));
        }

        /// <summary>
        /// Locks the repository for the Enterprise Manager while it writes.
        /// </summary>
        private IDisposable Lock()
        {
            // Disposing the returned handle releases the lock, hence the using blocks around every
            // write.
            return this._repository.AccessProvider.LockRepository(LockingType.GroupManager);
        }

        private string AskName(string caption, string label, string value)
        {
            using (var frm = new FrmGeneralStringInput(caption, label))
            {
                frm.UserInput = value;
                // The typed text comes back untrimmed; callers trim it or test it for blank.
                return frm.ShowDialog(this.Owner) == DialogResult.OK ? frm.UserInput : null;
            }
        }

        private object Choose(string description, object[] items)
        {
            using (var frm = new FrmList())
            {
                frm.Text = EMStrings.MESSAGE_CAPTION;
                frm.Description = description;
                frm.Items = items;
                // Returns the selected object itself, so callers compare it with the items they
                // passed in.
                return frm.ShowDialog(this.Owner) == DialogResult.OK ? frm.SelectedItem : null;
            }
        }

        private static bool IsTrue(StringCollection value)
        {
            // Only the first value counts: ["True", "false"] gives true, and an empty or null
            // collection gives false.
            return value != null && value.Count > 0 && string.Equals(value[0], "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes a line to the trace, for timing the loading of large roots.
        /// </summary>
        private static void tl(string text)
        {
            Trace.Log(text);
        }
    }
}

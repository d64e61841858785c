namespace SpExec.Enterprise.ADSync
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using SpExec.Enterprise.ADSync.Common;
    using SpExec.Enterprise.ADSync.Properties;
    using SpExec.Enterprise.ConfigurationRoot;
    using SpExec.Enterprise.ConfigurationRoot.Storage;
    using ValdeZa.SpeechExec;
    using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;
    using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
    using ValdeZa.SpeechExec.Shared;

    /// <summary>
    /// The synchronization of an enterprise root with the domain, page by page: the welcome page checks the domain's
    /// groups, the preview lists the changes, the result page (or, with the mobile service, its result page) tells
    /// how saving them went. The groups in the authors' and transcriptionists' groups become the enterprise groups
    /// of that role, their accounts its members; a user in no such group leaves every group.
    /// </summary>
    public class ADSynchronizationWizardVM : ViewModelBase, IDisposable
    {
        private readonly string _seeRootPath;
        private readonly bool _turnOnADSyncAfterSync;
        private readonly bool _useEMS;
        private readonly ADFunctionality _ad = new ADFunctionality();
        private ADSynchronizationWizardPages _currentPage = ADSynchronizationWizardPages.Welcome;

        public ADSynchronizationWizardVM(string seeRootPath, bool turnOnADSyncAfterSync, bool useEMS)
        {
            Trace.LogEnter("ADSynchronizationWizardVM", "ADSynchronizationWizardVM", "{0}, {1}, {2}", seeRootPath, turnOnADSyncAfterSync, useEMS);
            this._seeRootPath = seeRootPath;
            this._turnOnADSyncAfterSync = turnOnADSyncAfterSync;
            this._useEMS = useEMS;
            this.ADChangesDataSet = new DSADChanges();
            this.EMSValidUsersDataSet = new DSADChanges();
            this.EMSInvalidUsersDataSet = new DSADChanges();
            this.IsSEEADRootInvalid = !this._ad.IsSEEADRootValid(true);
            if (this.IsSEEADRootInvalid)
            {
                this.SEEADRootInvalidDetailedInfoString = string.Format(ADSyncStrings.ERROR_AD_ROOT_INVALID, ADFunctionality.Root,
                    ADFunctionality.AdminRoot, ADFunctionality.AuthorsRoot, ADFunctionality.TranscriptionistsRoot);
            }

            this.IsADSynchronizationDisabled = !turnOnADSyncAfterSync && !new RepositorySettings(seeRootPath).IsADSynchronizationEnabled;
        }

        /// <summary>
        /// Asks the mobile service's licence server whether it answers.
        /// </summary>
        public event Func<bool> PingEMS;

        /// <summary>
        /// Hands the authors allowed to use the mobile service to its licence server; true when saved.
        /// </summary>
        public event Func<string[], bool> SaveUsers;

        /// <summary>
        /// Asks whether to go on although the licence server did not answer or the mobile group is not set up.
        /// </summary>
        public event Func<bool, bool, bool> EMSPrerequisitesFailed;

        public event Action CloseWizard;

        public DSADChanges ADChangesDataSet { get; private set; }

        public DSADChanges EMSValidUsersDataSet { get; private set; }

        public DSADChanges EMSInvalidUsersDataSet { get; private set; }

        public ADSynchronizationWizardPages CurrentPage
        {
            get { return this._currentPage; }
            set { this._currentPage = value; this.Changed(); }
        }

        public bool IsSEEADRootInvalid { get; private set; }

        public string SEEADRootInvalidDetailedInfoString { get; private set; }

        public bool IsADSynchronizationDisabled { get; private set; }

        public bool IsGatheringInformation { get; private set; }

        public bool IsSavingChanges { get; private set; }

        public bool IsADNotChanged { get; private set; }

        public bool IsOperationFinishedSuccessfully { get; private set; }

        public bool IsOperationFailed { get { return this.ExceptionDuringSynchronization != null; } }

        public Exception ExceptionDuringSynchronization { get; private set; }

        public bool IsEMSValidUserFound { get { return this.EMSValidUsersDataSet.UserWithoutGroup.Rows.Count > 0; } }

        public bool IsEMSInvalidUsersFound { get { return this.EMSInvalidUsersDataSet.UserWithoutGroup.Rows.Count > 0; } }

        public bool IsEMSSyncFailed { get { return !string.IsNullOrEmpty(this.EMSSyncFailureText); } }

        public string EMSSyncFailureText { get; private set; }

        public bool EMSSyncZeroUsersWarningVisible { get { return this.CurrentPage == ADSynchronizationWizardPages.EMSSyncResult && !this.IsEMSValidUserFound; } }

        public bool IsBackVisible { get { return this.CurrentPage == ADSynchronizationWizardPages.PreviewChanges; } }

        public bool IsBackEnabled { get { return this.IsBackVisible && !this.IsSavingChanges; } }

        public bool IsNextVisible { get { return this.CurrentPage == ADSynchronizationWizardPages.Welcome || this.CurrentPage == ADSynchronizationWizardPages.PreviewChanges; } }

        public bool IsNextEnabled
        {
            get { return this.IsNextVisible && !this.IsSEEADRootInvalid && !this.IsADSynchronizationDisabled && !this.IsGatheringInformation && !this.IsSavingChanges; }
        }

        public string NextButtonText
        {
            get { return this.CurrentPage == ADSynchronizationWizardPages.PreviewChanges ? ADSyncStrings.BUTTON_SYNCHRONIZE : ADSyncStrings.BUTTON_NEXT; }
        }

        public bool IsCancelVisible { get { return true; } }

        public bool IsCancelEnabled { get { return !this.IsSavingChanges; } }

        public string CancelButtonText { get { return this.IsNextVisible ? ADSyncStrings.BUTTON_CANCEL : ADSyncStrings.BUTTON_CLOSE; } }

        public void SetEMSSyncFailureText(string text)
        {
            this.EMSSyncFailureText = text;
            this.Changed();
        }

        /// <summary>
        /// Welcome: gathers the changes; preview: saves them (or, with none, goes to the result).
        /// </summary>
        public void Next()
        {
            Trace.LogEnter("ADSynchronizationWizardVM", "Next", "{0}", this.CurrentPage);
            if (this.CurrentPage == ADSynchronizationWizardPages.Welcome)
            {
                this.IsGatheringInformation = true;
                this.Changed();
                try
                {
                    this.GatherChanges();
                    this.IsADNotChanged = this.ADChangesDataSet.Group.All(x => x.ChangeState == ADChangeState.Intact)
                        && this.ADChangesDataSet.UserWithoutGroup.Rows.Count == 0;
                    this.CurrentPage = this.IsADNotChanged && !this._turnOnADSyncAfterSync ? ADSynchronizationWizardPages.Result : ADSynchronizationWizardPages.PreviewChanges;
                }
                catch (Exception e)
                {
                    Trace.LogError(e);
                    this.ExceptionDuringSynchronization = e;
                    this.CurrentPage = ADSynchronizationWizardPages.Result;
                }
                finally
                {
                    this.IsGatheringInformation = false;
                    this.Changed();
                }
            }
            else if (this.CurrentPage == ADSynchronizationWizardPages.PreviewChanges)
            {
                this.IsSavingChanges = true;
                this.Changed();
                try
                {
                    this.SaveChanges();
                    this.IsOperationFinishedSuccessfully = true;
                    this.CurrentPage = this._useEMS && this.SynchronizeEMSUsers() ? ADSynchronizationWizardPages.EMSSyncResult : ADSynchronizationWizardPages.Result;
                }
                catch (Exception e)
                {
                    Trace.LogError(e);
                    this.ExceptionDuringSynchronization = e;
                    this.CurrentPage = ADSynchronizationWizardPages.Result;
                }
                finally
                {
                    this.IsSavingChanges = false;
                    this.Changed();
                }
            }
        }

        public void Back()
        {
            if (this.IsBackEnabled)
            {
                this.CurrentPage = ADSynchronizationWizardPages.Welcome;
            }
        }

        public void Dispose()
        {
            this.PingEMS = null;
            this.SaveUsers = null;
            this.EMSPrerequisitesFailed = null;
            this.CloseWizard = null;
        }

        private string GroupDefinitionFile
        {
            get { return Path.Combine(this._seeRootPath, SEERootDirHelper.SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME, SEERootDirHelper.DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME); }
        }

        /// <summary>
        /// The domain's enterprise groups with their roles and accounts: authors' groups first, so a name in both
        /// keeps the author role.
        /// </summary>
        private Dictionary<string, KeyValuePair<GroupRole, string[]>> ReadDomainGroups()
        {
            var result = new Dictionary<string, KeyValuePair<GroupRole, string[]>>(StringComparer.OrdinalIgnoreCase);
            foreach (var root in new[] { new KeyValuePair<string, GroupRole>(ADFunctionality.AuthorsRoot, GroupRole.Author), new KeyValuePair<string, GroupRole>(ADFunctionality.TranscriptionistsRoot, GroupRole.Transcriptionist) })
            {
                foreach (string group in this._ad.GetMemberGroups(root.Key).Where(x => !result.ContainsKey(x)))
                {
                    result[group] = new KeyValuePair<GroupRole, string[]>(root.Value, this._ad.GetUsers(group));
                }
            }

            return result;
        }

        private void GatherChanges()
        {
            DSADChanges changes = new DSADChanges();
            DSGROUPSETT root = new DSGROUPSETT();
            root.ReadXml(this.GroupDefinitionFile);
            int defaultGroupId = root.DefaultGroupId;
            var domainGroups = this.ReadDomainGroups();
            var placed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var domainGroup in domainGroups)
            {
                DSGROUPSETT.GROUPRow row = root.GROUP.FirstOrDefault(x => x.GRP_ID != defaultGroupId && string.Equals(x.GRP_NAME.Trim(), domainGroup.Key, StringComparison.OrdinalIgnoreCase));
                GroupRole originalRole = row == null || row.IsGRP_ROLENull() || row.GRP_ROLE < 0 ? GroupRole.None : (GroupRole)row.GRP_ROLE;
                DSADChanges.GroupRow groupRow = changes.Group.AddGroupRow(domainGroup.Key, domainGroup.Value.Key, originalRole, row == null ? ADChangeState.Added : ADChangeState.Intact);
                bool usersChanged = false;
                foreach (string user in domainGroup.Value.Value.Where(placed.Add))
                {
                    DSGROUPSETT.USERRow member = root.USER.FirstOrDefault(x => string.Equals(x.USR_NAME, user, StringComparison.OrdinalIgnoreCase));
                    DSGROUPSETT.GROUPRow memberGroup = member == null ? null : root.GROUP.FindByGRP_ID(member.USR_GRP_ID);
                    bool stays = row != null && memberGroup != null && memberGroup.GRP_ID == row.GRP_ID;
                    string from = memberGroup == null || stays ? null : memberGroup.GRP_NAME;
                    ADChangeState state = stays ? ADChangeState.Intact : from == null ? ADChangeState.Added : ADChangeState.Changed;
                    usersChanged |= state != ADChangeState.Intact;
                    changes.User.AddUserRow(user, this._ad.GetDisplayName(user), domainGroup.Key, from, state);
                }

                if (row != null)
                {
                    groupRow.State = (int)(originalRole != domainGroup.Value.Key ? ADChangeState.Changed : usersChanged ? ADChangeState.UsersChanged : ADChangeState.Intact);
                }
            }

            foreach (DSGROUPSETT.GROUPRow row in root.GROUP.Where(x => x.GRP_ID != defaultGroupId && !domainGroups.ContainsKey(x.GRP_NAME.Trim())))
            {
                changes.Group.AddGroupRow(row.GRP_NAME, row.IsGRP_ROLENull() || row.GRP_ROLE < 0 ? GroupRole.None : (GroupRole)row.GRP_ROLE, row.IsGRP_ROLENull() || row.GRP_ROLE < 0 ? GroupRole.None : (GroupRole)row.GRP_ROLE, ADChangeState.Deleted);
            }

            foreach (DSGROUPSETT.USERRow member in root.USER.Where(x => x.USR_GRP_ID != defaultGroupId && !placed.Contains(x.USR_NAME)))
            {
                DSGROUPSETT.GROUPRow group = root.GROUP.FindByGRP_ID(member.USR_GRP_ID);
                changes.UserWithoutGroup.AddUserWithoutGroupRow(member.USR_NAME, this._ad.GetDisplayName(member.USR_NAME), group == null ? null : group.GRP_NAME);
            }

            this.ADChangesDataSet = changes;
        }

        /// <summary>
        /// Writes the changes to the group definition and creates the settings files of new users; switches the
        /// synchronization on when the wizard was started for that.
        /// </summary>
        private void SaveChanges()
        {
            var settings = new RepositorySettings(this._seeRootPath);
            var groupManager = new GroupManager();
            groupManager.Initialize(this.GroupDefinitionFile);
            var newUsers = new List<DSADChanges.UserRow>();
            try
            {
                foreach (DSADChanges.UserWithoutGroupRow user in this.ADChangesDataSet.UserWithoutGroup)
                {
                    groupManager.DeleteUser(user.UserName);
                }

                foreach (DSADChanges.GroupRow group in this.ADChangesDataSet.Group)
                {
                    int id = groupManager.GetGroupIDByGroupName(group.Name);
                    if (group.ChangeState == ADChangeState.Deleted)
                    {
                        groupManager.DeleteGroup(id, GroupManager.GroupDeleteFlags.DBRowWithXmlFile);
                        continue;
                    }

                    if (id < 0)
                    {
                        id = groupManager.AddGroup(group.Name, settings.CentralDictationRootPath, settings.DefaultEnterpriseLicenseServerName, settings.DefaultEnterpriseLicenseServerPort);
                    }

                    groupManager.GetGroupInfo(id).GRP_ROLE = (sbyte)(group.GroupRole == GroupRole.Transcriptionist ? enWorklistUserRoleEnum.Transcriptionist : enWorklistUserRoleEnum.Author);
                    foreach (DSADChanges.UserRow user in group.GetUserRows().Where(x => x.ChangeState != ADChangeState.Intact))
                    {
                        if (groupManager.UserAlreadyExist(user.UserName))
                        {
                            groupManager.MoveUser(user.UserName, id);
                        }
                        else
                        {
                            newUsers.Add(user);
                        }
                    }
                }

                groupManager.SaveGroupDefinition();
            }
            finally
            {
                groupManager.Deinitialize();
            }

            var repository = new Repository(this._seeRootPath);
            repository.Initialize();
            foreach (DSADChanges.UserRow user in newUsers)
            {
                int id = GroupIdOf(user.GroupName);
                GroupRole role = (GroupRole)(int)this.ADChangesDataSet.Group.Rows.Find(user.GroupName)["Role"];
                repository.AddUser(id, user.UserName, user.DisplayName ?? user.UserName, role == GroupRole.Transcriptionist ? UserRole.Transcriptionist : UserRole.Author, null);
            }

            if (this._turnOnADSyncAfterSync && !settings.IsADSynchronizationEnabled)
            {
                settings.IsADSynchronizationEnabled = true;
                settings.Save();
            }
        }

        private int GroupIdOf(string groupName)
        {
            DSGROUPSETT root = new DSGROUPSETT();
            root.ReadXml(this.GroupDefinitionFile);
            return root.GROUP.First(x => string.Equals(x.GRP_NAME.Trim(), groupName, StringComparison.OrdinalIgnoreCase)).GRP_ID;
        }

        /// <summary>
        /// Hands the authors in the mobile group to the mobile service's licence server; false when the
        /// administrator stops for failed prerequisites.
        /// </summary>
        private bool SynchronizeEMSUsers()
        {
            bool pinged = this.PingEMS != null && this.PingEMS();
            string[] mobileUsers = this._ad.GetUsers(ADFunctionality.AuthorsAllowedToUseMobile);
            string[] authors = this.ADChangesDataSet.User.Where(x => ((DSADChanges.GroupRow)x.GetParentRow("Group_User")).GroupRole == GroupRole.Author)
                .Select(x => x.UserName).ToArray();
            bool groupValid = mobileUsers.Length > 0;
            if ((!pinged || !groupValid) && (this.EMSPrerequisitesFailed == null || !this.EMSPrerequisitesFailed(pinged, groupValid)))
            {
                return false;
            }

            foreach (string user in mobileUsers)
            {
                (authors.Contains(user, StringComparer.OrdinalIgnoreCase) ? this.EMSValidUsersDataSet : this.EMSInvalidUsersDataSet)
                    .UserWithoutGroup.AddUserWithoutGroupRow(user, this._ad.GetDisplayName(user), null);
            }

            if (pinged && this.SaveUsers != null)
            {
                this.SaveUsers(this.EMSValidUsersDataSet.UserWithoutGroup.Select(x => x.UserName).ToArray());
            }

            return true;
        }

        private void Changed()
        {
            foreach (string property in new[] { "CurrentPage", "IsGatheringInformation", "IsSavingChanges", "IsADNotChanged", "IsOperationFinishedSuccessfully", "IsOperationFailed",
                "IsBackVisible", "IsBackEnabled", "IsNextVisible", "IsNextEnabled", "NextButtonText", "IsCancelEnabled", "CancelButtonText",
                "IsEMSValidUserFound", "IsEMSInvalidUsersFound", "IsEMSSyncFailed", "EMSSyncFailureText", "EMSSyncZeroUsersWarningVisible" })
            {
                this.OnPropertyChanged(property);
            }
        }
    }
}

namespace SpExec.Enterprise.ConfigurationRoot
{
    using System.IO;
    using ValdeZa.SpeechExec;
    using ValdeZa.SpeechExec.Common.Constants;
    using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
    using ValdeZa.SpeechExec.Common.SystemSettings;
    using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
    using ValdeZa.SpeechExec.Common.UserSettings;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Shared;
    using SpExec.Enterprise.ConfigurationRoot.Exceptions;
    using SpExec.Enterprise.ConfigurationRoot.Interfaces;
    using SpExec.Enterprise.ConfigurationRoot.Properties;
    using SpExec.Enterprise.ConfigurationRoot.Storage;

    /// <summary>
    /// The groups and users of a SpeechExec enterprise root: the group definition file in the system configuration
    /// folder and the user settings files in the user configuration folder. Tools lock it through
    /// <see cref="AccessProvider"/> before they change it.
    /// </summary>
    public class Repository
    {
        private readonly string _systemConfigurationPath;
        private readonly string _userConfigurationPath;
        private DSGROUPSETT _groupDefinition;
        private SortedItemList<GroupInformation, int> _groups;

        /// <summary>
        /// Initializes a new instance of the <see cref="Repository"/> class.
        /// </summary>
        /// <param name="seeRootPath">
        /// The SpeechExec enterprise root path.
        /// </param>
        public Repository(string seeRootPath)
        {
            Trace.LogEnter("Repository", "Repository", "{0}", seeRootPath);
            this._systemConfigurationPath = Path.Combine(seeRootPath, SEERootDirHelper.SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME);
            this._userConfigurationPath = Path.Combine(seeRootPath, SEERootDirHelper.USER_CONFIGURATION_ROOT_FOLDER_NAME);
            this.AccessProvider = new RepositoryAccessProvider(this._systemConfigurationPath);
        }

        /// <summary>
        /// Gets the provider that locks this repository.
        /// </summary>
        public IRepositoryAccessProvider AccessProvider { get; private set; }

        private string GroupDefinitionFile
        {
            get { return Path.Combine(this._systemConfigurationPath, SEERootDirHelper.DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME); }
        }

        /// <summary>
        /// Reads the group definition file.
        /// </summary>
        public void Initialize()
        {
            Trace.LogEnter("Repository", "Initialize");
            DSGROUPSETT groupDefinition = new DSGROUPSETT();
            groupDefinition.ReadXml(this.GroupDefinitionFile);

            SortedItemList<GroupInformation, int> groups = new SortedItemList<GroupInformation, int>();
            foreach (DSGROUPSETT.GROUPRow row in groupDefinition.GROUP)
            {
                groups.Add(new GroupInformation(row.GRP_ID, row.GRP_NAME, row.IsGRP_ROLENull() || row.GRP_ROLE < 0 ? GroupRole.None : (GroupRole)row.GRP_ROLE));
            }

            this._groupDefinition = groupDefinition;
            this._groups = groups;
        }

        /// <summary>
        /// Returns the group with the given ID, null when there is none.
        /// </summary>
        /// <param name="groupId">
        /// The group ID.
        /// </param>
        /// <returns>
        /// The group information.
        /// </returns>
        public GroupInformation GetGroupInformation(int groupId)
        {
            Trace.LogEnter("Repository", "GetGroupInformation", "{0}", groupId);
            return this._groups.GetElementByKey(groupId);
        }

        /// <summary>
        /// Returns true when a user of this name is a member of a group or has a settings file.
        /// </summary>
        /// <param name="userName">
        /// The user name (case is ignored).
        /// </param>
        /// <returns>
        /// True when the name is taken.
        /// </returns>
        public bool IsUserNameTaken(string userName)
        {
            Trace.LogEnter("Repository", "IsUserNameTaken", "{0}", userName);
            return this._groupDefinition.UserAlreadyExist(userName) || File.Exists(this.UserSettingsFile(userName));
        }

        /// <summary>
        /// Creates a user: the settings file, made from the group's system defaults, with the given settings for each
        /// role of the user, and the user's membership in the group. Members of the default group have no membership
        /// row, as the Enterprise Manager keeps them.
        /// </summary>
        /// <param name="groupId">
        /// The ID of the user's group.
        /// </param>
        /// <param name="userName">
        /// The user name.
        /// </param>
        /// <param name="displayName">
        /// The name shown for the user.
        /// </param>
        /// <param name="role">
        /// The roles the user gets.
        /// </param>
        /// <param name="settingItems">
        /// Settings of the user, set for each role.
        /// </param>
        public void AddUser(int groupId, string userName, string displayName, UserRole role, SettingItemBase[] settingItems)
        {
            Trace.LogEnter("Repository", "AddUser", "{0}, {1}, {2}", groupId, userName, role);
            GroupInformation group = this.GetGroupInformation(groupId);
            if (group == null)
            {
                throw new EnterpriseConfiguratioRootExceptionBase(
                    string.Format("The group with the ID {0} does not exist.", groupId), Resources.ERROR_GROUP_NOT_FOUND);
            }

            if (this.IsUserNameTaken(userName))
            {
                throw new EnterpriseConfiguratioRootExceptionBase(
                    string.Format("The user name '{0}' already exists.", userName), Resources.ERROR_USER_NAME_ALREADY_EXISTS);
            }

            DSGROUPSETT.GROUPRow groupRow = this._groupDefinition.GROUP.FindByGRP_ID(groupId);
            SysSettings groupSettings = SysSettingsController.CreateNewSystemSettings(
                Path.Combine(this._systemConfigurationPath, groupRow.GRP_SYSDEFFILENAME), false);
            UserSettings userSettings = new UserSettings(groupSettings);
            foreach (enWorklistUserRoleEnum roleId in role.ToenWorklistUserRoleEnumArray())
            {
                userSettings.setItem(SettingIDs.User_RolesCreated, "true", (int)roleId);
                userSettings.setItem(SettingIDs.User_DisplayedName, displayName, (int)roleId);
                userSettings.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)roleId);
                foreach (SettingItemBase settingItem in settingItems ?? new SettingItemBase[0])
                {
                    userSettings.setItem(settingItem, (int)roleId);
                }
            }

            Directory.CreateDirectory(this._userConfigurationPath);
            userSettings.saveAllRolesToFile(this.UserSettingsFile(userName));

            if (groupId != this._groupDefinition.DefaultGroupId)
            {
                DSGROUPSETT.USERRow userRow = this._groupDefinition.USER.NewUSERRow();
                userRow.USR_NAME = userName;
                userRow.USR_GRP_ID = groupId;
                userRow.USR_DISPLAY_NAME = displayName;
                this._groupDefinition.USER.AddUSERRow(userRow);
                using (StreamWriter writer = new StreamWriter(this.GroupDefinitionFile))
                {
                    this._groupDefinition.WriteXml(writer);
                }
            }
        }

        private string UserSettingsFile(string userName)
        {
            return Path.Combine(this._userConfigurationPath, userName + StringConstants.SETTINGS_FILE_EXTENSION);
        }
    }
}

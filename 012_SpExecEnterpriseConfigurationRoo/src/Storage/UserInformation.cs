namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    using System.Collections.Generic;
    using ValdeZa.SpeechExec;
    using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
    using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

    /// <summary>
    /// Holds user data (in the registry or XML file the user name is the yyy part of: "xxx&gt;yyy").
    /// User names may not contain blanks, any character &gt;= 128, slashes, backslashes, brackets or
    /// parenthesis!
    /// </summary>
    public class UserInformation : BaseInformation<string>
    {
        /// <summary>
        /// This stays null until the indexer setter or the constructor supplies a dictionary, and
        /// the getter handles null.
        /// </summary>
        private Dictionary<RelationshipFolderType, FolderItem> _relationshipFolders;

        /// <summary>
        /// Initializes a new minimal instance of the <see cref="UserInformation"/> class.
        /// </summary>
        /// <param name="name">
        /// User name.
        /// </param>
        /// <param name="groupID">
        /// Author group ID the user is a member of.
        /// </param>
        /// <param name="transcriptionistGroupID">
        /// Transcriptionist group ID the user is a member of. 0 if the user doesn't have the transcriptionist role.
        /// </param>
        /// <param name="userRole">
        /// The role of the user.
        /// </param>
        public UserInformation(string name, int groupID, int transcriptionistGroupID, UserRole userRole)
            : base(name)
        {
            Trace.LogEnter("UserData", "UserData", "{0}, {1}, {2}, {3}", name, userRole, groupID, transcriptionistGroupID);
            this.Role = userRole;
            this.AuthorGroupId = groupID;
            this.TranscriptionistGroupId = transcriptionistGroupID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserInformation"/> class.
        /// </summary>
        /// <param name="name">
        /// The user name to be evaluated and combined into the UserName property
        /// together with GroupName.
        /// </param>
        /// <param name="groupID">
        /// Author group ID the user is a member of.
        /// </param>
        /// <param name="transcriptionistGroupID">
        /// Transcriptionist group ID the user is a member of. 0 if the user doesn't have the transcriptionist role.
        /// </param>
        /// <param name="userRole">
        /// The role of the user.
        /// </param>
        /// <param name="relationshipFolders">
        /// The relationship folders.
        /// </param>
        internal UserInformation(string name, int groupID, int transcriptionistGroupID, UserRole userRole, Dictionary<RelationshipFolderType, FolderItem> relationshipFolders)
            : this(name, groupID, transcriptionistGroupID, userRole)
        {
            // The dictionary is kept as given, not copied, so changes by the caller show through
            // this user.
            this._relationshipFolders = relationshipFolders;
        }

        /// <summary>
        /// Initializes a new minimal instance of the <see cref="UserInformation"/> class.
        /// </summary>
        /// <param name="name">
        /// User name.
        /// </param>
        /// <param name="groupID">
        /// Author group ID the user is a member of.
        /// </param>
        /// <param name="transcriptionistGroupID">
        /// Transcriptionist group ID the user is a member of. 0 if the user doesn't have the transcriptionist role.
        /// </param>
        /// <param name="userRole">
        /// The role of the user.
        /// </param>
        /// <param name="relationshipFolders">
        /// The relationship folders.
        /// </param>
        /// <param name="userDisplayName">
        /// The user display name.
        /// </param>
        internal UserInformation(
            string name,
            int groupID,
            int transcriptionistGroupID,
            UserRole userRole,
            Dictionary<RelationshipFolderType, FolderItem> relationshipFolders,
            string userDisplayName)
            : this(name, groupID, transcriptionistGroupID, userRole, relationshipFolders)
        {
            this.DisplayName = userDisplayName;
        }

        /// <summary>
        /// Gets the user name.
        /// </summary>
        /// <value>
        /// The user name.
        /// </value>
        public string Name
        {
            get
            {
                // This returns the name as given. Key returns it lower-cased.
                return base.Key;
            }
        }

        /// <summary>
        /// Gets the lower cased user name used as unique key per user.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        internal override string Key
        {
            get
            {
                // Lower-casing uses the current culture, so sorting and lookup in SortedItemList
                // treat names case-insensitively. "Bob" and "bob" are duplicates.
                return base.Key.ToLower();
            }
        }

        /// <summary>
        /// Gets the display name of the dictating user
        /// ('Name' must be set as UserName to have DisplayName working).
        /// </summary>
        /// <value>
        /// The name of the user to display.
        /// </value>
        public string DisplayName { get; internal set; }

        /// <summary>
        /// Gets the role of the user (<see cref="UserRole"/>).
        /// </summary>
        public virtual UserRole Role { get; private set; }

        /// <summary>
        /// Gets the user belongs ID (author group ID the user is a member of. 0
        /// if the user is not assigned to an author group).
        /// </summary>
        /// <value>
        /// The author group id.
        /// </value>
        public virtual int AuthorGroupId { get; internal set; }

        /// <summary>
        /// Gets the transcriptionist group ID the user is a member of. 0 if the
        /// user doesn't have the transcriptionist role.
        /// </summary>
        /// <value>
        /// The transcriptionist group id.
        /// </value>
        public virtual int TranscriptionistGroupId { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the user hass different display name.
        /// </summary>
        /// <value>
        /// True when the display name is set, false otherwise.
        /// </value>
        public bool IsDisplayNameSet
        {
            // An empty string still counts as set; only null does not.
            get { return this.DisplayName != null; }
        }

        /// <summary>
        /// Gets/Sets a relationship folder; returns null if not yet set (cannot be read from settings).
        /// </summary>
        /// <param name="folderType">
        /// The folder type.
        /// </param>
        /// <returns>
        /// The relationship folder item object.
        /// </returns>
        public virtual FolderItem this[RelationshipFolderType folderType]
        {
            get
            {
                if (this._relationshipFolders == null)
                {
                    return null;
                }

                FolderItem item;
                // A missing folder type returns null, because TryGetValue sets item to its
                // default.
                this._relationshipFolders.TryGetValue(folderType, out item);
                return item;
            }

            set
            {
                if (this._relationshipFolders == null)
                {
                    // The dictionary is created on the first write only.
                    this._relationshipFolders = new Dictionary<RelationshipFolderType, FolderItem>();
                }

                this._relationshipFolders[folderType] = value;
            }
        }

        /// <summary>
        /// Returns the index of the user in the list.
        /// </summary>
        /// <param name="list">
        /// The list to be searched within.
        /// </param>
        /// <param name="userName">
        /// The user name.
        /// </param>
        /// <returns>
        /// The index, -1 if the user is not found.
        /// </returns>
        public static int IndexOf(List<UserInformation> list, string userName)
        {
            // A null list or null name returns -1.
            if (list != null && userName != null)
            {
                // The search is linear and ignores surrounding whitespace and case on both sides,
                // so " Bob " matches "bob"; it does not need the list to be sorted.
                userName = userName.Trim().ToLower();
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Name.Trim().ToLower() == userName)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }
    }
}

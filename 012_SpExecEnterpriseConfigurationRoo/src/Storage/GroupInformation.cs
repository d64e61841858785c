namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    using ValdeZa.SpeechExec;
    using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

    /// <summary>
    /// Holds group data (in the registry or XML file the group id is the xxx part of: "&lt;xxx;GroupName".
    /// Group names always start with '&lt;', followed by the unique group ID.
    /// </summary>
    public class GroupInformation : BaseInformation<int>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupInformation"/> class.
        /// </summary>
        /// <param name="id">ID of the group.</param>
        /// <param name="name">Name of the group.</param>
        /// <param name="role">The role of the group.</param>
        internal GroupInformation(int id, string name, GroupRole role)
            : base(id)
        {
            Trace.LogEnter("GroupInformation", "GroupInformation", "{0}, {1}", id, name);
            this.Name = name;
            this.Role = role;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupInformation"/> class.
        /// </summary>
        /// <param name="id">
        /// The id of the <see cref="GroupInformation"/>.
        /// </param>
        /// <param name="name">
        /// The name of the <see cref="GroupInformation"/>.
        /// </param>
        /// <param name="role">
        /// The role of the <see cref="GroupInformation"/>.
        /// </param>
        /// <param name="finishedFolder">
        /// The folder with the finished speech documents of the user in the author role.
        /// </param>
        /// <param name="folderLockState">
        /// True, when the documents in the audio folder are locked, false otherwise (only valid atr the author role).
        /// </param>
        /// <param name="centralDictRoot">
        /// The central dictation root path of the <see cref="GroupInformation"/>.
        /// </param>
        internal GroupInformation(int id, string name, GroupRole role, FolderItem finishedFolder, bool folderLockState, string centralDictRoot) : this(id, name, role)
        {
            Trace.LogEnter("GroupInformation", "GroupInformation", "{0}, {1}, {2}, {3}", id, name, folderLockState, centralDictRoot);
            this.FinishedFolderInAuthorRole = finishedFolder;
            this.IsFinishedFolderLockedByGroupInAuthorRole = folderLockState;
            // A null root leaves CentralDictationRootPath null. Any other value is stored with
            // exactly one trailing backslash added if missing, for example "\\srv\dict" becomes
            // "\\srv\dict\".
            if (centralDictRoot != null)
            {
                this.CentralDictationRootPath = centralDictRoot.EndsWith("\\") ? centralDictRoot : centralDictRoot + "\\";
            }
        }

        /// <summary>
        /// Gets the ID (id part of the key used by SpeechMagic SDK at the central server),
        /// e.g. for the key "4;SPX" the ID part is "4"; the name part is "SPX"
        /// </summary>
        public int ID
        {
            // The group ID is the sort and lookup key in SortedItemList.
            get { return this.Key; }
        }

        /// <summary>
        /// Gets the name (name part of the group key, used by SpeechMagic SDK at the central server),
        /// e.g. for the key "4;SPX" the name part is "SPX", the ID part is "4".
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the role of the group, see <see cref="GroupRole"/> for the possible roles.
        /// </summary>
        public virtual GroupRole Role { get; internal set; }

        /// <summary>
        /// Gets the folder with the finished speech documents of the group users in the author role.
        /// </summary>
        /// <value>
        /// The finished folder of a transcriptionist user.
        /// </value>
        public virtual FolderItem FinishedFolderInAuthorRole { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the finished folder of the group users in the author role is locked.
        /// </summary>
        /// <value>
        /// True if the finished folder is locked, false otherwise
        /// </value>
        public virtual bool IsFinishedFolderLockedByGroupInAuthorRole { get; internal set; }

        /// <summary>
        /// Gets the system central dictation root path of the group users.
        /// </summary>
        /// <value>
        /// The path to the central dictation root.
        /// </value>
        public virtual string CentralDictationRootPath { get; internal set; }
    }
}

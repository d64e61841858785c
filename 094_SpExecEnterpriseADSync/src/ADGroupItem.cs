namespace SpExec.Enterprise.ADSync
{
    using System.Collections.Generic;

    /// <summary>
    /// An enterprise group as it is to be created in the domain: its authors and its transcriptionists, and whether
    /// the domain holds its groups and accounts already.
    /// </summary>
    public class ADGroupItem
    {
        public ADGroupItem(GroupItem groupItem)
        {
            this.GroupItem = groupItem;
            this.Authors = new List<string>();
            this.Transcriptionists = new List<string>();
            this.ExistingAccounts = new List<string>();
        }

        public GroupItem GroupItem { get; private set; }

        public List<string> Authors { get; private set; }

        public List<string> Transcriptionists { get; private set; }

        /// <summary>
        /// Whether the group is to be created (the administrator may leave it out).
        /// </summary>
        public bool Create { get; set; } = true;

        /// <summary>
        /// True when the domain holds a group of this name already.
        /// </summary>
        public bool ExistsInAD { get; set; }

        /// <summary>
        /// The members whose accounts the domain holds already.
        /// </summary>
        public List<string> ExistingAccounts { get; private set; }
    }
}

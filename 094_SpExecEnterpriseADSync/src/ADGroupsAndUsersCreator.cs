namespace SpExec.Enterprise.ADSync
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ActiveDirectory;
    using SpExec.Enterprise.ADSync.Common;
    using SpExec.Enterprise.ConfigurationRoot.Storage;
    using ValdeZa.SpeechExec;

    /// <summary>
    /// Creates the groups and users of an enterprise root in the domain, so that it can be synchronized from there: a
    /// group with authors becomes a group in the authors' group, one with transcriptionists only a group in the
    /// transcriptionists' group (with authors too, its transcriptionists get a second group named
    /// "&lt;group&gt;_Transcriptionists"). The users of the default group get accounts and no group.
    /// </summary>
    public class ADGroupsAndUsersCreator
    {
        internal const string TranscriptionistGroupSuffix = "_Transcriptionists";

        private readonly int _defaultGroupID;

        public ADGroupsAndUsersCreator(int defaultGroupID)
        {
            this._defaultGroupID = defaultGroupID;
        }

        /// <summary>
        /// One item per group, with the users of each role sorted in.
        /// </summary>
        public List<ADGroupItem> GetListOfGroupsAndUsers(List<GroupItem> groups, List<UserInformation> users)
        {
            Trace.LogEnter("ADGroupsAndUsersCreator", "GetListOfGroupsAndUsers");
            var items = groups.Select(x => new ADGroupItem(x)).ToList();
            foreach (UserInformation user in users)
            {
                bool author = user.Role == UserRole.Author || user.Role == UserRole.Both;
                bool transcriptionist = user.Role == UserRole.Transcriptionist || user.Role == UserRole.Both;
                ADGroupItem authorGroup = items.FirstOrDefault(x => x.GroupItem.ID == user.AuthorGroupId);
                ADGroupItem transcriptionistGroup = items.FirstOrDefault(x => x.GroupItem.ID == user.TranscriptionistGroupId);
                if (author && authorGroup != null)
                {
                    authorGroup.Authors.Add(user.Name);
                }

                if (transcriptionist && transcriptionistGroup != null)
                {
                    transcriptionistGroup.Transcriptionists.Add(user.Name);
                }
                else if (!author && authorGroup != null)
                {
                    // Users whose role is unknown stay with the group they are in, as authors.
                    authorGroup.Authors.Add(user.Name);
                }
            }

            return items.Where(x => x.GroupItem.ID == this._defaultGroupID || x.Authors.Count + x.Transcriptionists.Count > 0).ToList();
        }

        /// <summary>
        /// Marks what the domain holds already: groups of the same name and existing accounts.
        /// </summary>
        public void IntegrateGroupsAndUsersList(List<ADGroupItem> items)
        {
            Trace.LogEnter("ADGroupsAndUsersCreator", "IntegrateGroupsAndUsersList");
            var groups = Domain.ReadGroups();
            foreach (ADGroupItem item in items)
            {
                item.ExistsInAD = groups.ContainsKey(item.GroupItem.Name);
                item.ExistingAccounts.Clear();
                item.ExistingAccounts.AddRange(item.Authors.Concat(item.Transcriptionists).Distinct(StringComparer.OrdinalIgnoreCase).Where(x => Domain.FindAccount(x) != null));
            }
        }

        /// <summary>
        /// Creates the accounts and groups of the items to create; true when nothing failed.
        /// </summary>
        public bool CreateGroupsAndUsersInAD(List<ADGroupItem> items, out string[] groupsFailedToCreate, out string[] usersFailedToCreate)
        {
            Trace.LogEnter("ADGroupsAndUsersCreator", "CreateGroupsAndUsersInAD");
            var ad = new ADFunctionality();
            var failedGroups = new List<string>();
            var failedUsers = new List<string>();
            foreach (ADGroupItem item in items.Where(x => x.Create))
            {
                foreach (string user in item.Authors.Concat(item.Transcriptionists).Distinct(StringComparer.OrdinalIgnoreCase))
                {
                    try
                    {
                        ad.CreateUser(user);
                    }
                    catch (Exception e)
                    {
                        Trace.LogError(e);
                        failedUsers.Add(user);
                    }
                }

                if (item.GroupItem.ID == this._defaultGroupID)
                {
                    continue;
                }

                try
                {
                    if (item.Authors.Count > 0)
                    {
                        ad.CreateGroup(item.GroupItem.Name, ADFunctionality.AuthorsRoot, item.Authors);
                    }

                    if (item.Transcriptionists.Count > 0)
                    {
                        ad.CreateGroup(item.Authors.Count > 0 ? item.GroupItem.Name + TranscriptionistGroupSuffix : item.GroupItem.Name,
                            ADFunctionality.TranscriptionistsRoot, item.Transcriptionists);
                    }
                }
                catch (Exception e)
                {
                    Trace.LogError(e);
                    failedGroups.Add(item.GroupItem.Name);
                }
            }

            groupsFailedToCreate = failedGroups.ToArray();
            usersFailedToCreate = failedUsers.ToArray();
            return failedGroups.Count == 0 && failedUsers.Count == 0;
        }
    }
}

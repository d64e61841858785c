namespace SpExec.Enterprise.ADSync.Common
{
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
    using ActiveDirectory;
    using ValdeZa.SpeechExec;

    /// <summary>
    /// The domain side of the SpeechExec enterprise root: the groups that hold its administrators, authors and
    /// transcriptionists, logins of administrators and the accounts' names. The root group holds the administrators',
    /// authors' and transcriptionists' groups; the authors' and transcriptionists' groups hold one domain group per
    /// enterprise group, whose accounts are its members.
    /// </summary>
    public class ADFunctionality
    {
        public static string Root = "SEE_Root";
        public static string AdminRoot = "SEE_Admins";
        public static string AuthorsRoot = "SEE_Authors";
        public static string TranscriptionistsRoot = "SEE_Transcriptionists";
        public static string StatisticsUsersRoot = "SEE_StatisticsUsers";
        public static string AuthorsAllowedToUseMobile = "SEE_AllowedAuthorsMobile";

        /// <summary>
        /// The names of the domain groups in use, one a line.
        /// </summary>
        public static string ADGroupNames
        {
            get
            {
                return string.Join(Environment.NewLine, new[] { Root, AdminRoot, AuthorsRoot, TranscriptionistsRoot, StatisticsUsersRoot, AuthorsAllowedToUseMobile }
                    .Where(x => !string.IsNullOrEmpty(x)).Select(x => " -" + x));
            }
        }

        /// <summary>
        /// Takes the group names of an enabled override; the optional ones only when given.
        /// </summary>
        public static void OverrideGroupNames(ADGroupOverrideSettings settings)
        {
            Trace.LogEnter("ADFunctionality", "OverrideGroupNames");
            if (settings == null || !settings.groupNameOverrideEnabled || settings.mandatoryOverrideGroupNames == null)
            {
                return;
            }

            Root = settings.mandatoryOverrideGroupNames.Root;
            AdminRoot = settings.mandatoryOverrideGroupNames.AdminRoot;
            AuthorsRoot = settings.mandatoryOverrideGroupNames.AuthorsRoot;
            TranscriptionistsRoot = settings.mandatoryOverrideGroupNames.TranscriptionistsRoot;
            if (!string.IsNullOrEmpty(settings.optionalOverrideGroupNames?.StatisticsUsersRoot))
            {
                StatisticsUsersRoot = settings.optionalOverrideGroupNames.StatisticsUsersRoot;
            }

            if (!string.IsNullOrEmpty(settings.optionalOverrideGroupNames?.AuthorsAllowedToUseMobile))
            {
                AuthorsAllowedToUseMobile = settings.optionalOverrideGroupNames.AuthorsAllowedToUseMobile;
            }
        }

        /// <summary>
        /// True when the root group holds the administrators' group and, with <paramref name="withRoleRoots"/>, the
        /// authors' and transcriptionists' groups.
        /// </summary>
        public bool IsSEEADRootValid(bool withRoleRoots)
        {
            Trace.LogEnter("ADFunctionality", "IsSEEADRootValid", "{0}", withRoleRoots);
            var groups = Domain.ReadGroups();
            var needed = withRoleRoots ? new[] { AdminRoot, AuthorsRoot, TranscriptionistsRoot } : new[] { AdminRoot };
            return groups.ContainsKey(Root) && needed.All(x => groups.ContainsKey(x) && groups[Root].Contains(x, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// True when the groups that enterprise groups and users are created in are there.
        /// </summary>
        public bool IsSEEADRootValidForSEERootCreation()
        {
            return this.IsSEEADRootValid(true);
        }

        /// <summary>
        /// Checks the password with the domain and finds the role of the account: a member of the administrators' group
        /// is a super administrator; a member of a group in the administrators' group administers the enterprise group
        /// of that name.
        /// </summary>
        /// <exception cref="UnauthorizedAccessException">Unknown account or wrong password.</exception>
        public ADUser AuthenticateUser(string userName, string password)
        {
            Trace.LogEnter("ADFunctionality", "AuthenticateUser", "{0}", userName);
            if (!Domain.ValidateCredentials(userName, password))
            {
                throw new UnauthorizedAccessException("Logon failure: unknown user name or bad password.");
            }

            var groups = Domain.ReadGroups();
            string[] admins;
            if (!groups.TryGetValue(AdminRoot, out admins))
            {
                return new ADUser(userName, ADUserRole.None, null);
            }

            if (admins.Contains(userName, StringComparer.OrdinalIgnoreCase))
            {
                return new ADUser(userName, ADUserRole.SuperAdmin, null);
            }

            string[] administered = admins.Where(x => groups.ContainsKey(x) && IsMember(groups, x, userName)).ToArray();
            return new ADUser(userName, administered.Length > 0 ? ADUserRole.GroupAdmin : ADUserRole.None, administered);
        }

        /// <summary>
        /// The account with its given name, surname and e-mail address (not saved to the domain); null when there is
        /// none.
        /// </summary>
        public UserPrincipal GetUser(string userName)
        {
            Trace.LogEnter("ADFunctionality", "GetUser", "{0}", userName);
            string[] account = Domain.FindAccount(userName);
            if (account == null)
            {
                return null;
            }

            return new UserPrincipal(new PrincipalContext(ContextType.Machine))
            {
                SamAccountName = account[0],
                GivenName = account.Length > 2 ? account[2] : null,
                Surname = account.Length > 3 ? account[3] : null,
                EmailAddress = account.Length > 4 ? account[4] : null
            };
        }

        /// <summary>
        /// The name shown for an account: given name and surname, null when the domain has neither.
        /// </summary>
        public string GetDisplayName(string userName)
        {
            string[] account = Domain.FindAccount(userName);
            if (account == null)
            {
                return null;
            }

            string name = string.Join(" ", account.Skip(2).Take(2).Where(x => !string.IsNullOrWhiteSpace(x)));
            return name.Length > 0 ? name : null;
        }

        /// <summary>
        /// The groups held by a group (its member groups).
        /// </summary>
        public string[] GetMemberGroups(string group)
        {
            var groups = Domain.ReadGroups();
            string[] members;
            return groups.TryGetValue(group, out members) ? members.Where(groups.ContainsKey).ToArray() : new string[0];
        }

        /// <summary>
        /// The accounts in a group and in the groups it holds.
        /// </summary>
        public string[] GetUsers(string group)
        {
            var groups = Domain.ReadGroups();
            var users = new List<string>();
            CollectUsers(groups, group, users, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
            return users.ToArray();
        }

        /// <summary>
        /// Creates a group in the domain within a parent group (or adds members to an existing one).
        /// </summary>
        public void CreateGroup(string group, string parentGroup, IEnumerable<string> members)
        {
            Trace.LogEnter("ADFunctionality", "CreateGroup", "{0}, {1}", group, parentGroup);
            var groups = Domain.ReadGroups();
            string[] existing;
            Domain.SetGroup(group, (groups.TryGetValue(group, out existing) ? existing : new string[0]).Union(members, StringComparer.OrdinalIgnoreCase));
            string[] parentMembers;
            if (groups.TryGetValue(parentGroup, out parentMembers) && !parentMembers.Contains(group, StringComparer.OrdinalIgnoreCase))
            {
                Domain.SetGroup(parentGroup, parentMembers.Concat(new[] { group }));
            }
        }

        /// <summary>
        /// Creates an account with a new random password, unless there is one of that name.
        /// </summary>
        public void CreateUser(string userName)
        {
            Trace.LogEnter("ADFunctionality", "CreateUser", "{0}", userName);
            if (Domain.FindAccount(userName) == null)
            {
                Domain.SetAccount(userName, Guid.NewGuid().ToString());
            }
        }

        private static bool IsMember(Dictionary<string, string[]> groups, string group, string account)
        {
            var users = new List<string>();
            CollectUsers(groups, group, users, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
            return users.Contains(account, StringComparer.OrdinalIgnoreCase);
        }

        private static void CollectUsers(Dictionary<string, string[]> groups, string group, List<string> users, HashSet<string> visited)
        {
            string[] members;
            if (!visited.Add(group) || !groups.TryGetValue(group, out members))
            {
                return;
            }

            foreach (string member in members)
            {
                if (groups.ContainsKey(member))
                {
                    CollectUsers(groups, member, users, visited);
                }
                else if (!users.Contains(member, StringComparer.OrdinalIgnoreCase))
                {
                    users.Add(member);
                }
            }
        }
    }
}

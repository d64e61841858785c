using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Management;
using System.Security.Principal;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    /// <summary>
    /// Reads the directory tree SEEADRoot &gt; SEEAllowedAuth / SEEAllowedTrans &gt; subgroups &gt;
    /// users, and rejects the whole import on any structural violation.
    /// </summary>
    static class ADReader
    {
        #region Public methods

        /// <summary>
        /// Fills both results, then checks them against each other. Any violation throws, so
        /// callers must discard partially filled results.
        /// </summary>
        public static void Fill(ADMainGroup authorResult, ADMainGroup transcriptionistResult)
        {
            Trace.LogEnter(nameof(ADReader), nameof(Fill));

            try
            {
                // The context uses the computer's domain, or its workgroup name when the machine
                // is not domain joined.
                using (var pc = new PrincipalContext(ContextType.Domain, GetDomainName()))
                {
                    var rootGroup = GroupPrincipal.FindByIdentity(pc, "SEEADRoot");
                    if (rootGroup == null)
                    {
                        Trace.LogError("No 'SEEADRoot' group found.");
                        throw new InvalidADStructureException();
                    }

                    var authorRootGroup = rootGroup.GetUniqueMemberGroup("SEEAllowedAuth");
                    var transcriptionistRootGroup = rootGroup.GetUniqueMemberGroup("SEEAllowedTrans");

                    // [ST-5] If there is any Domain/Workgroup error, it should stop, the db wouldn't be importated at all
                    Fill(authorResult, authorRootGroup);
                    Fill(transcriptionistResult, transcriptionistRootGroup);

                    // The cross checks run only after both trees are read, because each compares
                    // author groups against transcriptionist groups.
                    CheckGroups(authorResult, transcriptionistResult);
                    CheckUserMemberships(authorResult, transcriptionistResult);
                }
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);
                throw;
            }
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Adds one ADGroup per direct subgroup of rootGroup. Users nested deeper than that
        /// subgroup are not read.
        /// </summary>
        private static void Fill(ADMainGroup result, GroupPrincipal rootGroup)
        {
            Trace.LogEnter(nameof(ADReader), nameof(Fill), null, rootGroup.Name);

            foreach (var subGroup in rootGroup.GetMemberGroups())
            {
                var group = new ADGroup
                {
                    Name = subGroup.Name
                };

                foreach (var user in subGroup.GetMemberUsers())
                {
                    var adUser = new ADUser
                    {
                        Name = user.GetUserLoginName().ToUpper(),
                        FriendlyName = user.Name
                    };

                    group.Users.Add(adUser);
                }

                result.Groups.Add(group);
            }
        }

        private static void CheckGroups(ADMainGroup authorResult, ADMainGroup transcriptionistResult)
        {
            Trace.LogEnter(nameof(ADReader), nameof(CheckGroups));

            // [ST-4] If a group is both inside SEEAllowedAuth AND in in SEEAllowedTrans, it should discard the whole ad to database synch and report a fatal error in the log file.
            var duplicateGroupName = authorResult.Groups.Concat(transcriptionistResult.Groups)
                                    .Select(g => g.Name.ToUpper()).GroupBy(grpName => grpName).Where(groupNames => groupNames.Count() > 1).Select(groupNames => groupNames.Key).FirstOrDefault();
            // Passes a null parent because the duplicate spans both roots rather than one parent
            // group.
            if (duplicateGroupName != null)
                throw new NonUniqueADGroupNameException(duplicateGroupName, null);
        }

        /// <summary>
        /// Throws for the first user found in more than one distinct group, whether the groups lie
        /// in the same root or in both roots.
        /// </summary>
        private static void CheckUserMemberships(ADMainGroup authorResult, ADMainGroup transcriptionistResult)
        {
            Trace.LogEnter(nameof(ADReader), nameof(CheckUserMemberships));
          
            var authUsers=    authorResult.Groups.SelectMany(g => g.Users.Select(u => new { Group = g.Name, Login = u.Name }));
            var transcUsers= transcriptionistResult.Groups.SelectMany(g => g.Users.Select(u => new { Group = g.Name, Login = u.Name }));

            // Union removes identical (group, login) pairs, so a user listed twice in the same
            // group is not reported. Distinct then counts only different group names.
            var userWithMultipleGroup =
                authUsers.Union(transcUsers)
                        .GroupBy(map => map.Login)
                        .Where(usr => usr.Select(i => i.Group).Distinct().Count() > 1)
                        .Select(usr => new {User=usr.Key, Groups = usr.Select(i => i.Group).OrderBy(s => s) }).FirstOrDefault(); // orderBy is added to make the tests work deterministically

            // [ST-7] If a user is both inside SEEAllowedAuth AND in SEEAllowedTrans, it should discard the whole ad to database synch and report a fatal error in the log file.
            if (userWithMultipleGroup != null)
                throw new ADUserMultipleGroupsException(userWithMultipleGroup.User, userWithMultipleGroup.Groups);
        }

        /// <summary>
        /// Returns the workgroup name when the machine is not part of a domain, otherwise the
        /// domain name. It takes the first Win32_ComputerSystem instance.
        /// </summary>
        public static string GetDomainName()
        {
            Trace.LogEnter(nameof(ADReader), nameof(GetDomainName));
            try
            {
                string result = null;

                using (ManagementObjectSearcher ms = new ManagementObjectSearcher(new SelectQuery("Select PartOfDomain, Workgroup, Domain from Win32_ComputerSystem")))
                {
                    foreach (ManagementObject mo in ms.Get())
                    {
                        if (!(bool)mo["PartOfDomain"])
                        {
                            result = mo["Workgroup"] as string;
                            Trace.LogInfo($"AD import workgroup: {result}");

                            return result;
                        }
                        else
                        {
                            result = mo["Domain"] as string;
                            Trace.LogInfo($"AD import domain: {result}");

                            return result;
                        }
                    }
                }

                // This is reached only when the WMI query returns no instance.
                throw new InvalidOperationException("INTERNAL ERROR: Domain name not found");
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Needs exactly one direct member group with this name, compared case-insensitively. Both
        /// zero and several matches are treated as an invalid structure.
        /// </summary>
        private static GroupPrincipal GetUniqueMemberGroup(this GroupPrincipal parentGroup, string name)
        {
            Trace.LogEnter(nameof(ADReader), nameof(GetUniqueMemberGroup), null, parentGroup.Name, name);

            var firstLevelGroups = parentGroup.GetMembers()
                .OfType<GroupPrincipal>()
                .Where(grp => string.Compare(grp.Name, name, true) == 0)
                .Select(grp => grp);

            // The query is deferred, so Count() and Single() each enumerate the directory members
            // again.
            switch (firstLevelGroups.Count())
            {
                case 0:
                    Trace.LogError($"No '{name}' group found.");
                    throw new InvalidADStructureException();

                case 1:
                    return firstLevelGroups.Single();

                default:
                    Trace.LogError($"Multiple '{name}' groups found.");
                    throw new InvalidADStructureException();
            }
        }

        /// <summary>
        /// Only direct members that are groups are returned. The returned sequence is deferred and
        /// reads the directory again when it is enumerated.
        /// </summary>
        static IEnumerable<GroupPrincipal> GetMemberGroups(this GroupPrincipal parentGroup)
        {
            Trace.LogEnter(nameof(ADReader), nameof(GetMemberGroups), null, parentGroup.Name);

            var groups = parentGroup.GetMembers().OfType<GroupPrincipal>();

            // [ST-1] If an author group has a name longer than 200 chars, it sould discard the whole ad to database synch and report a fatal error in the log file.
            GroupPrincipal tooLongGroupName = groups.FirstOrDefault(g => g.Name.Length > 200);
            if (tooLongGroupName != null)
                throw new TooLongADGroupNameException(tooLongGroupName.Name);

            // [ST-6] If a group (inside SEEAllowedAuth or SEEAllowedTrans) is not unique (i.e. it exists with same name at 2 or more places), reports a group nName;
            string duplicateGroupName = groups.GroupBy(grp => grp.Name).Where(groupNames => groupNames.Count() > 1).Select(groupNames => groupNames.Key).FirstOrDefault();
            if (duplicateGroupName != null)
                throw new NonUniqueADGroupNameException(duplicateGroupName, parentGroup.Name);

            return groups;
        }

        /// <summary>
        /// Only direct user members are returned. A login of exactly 100 characters is accepted.
        /// </summary>
        static IEnumerable<UserPrincipal> GetMemberUsers(this GroupPrincipal parentGroup)
        {
            Trace.LogEnter(nameof(ADReader), nameof(GetMemberUsers), null, parentGroup.Name);

            var users = parentGroup.GetMembers().OfType<UserPrincipal>();

            // [ST-2] If a user login has more than 100 chars, it should discard the whole ad to database synch and report a fatal error in the log file.
            var tooLongUser = users.FirstOrDefault(usr => usr.GetUserLoginName().Length > 100);
            if (tooLongUser != null)
                throw new TooLongADUserNameException(tooLongUser.GetUserLoginName());

            return users;
        }

        /// <summary>
        /// Returns the account name in "DOMAIN\login" form, taken from the SID, so the 100
        /// character limit includes the domain prefix.
        /// </summary>
        static string GetUserLoginName(this UserPrincipal user)
        {
            return user.Sid.Translate(typeof(NTAccount)).ToString();
        }
        #endregion Private methods
    }
}

/*
 * Authorization filters that limit controllers to members of particular Windows domain groups
 * while secure mode is on. OnAuthorization reads the secure-mode flag, then requires an
 * authenticated Windows identity and compares the SIDs of the user's groups with a set the
 * subclass supplies per domain; a denial gets a 403 with a localized JSON message. The admin and
 * user variants build their sets from groups looked up by name plus their member groups one level
 * down, and cache each set per domain for the life of the process, so directory changes are not
 * picked up until restart.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.WebService.Logging;

namespace GALNENIA.RemoteDeviceManagement.WebService.WebCommon
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public abstract class SecureModeAccessFilterAttribute : AuthorizationFilterAttribute
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        protected abstract HashSet<string> GetAllowedSIDs(string domainName);

        public override void OnAuthorization(HttpActionContext context)
        {
            // everything is allowed in non secure mode
            if (!ServerHelper.SecureModeCache.Get)
            {
                return;
            }

            WindowsIdentity currentUserIdentity = context?.RequestContext?.Principal?.Identity as WindowsIdentity;
            if (currentUserIdentity == null ||
                !currentUserIdentity.IsAuthenticated)
            {
                logger.Error($"REQEST:{context.Request.Method} {context.Request.RequestUri} | AUTH:{Res.WebService_SecureModeAccess_NoAuthenticatedUser}");
                // Setting Response here ends the pipeline, so the action does not run.
                context.Response = context.Request.CreateResponse(HttpStatusCode.Forbidden, Res.WebService_SecureModeAccess_NoAuthenticatedUser, @"application/json");
            }
            else if(!IsAccessAllowed(currentUserIdentity))
            {
                string resText = String.Format(Res.WebService_SecureModeAccess_NoPermission, currentUserIdentity.Name);
                logger.Error($"REQEST:{context.Request.Method} {context.Request.RequestUri} | user='{currentUserIdentity.Name}' | AUTH:{resText}");
                context.Response = context.Request.CreateResponse(HttpStatusCode.Forbidden, resText, @"application/json");
            }
        }

        /// <summary>
        /// Checks if the access is allowed for a given ADMIN domain user.
        /// </summary>
        /// <param name="currentUserIdentity">The current user identity.</param>
        /// <returns>
        ///   <c>true</c> if the current user has right to use this method
        /// </returns>
        public bool IsAccessAllowed(WindowsIdentity currentUserIdentity)
        {
            try
            {
                int slashPos = currentUserIdentity.Name.IndexOf("\\");
                string domainName = currentUserIdentity.Name.Substring(0, slashPos);
                string username = currentUserIdentity.Name.Substring(slashPos + 1);

                using (var context = new PrincipalContext(ContextType.Domain, domainName))
                using (var userPrincipal = UserPrincipal.FindByIdentity(context, username))
                using (var userGroups = userPrincipal.GetGroups())
                {
                    var allowedSIDs = GetAllowedSIDs(domainName);

                    foreach (var userPrincipalGroup in userGroups)
                    {
                        // One matching group is enough to grant access.
                        if (allowedSIDs.Contains(userPrincipalGroup.Sid.ToString()))
                        {
                            return true;
                        }
                    }

                    // On a denial, the user's groups and the allowed SIDs are written at debug
                    // level so the two lists can be compared.
                    logger.Debug("Groups of user " + currentUserIdentity.Name);
                    foreach (var userPrincipalGroup in userGroups)
                    {
                        logger.Debug(userPrincipalGroup.Sid + " " + userPrincipalGroup.Name);
                    }

                    logger.Debug("Allowed:");
                    foreach (var allowedSID in allowedSIDs)
                    {
                        logger.Debug(allowedSID);
                    }
                }
            }
            catch (Exception exc)
            {
                logger.Error(exc);
                // Directory errors are rethrown rather than turned into a denial, so the request
                // fails with the exception.
                throw;
            }
            
            return false;
        }

        /// <summary>
        /// Adds the SID of the roots children to the SID list.
        /// If <paramref name="addRoot"/> is <c>true</c> adds the root SID as well.
        /// </summary>
        /// <param name="SIDList">The SID list.</param>
        /// <param name="rootGroup">The root group.</param>
        /// <param name="addRoot">if set to <c>true</c> add the root as well.</param>
        protected void AddGroupSIDs(HashSet<string> SIDList, GroupPrincipal rootGroup, bool addRoot)
        {
            // A group not found in the directory arrives as null and adds nothing.
            if (rootGroup == null)
            {
                return;
            }

            if (addRoot)
            {
                logger.Debug($"adding SID: {rootGroup.Sid} = '{rootGroup.Name}'");
                SIDList.Add(rootGroup.Sid.ToString());
            }
            else
            {
                logger.Debug($"skipping root: '{rootGroup.Name}'");
            }
            
            // Only direct members that are groups are added; user members are ignored and deeper
            // nesting is not followed.
            foreach (var g in rootGroup.GetMembers().OfType<GroupPrincipal>())
            {
                logger.Debug($"adding SID: {g.Sid} = '{g.Name}'");
                SIDList.Add(g.Sid.ToString());
            }
        }
    }


    /// <summary>
    /// Controller level filter access for RDM Admin. The filter add an unauthorized status object in case the call is not allowed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class AdminAccessFilterAttribute : SecureModeAccessFilterAttribute
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Per-domain SID sets shared by every instance of this attribute and kept apart from the
        /// user filter's cache; an empty set is cached too when the group is missing.
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<string, HashSet<string>> _SIDCache = new System.Collections.Concurrent.ConcurrentDictionary<string, HashSet<string>>();

        /// <summary>
        /// Gets the allowed sids.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns></returns>
        protected override HashSet<string> GetAllowedSIDs(string domainName)
        {
            // ConcurrentDictionary may run this factory more than once for the same domain under
            // contention, but only one result is stored and returned.
            return _SIDCache.GetOrAdd(domainName, (d) =>
            {
                var sidsFromGroups = new HashSet<string>();

                var context = new PrincipalContext(ContextType.Domain, d);
                if (context == null)
                {
                    return sidsFromGroups;
                }

                var adminGroup = GroupPrincipal.FindByIdentity(context, "RDMAdmin");
                // The admin group itself and its member groups are allowed.
                AddGroupSIDs(sidsFromGroups, adminGroup, true);

                return sidsFromGroups;
            });
        }
    }


    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class UserAccessFilterAttribute : SecureModeAccessFilterAttribute
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        private static System.Collections.Concurrent.ConcurrentDictionary<string, HashSet<string>> _SIDCache = new System.Collections.Concurrent.ConcurrentDictionary<string, HashSet<string>>();

        protected override HashSet<string> GetAllowedSIDs(string domainName)
        {
            // The user filter allows the admin group, the user group and their member groups, plus
            // groups nested in two named subgroups of a third root group.
            return _SIDCache.GetOrAdd(domainName, (d) =>
            {
                var sidsFromGroups = new HashSet<string>();

                var context = new PrincipalContext(ContextType.Domain, d);
                if (context == null)
                {
                    return sidsFromGroups;
                }

                logger.Debug("Direct groups found:");
                var adminGroup = GroupPrincipal.FindByIdentity(context, "RDMAdmin");
                AddGroupSIDs(sidsFromGroups, adminGroup, true);

                var userGroup = GroupPrincipal.FindByIdentity(context, "RDMUser");
                AddGroupSIDs(sidsFromGroups, userGroup, true);

                var seeRootGroup = GroupPrincipal.FindByIdentity(context, "SEEADRoot");
                if (seeRootGroup != null)
                {
                    logger.Debug(seeRootGroup.Sid + " " + d + "\\" + seeRootGroup.Name + " ");
                    // With addRoot false, neither the root nor the subgroup itself is added, only
                    // the subgroup's member groups; a subgroup that does not exist gives null and
                    // adds nothing.
                    AddGroupSIDs(sidsFromGroups, seeRootGroup.GetMembers().OfType<GroupPrincipal>().FirstOrDefault(g => g.Name == "SEEAllowedAuth"), false);
                    AddGroupSIDs(sidsFromGroups, seeRootGroup.GetMembers().OfType<GroupPrincipal>().FirstOrDefault(g => g.Name == "SEEAllowedTrans"), false);
                }

                return sidsFromGroups;
            });
        }
    }


}

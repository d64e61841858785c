/*
 * Loads one group definition XML file into a typed in-memory dataset and edits it: groups,
 * user-to-group assignments, per-group dictation properties, and the login, security and
 * operating-mode settings. Initialize validates and reads the file, records its directory and
 * fills in missing defaults, including a reserved default group. Every other member works on that
 * dataset, so Initialize must run first, and nothing reaches the definition file until
 * SaveGroupDefinition writes it back. Each group row names its own settings file in the same
 * directory, and adding, copying, renaming or deleting a group creates, copies, moves or removes
 * that file on disk right away.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Linq;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Core.Debug;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Holds one group definition at a time and is usable only between Initialize and Deinitialize,
    /// because the members read m_dsGroupSettings without first setting it up.
    /// </summary>
    public class GroupManager
    {
        /// <summary>
        /// Column names of the GROUP and USER tables, public so callers can bind or filter the
        /// tables returned here; COLUMN_USER_NAME is also the sort key in GetGroupMembers.
        /// </summary>
        public static readonly string COLUMN_GROUP_ID = "GRP_ID";
        public static readonly string COLUMN_GROUP_NAME = "GRP_NAME";
        public static readonly string COLUMN_GROUP_FILENAME = "GRP_SYSDEFFILENAME";
        public static readonly string COLUMN_GROUP_ROLE = "GRP_ROLE";
        public static readonly string COLUMN_USER_NAME = "USR_NAME";
        public static readonly string COLUMN_USER_GROUP_ID = "USR_GRP_ID";
        public static readonly string COLUMN_USER_DISPLAY_NAME = "USR_DISPLAY_NAME";

        /// <summary>
        /// DBRowOnly removes the group and its user and dictation-property rows from the dataset
        /// but leaves the group's settings file on disk; DBRowWithXmlFile also deletes that file
        /// and its .bkp companion.
        /// </summary>
        public enum GroupDeleteFlags { DBRowOnly, DBRowWithXmlFile }

        private const string NOT_ALLOWED_IN_GROUP_NAME = "galnenia.speechexec";
        /// <summary>
        /// Stored GRP_NAME of the reserved default group. It is all upper case, so the ToUpper
        /// comparisons in RenameGroup and AddGroup match it in any casing, while
        /// AddDefaultGroupIfNeeded compares it exactly and DeleteGroupRow lower-cases both sides.
        /// </summary>
        private const string DEFAULT_GROUP_NAME = "DEFAULT_GROUP_3957284_3105403";
        /// <summary>
        /// Label for the default group, rebuilt from the localized resource on each access and
        /// wrapped in angle brackets. GetGroups shows it in place of the stored name,
        /// GetGroupIDByGroupName maps it back to DEFAULT_GROUP_NAME, and IsGroupNameExisting counts
        /// it as taken, so AddGroup refuses it as a new group name.
        /// </summary>
        public static string DisplayNameOfDefaultGroup
        {
            get
            {
                return "<" + Resources.EMGroupManagerStrings.USERS_WITHOUT_GROUP + ">";
            }
        }

        /// <summary>
        /// Dataset read from the group definition file; null before Initialize and after
        /// Deinitialize. Every edit lands here and is persisted only by SaveGroupDefinition.
        /// </summary>
        private DSGROUPSETT m_dsGroupSettings = null;
        private const string GROUP_FILE_NAME_POSTFIX = ".GroupSystemDefaultSettings.xml";
        /// <summary>
        /// Full path of the loaded definition file, which WriteSettingsToXML overwrites.
        /// </summary>
        private string m_groupDefinitionFile = null;
        /// <summary>
        /// Directory of the definition file, ending in a backslash. Each GRP_SYSDEFFILENAME is a
        /// bare file name appended to this prefix to form a path, e.g. dir\ plus Sales_&lt;guid&gt;
        /// plus the settings extension.
        /// </summary>
        private string m_containingDirectoryPathWithBackslash = null;        

        /// <summary>
        /// Only logs; the dataset stays null until Initialize succeeds.
        /// </summary>
        public GroupManager()
        {
            Trace.LogEnter("GroupManager", "GroupManager");
        }

        public virtual void Initialize(string groupDefinitionFile)
        {
            Trace.LogEnter("GroupManager", "Initialize", "{0}", groupDefinitionFile);

            try
            {
                // Checking existence first gives a missing file its own localized error instead of
                // a validator failure.
                if (!File.Exists(groupDefinitionFile))
                {
                    throw new FileNotFoundException("Group definition file not found: " + groupDefinitionFile,
                        String.Format(Resources.EMGroupManagerStrings.ERROR_FILE_NOT_FOUND, groupDefinitionFile));
                }

                // Validation runs before ReadXml, so an invalid file never replaces the dataset; a
                // dataset loaded by an earlier successful Initialize stays in place when this call
                // throws.
                SettingsValidationResult wrongSettings = new GroupDefinitionXMLValidator().ValidateFile(groupDefinitionFile);
                if (wrongSettings.IsValid)
                {
                    m_dsGroupSettings = new DSGROUPSETT();
                    m_dsGroupSettings.ReadXml(groupDefinitionFile);

                    // Must come before AddDefaultSettingsIfNeeded, because creating the default
                    // group builds its settings file path from
                    // m_containingDirectoryPathWithBackslash, which this call sets.
                    SetGroupDefinitionFilePathAndDir(groupDefinitionFile);

                    // The default rows are added in memory only, apart from the new settings file
                    // written for a missing default group; the definition file itself is not
                    // rewritten here.
                    AddDefaultSettingsIfNeeded();
                }
                else
                {
                    throw new InvalidGroupDefnintionFileException(String.Format("Invalid group definition file: {0}\nError reason: {1}", groupDefinitionFile, wrongSettings.CreatedMessage),
                        String.Format(Resources.EMGroupManagerStrings.ERROR_INVALID_GROUP_DEFINITION_FILE, groupDefinitionFile));
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                // Exceptions deriving from SpeechExecLocalizedException propagate unchanged;
                // anything else becomes InternalErrorException, which carries the original message
                // and keeps the original as its inner exception.
                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message,
                    Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        public virtual void Deinitialize()
        {
            Trace.LogEnter("GroupManager", "Deinitialize");

            // After this the dataset is null, so later calls fail on it, wrapped as
            // InternalErrorException where a catch exists. A second Deinitialize is harmless
            // because of this check. Nothing is saved here, so edits not yet written by
            // SaveGroupDefinition are lost.
            if (m_dsGroupSettings != null)
            {
                m_dsGroupSettings.Clear();
                m_dsGroupSettings = null;
            }
        }

        private void SetGroupDefinitionFilePathAndDir(string groupDefinitionFile)
        {
            Trace.LogEnter("GroupManager", "SetGroupDefinitionFilePathAndDir", "{0}", groupDefinitionFile);

            try
            {
                m_groupDefinitionFile = groupDefinitionFile;
                // addMissingBackslash lets file names be appended directly. Exceptions are only
                // logged; m_groupDefinitionFile is already set at that point, but the directory
                // prefix keeps its previous value.
                m_containingDirectoryPathWithBackslash = DirectoryHelper.addMissingBackslash(Path.GetDirectoryName(groupDefinitionFile));
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        //
        // returns the group row for the group with the specified group id
        // if the group is not found, null is returned
        //
        public DSGROUPSETT.GROUPRow GetGroupInfo(int groupID)
        {
            Trace.LogEnter("GroupManager", "GetGroupInfo", "{0}", groupID);

            try
            {
                // A negative ID returns null without touching the dataset, and a missing ID also
                // yields null from FindByGRP_ID. Before Initialize the null dataset throws, and
                // the exception is rethrown to the caller.
                if (groupID < 0)
                {
                    return null;
                }

                return m_dsGroupSettings.GROUP.FindByGRP_ID(groupID);
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                throw x;
            }

        }

        //
        // returns all group information.
        // if withDefaultGroup is true, then the list contains
        // the default group as the first item in the list.
        //
        public DSGROUPSETT.GROUPDataTable GetGroups(bool withDefaultGroup, bool localizedDefaultGroupName, SortMode sortMode)
        {
            return GetGroups(withDefaultGroup, localizedDefaultGroupName, sortMode, null);
        }
        
        public DSGROUPSETT.GROUPDataTable GetGroups(bool withDefaultGroup, bool localizedDefaultGroupName, SortMode sortMode, string[] highlightedGroups)
        {
            Trace.LogEnter("GroupManager", "GetGroups", "{0}, {1}", withDefaultGroup, localizedDefaultGroupName);

            try
            {
                DSGROUPSETT.GROUPDataTable groupTable = new DSGROUPSETT.GROUPDataTable();
                // The default ID is read once and used three ways. It is passed to GetGroupsSorted
                // unless withDefaultGroup is set, in which case -1 is passed. It also decides
                // where the display label replaces the stored name, and which row is pinned to
                // position 0.
                int defaultGroupID = (m_dsGroupSettings.DefaultGroupId);
                // Next insertion slot for highlighted groups; it moves past the default row and
                // each highlighted row, so those keep their sorted order behind the default.
                // Example with sorted rows A, Def, B (highlighted), C: A is appended giving [A];
                // Def goes to 0 giving [Def, A], slot 1; B goes to 1 giving [Def, B, A], slot 2; C
                // is appended giving [Def, B, A, C].
                int highlightedGroupIndex = 0;
                DSGROUPSETT.GROUPRow newRow;
                foreach (DSGROUPSETT.GROUPRow row in m_dsGroupSettings.GROUP.GetGroupsSorted(
                    withDefaultGroup ? -1 : defaultGroupID, sortMode))
                {
                    newRow = groupTable.NewGROUPRow();

                    newRow.GRP_ID = row.GRP_ID;
                    // Only the copy gets the label; the stored GRP_NAME stays DEFAULT_GROUP_NAME,
                    // and the highlight test below still compares against the stored name, not the
                    // label.
                    newRow.GRP_NAME = localizedDefaultGroupName && row.GRP_ID == defaultGroupID ? DisplayNameOfDefaultGroup : row.GRP_NAME;
                    newRow.GRP_SYSDEFFILENAME = row.GRP_SYSDEFFILENAME;
                    // A null role is reported as -1 instead of DBNull, so callers can read
                    // GRP_ROLE on every returned row; after ClearAllGroupsRole every row shows -1.
                    newRow.GRP_ROLE = row.IsGRP_ROLENull() ?
                                            (sbyte)(-1) :
                                            row.GRP_ROLE;

                    // Matching ignores case and trims the stored name but not the caller's
                    // entries. For example, " Sales" in highlightedGroups matches no group, while
                    // "sales" matches a stored "Sales ".
                    bool isHighlighted = highlightedGroups != null && highlightedGroups.Length != 0 && highlightedGroups.Any(x => (String.Compare(x, row.GRP_NAME.Trim(), true)) == 0);
                    if (row.GRP_ID == defaultGroupID)
                    {
                        groupTable.Rows.InsertAt(newRow, 0); //Alyways insert it on the first place
                        highlightedGroupIndex++;
                    }
                    else if (isHighlighted)
                    {
                        groupTable.Rows.InsertAt(newRow, highlightedGroupIndex); //Alyways insert it to next place after default group or highlighted group
                        highlightedGroupIndex++;
                    }
                    else
                    {
                        groupTable.AddGROUPRow(newRow);
                    }
                }

                return groupTable;
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                throw x;
            }

        }

        //
        // creates a new group with a new system default settings file
        // in the same directory as the group definition file.
        // returns the new group id
        //
        public int AddGroup(string groupName,
                            string seCentralDictRootPath,
                            string entLicServerAddress,
                            int entLicServePort)
        {
            Trace.LogEnter("GroupManager", "AddGroup", "{0}", groupName);

            try
            {
                // An empty source file name makes the private overload build a fresh settings file
                // instead of copying one. If that overload returns null for a blank name, reading
                // GRP_ID throws, and the caller gets InternalErrorException.
                return AddGroup(groupName, "", 
                                seCentralDictRootPath, entLicServerAddress, entLicServePort).GRP_ID;
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        //
        // WARNING: the file name is not renamed to the same as the new group name!
        //
        public void RenameGroup(int groupID, string originalGroupName, string newGroupName)
        {
            Trace.LogEnter("GroupManager", "RenameGroup", "{0}, {1}, {2}", groupID, originalGroupName, newGroupName);

            DSGROUPSETT.GROUPRow row = null;
            try
            {                
                // Blank names, negative IDs and the reserved default name all return without an
                // exception, so the caller cannot tell a refused rename from a completed one.
                if (groupID < 0 || String.IsNullOrWhiteSpace(newGroupName))
                {
                    return;
                }

                newGroupName = newGroupName.Trim();

                if (newGroupName.ToUpper() == DEFAULT_GROUP_NAME)
                {
                    return;
                }

                row = m_dsGroupSettings.GROUP.FindByGRP_ID(groupID);
                if (row == null)
                {
                    throw new GroupNotFoundException("Group with group ID '" + groupID.ToString() + "' not found!", 
                        String.Format(Resources.EMGroupManagerStrings.ERROR_GROUP_NOT_FOUND, "ID: " + groupID.ToString()));
                }

                // This check runs before the originalGroupName check, so renaming to the current
                // name in any casing returns quietly even when originalGroupName is stale. A pure
                // case change, such as "sales" to "Sales", is also skipped, and the stored casing
                // stays.
                if (String.Compare(row.GRP_NAME, newGroupName, true) == 0)
                {
                    //no need to rename if the new name is equal to the old one (depends on locale!)
                    return;
                }

                // originalGroupName must match the stored name, ignoring case; a mismatch is
                // reported as GroupNotFoundException, so a caller holding a name the group no
                // longer has cannot rename it.
                if (String.Compare(row.GRP_NAME, originalGroupName, true) != 0)
                {
                    throw new GroupNotFoundException("Group with group ID '" + groupID.ToString() + "' not found!", 
                        String.Format(Resources.EMGroupManagerStrings.ERROR_GROUP_NOT_FOUND, "ID: " + groupID.ToString()));
                }

                // Duplicates are found with FindGroupByGRP_NAME, which compares trimmed,
                // lower-cased stored names, rather than with IsGroupNameExisting, so the
                // default-group label is not checked here.
                if (FindGroupByGRP_NAME(newGroupName) != null)
                {
                    throw new GroupNameAlreadyExistsException("Group name '" + newGroupName + "' already exists!",
                        String.Format(Resources.EMGroupManagerStrings.ERROR_GROUP_NAME_ALREADY_EXISTS, newGroupName));
                }

                // Renaming also moves the settings file. It is copied, with overwrite, to a new
                // GUID-suffixed name built from the new group name, and then the old file is
                // deleted. Both file steps come before the row is edited, so if either throws, the
                // row is still unchanged.
                string oldContainingFilePath = m_containingDirectoryPathWithBackslash + row.GRP_SYSDEFFILENAME;
                
                string newContainingFileName = CreateSysDefFileNameFromGroupName(newGroupName);
                string newContainingFilePath = m_containingDirectoryPathWithBackslash + newContainingFileName;
                DirectoryHelper.clearReadOnlyFileAttributeSafe(newContainingFilePath);
                DirectoryHelper.copyFile(oldContainingFilePath, newContainingFilePath, true);
                DirectoryHelper.deleteFileSafe(oldContainingFilePath);

                // Name and file name are changed inside one edit, so the CancelEdit in the catch
                // can roll back both together if EndEdit fails.
                row.BeginEdit();
                row.GRP_NAME = newGroupName;
                row.GRP_SYSDEFFILENAME = newContainingFileName;
                row.EndEdit();
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                if (row != null)
                {
                    row.CancelEdit();
                }

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        public void DeleteGroup(int groupID, GroupDeleteFlags deleteFlags)
        {
            // An unknown ID gives a null row, which DeleteGroupRow ignores, so deleting a missing
            // group or the default group does nothing and raises no error.
            Trace.LogEnter("GroupManager", "DeleteGroup", "{0}", groupID);

            try
            {
                // delete group row
                DeleteGroupRow(m_dsGroupSettings.GROUP.FindByGRP_ID(groupID), deleteFlags);
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        //
        // this function copies the group system default settings file of the source group to
        // a new file with the new group name, and adds the new group to the m_dsGroupSettings.
        //
        // returns the new group row, or null in case of error
        public DSGROUPSETT.GROUPRow CopyGroup(int sourceGroupID, string sNewGroupName)
        {
            Trace.LogEnter("GroupManager", "CopyGroup", "{0}, {1}", sourceGroupID, sNewGroupName);

            try
            {
                // A blank new name or a negative source ID returns null without an error; a
                // missing source group throws GroupNotFoundException.
                if (sourceGroupID < 0 ||
                    String.IsNullOrEmpty(sNewGroupName))
                {
                    return null;
                }

                DSGROUPSETT.GROUPRow srcRow = m_dsGroupSettings.GROUP.FindByGRP_ID(sourceGroupID);
                if (srcRow == null)
                {
                    throw new GroupNotFoundException("Group with group ID '" + sourceGroupID.ToString() + "' not found!", 
                        String.Format(Resources.EMGroupManagerStrings.ERROR_GROUP_NOT_FOUND, "ID: " + sourceGroupID.ToString()));
                }

                // Passing the source's settings file name makes AddGroup copy that file instead of
                // creating settings, so the empty license server and port 0 given here are never
                // used. The new group gets its own GUID-suffixed file and none of the source's
                // user or dictation-property rows.
                return AddGroup(sNewGroupName, srcRow.GRP_SYSDEFFILENAME, "", "", 0);
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                throw x;
            }
        }

        //
        // returns true when the group id exists
        //
        public bool IsGroupExisting(int groupId)
        {
            Trace.LogEnter("GroupManager", "IsGroupExisting", "{0}", groupId);

            // Unlike GetGroupInfo, a negative ID is simply looked up; with no catch here, a null
            // dataset throws NullReferenceException straight to the caller.
            return m_dsGroupSettings.GROUP.FindByGRP_ID(groupId) != null;
        }

        //
        // returns true when the group name exists
        //
        public bool IsGroupNameExisting(string groupName)
        {
            Trace.LogEnter("GroupManager", "IsGroupNameExisting", "{0}", groupName);

            if (String.IsNullOrWhiteSpace(groupName))
            {
                return false;
            }

            // A name is taken if a stored group matches it after trimming and lower-casing, or if
            // it equals the localized default-group label ignoring case and surrounding spaces; a
            // blank name is never taken.
            return FindGroupByGRP_NAME(groupName) != null || groupName.Trim().ToLower() == DisplayNameOfDefaultGroup.Trim().ToLower();
        }

        //
        // GetGroupIDByGroupName
        //
        // you can use DisplayNameOfDefaultGroup for the default group name.        
        //
        // returns the group id, or -1 for failure
        //
        public int GetGroupIDByGroupName(string groupName)
        {
            Trace.LogEnter("GroupManager", "GetGroupIDByGroupName", "{0}", groupName);

            try
            {
                // Only an exact, case-sensitive match of the label is translated to the stored
                // default name; the label in any other casing is looked up as an ordinary group
                // name.
                if (groupName == DisplayNameOfDefaultGroup)
                {
                    groupName = DEFAULT_GROUP_NAME;
                }
                DSGROUPSETT.GROUPRow groupRow = FindGroupByGRP_NAME(groupName);

                if (groupRow != null)
                {
                    return groupRow.GRP_ID;
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }    
            
            // A missing name and any exception both end here, so -1 means either not found or
            // failed.
            return -1;
        }

        //
        // GetIDOfDefaultGroup
        //
        // returns the id of the default group. the returned value is never -1
        //
        public int GetIDOfDefaultGroup()
        {
            Trace.LogEnter("GroupManager", "GetIDOfDefaultGroup");

            try
            {
                // The lookup uses the stored reserved name, not the display label;
                // AddDefaultGroupIfNeeded during Initialize normally makes sure that row exists.
                return m_dsGroupSettings.GetGroupIdByGroupName(DEFAULT_GROUP_NAME);
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }
        
        //
        // clears the GRP_ROLE value in the GROUP table for all groups
        // (sets it to <NULL>)
        //
        // call this function when upgrading from a previous version
        //
        public void ClearAllGroupsRole()
        {
            Trace.LogEnter("GroupManager", "ClearAllGroupsRole");

            // Only rows that have a role are changed; the change stays in memory until
            // SaveGroupDefinition.
            foreach (DSGROUPSETT.GROUPRow row in m_dsGroupSettings.GROUP.Rows)
            {
                if (!row.IsGRP_ROLENull())
                {
                    row.SetGRP_ROLENull();
                }
            }
        }

        //
        // returns: true when such a user already exists
        //
        public bool UserAlreadyExist(string userName)
        {
            Trace.LogEnter("GroupManager", "UserAlreadyExist", "{0}", userName);

            try
            {
                // Errors are logged and reported as false, so a failed lookup looks the same as a
                // user that does not exist.
                return m_dsGroupSettings.UserAlreadyExist(userName);                
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }

            return false;
        }


        //
        // returns the group properties for the specified user.
        //
        // in case of not-assigned users the default group's group properties 
        // are returned.
        //
        public GroupProperties GetGroupPropertiesForUser(string username)
        {
            Trace.LogEnter("GroupManager", "GetGroupPropertiesForUser", "{0}", username);

            // The null role list is passed to the dataset as it is; only the first returned entry
            // is used, and a null or empty result gives null.
            var lst = GetGroupPropertiesForUser(username, (List<enWorklistUserRoleEnum>)null);
            if (lst == null || lst.Count <= 0)
            {
                return null;
            }
            else
            {
                return lst[0];
            }
            
        }

        public GroupProperties GetGroupPropertiesForUser(string username, enWorklistUserRoleEnum role)
        {
            Trace.LogEnter("GroupManager", "GetGroupPropertiesForUser", "{0}", username);

            // The single role is wrapped in a one-element list, and again only the first result is
            // kept.
            var lst = GetGroupPropertiesForUser(username, new List<enWorklistUserRoleEnum> { role });
            if (lst == null || lst.Count <= 0)
            {
                return null;
            }
            else
            {
                return lst[0];
            }
        }

        //
        // returns the group properties for the specified user.
        //
        // in case of not-assigned users the default group's group properties 
        // are returned.
        //
        public List<GroupProperties> GetGroupPropertiesForUser(string username, List<enWorklistUserRoleEnum> roles)
        {
            Trace.LogEnter("GroupManager", "GetGroupPropertiesForUser", "{0}", username);

            try
            {
                // Resolution is left entirely to the dataset; this layer adds only logging and
                // exception wrapping.
                return m_dsGroupSettings.GetGroupPropertiesForUser(username, roles);                
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        //
        // returns the member names in the specified group
        // in a table with the DSGROUPSETT.USER schema.
        //
        public DataTable FindUsersByGRP_ID(int groupID)
        {
            Trace.LogEnter("GroupManager", "FindUsersByGRP_ID", "{0}", groupID);

            try
            {
                DSGROUPSETT.USERDataTable resultUserDataTable = new DSGROUPSETT.USERDataTable();
                DSGROUPSETT.USERRow searchedUserRow = null;
                DSGROUPSETT.USERRow resultUserRow = null;

                // Scans every USER row and copies only USR_GRP_ID and USR_NAME into a new
                // standalone table. The result is therefore unsorted and has no display names, and
                // editing it does not touch the dataset. An unknown or negative ID gives an empty
                // table, not null.
                foreach (DataRow searchedDataRow in m_dsGroupSettings.USER.Select())
                {
                    searchedUserRow = searchedDataRow as DSGROUPSETT.USERRow;
                    if (searchedUserRow != null &&
                        searchedUserRow.USR_GRP_ID == groupID)
                    {
                        resultUserRow = resultUserDataTable.NewUSERRow();

                        resultUserRow.USR_GRP_ID = searchedUserRow.USR_GRP_ID;
                        resultUserRow.USR_NAME = searchedUserRow.USR_NAME;

                        resultUserDataTable.AddUSERRow(resultUserRow);
                    }
                }

                return resultUserDataTable;
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        //
        // get_group_members
        //
        // returns the member names in the specified group
        // in a table with the DSGROUPSETT.USER schema.
        //
        // returns null in case of failure.
        //
        public DSGROUPSETT.USERDataTable GetGroupMembers(int groupID)
        {
            Trace.LogEnter("GroupManager", "GetGroupMembers", "{0}", groupID);

            try
            {
                // Unlike FindUsersByGRP_ID, a negative ID returns null here, and the rows come
                // back sorted by USR_NAME in ascending order.
                if (groupID < 0)
                {
                    return null;
                }

                // The filter is built by appending the integer, so groupID 7 gives "USR_GRP_ID=7".
                // If Select does not return a USERRow array, the cast yields null and the method
                // returns null.
                DSGROUPSETT.USERRow[] userRowsWiththeUsersOfSpecifiedGroup =
                    m_dsGroupSettings.USER.Select("USR_GRP_ID=" + groupID.ToString(), COLUMN_USER_NAME + " ASC") as DSGROUPSETT.USERRow[];

                if (userRowsWiththeUsersOfSpecifiedGroup == null)
                {
                    return null;
                }

                DSGROUPSETT.USERDataTable userTable = new DSGROUPSETT.USERDataTable();
                DSGROUPSETT.USERRow newRow = null;                

                // create a new DataTable with the users of the specified group
                foreach (DSGROUPSETT.USERRow row in userRowsWiththeUsersOfSpecifiedGroup)
                {
                    if (row != null)
                    {
                        newRow = userTable.NewUSERRow();

                        newRow.USR_GRP_ID = row.USR_GRP_ID;
                        newRow.USR_NAME = row.USR_NAME;

                        userTable.AddUSERRow(newRow);
                    }
                }

                return userTable;
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        //
        // add_new_user
        //
        public void AddNewUser(string userName, int groupID)
        {
            Trace.LogEnter("GroupManager", "AddNewUser", "{0}, {1}", userName, groupID);

            try
            {
                // The checks run in order: empty name, existing user name, then group existence,
                // so a duplicate user aimed at a missing group reports the duplicate. Only name
                // and group are filled in; USR_DISPLAY_NAME is left unset.
                if (String.IsNullOrEmpty(userName))
                {
                    throw new InvalidUserNameException("Invalid user name : " + userName,
                        String.Format(Resources.EMGroupManagerStrings.ERROR_INVALID_USER_NAME, userName));
                }
                if (m_dsGroupSettings.USER.GetFirstByUserName(userName) != null)
                {
                    throw new UserNameAlreadyExistsException("User name '" + userName + "' already exists!",
                        String.Format(Resources.EMGroupManagerStrings.ERROR_USER_NAME_ALREADY_EXISTS, userName));
                }
                if (m_dsGroupSettings.GROUP.FindByGRP_ID(groupID) == null)
                {
                    throw new GroupNotFoundException("Group with group ID '" + groupID.ToString() + "' not found!",
                        String.Format(Resources.EMGroupManagerStrings.ERROR_GROUP_NOT_FOUND, "ID: " + groupID.ToString()));
                }

                DSGROUPSETT.USERRow row = m_dsGroupSettings.USER.NewUSERRow();

                row.USR_NAME = userName;
                row.USR_GRP_ID = groupID;

                m_dsGroupSettings.USER.AddUSERRow(row);
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        //
        // delete_user
        //
        public void DeleteUser(string userName)
        {
            Trace.LogEnter("GroupManager", "DeleteUser", "{0}", userName);

            try
            {
                // A user that is not found returns with no error; only the row GetFirstByUserName
                // returns is removed.
                DSGROUPSETT.USERRow row = m_dsGroupSettings.USER.GetFirstByUserName(userName);
                if (row == null)
                {
                    return;
                }

                m_dsGroupSettings.USER.Rows.Remove(row);
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }
        
        //
        // move_user
        //
        // moves the user to the specified group. 
        //
        public void MoveUser(string userName, int newGroupID)
        {
            Trace.LogEnter("GroupManager", "MoveUser", "{0}, {1}", userName, newGroupID);

            DSGROUPSETT.USERRow row = null;
            try
            {
                // Both the user and the target group must exist. The group ID is written from the
                // found group row, and a failure before EndEdit is rolled back by CancelEdit in
                // the catch.
                row = m_dsGroupSettings.USER.GetFirstByUserName(userName);
                if (row == null)
                {
                    throw new UserNotFoundException("User not found: " + userName,
                        String.Format(Resources.EMGroupManagerStrings.ERROR_USER_NOT_FOUND, userName));
                }

                DSGROUPSETT.GROUPRow grpRow = m_dsGroupSettings.GROUP.FindByGRP_ID(newGroupID);
                if (grpRow == null)
                {
                    throw new GroupNotFoundException("Group with group ID '" + newGroupID.ToString() + "' not found!", 
                        String.Format(Resources.EMGroupManagerStrings.ERROR_GROUP_NOT_FOUND, "ID: " + newGroupID.ToString()));
                }

                row.BeginEdit();
                row.USR_GRP_ID = grpRow.GRP_ID;
                row.EndEdit();
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                if (row != null)
                {
                    row.CancelEdit();
                }

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        public void SetUserToOneGroup(string username, int groupId)
        {
            Trace.LogEnter("GroupManager", "SetUserToOneGroup", "{0}, {1}", username, groupId);
            // There is no catch here, so exceptions from the dataset reach the caller without
            // error logging or wrapping, unlike in the other user methods.
            m_dsGroupSettings.SetUserToOneGroup(username, groupId);
        }

        public LoginSettings GetLoginSettings()
        {
            Trace.LogEnter("GroupManager", "GetLoginSettings");

            try
            {
                // Any failure is logged and turned into null, so callers must treat null as login
                // settings that could not be read.
                return m_dsGroupSettings.GetLoginSettings();                
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }

            return null;
        }

        public void SetLoginSettings(LoginSettings loginSettings)
        {
            Trace.LogEnter("GroupManager", "SetLoginSettings");

            try
            {
                // Failures are wrapped without being logged here. AddDefaultLoginSettingsIfNeeded
                // relies on this method to rewrite the LOGIN table during Initialize.
                m_dsGroupSettings.SetLoginSettings(loginSettings);                
            }
            catch (Exception x)
            {
                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        public enSecurityLevel GetSecurityLevel()
        {
            Trace.LogEnter("GroupManager", "GetSecurityLevel");

            try
            {
                return m_dsGroupSettings.GetSecurityLevel();                
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }

            // If reading the security level fails, the standard security level is returned.
            return enSecurityLevel.STANDARD_SECURITY;
        }

        public void SetSecurityLevel(enSecurityLevel level)
        {
            Trace.LogEnter("GroupManager", "SetSecurityLevel");

            try
            {
                // AddDefaultSecuritySettingsIfNeeded also uses this to seed an empty SECURITY
                // table with the standard level.
                m_dsGroupSettings.SetSecurityLevel(level);                
            }
            catch (Exception x)
            {
                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        public enOperatingMode OperatingMode
        {
            get 
            { 
                // The getter reads the dataset without a null check, so reading before Initialize
                // or after Deinitialize throws NullReferenceException, while the setter does
                // nothing in that state.
                return m_dsGroupSettings.OperatingMode; 
            }

            set 
            {
                if (m_dsGroupSettings != null)
                {
                    m_dsGroupSettings.OperatingMode = value;
                }
            }
        }

        //*************************************************************************************
        // private functions
        //*************************************************************************************

        //
        // FindGroupByGRP_NAME
        //
        private DSGROUPSETT.GROUPRow FindGroupByGRP_NAME(string groupName)
        {
            Trace.LogEnter("GroupManager", "FindGroupByGRP_NAME", "{0}", groupName);

            if (String.IsNullOrEmpty(groupName))
            {
                return null;
            }

            try
            {
                // Both sides are trimmed and lower-cased with the current culture, so " Sales "
                // finds a stored "sales", and the first match in table order wins. Errors are
                // logged and reported as null, which callers take to mean no such group.
                groupName = groupName.Trim().ToLower();
                DSGROUPSETT.GROUPRow groupRow = null;

                foreach (DataRow searchedGroupDataRow in m_dsGroupSettings.GROUP.Select())
                {
                    groupRow = searchedGroupDataRow as DSGROUPSETT.GROUPRow;
                    if (groupRow != null &&
                        groupRow.GRP_NAME.Trim().ToLower() == groupName)
                    {
                        return groupRow;
                    }
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                return null;
            }

            return null;
        }

        //
        // AddGroup
        //
        // should provide a unique group name
        //
        // if sourceSysDefFileName is empty, a new settings file is created and saved.
        //
        private DSGROUPSETT.GROUPRow AddGroup(string groupName, string sourceSysDefFileName, string seCentralDictRootPath,
            string entLicServerAddress, int entLicServePort)
        {
            Trace.LogEnter("GroupManager", "AddGroup", "{0}, {1}", groupName, sourceSysDefFileName);

            string errorMsgDetails = "";

            try
            {
                if (String.IsNullOrWhiteSpace(groupName))
                {
                    return null;
                }

                groupName = groupName.Trim();

                // Uses IsGroupNameExisting, so the localized default-group label and any case or
                // whitespace variant of an existing name are rejected.
                if (IsGroupNameExisting(groupName))
                {
                    throw new GroupNameAlreadyExistsException("Group name '" + groupName + "' already exists!",
                        String.Format(Resources.EMGroupManagerStrings.ERROR_GROUP_NAME_ALREADY_EXISTS, groupName));
                }

                //we get the full path of the new file first since we may want to delete it if save settings fails
                string sNewSysDefFileName = "";
                // The reserved default group gets a fixed settings file name instead of a
                // GUID-based one, so recreating it reuses the same file; every other name goes
                // through CreateSysDefFileNameFromGroupName.
                if (groupName.ToUpper() == DEFAULT_GROUP_NAME)
                {
                    sNewSysDefFileName = "GALNENIA.SpeechExec.SystemDefaultSettings.xml";
                }
                else
                {
                    sNewSysDefFileName = CreateSysDefFileNameFromGroupName(groupName);
                }
                // errorMsgDetails holds the full path of the new settings file; it is the copy or
                // save target and is quoted in GroupCannotBeCreatedException. Clearing its
                // read-only attribute first lets an existing file at that path be overwritten.
                errorMsgDetails = m_containingDirectoryPathWithBackslash + sNewSysDefFileName;
                DirectoryHelper.clearReadOnlyFileAttributeSafe(errorMsgDetails);

                // create new group->name row
                DSGROUPSETT.GROUPRow newRow;
                // A non-empty source name, as CopyGroup passes, copies the source's file with
                // overwrite and ignores the license and dictation-root arguments; otherwise a
                // fresh settings file is built and saved.
                if (!String.IsNullOrEmpty(sourceSysDefFileName))
                {
                    DirectoryHelper.copyFile(m_containingDirectoryPathWithBackslash + sourceSysDefFileName, errorMsgDetails, true);
                }
                else
                {
                    SysSettings newSettings = new SysSettings();

                    // Load from system settings
                    newSettings.initFromFile(errorMsgDetails, enWorklistUserRoleEnum.Author);
                    newSettings.initFromFile(errorMsgDetails, enWorklistUserRoleEnum.Transcriptionist);

                    // The new-user wizard is switched off for both roles in every freshly created
                    // group file.
                    newSettings.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)enWorklistUserRoleEnum.Author);
                    newSettings.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)enWorklistUserRoleEnum.Transcriptionist);

                    // RS dependent setting, added as a hard-coded setting rather than in PropertyTable.cs because:
                    // - add it only in case of Enterprise install
                    // - in case of standalone install, RS-related settings shouldn't be created
                    SetSeCentralDictRootPathSettingValue(newSettings, seCentralDictRootPath);

                    // Enterprise License Settings
                    newSettings.setItem(SettingIDs.Enterprise_LicenseServerName, entLicServerAddress, (int)enWorklistUserRoleEnum.Author);
                    newSettings.setItem(SettingIDs.Enterprise_LicenseServerName, entLicServerAddress, (int)enWorklistUserRoleEnum.Transcriptionist);
                    // The port is stored as its decimal string, so 8080 becomes "8080"; the copy
                    // branch never gets here, so CopyGroup's port 0 is not written.
                    newSettings.setItem(SettingIDs.Enterprise_LicenseServerPort, entLicServePort.ToString(), (int)enWorklistUserRoleEnum.Author);
                    newSettings.setItem(SettingIDs.Enterprise_LicenseServerPort, entLicServePort.ToString(), (int)enWorklistUserRoleEnum.Transcriptionist);

                    //lock all speech live service srettings for Dictator role
                    SetAllSpeechLiveServiceSettingsAdminLockedForRole(newSettings, (int)enWorklistUserRoleEnum.Author);
                    //lock all speech live service settings for Transcriptionist role
                    SetAllSpeechLiveServiceSettingsAdminLockedForRole(newSettings, (int)enWorklistUserRoleEnum.Transcriptionist);
                    //lock all master data service settings for Dictator role
                    SetMasterDataServiceSettingsAdminLockedForRole(newSettings, (int)enWorklistUserRoleEnum.Author);
                    //lock all master data service settings for Transcriptionist role
                    SetMasterDataServiceSettingsAdminLockedForRole(newSettings, (int)enWorklistUserRoleEnum.Transcriptionist);
                    //lock the speech kit language and topics list for Dictator role
                    SetSpeechKitLanguageAndTopicsListAdminLockedForRole(newSettings, (int)enWorklistUserRoleEnum.Author);
                    //lock the speech kit language and topics list for Transcriptionist role
                    SetSpeechKitLanguageAndTopicsListAdminLockedForRole(newSettings, (int)enWorklistUserRoleEnum.Transcriptionist);

                    //save settings to file
                    newSettings.saveToFile(errorMsgDetails);
                }

                // The row is added only after the file was copied or saved, so a file failure
                // leaves the GROUP table unchanged. GRP_ID is not set here, so it comes from the
                // table when the row is added, and the public overload returns that value.
                newRow = m_dsGroupSettings.GROUP.NewGROUPRow();
                newRow.GRP_NAME = groupName;
                newRow.GRP_SYSDEFFILENAME = sNewSysDefFileName;
                m_dsGroupSettings.GROUP.AddGROUPRow(newRow);
                return newRow;
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                // CancelEdit on every group row discards any edit still pending in the table. IO
                // and access errors are then reported as GroupCannotBeCreatedException naming the
                // file; other non-localized errors become InternalErrorException.
                foreach (DSGROUPSETT.GROUPRow groupRow in m_dsGroupSettings.GROUP.Rows)
                {
                    groupRow.CancelEdit();
                }

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                if (x is IOException || x is UnauthorizedAccessException)
                {
                    throw new GroupCannotBeCreatedException(
                            String.Format("The group '{0}' cannot be created because the file '{1}' cannot be saved. Exception:\n{2}",
                                groupName,
                                errorMsgDetails,
                                x),
                            String.Format(Resources.EMGroupManagerStrings.ERROR_GROUP_CANNOT_BE_CREATED_BECAUSE_FILE_CANNOT_BE_SAVED,
                                groupName,
                                errorMsgDetails));
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        private void SetAllSpeechLiveServiceSettingsAdminLockedForRole(SysSettings sysSettings, int roleID)
        {
            Trace.LogEnter("GroupManager", "SetAllSpeechLiveServiceSettingsAdminLockedForRole", "roleID: {0}", roleID);

            // Sets the system-override flag on each speech service setting for the given role;
            // AddGroup calls this once for Author and once for Transcriptionist.
            sysSettings.setItemSysOverride(SettingIDs.Enterprise_IsSpeechServiceEnabled, roleID, true);
            sysSettings.setItemSysOverride(SettingIDs.Enterprise_SpeechServiceUrl, roleID, true);

            sysSettings.setItemSysOverride(SettingIDs.Enterprise_IsSpeechServiceTSEnabled, roleID, true);
            sysSettings.setItemSysOverride(SettingIDs.Enterprise_SpeechServiceAllowedTSLanguageCodes, roleID, true);

            sysSettings.setItemSysOverride(SettingIDs.Enterprise_IsSpeechServiceMultiSpeakerTSEnabled, roleID, true);

            sysSettings.setItemSysOverride(SettingIDs.Enterprise_IsSpeechServiceSREnabled, roleID, true);
            sysSettings.setItemSysOverride(SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes, roleID, true);
        }

        private void SetMasterDataServiceSettingsAdminLockedForRole(SysSettings sysSettings, int roleID)
        {
            Trace.LogEnter("GroupManager", "SetAllSpeechLiveServiceSettingsAdminLockedForRole", "roleID: {0}", roleID);

            // Sets the same override flag on the master data service settings for one role;
            // AddGroup calls it for both roles.
            sysSettings.setItemSysOverride(SettingIDs.Enterprise_AutoImportDictPropsFromSEEConfigService, roleID, true);
            sysSettings.setItemSysOverride(SettingIDs.Enterprise_MasterDataServiceUrl, roleID, true);
            sysSettings.setItemSysOverride(SettingIDs.Enterprise_ShowMasterDataWarningAtDeviceDownload, roleID, true);
            sysSettings.setItemSysOverride(SettingIDs.Enterprise_EnablePrefillDPMDictationsWithMasterData, roleID, true);            
        }

        private void SetSrServerCustomDragonProfileFolderSettingsAdminLockedForRole(SysSettings sysSettings, int roleID)
        {
            Trace.LogEnter("GroupManager", "SetSrServerCustomDragonProfileFolderSettingsAdminLockedForRole", "roleID: {0}", roleID);

            sysSettings.setItemSysOverride(SettingIDs.SR_Server_Dragon_UseCustomDragonProfileFolderPath, roleID, true);
            sysSettings.setItemSysOverride(SettingIDs.SR_Server_Dragon_CustomDragonProfileFolderPath, roleID, true);            
        }

        private void SetSpeechKitLanguageAndTopicsListAdminLockedForRole(SysSettings sysSettings, int roleID)
        {
            Trace.LogEnter("GroupManager", "SetSpeechKitLanguageAndTopicsListAdminLockedForRole", "roleID: {0}", roleID);

            // Sets the override flag on the single speech kit language and topics list setting for
            // the given role.
            sysSettings.setItemSysOverride(SettingIDs.SR_SpeechKit_LanguageAndTopicsList, roleID, true);
        }


        //
        // sets the new value for the SeCentralDictRoot variable (%SE_CENTRAL_DICT_ROOT%) in sysSett,
        // and saves it to SettingIDs.Enterprise_System_Variables, dictator and transcriptionist value both
        //
        private void SetSeCentralDictRootPathSettingValue(SysSettings sysSett, string seCentralDictRootPath)
        {
            Trace.LogEnter("GroupManager", "SetSeCentralDictRootPathSettingValue");

            try
            {
                // A null settings object or a blank path leaves the system-variable setting as
                // loaded. Otherwise the value starts from the default variable list with only the
                // central dictation-root variable replaced, so every other variable in the stored
                // list holds its default.
                if (sysSett == null || String.IsNullOrWhiteSpace(seCentralDictRootPath))
                {
                    return;
                }

                VariableList variableListSetting = new VariableList();
                variableListSetting.InitializeDefaults();

                int commandDictRootIndex = variableListSetting.IndexOf("%SE_CENTRAL_DICT_ROOT%");
                variableListSetting[commandDictRootIndex].Value = seCentralDictRootPath;
                // The list is stored as one Base64 string and written identically for Author and
                // Transcriptionist. Any exception, including one from the index lookup, is logged,
                // and the settings are left without this value.
                string newVariableListValueInBase64 = variableListSetting.toBase64();

                sysSett.setItem(SettingIDs.Enterprise_System_Variables,
                    newVariableListValueInBase64,
                    (int)enWorklistUserRoleEnum.Author);

                sysSett.setItem(SettingIDs.Enterprise_System_Variables,
                    newVariableListValueInBase64,
                    (int)enWorklistUserRoleEnum.Transcriptionist);
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        //
        // DeleteGroupRow
        //
        private void DeleteGroupRow(DSGROUPSETT.GROUPRow groupRow, GroupDeleteFlags deleteFlags)
        {
            Trace.LogEnter("GroupManager", "DeleteGroupRow");
            try
            {
                // The default group is protected under both its stored name and its display label,
                // compared after trimming and lower-casing; a null row, from an unknown ID, also
                // returns quietly.
                if (groupRow == null ||
                    groupRow.GRP_NAME.Trim().ToLower() == DEFAULT_GROUP_NAME.Trim().ToLower() || 
                    groupRow.GRP_NAME.Trim().ToLower() == DisplayNameOfDefaultGroup.Trim().ToLower())
                {
                    return;
                }

                int groupID = groupRow.GRP_ID;
                // ID and file name are read before the removal, because a row removed from its
                // table no longer holds data that can be read.
                string containingFileName = groupRow.GRP_SYSDEFFILENAME;

                // delete the row
                m_dsGroupSettings.GROUP.Rows.Remove(groupRow);                

                // delete all rows in other tables associated to this group
                DeleteDictPropRowsAssociatedToGroup(groupID);
                // The dependent rows are removed after the group row, and each helper swallows its
                // own errors, so a failure there leaves those rows in place without undoing the
                // group removal.
                DeleteUserRowsAssociatedToGroup(groupID);

                //delete the containing files
                if (deleteFlags == GroupDeleteFlags.DBRowWithXmlFile)
                {
                    // Deletes the group's settings file and its .bkp sibling from the definition
                    // file's directory; DBRowOnly keeps both.
                    DirectoryHelper.deleteFileSafe(m_containingDirectoryPathWithBackslash + containingFileName);
                    DirectoryHelper.deleteFileSafe(m_containingDirectoryPathWithBackslash + containingFileName + ".bkp");
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new InternalErrorException("Internal error occurred: " + x.Message, Resources.EMGroupManagerStrings.ERROR_INTERNAL_ERROR + "\n" + x.Message, x);
            }
        }

        //
        // deletes the GROUP_DICTPROP rows associated to the group id
        //
        private void DeleteDictPropRowsAssociatedToGroup(int groupID)
        {
            Trace.LogEnter("GroupManager", "DeleteUserRowsAssociatedToGroup", "{0}", groupID);
            try
            {
                // The filter is built from the column name and the integer ID, so group 5 gives
                // "<column>=5"; all matching rows are removed, and errors are only logged.
                DSGROUPSETT.GROUP_DICTPROPRow[] rows =
                        m_dsGroupSettings.GROUP_DICTPROP.Select(
                                    String.Format("{0}={1}", m_dsGroupSettings.GROUP_DICTPROP.DICT_PROP_GRP_IDColumn.ColumnName, groupID)
                                ) as DSGROUPSETT.GROUP_DICTPROPRow[];

                if (rows != null)
                {
                    foreach (DSGROUPSETT.GROUP_DICTPROPRow row in rows)
                    {
                        m_dsGroupSettings.GROUP_DICTPROP.Rows.Remove(row);
                    }
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        //
        // deletes all USER rows that reference the specified group id
        //
        private void DeleteUserRowsAssociatedToGroup(int groupID)
        {
            Trace.LogEnter("GroupManager", "DeleteUserRowsAssociatedToGroup", "{0}", groupID);
            try
            {
                // FindUsersByGRP_ID returns copies in a separate table, so each copy's USR_NAME is
                // used to look up and remove the real row in the dataset's USER table.
                DataTable usersTable = FindUsersByGRP_ID(groupID);
                if (usersTable == null ||
                    usersTable.Rows == null ||
                    usersTable.Rows.Count <= 0)
                {
                    return;
                }

                DSGROUPSETT.USERRow userRow = null;
                foreach (DataRow tempRow in usersTable.Select())
                {
                    userRow = tempRow as DSGROUPSETT.USERRow;
                    if (userRow != null)
                    {
                        m_dsGroupSettings.USER.Rows.Remove(m_dsGroupSettings.USER.GetFirstByUserName(userRow.USR_NAME));
                    }
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        //
        // generates a UNIQUE file name that is a valid file name for the new group
        //
        private string CreateSysDefFileNameFromGroupName(string groupName)
        {
            Trace.LogEnter("GroupManager", "CreateSysDefFileNameFromGroupName", "{0}", groupName);

            try
            {
                //remove invalid file name characters
                char[] invalidFileChars = Path.GetInvalidFileNameChars();
                if (invalidFileChars != null)
                {
                    foreach (char invalidFileChar in invalidFileChars)
                    {
                        if (groupName.Contains(invalidFileChar.ToString() ?? ""))
                        {
                            groupName = groupName.Replace(invalidFileChar.ToString() ?? "", "");
                        }
                    }
                }

                //remove accents from name
                groupName = StringHelper.removeAccents(groupName);

                return groupName + "_" + Guid.NewGuid().ToString() + StringConstants.SETTINGS_FILE_EXTENSION;
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                throw x;
            }
        }

        //
        // WriteSettingsToXML
        //
        // we need this because:
        // - the default DSGROUPSETT.WriteXml writes a schema too, but we don't want that
        // - we may need to handle exceptions, but we don't want to do that everywhere
        //
        private void WriteSettingsToXML()
        {
            Trace.LogEnter("GroupManager", "WriteSettingsToXML");

            StreamWriter stream = null;
            
            try
            {
                // The read-only attribute is cleared only on an existing file; the StreamWriter
                // then creates the file or overwrites all of it.
                if (File.Exists(m_groupDefinitionFile))
                {
                    DirectoryHelper.clearReadOnlyFileAttributeSafe(m_groupDefinitionFile);
                }

                stream = new StreamWriter(m_groupDefinitionFile);
                m_dsGroupSettings.WriteXml(stream);
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                // Non-localized failures, such as an unset path or a directory that cannot be
                // written, become CannotSaveGroupDefinitionFileException; a null path is shown as
                // empty text in the localized message.
                throw new CannotSaveGroupDefinitionFileException("Cannot save group definition file: " + m_groupDefinitionFile,
                    String.Format(Resources.EMGroupManagerStrings.ERROR_CANNOT_SAVE_GROUP_DEFINITION_FILE,
                        (m_groupDefinitionFile == null ? "" : m_groupDefinitionFile)));
            }
            finally
            {
                // Runs on both success and failure; a null stream means the StreamWriter
                // constructor itself failed, so there is nothing to flush.
                if (stream != null)
                {
                    stream.Flush();
                    stream.Close();
                }
            }
        }

        //
        // SaveGroupDefinition
        //
        // calling this function is needed after add, copy, rename, delete, new setting value, user move.
        //
        // m_groupDefinitionFile has to be non-null and the directory has to be accessable.
        //
        public void SaveGroupDefinition()
        {
            Trace.LogEnter("GroupManager", "SaveGroupDefinition");

            try
            {
                // The version row is refreshed before writing, so every saved file carries it;
                // this method is the only way edits made through the other members reach the
                // definition file.
                AddVersionNumber();

                WriteSettingsToXML();
            }
            catch (Exception x)
            {
                Trace.LogError(x);

                SpeechExecLocalizedException spxx = x as SpeechExecLocalizedException;
                if (spxx != null)
                {
                    throw spxx;
                }

                throw new CannotSaveGroupDefinitionFileException("Cannot save group definition file: " + m_groupDefinitionFile,
                    String.Format(Resources.EMGroupManagerStrings.ERROR_CANNOT_SAVE_GROUP_DEFINITION_FILE,
                        (m_groupDefinitionFile == null ? "" : m_groupDefinitionFile)));
            }
        }

        // 
        // AddVersionNumber
        //
        // call this function to add the latest version number of SpeechExec to the group definition file
        //
        private void AddVersionNumber()
        {
            Trace.LogEnter("GroupManager", "AddVersionNumber");

            try
            {
                //we need to clear because version number element is added again to the xml file
                m_dsGroupSettings.VERSION.Clear();
                // Clearing first leaves exactly one VERSION row, so repeated saves do not pile up
                // version elements; the number written is always the literal 3.0, whatever the
                // file held before.
                DSGROUPSETT.VERSIONRow verRow = m_dsGroupSettings.VERSION.NewVERSIONRow();
                
                verRow.VERSION_NUMBER = "3.0";
                m_dsGroupSettings.VERSION.AddVERSIONRow(verRow);
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        private void AddDefaultSettingsIfNeeded()
        {
            Trace.LogEnter("GroupManager", "AddDefaultSettingsIfNeeded");

            try
            {
                // Runs in this order: default group first, which may write a settings file, then
                // login, security and operating mode. Each step catches its own errors, so one
                // failing step does not stop the others.
                AddDefaultGroupIfNeeded();

                AddDefaultLoginSettingsIfNeeded();

                AddDefaultSecuritySettingsIfNeeded();

                AddDefaultOperatingModeIfNeeded();
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        //
        // adds default row to table LOGIN if it doesn't exist
        //        
        private void AddDefaultLoginSettingsIfNeeded()
        {
            Trace.LogEnter("GroupManager", "AddDefaultLoginSettingsIfNeeded");

            try
            {
                // Login settings are rewritten on every Initialize. An empty table gets defaults.
                // A typed first row is read back and written again through SetLoginSettings,
                // falling back to defaults if reading fails. Any other first row is replaced with
                // defaults.
                if (m_dsGroupSettings.LOGIN.Rows.Count <= 0)
                {
                    SetLoginSettings(new LoginSettings());
                }
                else if (m_dsGroupSettings.LOGIN.Rows[0] is DSGROUPSETT.LOGINRow)
                {
                    LoginSettings loginSettings = null;
                    try
                    {
                        loginSettings = m_dsGroupSettings.GetLoginSettings();
                    }
                    catch (Exception x)
                    {
                        Trace.LogError(x);
                        loginSettings = null;
                    }

                    if (loginSettings != null)
                    {
                        //overwrites the previous setting and saves it in another format
                        SetLoginSettings(loginSettings);
                    }
                    else
                    {
                        //default values
                        SetLoginSettings(new LoginSettings());
                    }
                }
                else
                {
                    //default values
                    SetLoginSettings(new LoginSettings());
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        //
        // adds default row to table SECURITY if it doesn't exist
        //        
        private void AddDefaultSecuritySettingsIfNeeded()
        {
            Trace.LogEnter("GroupManager", "AddDefaultSecuritySettingsIfNeeded");

            try
            {
                // Only an empty SECURITY table is seeded; an existing level is kept even if it
                // cannot be read, in which case GetSecurityLevel falls back to the standard level.
                if (m_dsGroupSettings.SECURITY.Rows.Count <= 0)
                {
                    SetSecurityLevel(enSecurityLevel.STANDARD_SECURITY);
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        private void AddDefaultGroupIfNeeded()
        {
            Trace.LogEnter("GroupManager", "AddDefaultGroupIfNeeded");

            try
            {
                bool bAddDefaultGroup = true;
                foreach (DSGROUPSETT.GROUPRow grpRow in m_dsGroupSettings.GROUP)
                {
                    // Presence is checked by exact, case-sensitive GRP_NAME, so a stored name that
                    // differs only in case is not counted; AddGroup then refuses the duplicate,
                    // and that error is only logged. Otherwise the public AddGroup creates the
                    // group with an empty dictation root and license server, the literal port
                    // shown, and the fixed default file name.
                    if (grpRow != null && grpRow.GRP_NAME == DEFAULT_GROUP_NAME)
                    {
                        bAddDefaultGroup = false;
                        break;
                    }
                }

                if (bAddDefaultGroup)
                {
                    AddGroup(DEFAULT_GROUP_NAME,
                                "", 
                                "", 
                                13667);
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }

        private void AddDefaultOperatingModeIfNeeded()
        {
            Trace.LogEnter("GroupManager", "AddDefaultOperatingModeIfNeeded");

            try
            {
                // An empty OPERATING_MODE table gets one row with the value 0; existing rows are
                // kept.
                if (m_dsGroupSettings.OPERATING_MODE.Rows.Count <= 0)
                {
                    m_dsGroupSettings.OPERATING_MODE.Rows.Clear();

                    m_dsGroupSettings.OPERATING_MODE.AddOPERATING_MODERow(0);
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }


        //
        // COMMAND GROUP PROPERTIES SETTINGS
        //
        public void UpdateGroupCustomDictationProperties(int groupID, DSGROUPSETT.GROUP_DICTPROPDataTable groupDictPropTable,
            DSGROUPSETT.GROUP_DICTPROPDataTable originalGroupDictPropTable)
        {
            Trace.LogEnter("GroupManager", "UpdateGroupCustomDictationProperties", "{0}", groupID);

            // Passed straight to the dataset with no catch, so its exceptions reach the caller
            // without logging or wrapping.
            m_dsGroupSettings.UpdateGroupCustomDictationProperties(groupID, groupDictPropTable, originalGroupDictPropTable);
        }

        //
        // returns a DataTable that contains the customizable dictation properties of the specified group.
        //
        public DSGROUPSETT.GROUP_DICTPROPDataTable GetCustomizableDictationPropertiesForGroup(
            int groupID)
        {
            Trace.LogEnter("GroupManager", "GetCustomizableDictationPropertiesForGroup", "{0}", groupID);

            // Also passed straight to the dataset with no catch; the returned table comes directly
            // from the dataset.
            return m_dsGroupSettings.GetCustomizableDictationPropertiesForGroup(groupID);
        }
    }
}

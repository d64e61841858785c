/*
 * Handles folder settings for authors and groups, resolves folder-path placeholders, and builds
 * the user and group lists shown in Enterprise Manager. An edited folder is first built with
 * CreateFolderItemFromPropertyColl. DoGroupFolderUpdate or DoAuthorFolderUpdate then stores it.
 * Each update keeps the pre-change value in m_changedGroupFinishedFolders or
 * m_changedAuthorFolders and reports to UserRelationshipManager when a path changes. Both update
 * methods act only in SIMPLE operating mode, and a group update can pass its finished folder on to
 * every author member. CreateUserDataList fills m_membersOfDefaultGroup, which UserAlreadyExists
 * then checks. DisableADSyncAndSetUsersToOneGroup resolves users who are in several groups while
 * the repository is locked.
 */
using Infragistics.Win.Layout;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;
using SpExec.Enterprise.ADSync;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using SpExec.Enterprise.ConfigurationRoot.Storage;
using SpExec.Enterprise.ConfigurationRoot;
using System.Linq;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Shared;
using System.Windows;
using Constants = ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
    /// <summary>
    /// Main internal Enterprise Manager functionality and data access class
    /// </summary>
    internal partial class EMSystemManagementCenter
    {
        #region public interface

        /// <summary>
        /// Builds a new FolderItem field by field. A field is taken from propertyColl when that
        /// collection holds a FolderNodeProperty keyed by the matching FOLDERS column name;
        /// otherwise it is taken from originalFolderItem. Returns null if either argument is null.
        /// ID, Type and CreatedByAdmin always come from the original. LastModified is set to
        /// DateTime.Now, and FolderItemsDiffer compares that field too, so the result usually
        /// counts as changed against its original even when no property overrides a value.
        /// </summary>
        internal FolderItem CreateFolderItemFromPropertyColl(FolderItem originalFolderItem, PropertyColl propertyColl)
        {
            Trace.LogEnter("EMSystemManagementCenter", "CreateFolderItemFromPropertyColl");

            if ((originalFolderItem == null) || (propertyColl == null))
            {
                return null;
            }

            FolderNodeProperty fnp = null;

            // A new DSSYSSETT is created only to read the FOLDERS column names, which serve as the
            // property keys; no rows are read from it.
            DSSYSSETT.FOLDERSDataTable foldersDataTable = new DSSYSSETT().FOLDERS;
            string sDisplayName = originalFolderItem.DisplayName;
            if (propertyColl.IsUniqueIDExists(foldersDataTable.DISPLAY_NAMEColumn.ColumnName))
            {
                fnp = propertyColl[foldersDataTable.DISPLAY_NAMEColumn.ColumnName] as FolderNodeProperty;
                // If a property exists under this key but is not a FolderNodeProperty, the cast
                // yields null and the original value is kept.
                if (fnp != null)
                {
                    sDisplayName = fnp.Value;
                }
            }

            bool bVisible = originalFolderItem.Visible;
            if (propertyColl.IsUniqueIDExists(foldersDataTable.VISIBLEColumn.ColumnName))
            {
                fnp = propertyColl[foldersDataTable.VISIBLEColumn.ColumnName] as FolderNodeProperty;
                if (fnp != null)
                {
                    // Flag properties arrive as database strings and are converted with
                    // EnumHelper.getBoolFromDbString before use.
                    bVisible = EnumHelper.getBoolFromDbString(fnp.Value);
                }
            }

            bool bLockedByAdminForNewUser = originalFolderItem.LockedByAdminForNewUser;
            if (propertyColl.IsUniqueIDExists(foldersDataTable.LOCKED_BY_ADMIN_FOR_NEW_USERColumn.ColumnName))
            {
                fnp = propertyColl[foldersDataTable.LOCKED_BY_ADMIN_FOR_NEW_USERColumn.ColumnName] as FolderNodeProperty;
                if (fnp != null)
                {
                    bLockedByAdminForNewUser = EnumHelper.getBoolFromDbString(fnp.Value);
                }
            }

            bool bLockedByAdminForExistingUser = originalFolderItem.LockedByAdminForExistingUser;
            if (propertyColl.IsUniqueIDExists(foldersDataTable.LOCKED_BY_ADMIN_FOR_EXISTING_USERColumn.ColumnName))
            {
                fnp = propertyColl[foldersDataTable.LOCKED_BY_ADMIN_FOR_EXISTING_USERColumn.ColumnName] as FolderNodeProperty;
                if (fnp != null)
                {
                    bLockedByAdminForExistingUser = EnumHelper.getBoolFromDbString(fnp.Value);
                }
            }

            bool bLockedForCurrentUser = originalFolderItem.LockedForCurrentUser;
            if (propertyColl.IsUniqueIDExists(foldersDataTable.LOCKED_FOR_CURRENT_USERColumn.ColumnName))
            {
                fnp = propertyColl[foldersDataTable.LOCKED_FOR_CURRENT_USERColumn.ColumnName] as FolderNodeProperty;
                if (fnp != null)
                {
                    bLockedForCurrentUser = EnumHelper.getBoolFromDbString(fnp.Value);
                }
            }

            string sPath = originalFolderItem.Path;
            if (propertyColl.IsUniqueIDExists(foldersDataTable.PATHColumn.ColumnName))
            {
                fnp = propertyColl[foldersDataTable.PATHColumn.ColumnName] as FolderNodeProperty;
                if (fnp != null)
                {
                    sPath = fnp.Value;
                }
            }

            bool bShowSubfoldersInTree = originalFolderItem.ShowSubfoldersInTree;
            if (propertyColl.IsUniqueIDExists(foldersDataTable.ALLOW_SUBDIRS_IN_TREEColumn.ColumnName))
            {
                fnp = propertyColl[foldersDataTable.ALLOW_SUBDIRS_IN_TREEColumn.ColumnName] as FolderNodeProperty;
                if (fnp != null)
                {
                    bShowSubfoldersInTree = EnumHelper.getBoolFromDbString(fnp.Value);
                }
            }

            bool bShowSubfolderContents = originalFolderItem.ShowSubfolderContents;
            if (propertyColl.IsUniqueIDExists(foldersDataTable.ALLOW_SUBFILES_IN_LISTColumn.ColumnName))
            {
                fnp = propertyColl[foldersDataTable.ALLOW_SUBFILES_IN_LISTColumn.ColumnName] as FolderNodeProperty;
                if (fnp != null)
                {
                    bShowSubfolderContents = EnumHelper.getBoolFromDbString(fnp.Value);
                }
            }
            
            // ID and Type are always taken from the original, so the new item keeps the identity
            // of the folder it replaces.
            FolderItem newFolderItem = new FolderItem(originalFolderItem.ID, originalFolderItem.Type, sPath, sDisplayName,
                bShowSubfoldersInTree, bShowSubfolderContents, bVisible,
                bLockedByAdminForNewUser, bLockedByAdminForExistingUser, bLockedForCurrentUser, DateTime.Now)
            {
                CreatedByAdmin = originalFolderItem.CreatedByAdmin
            };

            return newFolderItem;
        }

        /// <summary>
        /// Replaces one relationship folder of an author in that author's UserData. Returns false
        /// when the operating mode is not SIMPLE, when the name is empty, when the item or user is
        /// missing, or when FolderItemsDiffer finds no change. Otherwise it returns true. The two
        /// ref lists collect transcriptionist and group names whose links were removed. They are
        /// created here only when links are being deleted, so a null list passed in can come back
        /// still null.
        /// </summary>
        internal bool DoAuthorFolderUpdate(string authorName, RelationshipFolderType folderType, FolderItem newFolderItem, ref List<string> individualTransNamesLinkDeletedFor, ref List<string> transGroupsLinkDeletedFor)
        {
            Trace.LogEnter("EMSystemManagementCenter", "DoAuthorFolderUpdate", "{0}", authorName);

            if ((_groupManager.OperatingMode != enOperatingMode.SIMPLE) || string.IsNullOrEmpty(authorName) || (newFolderItem == null))
            {
                return false;
            }

            UserData userData = GetUserData(authorName, true);
            if (userData == null)
            {
                return false;
            }

            FolderItem oldFolderItem = null;
            if (userData.RelationshipFolders.ContainsKey(folderType))
            {
                oldFolderItem = userData.RelationshipFolders[folderType];
            }

            if (!FolderItemsDiffer(oldFolderItem, newFolderItem))
            {
                return false;
            }

            // The key is the trimmed, lower-cased author name. Only the first old value per author
            // and folder type is stored, so after several edits the entry still holds the folder
            // from before the first change. That stored value is null if the author had no folder
            // of that type.
            if (!m_changedAuthorFolders.ContainsKey(authorName.Trim().ToLower()))
            {
                m_changedAuthorFolders[authorName.Trim().ToLower()] = new Dictionary<RelationshipFolderType, FolderItem>();
            }
            if (!m_changedAuthorFolders[authorName.Trim().ToLower()].ContainsKey(folderType))
            {
                m_changedAuthorFolders[authorName.Trim().ToLower()][folderType] = oldFolderItem;
            }

            // update author folder
            userData.RelationshipFolders[folderType] = newFolderItem;

            // if path has changed delete links for finished document path placeholders
            // as the files needs to be transferred then
            if (oldFolderItem == null || oldFolderItem.Path.Trim().ToLower() != newFolderItem.Path.Trim().ToLower())
            {
                string sFinishedDocPathPlaceholder = "";
                if (!PathContainsLocalPathPlaceholders(newFolderItem.Path, out sFinishedDocPathPlaceholder))
                {
                    // inform UserRelationshipManager to update file path information for all doc. links
                    // for the respective folder type
                    string absolutePathOfThisFolder = this.TryToResolveFolderPathForGroupOrAuthor(
                        RelationshipParticipantType.USER, folderType, -1, authorName);

                    UserRelationshipManager.I.OnAuthorFolderPathChanged(authorName, folderType, absolutePathOfThisFolder);
                }
                else
                {
                    // if path for finished folder contains local path placeholders
                    // then delete all links for this folder since transfer is not
                    // possible anymore
                    DSUSERREL.USERRELRow[] relatedDocumentRows = 
                        UserRelationshipManager.I.GetRelations(authorName, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Author);

                    // When there are no relations, the method returns true without creating the
                    // ref lists.
                    if (relatedDocumentRows == null)
                    {
                        return true;
                    }

                    if (individualTransNamesLinkDeletedFor == null)
                    {
                        individualTransNamesLinkDeletedFor = new List<string>();
                    }
                    if (transGroupsLinkDeletedFor == null)
                    {
                        transGroupsLinkDeletedFor = new List<string>();
                    }

                    // Detached rows are skipped. Each transcriptionist name is added once to the
                    // matching list, and List.Contains compares case-sensitively.
                    foreach (DSUSERREL.USERRELRow docRow in relatedDocumentRows)
                    {
                        if ((docRow == null) || (docRow.RowState == DataRowState.Detached))
                        {
                            continue;
                        }

                        RelationshipParticipantType transcriptionistType = 
                            UserRelationshipManager.GetRelationshipParticipantTypeFromString(docRow.USERREL_TRAN_TYPE);

                        // Only a type parsed as GROUP goes to the group list; every other
                        // participant type is treated as an individual transcriptionist.
                        if (transcriptionistType == RelationshipParticipantType.GROUP)
                        {
                            if (!transGroupsLinkDeletedFor.Contains(docRow.USERREL_TRAN_NAME))
                            {
                                transGroupsLinkDeletedFor.Add(docRow.USERREL_TRAN_NAME);
                            }
                        }
                        else
                        {
                            if (!individualTransNamesLinkDeletedFor.Contains(docRow.USERREL_TRAN_NAME))
                            {
                                individualTransNamesLinkDeletedFor.Add(docRow.USERREL_TRAN_NAME);
                            }
                        }

                        // DeleteLink runs for every row even when the name was already in a list,
                        // so several rows for the same transcriptionist lead to several calls.
                        UserRelationshipManager.I.DeleteLink(folderType, RelationshipParticipantType.USER,
                            authorName, transcriptionistType, docRow.USERREL_TRAN_NAME);
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Replaces the finished folder of a group. Returns false when the mode is not SIMPLE, when
        /// the item or group is missing, or when the existing folder equals the new one; a group
        /// with no finished folder always counts as changed. Returns true after the replacement,
        /// even if nothing reaches the members.
        /// </summary>
        internal bool DoGroupFolderUpdate(int groupID, FolderItem newFolderItem, ref List<string> individualTransNamesLinkDeletedFor, ref List<string> transGroupsLinkDeletedFor)
        {
            Trace.LogEnter("EMSystemManagementCenter", "DoGroupFolderUpdate", "{0}", groupID);
            
            if ((_groupManager.OperatingMode != enOperatingMode.SIMPLE) || (newFolderItem == null))
            {
                return false;
            }

            GroupData groupData = GetGroupData(groupID);
            if (groupData == null)
            {
                return false;
            }

            if ((groupData.FinishedFolder != null) && (!FolderItemsDiffer(groupData.FinishedFolder, newFolderItem)))
            {
                return false;
            }

            bool bPathChanged = false;
            // Path comparison ignores case and surrounding whitespace; a missing current folder
            // always counts as a path change.
            if ((groupData.FinishedFolder == null) || (groupData.FinishedFolder.Path.Trim().ToLower() != newFolderItem.Path.Trim().ToLower()))
            {
                bPathChanged = true;
            }

            // Only the first pre-change folder per group ID is stored, which may be null; later
            // updates in the same session keep that first value.
            if (!m_changedGroupFinishedFolders.ContainsKey(groupID))
            {
                m_changedGroupFinishedFolders[groupID] = groupData.FinishedFolder;
            }

            // The override counts as active when a folder exists and either the group's
            // FolderOverrideItem flag is set or the folder is locked for existing users. After the
            // assignment the folder is never null, so only those two flags decide the second
            // value.
            bool bWasFolderOverrideActive = (groupData.FinishedFolder != null) && (groupData.FolderOverrideItem || groupData.FinishedFolder.LockedByAdminForExistingUser);
            groupData.FinishedFolder = newFolderItem;
            bool bIsFolderOverrideActive = (groupData.FinishedFolder != null) && (groupData.FolderOverrideItem || groupData.FinishedFolder.LockedByAdminForExistingUser);

            // Members are updated when the override turns on, whatever the path, or when it stays
            // on and the path changed; turning it off or leaving it off changes nothing. Example:
            // the old folder is unlocked, FolderOverrideItem is false, and the new folder has
            // LockedByAdminForExistingUser set. The override was off and is now on, so every
            // author member is updated even though the path is the same.
            if (((!bWasFolderOverrideActive) && bIsFolderOverrideActive) ||
                (bWasFolderOverrideActive && bIsFolderOverrideActive && bPathChanged))
            {
                DSGROUPSETT.USERDataTable groupMembers = GetGroupMembers(groupID);
                if (groupMembers != null)
                {
                    UserData authorData = null;
                    foreach (DSGROUPSETT.USERRow userRow in groupMembers)
                    {
                        if (userRow == null)
                        {
                            continue;
                        }
                        // Only members whose role is AUTH or BOTH get the folder, each as a
                        // separate Clone result rather than the shared newFolderItem. Return
                        // values are ignored, and the ref lists build up across all members.
                        authorData = GetUserData(userRow.USR_NAME, true);
                        if ((authorData != null) && 
                            ((authorData.UserRole == enNewUserRole.AUTH) || (authorData.UserRole == enNewUserRole.BOTH)))
                        {
                            DoAuthorFolderUpdate(userRow.USR_NAME, RelationshipFolderType.AUTHOR_FINISHED,
                                newFolderItem.Clone() as FolderItem, ref individualTransNamesLinkDeletedFor,
                                ref transGroupsLinkDeletedFor);
                        }
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Returns false only when both items are non-null, their string fields match ignoring case
        /// and surrounding whitespace, all flags match, and LastModified is exactly equal. A null
        /// on either side, or on both, returns true. Any exception, such as a null ID or Path, is
        /// logged and also returns true.
        /// </summary>
        internal bool FolderItemsDiffer(FolderItem folderItem1, FolderItem folderItem2)
        {
            Trace.LogEnter("EMSystemManagementCenter", "FolderItemsDiffer");

            try
            {
                if ((folderItem1 != null) && (folderItem2 != null))
                {
                    if ((folderItem1.ID.Trim().ToLower() == folderItem2.ID.Trim().ToLower()) &&
                        (folderItem1.Type.ID.Trim().ToLower() == folderItem2.Type.ID.Trim().ToLower()) &&
                        (folderItem1.DisplayName.Trim().ToLower() == folderItem2.DisplayName.Trim().ToLower()) &&
                        (folderItem1.Path.Trim().ToLower() == folderItem2.Path.Trim().ToLower()) &&
                        (folderItem1.Visible == folderItem2.Visible) &&
                        (folderItem1.ShowSubfoldersInTree == folderItem2.ShowSubfoldersInTree) &&
                        (folderItem1.ShowSubfolderContents == folderItem2.ShowSubfolderContents) &&
                        (folderItem1.LockedByAdminForNewUser == folderItem2.LockedByAdminForNewUser) &&
                        (folderItem1.LockedByAdminForExistingUser == folderItem2.LockedByAdminForExistingUser) &&
                        (folderItem1.LockedForCurrentUser == folderItem2.LockedForCurrentUser) &&
                        (folderItem1.CreatedByAdmin == folderItem2.CreatedByAdmin))
                    {
                        if (folderItem1.LastModified.CompareTo(folderItem2.LastModified) == 0)
                            return false;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            return true;
        }

        /// <summary>
        /// Returns a usable path for a folder, or an empty string if any piece is missing. For
        /// GROUP only AUTHOR_FINISHED is supported, and the path comes from the group's finished
        /// folder. For USER the path comes from GetRelationshipFolderItemOfAuthor, and the author's
        /// author group supplies the central root value.
        /// </summary>
        internal string TryToResolveFolderPathForGroupOrAuthor(
            RelationshipParticipantType participantType, RelationshipFolderType  folderType, int groupID, string authorName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "TryToResolveFolderPathForGroupOrAuthor", "{0}, {1}", groupID, authorName);
            string sPath = "";

            GroupData groupData = null;

            if (participantType == RelationshipParticipantType.GROUP)
            {
                if (folderType != RelationshipFolderType.AUTHOR_FINISHED)
                {
                    return "";
                }

                groupData = GetGroupData(groupID);
                if (groupData == null)
                {
                    return "";
                }
                if (groupData.FinishedFolder != null)
                {
                    sPath = groupData.FinishedFolder.Path;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(authorName))
                {
                    return "";
                }

                UserData userData = GetUserData(authorName, true);
                if (userData == null)
                {
                    return "";
                }

                bool isLockedForCurrentUser;
                FolderItem relFolderItem = GetRelationshipFolderItemOfAuthor(authorName, folderType, out isLockedForCurrentUser);
                if (relFolderItem == null)
                {
                    return "";
                }
                sPath = relFolderItem.Path;

                groupData = GetGroupData(userData.AuthorGroupID);
                if (groupData == null)
                {
                    return "";
                }
            }

            if (string.IsNullOrEmpty(sPath))
            {
                return "";
            }

            // substitute variable %SE_CENTRAL_DICT_ROOT% with its value from the SysDef file
            if (sPath.Trim().ToLower().StartsWith("%SE_CENTRAL_DICT_ROOT%".Trim().ToLower()))
            {
                string sValue = "";
                if (!string.IsNullOrEmpty(groupData.SECentralDictRootValue))
                {
                    sValue = DirectoryHelper.addMissingBackslash(groupData.SECentralDictRootValue);
                }

                // Leading backslashes of the remainder are stripped so that joining it to the
                // backslash-terminated root does not double the separator.
                string sRelativePath = sPath.Substring("%SE_CENTRAL_DICT_ROOT%".Length).TrimStart(new char[] { '\\' });
                sPath = DirectoryHelper.addMissingBackslash(sValue) + sRelativePath;
            }

            // substitute variables for author related path
            if (participantType == RelationshipParticipantType.USER)
            {
                // Both placeholders are replaced with the author name wherever they occur, found
                // case-insensitively. %USERNAME% is handled first, but it does not match inside
                // %LOGON_USERNAME%, because there the underscore, not a percent sign, comes before
                // USERNAME. Example: D:\Dict\%USERNAME%\Done for author1 becomes
                // D:\Dict\author1\Done.
                int iPosPlaceholder = 0;

                while ((!string.IsNullOrEmpty(sPath)) && ((iPosPlaceholder = sPath.Trim().ToLower().IndexOf("%USERNAME%".Trim().ToLower())) >= 0))
                {
                    sPath = sPath.Remove(iPosPlaceholder, "%USERNAME%".Length).Insert(iPosPlaceholder, authorName);
                }

                while ((!string.IsNullOrEmpty(sPath)) && ((iPosPlaceholder = sPath.Trim().ToLower().IndexOf("%LOGON_USERNAME%".Trim().ToLower())) >= 0))
                {
                    sPath = sPath.Remove(iPosPlaceholder, "%LOGON_USERNAME%".Length).Insert(iPosPlaceholder, authorName);
                }

            }

            return sPath; 
        }

        /// <summary>
        /// Function to read secentral dict root directory from SysDef
        /// </summary>
        internal string GetSECentralDictRootPlaceholderValueFromSysDefFile(string sysDefFilePath)
        {
            // Reads the Enterprise_System_Variables setting for the Author role from the SysDef
            // XML and decodes only its first value. Returns an empty string when the file is
            // missing, when the setting is absent or empty, or on any logged exception.
            Trace.LogEnter("EMSystemManagementCenter", "GetSECentralDictRootPlaceholderValueFromSysDefFile", "{0}", sysDefFilePath);

            try
            {
                FileInfo sysDefFileInfo = new FileInfo(sysDefFilePath);
                if (sysDefFileInfo.Exists)
                {
                    StringCollection sysVarsCollection = SettingsXMLHelper.GetSettingValue(sysDefFilePath, Constants.SettingIDs.Enterprise_System_Variables.ID, enWorklistUserRoleEnum.Author);
                    if ((sysVarsCollection != null) && (sysVarsCollection.Count > 0))
                    {
                        string sBase64String = sysVarsCollection[0];
                        return GetSECentralDictRootPlaceholderValueFromBase64String(sBase64String);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            return "";
        }

        /// <summary>
        /// Function to get SE_CENTRAL_DICT_ROOT value from a Base64 encoded string
        /// </summary>
        internal string GetSECentralDictRootPlaceholderValueFromBase64String(string sBase64)
        {
            // Decodes the Base64 text into bytes, XML-deserializes them as a VariableList, and
            // looks up the central dict root value. Invalid Base64 or XML, or a result that is not
            // a VariableList, leads to a logged exception and an empty string.
            Trace.LogEnter("EMSystemManagementCenter", "GetSECentralDictRootPlaceholderValueFromBase64String", "{0}", sBase64);

            try
            {
                if (!string.IsNullOrEmpty(sBase64))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(VariableList));
                    MemoryStream stream = new MemoryStream(Convert.FromBase64String(sBase64));
                    VariableList varsList = ser.Deserialize(stream) as VariableList;
                    return varsList.GetValue("%SE_CENTRAL_DICT_ROOT%");
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            return "";
        }

        /// <summary>
        /// Passes the user name and display name to UserDisplayNameUpdated subscribers; it does
        /// nothing when there are none.
        /// </summary>
        private void OnUserDisplayNameUpdated(string userName, string displayName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "OnUserDisplayNameUpdated", "{0}, {1}", userName, displayName);

            if (UserDisplayNameUpdated != null)
            {
                UserDisplayNameUpdated(userName, displayName);
            }
        }

        /// <summary>
        /// A null or empty name returns false. Otherwise the group manager is asked first, and then
        /// the default-group member table built by CreateUserDataList is searched, comparing names
        /// case-insensitively after trimming. Exceptions are logged and thrown again to the caller.
        /// </summary>
        internal bool UserAlreadyExists(string userName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "UserAlreadyExists", "{0}", userName);

            try
            {
                if (!string.IsNullOrEmpty(userName))
                {
                    if (_groupManager.UserAlreadyExist(userName))
                    {
                        return true;
                    }

                    if (MembersOfDefaultGroup != null)
                    {
                        userName = userName.Trim().ToLower();
                        foreach (DSGROUPSETT.USERRow userRow in MembersOfDefaultGroup)
                        {
                            if ((userRow != null) && userRow.USR_NAME.Trim().ToLower() == userName)
                            {
                                return true;
                            }
                        }
                    }

                }
                return false;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw e;
            }
        }

        /// <summary>
        /// Sets sPlaceholder and returns true when the path contains %SE_LOCAL_DICT_ROOT% or
        /// %SE_LOCAL_TEMP% anywhere, matched case-insensitively. The dict root is checked first, so
        /// if both appear it is the one reported. DoAuthorFolderUpdate uses this check to choose
        /// between reporting a path change and deleting links.
        /// </summary>
        internal static bool PathContainsLocalPathPlaceholders(string sPath, out string sPlaceholder)
        {
            Trace.LogEnter("EMSystemManagementCenter", "PathContainsLocalPathPlaceholders", "{0}", sPath);

            sPlaceholder = "";

            try
            {
                if (string.IsNullOrEmpty(sPath))
                {
                    return false;
                }

                if (sPath.Trim().ToLower().Contains("%SE_LOCAL_DICT_ROOT%".Trim().ToLower()))
                {
                    sPlaceholder = "%SE_LOCAL_DICT_ROOT%";
                }
                else if (sPath.Trim().ToLower().Contains("%SE_LOCAL_TEMP%".Trim().ToLower()))
                {
                    sPlaceholder = "%SE_LOCAL_TEMP%";
                }

            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            return sPlaceholder != "";
        }

        /// <summary>
        /// Function to get table of all groups
        /// </summary>
        internal List<GroupItem> GetGroupItems()
        {
            // One GroupItem is created per entry of m_groupDataList, in list order, using the raw
            // group name rather than GetGroupDisplayName.
            Trace.LogEnter("EMSystemManagementCenter", "GetGroupItems");

            List<GroupItem> groupItems = new List<GroupItem>();

            m_groupDataList.ForEach((groupData) =>
            {
                groupItems.Add(new GroupItem(groupData.ID, groupData.Name));
            });

            return groupItems;
        }

        /// <summary>
        /// Function to create UserInformation Table
        /// </summary>
        internal List<UserInformation> GetUserInformationList()
        {
            // One entry is added per user in m_userDataList. The enNewUserRole value is cast to
            // UserRole by its underlying numeric value.
            Trace.LogEnter("EMSystemManagementCenter", "GetUserInformationList");

            List<UserInformation> userInformationList = new List<UserInformation>();

            m_userDataList.ForEach((userData) =>
            {
                // Users whose names contain the site-code suffix are built from their name,
                // groups and role.
                if (userData.UserName.ToLower().Contains((Constants.SiteCode_Suffix.Get()).ToLower()))
                {
                    userInformationList.Add(new UserInformation(userData.UserName, userData.AuthorGroupID, userData.TranscriptionistGroupID, (UserRole)userData.UserRole));
                }
                else
                {
                    userInformationList.Add(new UserInformation(userData.UserName, userData.AuthorGroupID, userData.TranscriptionistGroupID, (UserRole)userData.UserRole));
                }
            });

            return userInformationList;
        }

        /// <summary>
        /// Gets ID of the default group
        /// </summary>
        internal int GetIDOfDefaultGroup()
        {
            Trace.LogEnter("EMSystemManagementCenter", "GetIDOfDefaultGroup");

            return _groupManager.GetIDOfDefaultGroup();
        }

        /// <summary>
        /// Gets data of all users which belong to several groups (any role).
        /// </summary>
        /// <returns>
        /// dictionary with key user name and value list of GroupProperties of the groups this user belongs to.
        /// </returns>
        internal Dictionary<string, List<GroupProperties>> GetUsersBelongingToSeveralGroups()
        {
            // Users are checked against groups in any of the three listed roles, and only those
            // found in more than one group are returned. Each list is new but holds the same
            // GroupProperties objects the group manager returned. A user name that appears twice
            // in m_userDataList keeps the later result.
            Trace.LogEnter("EMSystemManagementCenter", "GetUsersBelongingToSeveralGroups");

            Dictionary<string, List<GroupProperties>> dctUsersBelongToSeveralGroups = new Dictionary<string, List<GroupProperties>>();

            List<enWorklistUserRoleEnum> roles = new List<enWorklistUserRoleEnum> { enWorklistUserRoleEnum.Undefined, enWorklistUserRoleEnum.Author, enWorklistUserRoleEnum.Transcriptionist };
            List<GroupProperties> lstGroups;

            foreach (UserData userData in m_userDataList)
            {
                if (userData == null)
                {
                    continue;
                }
                lstGroups = _groupManager.GetGroupPropertiesForUser(userData.UserName, roles);
                if (lstGroups != null && lstGroups.Count > 1)
                {
                    dctUsersBelongToSeveralGroups[userData.UserName] = new List<GroupProperties>();
                    lstGroups.ForEach((groupProps) =>
                    {
                        dctUsersBelongToSeveralGroups[userData.UserName].Add(groupProps);
                    });
                }
            }
            return dctUsersBelongToSeveralGroups;
        }

        /// <summary>
        /// Disables AD-Sync update if any and sets selected users role groups independently to one group, and
        /// disables AD-sync update if any when users individually selects one group for dictation and another for typing.
        /// </summary>
        /// <param name="selectedGroupsForUsers">Users with group selected for Dictation and Transcription.</param>
        internal void DisableADSyncAndSetUsersToOneGroup(Dictionary<string, GroupProperties> selectedGroupsForUsers)
        {
            // Runs while the repository holds an external lock. For each user chosen in the
            // dialog, the author and transcriptionist group IDs in UserData are made equal by
            // copying the existing ID of the selected side, and the group manager then moves the
            // user to the selected group. In SIMPLE mode the relationships or the author finished
            // folder are rebuilt. AD synchronization is switched off in every case, including a
            // null or empty selection.
            Trace.LogEnter("EMSystemManagementCenter", "DisableADSyncAndSetUsersToOneGroup");

            bool bChanged = false;

            // for users with both roles and belongs to only one group, set transcriptionistGroupID equals to authorGroupID
            bool bGroupConfigurationMode = (_groupManager.OperatingMode == enOperatingMode.SIMPLE);

            using (_repository.AccessProvider.LockRepository(LockingType.External))
            {
                // Users that belong to several groups
                if ((selectedGroupsForUsers != null) && (selectedGroupsForUsers.Count > 0))
                {
                    foreach (KeyValuePair<string, GroupProperties> entry in selectedGroupsForUsers)  // User selection in the dialog
                    {
                        // Change groupid of dictator or transcriptionist on UserData class.
                        UserData userData = null;
                        // A user not found in m_userDataList leaves userData null. The SIMPLE-mode
                        // steps and the group assignment still run for that user.
                        int iIndex = UserData.IndexOf(m_userDataList, entry.Key);
                        if (iIndex != -1)
                        {
                            userData = m_userDataList[iIndex];
                            if (userData != null)
                            {
                                // A selected author group makes the transcriptionist ID equal the
                                // author ID; any other role makes the author ID equal the
                                // transcriptionist ID.
                                if ((enWorklistUserRoleEnum)_groupManager.GetGroupInfo(entry.Value.ID).GRP_ROLE == enWorklistUserRoleEnum.Author)//dictator
                                {
                                    userData.TranscriptionistGroupID = userData.AuthorGroupID;
                                }
                                else //transcriptionist
                                {
                                    userData.AuthorGroupID = userData.TranscriptionistGroupID;
                                }
                            }
                        }

                        if (bGroupConfigurationMode)
                        {
                            // For an author group, group-defined relationships for this user are
                            // deleted and created again. bChanged becomes true only if either call
                            // reports a count above zero.
                            if ((enWorklistUserRoleEnum)_groupManager.GetGroupInfo(entry.Value.ID).GRP_ROLE == enWorklistUserRoleEnum.Author)  // dictator
                            {
                                // delete group defined relationships since the transcriptionist group has changed
                                bChanged |= (this.DeleteGroupDefinedRelationshipsForTrans(entry.Key) > 0);
                                // create group defined relationships to transcriptionist
                                bChanged |= (this.CreateGroupDefinedRelationshipsForTranscriptionist(entry.Value.ID, entry.Key) > 0);
                            }
                            else // transcriptionist
                            {
                                UpdateAuthorFinishedFolderBasedOnGroup(userData, entry.Value.ID);
                            }
                        }

                        // Set current selected group to user
                        _groupManager.SetUserToOneGroup(entry.Key, entry.Value.ID);
                    }

                    // The relationship file is saved only when some relationship changed, while
                    // the enterprise configuration below is saved for any non-empty selection.
                    if (bChanged)
                    {
                        // Stores the relation config file settings to file system
                        UserRelationshipManager.I.Save();
                    }

                    Save(); // save enterprise configuration

                }

                // Disable Active Directory user synchronization
                SetADSynchronization(false);
            }
        }
        #endregion public interface

        #region SystemManagementCenter Helper
        /// <summary>
        /// Returns the fixed display name for the default group's row and the stored name for any
        /// other row; the default group ID is fetched again from the group manager on each call.
        /// </summary>
        private string GetGroupDisplayName(DSGROUPSETT.GROUPRow groupRow)
        {
            if (groupRow.GRP_ID == _groupManager.GetIDOfDefaultGroup())
            {
                return GroupManager.DisplayNameOfDefaultGroup;
            }
            return groupRow.GRP_NAME;
        }

        /// <summary>
        /// Null returns an empty string, the default group returns
        /// GroupManager.DisplayNameOfDefaultGroup, and any other group returns its Name.
        /// </summary>
        internal string GetGroupDisplayName(GroupData groupData)
        {
            Trace.LogEnter("EMSystemManagementCenter", "GetGroupDisplayName");

            if ((groupData != null) && (groupData.ID == _groupManager.GetIDOfDefaultGroup()))
            {
                return GroupManager.DisplayNameOfDefaultGroup;
            }
            if (groupData == null)
            {
                return string.Empty;
            }

            return groupData.Name;
        }
        #endregion

        #region private: user data list
        /// <summary>
        /// Renews user data list with default GroupID.
        /// </summary>
        private void CreateUserDataList()
        {
            // Treats each *.xml file in UserConfigFilesDir as one user, taking the file name
            // without its extension as the user name. Users whose data loads but who are unknown
            // to the group manager become rows in the default group. The new table replaces
            // m_membersOfDefaultGroup, so earlier contents are dropped. Errors from
            // Directory.GetFiles are not caught here.
            Trace.LogEnter("EMSystemManagementCenter", "CreateUserDataList");

            DSGROUPSETT.USERDataTable usersTable = new DSGROUPSETT.USERDataTable();
            int iDefaultGroupID = _groupManager.GetIDOfDefaultGroup();

            tl("CreateUserDataList: Directory.GetFiles START...");
            string[] files = Directory.GetFiles(UserConfigFilesDir, "*.xml");
            tl("CreateUserDataList: Directory.GetFiles DONE");

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

            if (files != null && files.Length > 0)
            {
                DSGROUPSETT.USERRow row = null;
                string sUserName = "";

                foreach (string sUserFileName in files)
                {
                    if (string.IsNullOrWhiteSpace(sUserFileName))
                    {
                        continue;
                    }

                    sUserName = DirectoryHelper.getFileNameWithoutExtension(sUserFileName);

                    if (!string.IsNullOrEmpty(sUserName))
                    {
                        // The stopwatch is started and stopped around each GetUserData call, so
                        // the logged figure is the total load time across all users.
                        sw.Start();
                        UserData userData = GetUserData(sUserName, true);
                        sw.Stop();

                        // Users whose data cannot be loaded, and users the group manager already
                        // knows, are left out of the default-group table.
                        if ((userData != null) && (!_groupManager.UserAlreadyExist(sUserName)))
                        {
                            row = usersTable.NewUSERRow();
                            row.USR_GRP_ID = iDefaultGroupID;
                            row.USR_NAME = sUserName;
                            usersTable.AddUSERRow(row);
                        }
                    }
                }
            }

            tl($"CreateUserDataList: GetUserData Stopwatch: {sw.ElapsedMilliseconds}");
            tl("CreateUserDataList: DONE");

            m_membersOfDefaultGroup = usersTable;
        }
        #endregion private: user data list

    }
}

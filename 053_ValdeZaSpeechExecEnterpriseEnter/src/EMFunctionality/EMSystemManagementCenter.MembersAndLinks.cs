/*
 * Keeps the system management center's group, member and relationship data in step with the
 * per-user settings XML files. Group data is loaded up front, and groups whose settings cannot be
 * read are kept as placeholders and reported in one message. New users get a settings file copied
 * from their group's system default file. In SIMPLE operating mode, the group's transcriptionist
 * relationships are turned into per-user pending folders plus matching links that share a freshly
 * created folder ID. Deleting or updating links edits both the UserRelationshipManager dataset and
 * the linked transcriptionists' settings files, and within these methods only
 * CreateNewUserSettingsFileForUser and UpdateAllLinksInGroup call Save. Display names are
 * refreshed from AD query results.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Shared;
using SpExec.Enterprise.ConfigurationRoot;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
    /// <summary>
    /// This class encapsulates the system management functionality.
    /// </summary>
    partial class EMSystemManagementCenter
    {
        /// <summary>
        /// Calls GetGroupData for every group only to learn whether it throws; the returned data is
        /// discarded. A group that fails is still kept in m_groupDataList as a placeholder, so it
        /// stays visible, and its name is queued for a single combined error message.
        /// </summary>
        private void CreateGroupDataList()
        {
            Trace.LogEnter("EMSystemManagementCenter", "CreateGroupDataList");
            var inaccessibleGroups = new List<String>();
            foreach (DSGROUPSETT.GROUPRow row in GroupManager.GetGroups(true, false, SortMode.NO_SORT))
            {
                // Null rows are skipped, so they count neither as loaded nor as inaccessible.
                if (row == null)
                    continue;

                try
                {
                    GetGroupData(row.GRP_ID);
                }
                catch
                {
                    // Any exception type counts as an inaccessible settings file; the exception
                    // itself is not logged here.
                    inaccessibleGroups.Add(row.GRP_NAME);
                    // The placeholder has the group's ID and name, null settings and an empty
                    // string argument, and it is flagged with IsSettingsXmlInaccessible so later
                    // code can tell it apart from a loaded group.
                    GroupData inaccessibleData = new GroupData(row.GRP_ID,
                        row.GRP_NAME, null, false, "") { IsSettingsXmlInaccessible = true };
                    GroupData.Add(m_groupDataList, inaccessibleData, false);
                    continue;
                }
            }
            // Only one dialog is shown, and only when at least one group failed, however many
            // groups failed.
            if (inaccessibleGroups.Count > 0)
            {
                ShowErrorInvoked(inaccessibleGroups);
            }
        }

        /// <summary>
        /// Can be called from any thread. When the owner form needs marshalling, the method
        /// re-invokes itself through Control.Invoke, which runs it on the UI thread where it takes
        /// the else branch. Invoke is synchronous, so the calling thread waits until the message
        /// call returns.
        /// </summary>
        private void ShowErrorInvoked(List<string> inaccessibleGroups)
        {
            Trace.LogEnter("EMSystemManagementCenter", "ShowErrorInvoked");
            // The configuration form owns the dialog when it exists; otherwise the application's
            // main form is the owner.
            Form parent = (Form)m_frmSysConfMain ?? Program.I.MainForm;
            if (parent.InvokeRequired)
                parent.Invoke(new Action<List<string>>(ShowErrorInvoked), new object[] { inaccessibleGroups });
            else
            {
                // The caption fills the format placeholder of the summary text, and the details
                // list the inaccessible group names one per line.
                ErrorHelper.ShowDetailedErrorMessage(
                    parent, EMStrings.MESSAGE_CAPTION,
                    string.Format(EMStrings.GROUP_XML_FILES_ARE_INACCESSIBLE, EMStrings.MESSAGE_CAPTION), string.Join(Environment.NewLine, inaccessibleGroups));
            }

        }

        /// <summary>
        /// Ignores an empty user name or a negative group ID. A name that already has a row is not
        /// added again, so repeated calls are harmless. Only the group ID and name columns are set
        /// on the new row.
        /// </summary>
        private void AddUserToMembersOfDefaultGroupList(string userName, int groupID)
        {
            Trace.LogEnter("EMSystemManagementCenter", "AddUserToMembersOfDefaultGroupList", "{0}, {1}", new object[] { userName, groupID });
            if (String.IsNullOrEmpty(userName) || groupID < 0)
                return;

            DSGROUPSETT.USERDataTable members = MembersOfDefaultGroup;
            if (members != null && members.GetFirstByUserName(userName) == null)
            {
                DSGROUPSETT.USERRow row = members.NewUSERRow();

                row.USR_GRP_ID = groupID;
                row.USR_NAME = userName;

                members.AddUSERRow(row);
            }
        }

        /// <summary>
        /// Removes only the first row found for the name; when MembersOfDefaultGroup is null or the
        /// name has no row, nothing happens.
        /// </summary>
        private void RemoveUserFromMembersOfDefaultGroupList(string userName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "RemoveUserFromMembersOfDefaultGroupList", "{0}", new object[] { userName });
            if (String.IsNullOrEmpty(userName))
                return;

            DSGROUPSETT.USERDataTable members = MembersOfDefaultGroup;
            if (members != null)
            {
                DSGROUPSETT.USERRow row = members.GetFirstByUserName(userName);
                if (row != null)
                    members.RemoveUSERRow(row);
            }
        }

        /// <summary>
        /// Builds "&lt;userName&gt;.xml" in the user config directory from the system default file
        /// named in the user's group properties. Any exception is logged and swallowed, so the
        /// caller gets no sign of failure, and a user without group properties gets no file.
        /// </summary>
        private void CreateNewUserSettingsFileForUser(string userName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "CreateNewUserSettingsFileForUser", "{0}", new object[] { userName });
            try
            {
                if (String.IsNullOrWhiteSpace(userName))
                    return;

                GroupProperties groupProperties = _groupManager.GetGroupPropertiesForUser(userName);
                if (groupProperties != null)
                {
                    string sourcePath = DirectoryHelper.addMissingBackslash(SystemConfigFilesDir) + groupProperties.GroupSysDefFileName;
                    string destinationPath = DirectoryHelper.addMissingBackslash(UserConfigFilesDir) + userName + ".xml";

                    // The read-only flag is cleared first so the delete can succeed; the new file
                    // is then created from scratch rather than merged into an old one.
                    DirectoryHelper.clearReadOnlyFileAttributeSafe(destinationPath);
                    DirectoryHelper.deleteFileSafe(destinationPath);

                    List<StringCollection> linksToCreate = null;
                    List<FolderItem> userSpecificPendingFolders = null;
                    // Outside SIMPLE mode both lists stay null, so the user is created without
                    // linked pending folders and the link step below returns 0.
                    if (_groupManager.OperatingMode == enOperatingMode.SIMPLE)
                    {
                        userSpecificPendingFolders = GetGroupDefinedPendingFoldersForTrans(groupProperties.ID, ref linksToCreate);
                    }

                    // The new user gets both the Author and Transcriptionist roles. The
                    // group-defined pending folders are passed in so they are written into the new
                    // file together with it.
                    Program.I.EnterpriseManagerConfigToolManager.CreateNewUser(sourcePath, destinationPath, new List<enWorklistUserRoleEnum>() { enWorklistUserRoleEnum.Author, enWorklistUserRoleEnum.Transcriptionist }, userSpecificPendingFolders, groupProperties.ID, "", Settings);
                    // Links are created only after the file exists, and they reuse the folder IDs
                    // produced above, so links and folders match. The relationship data is saved
                    // only when at least one link row was created.
                    if (CreateGroupDefinedLinksForTransListInDataSet(new List<string>() { userName }, linksToCreate) > 0)
                        UserRelationshipManager.I.Save();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
        /// <summary>
        /// Gets group defined pending folders for transcriptionist.
        /// </summary>
        /// <param name="linksToCreate">OUT.</param>
        /// <returns>List of Folder items of type PENDING.</returns>
        private List<FolderItem> GetGroupDefinedPendingFoldersForTrans(int groupID, ref List<StringCollection> linksToCreate)
        {
            // Reads the relationships in which the group takes part as transcriptionist. For each
            // one, it builds a pending folder pointed at the relationship's transcriptionist path
            // and records a link description as [author name, folder type, new folder ID,
            // transcriptionist path]. CreateGroupDefinedLinksForTransListInDataSet reads the
            // description by those indexes. The method returns null and leaves linksToCreate
            // untouched when the mode is not SIMPLE, the group is unknown or the group has no such
            // relationships.
            Trace.LogEnter("EMSystemManagementCenter", "GetGroupDefinedPendingFoldersForTrans", "{0}", new object[] { groupID });
            if (_groupManager.OperatingMode != enOperatingMode.SIMPLE)
                return null;

            GroupData groupData = GetGroupData(groupID);
            if (groupData == null)
                return null;

            DSUSERREL.USERRELRow[] relationships = UserRelationshipManager.I.GetRelations(groupData.Name, RelationshipParticipantType.GROUP, enWorklistUserRoleEnum.Transcriptionist);

            if (relationships == null || relationships.Length == 0)
                return null;

            // linksToCreate is replaced only once relationships exist, so on every early return
            // the caller's variable keeps its earlier value.
            linksToCreate = new List<StringCollection>();
            List<FolderItem> foldersToAdd = new List<FolderItem>();

            FolderItem newPendingFolder = null;
            string newFolderName = "";
            string newFolderID = "";

            foreach (DSUSERREL.USERRELRow row in relationships)
            {
                if (row == null)
                    continue;

                // A new key is made per relationship. The same key goes into both the folder item
                // and the link description, and that shared key is what ties a link to its folder
                // in the settings file.
                newFolderID = FolderItem.createFolderKey();
                newFolderName = ValdeZa.SpeechExec.Common.UserSettings.UserSettings.GetDisplayNameForLinkedTransPendingFolder(row.USERREL_FOLDERTYPE, row.USERREL_AUTH_NAME);
                newPendingFolder = ValdeZa.SpeechExec.Common.UserSettings.UserSettings.CreateTransPendingFolderItemFromSample(newFolderID, row.USERREL_TRAN_PATH, newFolderName);

                // A link description is recorded even when no folder item could be created, so the
                // two lists can differ in length.
                if (newPendingFolder != null)
                    foldersToAdd.Add(newPendingFolder);

                linksToCreate.Add(new StringCollection() { row.USERREL_AUTH_NAME, row.USERREL_FOLDERTYPE, newFolderID, row.USERREL_TRAN_PATH });
            }

            return foldersToAdd;
        }
        /// <summary>
        /// Creates group defined links for trans list in data set.
        /// </summary>
        /// <param name="transList"></param>
        /// <param name="linksToCreate"></param>
        /// <returns>Number Of Relationship-Rows that have been created</returns>
        private int CreateGroupDefinedLinksForTransListInDataSet(List<string> transList, List<StringCollection> linksToCreate)
        {
            // Creates one USER-to-USER link for each pair of link description and transcriptionist
            // name, so 2 descriptions and 3 names give 6 links; empty names and null descriptions
            // add nothing. The relationship dataset is only changed in memory here, and the caller
            // decides whether to Save.
            Trace.LogEnter("EMSystemManagementCenter", "CreateGroupDefinedLinksForTransListInDataSet");
            if (_groupManager.OperatingMode != enOperatingMode.SIMPLE || transList == null || transList.Count <= 0 || linksToCreate == null)
                return 0;

            RelationshipFolderType folderType;
            int createdCount = 0;
            foreach (StringCollection relationship in linksToCreate)
            {
                if (relationship == null)
                    continue;

                // The folder type text at index 1 is parsed once per description and then reused
                // for every transcriptionist name.
                folderType = UserRelationshipManager.GetRelationshipFolderTypeFromString(relationship[1]);

                foreach (string transName in transList)
                {
                    if (String.IsNullOrEmpty(transName))
                        continue;
                    // Argument order: author name (index 0), transcriptionist name, path (index
                    // 3), folder ID (index 2).
                    UserRelationshipManager.I.CreateLink(folderType, RelationshipParticipantType.USER, relationship[0], RelationshipParticipantType.USER, transName, relationship[3], relationship[2]);
                    createdCount++;
                }
            }

            return createdCount;
        }
        /// <summary>
        /// Creates the group-defined relationships for just one specific only transcriptionist.
        /// </summary>
        /// <param name="groupID">Group ID of the group of the transcriptionist</param>
        /// <param name="transName">Name of the transcriptionist</param>
        /// <returns>Number Of Relationship-Rows that have been created</returns>
        private int CreateGroupDefinedRelationshipsForTranscriptionist(int groupID, string transName)
        {
            // Used for an existing transcriptionist. The group's pending folders are added to the
            // user's current settings file, and links are then created in memory; Save is left to
            // the caller.
            Trace.LogEnter("EMSystemManagementCenter", "CreateGroupDefinedRelationshipsForTranscriptionist", "{0}, {1}", new object[] { groupID, transName });
            if (_groupManager.OperatingMode != enOperatingMode.SIMPLE || String.IsNullOrWhiteSpace(transName))
                return 0;

            List<StringCollection> linksToCreate = null;
            List<FolderItem> userSpecificPendingFolders = GetGroupDefinedPendingFoldersForTrans(groupID, ref linksToCreate);
            // Both lists must be non-empty. A group whose relationships yield no folder items
            // creates no links either.
            if (userSpecificPendingFolders == null || userSpecificPendingFolders.Count <= 0 || linksToCreate == null || linksToCreate.Count <= 0)
                return 0;

            string userSettingsFilePath = GetSettingsFileForUser(transName);
            // The file is checked before anything is written. Without a settings file, neither
            // folders nor links are created, so no links are left without folders.
            if (!DirectoryHelper.CommonFastFileExists(userSettingsFilePath))
                return 0;

            SettingsXMLHelper.AddFolders(userSettingsFilePath, userSpecificPendingFolders.ToArray(), enWorklistUserRoleEnum.Transcriptionist, true);
            return CreateGroupDefinedLinksForTransListInDataSet(new List<string>() { transName }, linksToCreate);
        }
        /// <summary>
        /// THIS FUNCTION MUST NOT BE CALLED WHEN A TRANSCRIPTIONIST GETS DEACTIVATED, BUT TRANSCRIPTIONIST'S FOLDERS/RELS MUST REMAIN!!!
        /// </summary>
        /// <param name="userName">User Name of user that is about to be deleted or demoted from Author to Author+Transcriptionist or to Transcriptionist!</param>
        /// <returns>Number Of Relationship-Rows that have been deleted</returns>
        private int DeleteLinksOfUser(string userName)
        {
            // Chooses which links to delete from the user's current role. A failed lookup is
            // swallowed and leaves the role at NONE, so an unknown user has both author and
            // transcriptionist links removed. The returned value is the sum of all delete counts.
            Trace.LogEnter("EMSystemManagementCenter", "DeleteLinksOfUser", "{0}", new object[] { userName });
            if (_groupManager.OperatingMode != enOperatingMode.SIMPLE || String.IsNullOrEmpty(userName))
                return 0;

            enNewUserRole role = enNewUserRole.NONE;
            try
            {
                UserData data = GetUserData(userName, true);
                if (data != null)
                    role = data.UserRole;
            }
            catch
            {
            }

            int result = 0;

            // TRAN removes only transcriptionist links. NONE matches both conditions, so both
            // blocks run for it.
            if (role == enNewUserRole.NONE || role == enNewUserRole.TRAN)
            {
                result += DeleteLinksOfTranscriptionist(userName);
            }

            // Author links are removed before transcriptionist links. DeleteLinksOfAuthor needs
            // the author's relations to still exist so it can find and remove the linked folders
            // from the transcriptionists' files.
            if (role == enNewUserRole.NONE || role == enNewUserRole.BOTH || role == enNewUserRole.AUTH)
            {
                result += DeleteLinksOfAuthor(userName);
                result += DeleteLinksOfTranscriptionist(userName);
            }
            return result;
        }
        /// <summary>
        /// Deletes (all links of) transcriptionist.
        /// </summary>
        /// <param name="transcriptionistName"></param>
        /// <returns>Number Of Relationship-Rows that have been deleted</returns>
        private int DeleteLinksOfTranscriptionist(string transcriptionistName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "DeleteLinksOfTranscriptionist", "{0}", new object[] { transcriptionistName });
            // Removes only relationship rows; no settings file is changed for the
            // transcriptionist's own linked folders.
            return UserRelationshipManager.I.DeleteAllLinksOfParticipant(enWorklistUserRoleEnum.Transcriptionist, RelationshipParticipantType.USER, transcriptionistName);
        }
        /// <summary>
        /// Deletes (all links of) author.
        /// </summary>
        /// <param name="authorName">User Name of the author to be deleted</param>
        /// <returns>Number Of Relationship-Rows that have been deleted</returns>
        private int DeleteLinksOfAuthor(string authorName)
        {
            Trace.LogEnter("EMSystemManagementCenter", "DeleteLinksOfAuthor", "{0}", new object[] { authorName });

            // The author's relations are read before any deletion, because they are the only
            // source for the transcriptionist folder IDs that must be removed from other users'
            // files.
            DSUSERREL.USERRELRow[] relations = UserRelationshipManager.I.GetRelations(authorName, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Author);

            if (relations != null)
            {
                // Folder IDs are grouped by trimmed, lower-cased transcriptionist name so each
                // settings file is edited only once. For example, rows (Bob, f1), ("bob ", f2) and
                // (Cara, f3) give {bob: [f1, f2], cara: [f3]}, which means two DeleteFolders
                // calls.
                Dictionary<string, List<string>> linkedTransFolders = new Dictionary<string, List<string>>();

                foreach (DSUSERREL.USERRELRow row in relations)
                {
                    if (row == null)
                        continue;

                    // Only links whose transcriptionist side is a single user are collected;
                    // group-type links have no per-user settings file to clean.
                    if (row.USERREL_TRAN_TYPE == RelationshipParticipantType.USER.ToString())
                    {
                        if (!linkedTransFolders.ContainsKey(row.USERREL_TRAN_NAME.Trim().ToLower()))
                        {
                            linkedTransFolders.Add(row.USERREL_TRAN_NAME.Trim().ToLower(), new List<string>() { row.USERREL_FOLDER_ID });
                        }
                        else
                        {
                            linkedTransFolders[row.USERREL_TRAN_NAME.Trim().ToLower()].Add(row.USERREL_FOLDER_ID);
                        }
                    }

                }

                string transUserSettingsFilePath = "";

                foreach (KeyValuePair<string, List<string>> keyVal in linkedTransFolders)
                {
                    // The settings file is looked up by the lower-cased key, not by the name as
                    // stored in the row.
                    transUserSettingsFilePath = GetSettingsFileForUser(keyVal.Key);
                    if (DirectoryHelper.CommonFastFileExists(transUserSettingsFilePath))
                    {
                        SettingsXMLHelper.DeleteFolders(transUserSettingsFilePath, enWorklistUserRoleEnum.Transcriptionist, keyVal.Value.ToArray());
                    }
                }
            }

            // The author's relationship rows are deleted whether or not any transcriptionist file
            // existed, and the count of deleted rows is returned.
            return UserRelationshipManager.I.DeleteAllLinksOfParticipant(enWorklistUserRoleEnum.Author, RelationshipParticipantType.USER, authorName);
        }
        /// <summary>
        /// Deletes group-defined relationships for transcriptionist (and also the redundant, user-defined folders).
        /// </summary>
        /// <param name="transName"></param>
        /// <returns>Number Of Relationship-Rows that have been deleted</returns>
        private int DeleteGroupDefinedRelationshipsForTrans(string transName)
        {
            // Finds the transcriptionist's own links that duplicate a relationship defined by the
            // user's group, deletes them and removes their folders from the user's settings file.
            // Links match on author name (ignoring case and surrounding spaces) and on folder
            // type. The group comes from the user's AuthorGroupID.
            Trace.LogEnter("EMSystemManagementCenter", "DeleteGroupDefinedRelationshipsForTrans", "{0}", new object[] { transName });
            if (_groupManager.OperatingMode != enOperatingMode.SIMPLE || String.IsNullOrEmpty(transName))
                return 0;

            UserData userData = GetUserData(transName, true);
            if (userData == null)
                return 0;

            GroupData groupData = GetGroupData(userData.AuthorGroupID);
            if (groupData == null)
                return 0;

            DSUSERREL.USERRELRow[] relationships = UserRelationshipManager.I.GetRelations(groupData.Name, RelationshipParticipantType.GROUP, enWorklistUserRoleEnum.Transcriptionist);

            if (relationships == null || relationships.Length == 0)
                return 0;

            DSUSERREL.USERRELRow[] relations = UserRelationshipManager.I.GetRelations(transName, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Transcriptionist);

            if (relations == null || relations.Length == 0)
                return 0;

            List<string> redundantLinkedTransFolders = new List<string>();

            RelationshipFolderType folderType;

            int deletedCount = 0;
            foreach (DSUSERREL.USERRELRow relRow in relationships)
            {
                if (relRow == null)
                    continue;

                // Each group relationship removes at most one user link because of the break. For
                // example, with group relationships (Ann, PENDING) and (Ben, PENDING) and user
                // links (ann, PENDING, f7) and (Ben, FINISHED, f8), only f7 matches and 1 is
                // returned.
                for (int i = 0; i < relations.Length; i++)
                {
                    DSUSERREL.USERRELRow link = relations[i];
                    // Rows already marked Deleted or Detached are skipped because their current
                    // column values can no longer be read. This matters once an earlier iteration
                    // has deleted a link from the same array.
                    if (link != null && link.RowState != DataRowState.Deleted && link.RowState != DataRowState.Detached &&
                        link.USERREL_AUTH_NAME.Trim().ToLower() == relRow.USERREL_AUTH_NAME.Trim().ToLower() &&
                        link.USERREL_FOLDERTYPE == relRow.USERREL_FOLDERTYPE)
                    {
                        redundantLinkedTransFolders.Add(link.USERREL_FOLDER_ID);

                        folderType = UserRelationshipManager.GetRelationshipFolderTypeFromString(link.USERREL_FOLDERTYPE);
                        UserRelationshipManager.I.DeleteLink(folderType, RelationshipParticipantType.USER, link.USERREL_AUTH_NAME,
                            RelationshipParticipantType.USER, transName);
                        deletedCount++;
                        break;
                    }
                }
            }

            // The settings file is edited once, after all link deletions. If the file is missing,
            // the links are still deleted and the count still includes them.
            string settingsFilePath = GetSettingsFileForUser(transName);
            if (DirectoryHelper.CommonFastFileExists(settingsFilePath))
            {
                SettingsXMLHelper.DeleteFolders(settingsFilePath, enWorklistUserRoleEnum.Transcriptionist, redundantLinkedTransFolders.ToArray());
            }

            return deletedCount;
        }

        /// <summary>
        /// In SIMPLE mode, goes through every group member whose role is AUTH or BOTH. A member's
        /// finished folder may be replaced with the group's folder, and the member's links are then
        /// checked for three folder types. Transcriptionist path changes are only collected during
        /// the loop and are written to the transcriptionist files in one pass at the end, followed
        /// by one Save.
        /// </summary>
        private void UpdateAllLinksInGroup(int groupID)
        {
            Trace.LogEnter("EMSystemManagementCenter", "UpdateAllLinksInGroup", "{0}", new object[] { groupID });

            if (_groupManager.OperatingMode != enOperatingMode.SIMPLE)
                return;

            GroupData groupData = GetGroupData(groupID);
            if (groupData == null)
                return;

            // The group's finished folder is pushed to authors only when the group has one and
            // either the override flag is set or the folder is locked by the admin for existing
            // users.
            bool overridesForFinishedFolder = groupData.FinishedFolder != null && (groupData.FolderOverrideItem || groupData.FinishedFolder.LockedByAdminForExistingUser);

            DSGROUPSETT.USERDataTable users = GetGroupMembers(groupID);

            if (users == null)
                return;

            Dictionary<string, Dictionary<string, string>> linkedTransFoldersToUpdate = new Dictionary<string, Dictionary<string, string>>();

            FolderItem oldFolderItem = null;

            UserData userData = null;

            string userSettingsFilePath = "";

            foreach (DSGROUPSETT.USERRow user in users)
            {
                if (user == null)
                    continue;

                // Members whose data cannot be found, and members who are only transcriptionists,
                // are skipped entirely, including the link updates below.
                userData = GetUserData(user.USR_NAME, true);

                if (userData == null
                    || (userData.UserRole != enNewUserRole.AUTH && userData.UserRole != enNewUserRole.BOTH))
                {
                    continue;
                }

                // update 'finish' folder
                if (overridesForFinishedFolder)
                {
                    // A missing finished folder counts as null, so FolderItemsDiffer decides
                    // whether a folder has to be added.
                    oldFolderItem = userData.RelationshipFolders.ContainsKey(RelationshipFolderType.AUTHOR_FINISHED) ?
                        userData.RelationshipFolders[RelationshipFolderType.AUTHOR_FINISHED] : null;
                    if (FolderItemsDiffer(oldFolderItem, groupData.FinishedFolder))
                    {
                        userSettingsFilePath = GetSettingsFileForUser(userData.UserName);
                        if (DirectoryHelper.CommonFastFileExists(userSettingsFilePath))
                        {
                            // The old finished folder is deleted before the group's folder is
                            // added, so the file does not end up with two. The cached user data
                            // gets a clone only when the file was actually written, which keeps
                            // the cache in line with the file.
                            SettingsXMLHelper.DeleteFolders(userSettingsFilePath, enWorklistUserRoleEnum.Author, new List<FolderType>() { FolderType.AUTH_FINISH_FOLDER });
                            SettingsXMLHelper.AddFolder(userSettingsFilePath, groupData.FinishedFolder, enWorklistUserRoleEnum.Author, true);
                            userData.RelationshipFolders[RelationshipFolderType.AUTHOR_FINISHED] = groupData.FinishedFolder.Clone() as FolderItem;
                        }
                    }
                }
                // enforce links for finish, to-do or paused folders

                UpdateLinksForAuthorFolderPath(userData.UserName, RelationshipFolderType.AUTHOR_CONFIDENTIAL, linkedTransFoldersToUpdate);

                // All three calls share one dictionary, so path changes from every author and
                // folder type pile up before any transcriptionist file is touched.
                UpdateLinksForAuthorFolderPath(userData.UserName, RelationshipFolderType.AUTHOR_FINISHED, linkedTransFoldersToUpdate);

                UpdateLinksForAuthorFolderPath(userData.UserName, RelationshipFolderType.AUTHOR_MY_TRANSCRIPTIONIST, linkedTransFoldersToUpdate);
            }

            // The transcriptionist files are written once per transcriptionist rather than once
            // per author, and Save then persists the relationship dataset for the whole group.
            UpdateLinkedTransFolders(linkedTransFoldersToUpdate);

            UserRelationshipManager.I.Save();
        }

        /// <summary>
        /// Resolves the author's current path for the folder type, with -1 as the group argument.
        /// Every user-type link whose transcriptionist path differs from that path is queued for
        /// update. Nothing is queued if the author has no folder of that type, has no links of that
        /// type or the path resolves to an empty string.
        /// </summary>
        private void UpdateLinksForAuthorFolderPath(string authorName, RelationshipFolderType folderType, Dictionary<string, Dictionary<string, string>> linkedTransFoldersToUpdate)
        {
            Trace.LogEnter("EMSystemManagementCenter", "UpdateLinksForAuthorFolderPath", "{0}", new object[] { authorName });
            if (_groupManager.OperatingMode != enOperatingMode.SIMPLE || String.IsNullOrEmpty(authorName) || linkedTransFoldersToUpdate == null)
                return;

            UserData userData = GetUserData(authorName, true);
            if (userData == null)
                return;

            DSUSERREL.USERRELRow[] links = UserRelationshipManager.I.GetRelations(authorName, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Author, folderType);
            if (links == null || links.Length == 0)
                return;

            bool oneOrMoreLinksUpdated = false;
            string newAuthorPath = "";

            FolderItem currentFolder = null;
            if (userData.RelationshipFolders.ContainsKey(folderType))
            {
                currentFolder = userData.RelationshipFolders[folderType];
            }
            if (currentFolder != null)
            {
                newAuthorPath = TryToResolveFolderPathForGroupOrAuthor(RelationshipParticipantType.USER, folderType, -1, authorName);

                if (!String.IsNullOrEmpty(newAuthorPath))
                {
                    oneOrMoreLinksUpdated = false;
                    // if we found folder in DS - re-write links
                    foreach (var link
                          in links)
                    {
                        // Only user-type links whose transcriptionist path differs from the resolved
                        // author path are collected. The key is transcriptionist name then folder
                        // ID, so a later author overwrites an earlier entry for the same folder.
                        if (link.USERREL_TRAN_TYPE.Trim().ToLower() == RelationshipParticipantType.USER.ToString().Trim().ToLower()
                            && link.USERREL_TRAN_PATH != null && !DirectoryHelper.dirCompareByPath(link.USERREL_TRAN_PATH, newAuthorPath))
                        {
                            // The dictionary uses its default comparer, so "Bob" and "bob" become
                            // separate entries here, unlike the lower-cased grouping in
                            // DeleteLinksOfAuthor.
                            if (!linkedTransFoldersToUpdate.ContainsKey(link.USERREL_TRAN_NAME))
                            {
                                linkedTransFoldersToUpdate[link.USERREL_TRAN_NAME] = new Dictionary<string, string>();
                            }
                            linkedTransFoldersToUpdate[link.USERREL_TRAN_NAME][link.USERREL_FOLDER_ID] = newAuthorPath;
                            oneOrMoreLinksUpdated = true;
                        }
                    }
                    // The author-side path change is reported only when at least one link pointed
                    // elsewhere. If every link already matches the resolved path, the relationship
                    // data is left as it is.
                    if (oneOrMoreLinksUpdated)
                    {
                        // change current author folder Path
                        UserRelationshipManager.I.OnAuthorFolderPathChanged(authorName, folderType, newAuthorPath);
                    }
                }

            }
        }

        /// <summary>
        /// Turns each transcriptionist's {folder ID: path} map into {folder ID: {PATH: path}} and
        /// applies it with one SetFoldersAttributes call per settings file. For example, {bob: {f1:
        /// P1}} becomes a call on bob's file with {f1: {PATH: P1}}. Empty names, empty maps,
        /// missing files and empty folder IDs are skipped.
        /// </summary>
        private void UpdateLinkedTransFolders(Dictionary<string, Dictionary<string, string>> linkedTransFoldersToUpdate)
        {
            Trace.LogEnter("EMSystemManagementCenter", "UpdateLinkedTransFolders");
            if (linkedTransFoldersToUpdate != null && linkedTransFoldersToUpdate.Count > 0)
            {
                string transUserSettingsFilePath;

                Dictionary<string, Dictionary<SettingsXMLHelper.FolderAttribute, string>> folderAttributesToChange
                    = new Dictionary<string, Dictionary<SettingsXMLHelper.FolderAttribute, string>>();

                foreach (KeyValuePair<string, Dictionary<string, string>> keyVal in linkedTransFoldersToUpdate)
                {
                    if (!String.IsNullOrEmpty(keyVal.Key) && keyVal.Value != null && keyVal.Value.Count > 0)
                    {
                        transUserSettingsFilePath = GetSettingsFileForUser(keyVal.Key);
                        if (DirectoryHelper.CommonFastFileExists(transUserSettingsFilePath))
                        {
                            // One attribute dictionary is reused, so it is cleared for each
                            // transcriptionist to keep the previous user's folder IDs out of this
                            // user's call.
                            folderAttributesToChange.Clear();
                            foreach (KeyValuePair<string, string> entry in keyVal.Value)
                            {
                                if (String.IsNullOrEmpty(entry.Key))
                                    continue;

                                folderAttributesToChange[entry.Key] = new Dictionary<SettingsXMLHelper.FolderAttribute, string>();
                                folderAttributesToChange[entry.Key][SettingsXMLHelper.FolderAttribute.PATH] = entry.Value;
                            }
                            if (folderAttributesToChange.Count > 0)
                            {
                                SettingsXMLHelper.SetFoldersAttributes(transUserSettingsFilePath, enWorklistUserRoleEnum.Transcriptionist, folderAttributesToChange);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of the table with Select() and updates each row from the last to the
        /// first. Names whose update throws are returned, in reverse table order. A null table
        /// gives an empty array, and a row whose name is not a string reaches UpdateUserDisplayName
        /// as null, which returns without doing anything.
        /// </summary>
        private string[] UpdateUserDisplayNames(DSGROUPSETT.USERDataTable users)
        {
            Trace.LogEnter("EMSystemManagementCenter", "UpdateUserDisplayNames");

            if (users == null)
                return new string[] { };

            List<string> notFoundUsers = new List<string>();

            DataRow[] rows = users.Select();

            for (int count = rows.Length - 1; count >= 0; count--)
            {
                string userName = rows[count][GroupManager.COLUMN_USER_NAME] as string;
                try
                {
                    UpdateUserDisplayName(rows[count][GroupManager.COLUMN_USER_NAME] as string);
                }
                catch
                {
                    // Any exception, not only a missing user, puts the name on this list.
                    notFoundUsers.Add(userName);
                }
            }


            return notFoundUsers.ToArray();
        }

        /// <summary>
        /// Updates one user display name
        /// </summary>
        /// <param name="userName">The user to update</param>
        internal void UpdateUserDisplayName(string userName)
        {
            // A display name that is already set is never overwritten by this path. Exceptions
            // from GetUserData or the AD controller are not caught here, and the table overload
            // above relies on that to collect failed names.
            Trace.LogEnter("EMSystemManagementCenter", "UpdateUserDisplayName");

            if (string.IsNullOrWhiteSpace(userName))
                return;

            UserData userData = GetUserData(userName, true);
            if (userData != null && !userData.IsDisplayNameSet)
            {
                // GetOrAddUserForUpdate may return null, in which case the user's data stays
                // unchanged.
                ADUserQueryInfo info = m_ADController.GetOrAddUserForUpdate(userName);
                if (info != null)
                {
                    updateUserDisplayNameWithADQueryResult(userData, info.DisplayName);
                }
            }
        }

        /// <summary>
        /// Updates the user display names for a list of users.
        /// </summary>
        /// <param name="users">The users to update</param>
        internal void UpdateUserDisplayNames(Dictionary<string, string> users)
        {
            // Each key is a user name and each value is the display name from the AD query. Unlike
            // the single-user method, this one does not check IsDisplayNameSet, and it passes
            // false to GetUserData; users that are not found are skipped silently.
            Trace.LogEnter("EMSystemManagementCenter", "UpdateUserDisplayNames");
            if (users == null)
                return;

            foreach (KeyValuePair<string, string> pair in users)
            {
                UserData userData = GetUserData(pair.Key, false);
                if (userData != null)
                {
                    updateUserDisplayNameWithADQueryResult(userData, pair.Value);
                }
            }
        }
    }
}

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using SpExec.Enterprise.ADSync;
  using SpExec.Enterprise.ADSync.Common;
  using SpExec.Enterprise.ConfigurationRoot;
  using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
  using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
  using ValdeZa.SpeechExec.Common;
  using ValdeZa.SpeechExec.Common.Enums;
  using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
  using ValdeZa.SpeechExec.Common.IDs;
  using ValdeZa.SpeechExec.Common.SystemSettings;
  using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
  using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
  using ValdeZa.SpeechExec.Common.UserSettings;
  using ValdeZa.SpeechExec.Common.Utility;
  using ValdeZa.SpeechExec.Enterprise.LicenseManager;
  using ValdeZa.SpeechExec.Shared;

  internal partial class EMSystemManagementCenter
  {
    /// <summary>
    /// Enters edit group setting mode, the user could edit a group settings
    /// <para>
    /// If the operating mode is <see cref="enOperatingMode.SIMPLE"/>
    /// all link relations to author groups will be updated after editing settings was finished.
    /// </para>
    /// </summary>
    /// <param name="groupID">editing group's ID</param>
    /// <exception cref="GroupNotFoundException">
    /// The group is not found in this repository. Maybe it is already deleted in the following scenario:
    /// 1. Optional: group's settings are loaded in this repository
    /// 2. A second EM gets repository A and deletes our group from that configuration in repository B (other from ours)
    /// 3. Our repository B does not know that the group is deleted and tries to edit it. 
    ///    (If the settings were loaded, the save file exists already in 1. -> this error occurs)
    /// </exception>
    internal void EditGroupSettings(int groupID)
    {
      Trace.LogEnter(nameof(EMSystemManagementCenter),
                     $"{nameof(EditGroupSettings)}",
                     "{0}",
                     groupID);

      try
      {
        // The cursor is reset in the outer finally, so every early return and exception restores
        // it.
        m_frmSysConfMain.Cursor = Cursors.WaitCursor;

        // for AD sync editing of the default group is blocked
        if (this.Settings.IsADSynchronizationEnabled && groupID == I.GroupManager.GetIDOfDefaultGroup())
        {
          return;
        }

        var t_groupDataRow = this._groupManager.GetGroupInfo(groupID);

        // t_groupDataRow = null would mean, that the group could be deleted or just that the row is not existing in this repository
        if (t_groupDataRow == null)
        {
          // the group could be deleted in the configured repository
          return;
        }

        var t_groupData = this.GetGroupData(groupID);

        // should not be the case
        if (t_groupData == null)
        {
          // t_groupDataRow must not be null but t_groupData, which could be null due to an other error
          return;
        }

        string t_groupDisplayName = this.GetGroupDisplayName(t_groupData);

        var t_filename = Path.Combine(this.SystemConfigFilesDir, t_groupDataRow.GRP_SYSDEFFILENAME);
        // The settings file is checked before the dialog opens because the row can still be in
        // this repository after another administrator deleted the group and its file.
        if (!DirectoryHelper.CommonFastFileExists(t_filename))
        {
          throw new GroupNotFoundException(
            $"The group '{t_groupDisplayName}' (ID: {groupID}) cannot be edited because it does not exist.",
            string.Format(EMStrings.ERROR_COULD_NOT_EDIT_GROUP_BECAUSE_IT_DOES_NOT_EXIST, t_groupDisplayName) + " "
            + EMStrings.TEXT_IT_MAY_HAVE_BEEN_DELETED_BY_AN_OTHER_ADMIN);
        }


        EMConfigTool.EpmConfigToolManager t_enterpriseManagerConfigToolManager =
          Program.I.EnterpriseManagerConfigToolManager;

        t_enterpriseManagerConfigToolManager.RepositoryAccessProvider = this._repository.AccessProvider;
        t_enterpriseManagerConfigToolManager.CheckTargetGroupOrUserExistence +=
          this.EnterpriseManagerConfigToolManager_CheckTargetGroupOrUserExistence;

        // The group's role is passed only with AD synchronization enabled; otherwise NONE is
        // passed so that the dialog does not get the group's role.
        enWorklistUserRoleEnum t_groupDataRole = this.Settings.IsADSynchronizationEnabled
                                                        ? (enWorklistUserRoleEnum)t_groupDataRow.GRP_ROLE
                                                        : enWorklistUserRoleEnum.Undefined;

        try
        {
          DialogResult t_diaRes =
            t_enterpriseManagerConfigToolManager.ShowSystemAdmin(this.m_frmSysConfMain,
                                                                 t_filename,
                                                                 this.OperatingMode,
                                                                 groupID,
                                                                 t_groupDisplayName,
                                                                 t_groupDataRole,
                                                                 this.Settings);

          if (t_diaRes != DialogResult.OK)
          {
            // Abort is returned when the settings were changed by another administrator while the
            // dialog was open; other non-OK results, such as Cancel, end silently.
            if (t_diaRes == DialogResult.Abort)
            {
              ErrorHelper.ShowError(
                this.m_frmSysConfMain,
                string.Format(EMStrings.ERROR_COULD_NOT_EDIT_GROUP_BECAUSE_IT_HAVE_BEEN_MODIFIED_BY_AN_OTHER_ADMIN,
                              t_groupDisplayName));
            }

            return;
          }
        }
        finally
        {
          try
          {
            // The handler is added on every call to a shared manager instance; detaching it in
            // finally keeps handlers from piling up across edits, including when the dialog throws
            // or is cancelled.
            t_enterpriseManagerConfigToolManager.CheckTargetGroupOrUserExistence -=
              this.EnterpriseManagerConfigToolManager_CheckTargetGroupOrUserExistence;
          }
          catch
          {
            // ignored
          }
        }

        // The dialog can run while another administrator deletes the group; if the group is no
        // longer in the cached list, it is removed from the tree as well and the edit is reported
        // as failed instead of reloading stale data.
        int t_indexRem = GroupData.IndexOf(this.m_groupDataList, groupID);
        if (t_indexRem < 0)
        {
          // group already deleted
          this.SimpleDeleteGroupWithUIRefresh(groupID);

          throw new GroupNotFoundException(
            $"The group '{t_groupDisplayName}' (ID: {groupID}) cannot be edited because it does not exist.",
            string.Format(EMStrings.ERROR_COULD_NOT_EDIT_GROUP_BECAUSE_IT_DOES_NOT_EXIST, t_groupDisplayName) + " "
            + EMStrings.TEXT_IT_MAY_HAVE_BEEN_DELETED_BY_AN_OTHER_ADMIN);
        }

        // because group settings have been loaded, it must be loaded again because some setting might have changed.
        // Otherwise an unveiled save would overwrite our changes.
        this.m_groupDataList.RemoveAt(t_indexRem);
        // GetGroupData reloads the group from its settings file and puts it back into
        // m_groupDataList, so the cache reflects what the dialog just saved; removing first is
        // what forces the reload instead of returning the old cached entry.
        this.GetGroupData(groupID); // replaces removed one by a new loaded one.

        // Runs only after a successful OK and a reload, so the links are rebuilt from the freshly
        // saved settings rather than from the cached copy.
        if (this._groupManager.OperatingMode == enOperatingMode.SIMPLE)
        {
          //Relationship by name has been updated due to settings edit, now we need to update the links
          this.UpdateAllLinksInGroup(groupID);
        }
      }
      finally
      {
        m_frmSysConfMain.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Saves author folders that must be updated in the folder table which is provided as argument.
    /// </summary>
    /// <param name="authorFoldersToUpdate">
    /// The table of changed author folders that should be added.
    /// This is a dictionary containing the author lowercase name as key.
    /// The entries are order identifier by relationship types as key and FolderItems as value.
    /// </param>
    private void SaveUserRelationships_UpdateFoldersForAuthors(
      Dictionary<string, Dictionary<RelationshipFolderType, FolderItem>> authorFoldersToUpdate)
    {
      Trace.LogEnter(nameof(EMSystemManagementCenter),
                     $"{nameof(SaveUserRelationships_UpdateFoldersForAuthors)}");

      if (authorFoldersToUpdate == null)
      {
        authorFoldersToUpdate = new Dictionary<string, Dictionary<RelationshipFolderType, FolderItem>>();
      }

      // first check for changes from member variable and add those we do not already iterate over.
      if (m_changedAuthorFolders != null && m_changedAuthorFolders.Count > 0)
      {
        FolderItem t_groupDataFolderItem = null;
        bool t_isReadOnly;
        foreach (var t_authorFoldersChanged in m_changedAuthorFolders)
        {
          if (string.IsNullOrEmpty(t_authorFoldersChanged.Key) || t_authorFoldersChanged.Value == null)
          {
            continue;
          }

          foreach (var t_foldersOfAuthorChanged in t_authorFoldersChanged.Value)
          {
            // Entries already in the caller's table take priority; a folder from
            // m_changedAuthorFolders is added only when the table has no entry for that author and
            // folder type. Keys are trimmed and lower-cased to match the caller's keys, so "
            // Alice" and "alice" give one entry.
            if (!authorFoldersToUpdate.ContainsKey(t_authorFoldersChanged.Key.Trim().ToLower())
                || !authorFoldersToUpdate[t_authorFoldersChanged.Key.Trim().ToLower()]
                                         .ContainsKey(t_foldersOfAuthorChanged.Key))
            {
              t_groupDataFolderItem = this.GetRelationshipFolderItemOfAuthor(t_authorFoldersChanged.Key,
                                                                             t_foldersOfAuthorChanged.Key,
                                                                             out t_isReadOnly);

              // A folder the author no longer has in the group data is skipped, not written as
              // empty.
              if (t_groupDataFolderItem != null)
              {
                if (!authorFoldersToUpdate.ContainsKey(t_authorFoldersChanged.Key.Trim().ToLower()))
                {
                  authorFoldersToUpdate[t_authorFoldersChanged.Key.Trim().ToLower()] =
                    new Dictionary<RelationshipFolderType, FolderItem>();
                }

                authorFoldersToUpdate[t_authorFoldersChanged.Key.Trim().ToLower()][t_foldersOfAuthorChanged.Key] =
                  t_groupDataFolderItem;
              }
            }
          }
        }
      }

      // at least now process each change ....
      if (authorFoldersToUpdate != null && authorFoldersToUpdate.Count > 0)
      {
        string t_userSettingsFile;
        bool t_deleteFinishFolder = false;
        List<FolderItem> t_transLinkFolders = new List<FolderItem>();
        foreach (var t_authorFoldersChanged in authorFoldersToUpdate)
        {
          if (string.IsNullOrEmpty(t_authorFoldersChanged.Key) || t_authorFoldersChanged.Value == null)
          {
            continue;
          }

          t_userSettingsFile = this.GetSettingsFileForUser(t_authorFoldersChanged.Key);
          // Users with no settings file are skipped without error; their changes are dropped.
          if (DirectoryHelper.CommonFastFileExists(t_userSettingsFile))
          {
            // The list and flag are reused across authors, so they are reset for each author to
            // keep one author's folders from reaching another's file.
            t_transLinkFolders.Clear();
            t_deleteFinishFolder = false;
            foreach (var t_FolderItemOfAuthor in t_authorFoldersChanged.Value)
            {
              if (t_FolderItemOfAuthor.Value != null)
              {
                t_transLinkFolders.Add(t_FolderItemOfAuthor.Value);
                // When a CREATEDIN folder is among the updates, the author's finish folder is
                // deleted before the attributes are written; the deletion must come first so the
                // new folder set is not left beside the old finish folder.
                if (t_FolderItemOfAuthor.Key == RelationshipFolderType.AUTHOR_FINISHED)
                {
                  t_deleteFinishFolder = true;
                }
              }
            }

            if (t_deleteFinishFolder)
            {
              SettingsXMLHelper.DeleteFolders(t_userSettingsFile,
                                              enWorklistUserRoleEnum.Author,
                                              new List<FolderType>
                                              {
                                                FolderType
                                                  .AUTH_FINISH_FOLDER
                                              });
            }

            SettingsXMLHelper.SetFoldersAttributes(t_userSettingsFile,
                                                   t_transLinkFolders,
                                                   enWorklistUserRoleEnum.Author);
          }
        }
      }
    }

    /// <summary>
    /// Creates new and updates existing pending folders in the settings files of the transcriptionists.
    /// </summary>
    /// <remarks>
    /// Changes for transcriptionists are determined by evaluating the author / transcriptionist links
    /// of the changed author folders and the pending folders to create.
    /// The changed author folders are stored in <see cref="m_changedAuthorFolders"/> by key of lower-case
    /// author's (=group settings file owner) user name.
    /// </remarks>
    /// <returns>Author folders which were changed and must be saved on file to exist in the group settings.</returns>
    private Dictionary<string, Dictionary<RelationshipFolderType, FolderItem>>
      SaveUserRelationships_CreateNewAndUpdateExistingPendingFoldersForTrans()
    {
      Trace.LogEnter(nameof(EMSystemManagementCenter),
                     $"{nameof(SaveUserRelationships_CreateNewAndUpdateExistingPendingFoldersForTrans)}");

      Dictionary<string, List<FolderItem>> t_result =
        new Dictionary<string, List<FolderItem>>();

      if (this.m_changedAuthorFolders != null && this.m_changedAuthorFolders.Count > 0)
      {
        DSUSERREL.USERRELRow[] t_transInGroup = null;
        Dictionary<string, Dictionary<string, string>> t_authorToLinkedFoldersWithPath =
          new Dictionary<string, Dictionary<string, string>>();
        string t_username = "";
        string t_groupname = "";
        int t_groupid;
        DSGROUPSETT.USERDataTable t_relationUsers = null;
        UserData t_userDataMember = null;
        bool t_allowDefaultUsers = false;

        foreach (var t_authorFoldersChanged in this.m_changedAuthorFolders)
        {
          if (!string.IsNullOrEmpty(t_authorFoldersChanged.Key) && t_authorFoldersChanged.Value != null)
          {
            foreach (var t_changedFolder in t_authorFoldersChanged.Value)
            {
              t_groupname = this.GetFolderPathForUser(t_authorFoldersChanged.Key,
                                                      t_changedFolder.Key,
                                                      false,
                                                      ref t_allowDefaultUsers);

              // A transcriptionist needs updating only when the author's folder was removed (null)
              // or its path no longer matches the configured one; the comparison ignores case and
              // surrounding spaces, so "C:\A " and "c:\a" count as the same.
              if (t_changedFolder.Value == null
                  || (t_changedFolder.Value.Path.Trim().ToLower() != t_groupname.Trim().ToLower()))
              {
                t_transInGroup =
                  UserRelationshipManager.I.GetRelations(
                    t_authorFoldersChanged.Key,
                    RelationshipParticipantType.USER,
                    enWorklistUserRoleEnum.Author,
                    t_changedFolder.Key);
                if (t_transInGroup != null && t_transInGroup.Length > 0)
                {
                  foreach (DSUSERREL.USERRELRow t_relation in t_transInGroup)
                  {
                    if (t_relation != null)
                    {
                      // A GROUP relation is expanded to its members, and only members whose role
                      // is TRAN or BOTH get the link; a MANUAL relation names one transcriptionist
                      // directly.
                      if (t_relation.USERREL_TRAN_TYPE.Trim().ToLower()
                          == RelationshipParticipantType.GROUP.ToString().Trim().ToLower())
                      {
                        t_groupid = this._groupManager.GetGroupIDByGroupName(t_relation.USERREL_TRAN_NAME);

                        t_relationUsers = this.GetGroupMembers(t_groupid);

                        if (t_relationUsers != null && t_relationUsers.Rows.Count > 0)
                        {
                          foreach (DSGROUPSETT.USERRow t_groupMember in t_relationUsers)
                          {
                            if (t_groupMember != null)
                            {
                              t_userDataMember = this.GetUserData(t_groupMember.USR_NAME, true);
                              if (t_userDataMember != null)
                              {
                                if (t_userDataMember.UserRole == enNewUserRole.TRAN
                                    || t_userDataMember.UserRole == enNewUserRole.BOTH)
                                {
                                  t_username = t_userDataMember.UserName;
                                  if (!string.IsNullOrEmpty(t_username))
                                  {
                                    // if she/he is already linked and synchronized - nothing needs to be updated here
                                    if (!UserRelationshipManager.I.TranscriptionistLinkedInCurrentSession(
                                          t_username,
                                          t_authorFoldersChanged.Key,
                                          t_changedFolder.Key.ToString()))
                                    {
                                      // Names are trimmed and lower-cased only after the session
                                      // check, which uses the name as stored; the dictionary key
                                      // is normalized so the same person listed in several
                                      // relations gets one entry.
                                      t_username = t_username.Trim().ToLower();

                                      if (!t_authorToLinkedFoldersWithPath.ContainsKey(t_username))
                                      {
                                        t_authorToLinkedFoldersWithPath[t_username] =
                                          new Dictionary<string, string>();
                                      }

                                      // Keyed by folder ID, so when several relations target the
                                      // same folder of one transcriptionist, the last relation's
                                      // path wins.
                                      t_authorToLinkedFoldersWithPath
                                        [t_username]
                                        [t_relation.USERREL_FOLDER_ID] =
                                        t_relation.USERREL_TRAN_PATH;
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                      else if (t_relation.USERREL_TRAN_TYPE.Trim().ToLower()
                               == RelationshipParticipantType.USER.ToString().Trim().ToLower())
                      {
                        t_username = t_relation.USERREL_TRAN_NAME;
                        if (!string.IsNullOrEmpty(t_username))
                        {
                          // if she/he is already linked and synchronized - nothing needs to be updated here
                          if (!UserRelationshipManager.I.TranscriptionistLinkedInCurrentSession(
                                t_username,
                                t_authorFoldersChanged.Key,
                                t_changedFolder.Key.ToString()))
                          {
                            t_username = t_username.Trim().ToLower();

                            if (!t_authorToLinkedFoldersWithPath.ContainsKey(t_username))
                            {
                              t_authorToLinkedFoldersWithPath[t_username] =
                                new Dictionary<string, string>();
                            }

                            t_authorToLinkedFoldersWithPath[t_username][t_relation.USERREL_FOLDER_ID] =
                              t_relation.USERREL_TRAN_PATH;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }

        string t_userSettingsFile2 = "";
        List<FolderItem> t_availableFolders = null;
        List<FolderItem> t_linkedFolders = new List<FolderItem>();
        foreach (var t_transWithFolders in t_authorToLinkedFoldersWithPath)
        {
          if (string.IsNullOrEmpty(t_transWithFolders.Key) || t_transWithFolders.Value == null
              || t_transWithFolders.Value.Count <= 0)
          {
            continue;
          }

          // get the possibility to create new folders
          t_userSettingsFile2 = this.GetSettingsFileForUser(t_transWithFolders.Key);
          if (DirectoryHelper.CommonFastFileExists(t_userSettingsFile2))
          {
            t_availableFolders = SettingsXMLHelper.GetFolders(t_userSettingsFile2,
                                                              enWorklistUserRoleEnum.Transcriptionist);

            if (t_availableFolders != null)
            {
              t_linkedFolders.Clear();

              foreach (var t_folderIdWithPath in t_transWithFolders.Value)
              {
                if (!string.IsNullOrEmpty(t_folderIdWithPath.Key)
                    && !string.IsNullOrEmpty(t_folderIdWithPath.Value))
                {
                  // Only folders that already exist in the transcriptionist's file are updated
                  // here; an ID with no match is ignored and no folder is created for it.
                  foreach (var t_availableFolder in t_availableFolders)
                  {
                    if (t_availableFolder != null
                        && t_availableFolder.ID.Trim().ToLower() == (t_folderIdWithPath.Key.Trim().ToLower()))
                    {
                      t_availableFolder.Path = t_folderIdWithPath.Value;
                      t_linkedFolders.Add(t_availableFolder);
                      break;
                    }
                  }
                }
              }

              if (t_linkedFolders.Count > 0)
              {
                // A new list is stored because t_linkedFolders is cleared and reused for the next
                // transcriptionist.
                t_result[t_transWithFolders.Key.Trim().ToLower()] =
                  new List<FolderItem>(t_linkedFolders);
              }
            }
          }
        }
      }

      Dictionary<string, Dictionary<RelationshipFolderType, FolderItem>>
        t_resultAuthorFoldersToUpdate = new Dictionary<string, Dictionary<RelationshipFolderType, FolderItem>>();

      // now only process the member variable
      if (UserRelationshipManager.I.TransPendingFoldersToCreate != null
          && UserRelationshipManager.I.TransPendingFoldersToCreate.Count > 0)
      {
        string t_transcriptionist, t_author, t_relationType, t_folderName, t_defaultInformation;

        List<FolderItem> t_transLinkFolders = new List<FolderItem>();
        FolderItem t_createdFolderForTransSettings = null;
        FolderItem t_groupDataFolderItem = null;

        RelationshipFolderType t_RelationshipFolderType;

        string t_finalDisplayName;

        bool t_isReadOnly;

        foreach (var t_pendingFolderToCreate in UserRelationshipManager.I.TransPendingFoldersToCreate)
        {
          if (t_pendingFolderToCreate.Value != null && t_pendingFolderToCreate.Value.Count > 0)
          {
            t_transcriptionist = t_pendingFolderToCreate.Key;

            // Pending folders of a transcriptionist without a settings file are not created, and
            // the author folders of those entries are not returned either.
            if (DirectoryHelper.CommonFastFileExists(this.GetSettingsFileForUser(t_transcriptionist)))
            {
              t_transLinkFolders.Clear();

              foreach (var t_folderInformations in t_pendingFolderToCreate.Value)
              {
                // Each pending entry is read by position: author, relation type, folder name,
                // default information; an entry with any of the four empty is skipped in full.
                if (t_folderInformations != null && !string.IsNullOrEmpty(t_folderInformations[0])
                                                 && !string.IsNullOrEmpty(t_folderInformations[1])
                                                 && !string.IsNullOrEmpty(t_folderInformations[2])
                                                 && !string.IsNullOrEmpty(t_folderInformations[3]))
                {
                  t_author = t_folderInformations[0];
                  t_relationType = t_folderInformations[1];
                  t_folderName = t_folderInformations[2];
                  t_defaultInformation = t_folderInformations[3];

                  t_finalDisplayName = UserSettings.GetDisplayNameForLinkedTransPendingFolder(t_relationType,
                                         t_author);

                  t_createdFolderForTransSettings =
                    UserSettings.CreateTransPendingFolderItemFromSample(t_folderName,
                                                                        t_defaultInformation,
                                                                        t_finalDisplayName);

                  if (t_createdFolderForTransSettings != null)
                  {
                    t_transLinkFolders.Add(t_createdFolderForTransSettings);
                  }
                  // search for author folders that where modified for the created folders by this function

                  if (this.GetUserData(t_author, true) != null)
                  {
                    t_RelationshipFolderType =
                      UserRelationshipManager.GetRelationshipFolderTypeFromString(t_relationType);
                    t_groupDataFolderItem =
                      this.GetRelationshipFolderItemOfAuthor(t_author,
                                                             t_RelationshipFolderType,
                                                             out t_isReadOnly);

                    if (t_groupDataFolderItem != null)
                    {
                      // The author's folder is marked LockedForCurrentUser because a
                      // transcriptionist folder is now created for it; the returned table carries
                      // it so the caller can save it into the author's settings.
                      t_groupDataFolderItem.LockedForCurrentUser = true;

                      if (!t_resultAuthorFoldersToUpdate.ContainsKey(t_author.Trim().ToLower()))
                      {
                        t_resultAuthorFoldersToUpdate[t_author.Trim().ToLower()] =
                          new Dictionary<RelationshipFolderType, FolderItem>();
                      }

                      t_resultAuthorFoldersToUpdate[t_author.Trim().ToLower()][
                          t_RelationshipFolderType] =
                        t_groupDataFolderItem;
                    }
                  }
                }
              }

              // AddRange appends to any list built in the update pass above, so one
              // transcriptionist's file receives both updated and newly created folders in a
              // single write.
              if (!t_result.ContainsKey(t_pendingFolderToCreate.Key.Trim().ToLower()))
              {
                t_result[t_pendingFolderToCreate.Key.Trim().ToLower()] =
                  new List<FolderItem>();
              }

              t_result[t_pendingFolderToCreate.Key.Trim().ToLower()].AddRange(t_transLinkFolders);
            }
          }
        }
      }

      if (t_result != null)
      {
        string t_userSettingsFile = "";
        foreach (var t_authorWithtFolderLinksToCreateOrUpdate in t_result)
        {
          if (!string.IsNullOrEmpty(t_authorWithtFolderLinksToCreateOrUpdate.Key)
              && t_authorWithtFolderLinksToCreateOrUpdate.Value != null
              && t_authorWithtFolderLinksToCreateOrUpdate.Value.Count > 0)
          {
            t_userSettingsFile = this.GetSettingsFileForUser(t_authorWithtFolderLinksToCreateOrUpdate.Key);
            if (DirectoryHelper.CommonFastFileExists(t_userSettingsFile))
            {
              SettingsXMLHelper.SetFoldersAttributes(t_userSettingsFile,
                                                     t_authorWithtFolderLinksToCreateOrUpdate.Value,
                                                     enWorklistUserRoleEnum.Transcriptionist);
            }
          }
        }
      }

      // Only author folders touched by created pending folders are returned, keyed by the trimmed,
      // lower-cased author name, the form SaveUserRelationships_UpdateFoldersForAuthors expects.
      return (t_resultAuthorFoldersToUpdate);
    }

    /// <summary>
    /// Deletes the folders pending deletion in <see cref="UserRelationshipManager.TransPendingFoldersToDelete"/>
    /// from the settings files of the transcriptionists.
    /// </summary>
    private void SaveUserRelationships_DeletePendingFoldersFromTrans()
    {
      Trace.LogEnter(nameof(EMSystemManagementCenter),
                     $"{nameof(SaveUserRelationships_DeletePendingFoldersFromTrans)}");

      if (UserRelationshipManager.I.TransPendingFoldersToDelete != null
          && UserRelationshipManager.I.TransPendingFoldersToDelete.Count > 0)
      {
        string t_settingsFile, t_transcriptionist;
        List<string> t_identifierOfFoldersToDelete = new List<string>();

        foreach (var t_folderToDelteData in UserRelationshipManager.I.TransPendingFoldersToDelete)
        {
          if (t_folderToDelteData.Value != null && t_folderToDelteData.Value.Count > 0)
          {
            t_transcriptionist = t_folderToDelteData.Key;
            t_settingsFile = this.GetSettingsFileForUser(t_transcriptionist);

            if (DirectoryHelper.CommonFastFileExists(t_settingsFile))
            {
              // The list is reused for each transcriptionist and cleared so that earlier
              // identifiers are not deleted again from another user's file.
              t_identifierOfFoldersToDelete.Clear();

              foreach (var t_string in t_folderToDelteData.Value)
              {
                // Index 2 is the same position that holds the folder name when pending folders are
                // created; entries without it are left out of the deletion.
                if (t_string != null && !string.IsNullOrEmpty(t_string[2]))
                {
                  t_identifierOfFoldersToDelete.Add(t_string[2]);
                }
              }

              SettingsXMLHelper.DeleteFolders(t_settingsFile,
                                              enWorklistUserRoleEnum.Transcriptionist,
                                              t_identifierOfFoldersToDelete.ToArray());
            }
          }
        }
      }
    }

    /// <summary>
    /// Checks the existence of a groupname or username before performing a system configuration event that could disturbe
    /// other groups / users who have modifed their settings without chosing the right groupname before (not refreshing the system tree)
    /// </summary>
    /// <param name="groupOrUserName">Name of the group or username</param>
    /// <param name="editType">Type how the EM System configuration was started - Edit existing group, create new group with copied users etc.</param>
    /// <returns>true, if the group is existing.</returns>
    private bool EnterpriseManagerConfigToolManager_CheckTargetGroupOrUserExistence(string groupOrUserName,
      SettingsType editType)
    {
      Trace.LogEnter(nameof(EMSystemManagementCenter),
                     $"{nameof(EnterpriseManagerConfigToolManager_CheckTargetGroupOrUserExistence)}");

      if (string.IsNullOrWhiteSpace(groupOrUserName))
      {
        return (false);
      }

      switch (editType)
      {
        case SettingsType.SYSTEM:
          // A negative ID means the name was not found, so the dialog is told that the target
          // group does not exist.
          return (this._groupManager.GetGroupIDByGroupName(groupOrUserName) >= 0);
        case SettingsType.USER:
          return (this.UserAlreadyExists(groupOrUserName));
        default:
          // Other edit types are not checked and always count as existing.
          return (true);
      }
    }
  }
}

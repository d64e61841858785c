/*
 * Builds and updates the transcriptionist side of the user-relationship form, which holds a grid
 * of transcriptionist groups and a grid of individual transcriptionists. Both grids are bound to
 * the TRANS_GROUPS and TRANS tables of dSRELTRANS. Authors checked in treeAuthors and the folder
 * type of the selected tab decide what each row's LINKED column shows. They also decide which rows
 * are coloured as linked. LinkTransGroups writes new author-to-transcriptionist links through
 * UserRelationshipManager and then records the touched group IDs and names in
 * m_transGroupsAuthorFinishFolderTypeLinks and m_transFolderTypeLinks. The colouring methods read
 * those two collections, so they must be updated before the grids are recoloured.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
  using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
  using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
  using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
  using ValdeZa.SpeechExec.UICommon.Controls;
  using ValdeZa.SpeechExec.UICommon.Forms;
  using Infragistics.Win.UltraWinGrid;
  using Infragistics.Win.UltraWinTabControl;
  using Infragistics.Win.UltraWinTree;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Forms;

  partial class FrmUserRelationships : FrmBase
  {
    #region Rebind

    /// <summary>
    /// Refills the TRANS table from the system's user list. It keeps users whose role is TRAN or
    /// BOTH and whose transcriptionist group data can be loaded. On the finished-folder tab with
    /// "show all" unchecked, it keeps only members of the groups selected in griTransGroups.
    /// </summary>
    private void ReLoadTransDataGrid()
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(ReLoadTransDataGrid));
      // Rows are cleared before any early return, so an empty group selection leaves the
      // individual grid empty rather than stale.
      dSRELTRANS.TRANS.Rows.Clear();

      // Trans for F1 folder will display all trans groups of TransGroupGrid which authors/author checked node have linked.
      List<int> transGroupIDs = null;
      // Outside this branch transGroupIDs stays null, and null is the signal further down that no
      // group filter applies.
      if (tabAuthorFolders.SelectedTab.Key == TABKEY_FINISHED && !chkShowAllTransPersons.Checked)
      {
        Selected transGroupSelected = griTransGroups.Selected;
        if (transGroupSelected == null || transGroupSelected.Rows.Count <= 0)
          return;

        transGroupIDs = new List<int>();
        foreach (UltraGridRow transGroupGridRow in transGroupSelected.Rows)
          if (transGroupGridRow != null)
            transGroupIDs.Add(int.Parse(transGroupGridRow.Cells[dSRELTRANS.TRANS_GROUPS.TRANS_GROUPS_IDColumn.ColumnName].Text));
      }

      List<UserData> listUserData = EMSystemManagementCenter.I.UserDataList;
      if (listUserData != null)
      {
        GroupData transGroup = null;
        DSRELTRANS.TRANSRow transRowToBeAdded = null;

        foreach (UserData userData in listUserData)
        {
          if (userData != null)
          {
            if (userData.UserRole == enNewUserRole.BOTH ||
              userData.UserRole == enNewUserRole.TRAN)
            {
              // if transGroupIDs is null, the 'Show all trans persons' checkbox should be checked
              if (transGroupIDs == null || transGroupIDs.Contains(userData.TranscriptionistGroupID))
              {
                // A user whose group cannot be resolved gets no row at all.
                transGroup = EMSystemManagementCenter.I.GetGroupData(userData.TranscriptionistGroupID);

                if (transGroup != null)
                {
                  // The lambda lets createNewTransRow fetch the default group's display name
                  // itself.
                  transRowToBeAdded = createNewTransRow(userData, transGroup, () => GroupManager.DisplayNameOfDefaultGroup);
                  dSRELTRANS.TRANS.AddTRANSRow(transRowToBeAdded);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Author and user overloads go through createDisplayNameForUser, which falls back to the logon
    /// name. This TRANS-row overload is different and returns GetDisplayName directly, which can be
    /// null.
    /// </summary>
    private string createDisplayNameForTrans(DSUSERREL.USERRELRow userRelRow)
    {
      string logOnName = userRelRow.USERREL_TRAN_NAME;
      return createDisplayNameForUser(logOnName);
    }

    private string createDisplayNameForTrans(DSRELTRANS.TRANSRow transRow)
    {
      string logOnName = transRow.TRANS_USER_NAME;
      return GetDisplayName(logOnName);
    }

    private string createDisplayNameForAuthor(DSUSERREL.USERRELRow userRelRow)
    {
      string logOnName = userRelRow.USERREL_AUTH_NAME;
      return createDisplayNameForUser(logOnName);
    }

    private string createDisplayNameForAuthor(DSGROUPSETT.USERRow userRow)
    {
      string logOnName = userRow.USR_NAME;
      return createDisplayNameForUser(logOnName);
    }

    /// <summary>
    /// Formats a logon name for display. For example, logon "user1" with directory display name
    /// "User One" gives "User One (user1)". With an empty or null display name it gives just
    /// "user1".
    /// </summary>
    private string createDisplayNameForUser(string logonName)
    {
      string displayedUserName = GetDisplayName(logonName);
      return string.IsNullOrEmpty(displayedUserName) ?
        logonName : GetFormattedUserName(logonName, displayedUserName);
    }

    private string GetDisplayName(string userName)
    {
      // The user comes from _adController's GetOrAddUserForUpdate lookup. The null-conditional
      // turns a missing user into a null display name.
      var user = _adController.GetOrAddUserForUpdate(userName);
      return user?.DisplayName;
    }

    private string GetFormattedUserName(string userName, string displayedName)
    {
      string ret = displayedName + " (" + userName + ")";
      return ret;
    }

    #endregion

    #region Link/Unlink

    /// <summary>
    /// Recomputes TRANS_GROUPS_LINKED for every group row. The value is the cardinality of the
    /// group's links to the checked authors in the current folder type.
    /// </summary>
    private void RefreshLinkedColumnInTransGroupGrid()
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(RefreshLinkedColumnInTransGroupGrid));
      // always display links for checked authors
      RelationshipFolderType folderType = GetSelectedFolderType();

      // based on the context of selected tab, use the respective representation of SelectedAuthorsFromAuthorsTree
      List<UserData> selectedAuthorsFromAuthorsTree =
        GetSelectedAuthorsFromAuthorsTree(folderType, true);

      // If the author lookup returns null, authorNames stays empty but every group row is still
      // recomputed with it. The individual-grid variant returns early in that case instead.
      List<string> authorNames = new List<string>();
      if (selectedAuthorsFromAuthorsTree != null)
        foreach (UserData userData in selectedAuthorsFromAuthorsTree)
          if (userData != null)
            authorNames.Add(userData.UserName);

      int defaultGroupID = EMSystemManagementCenter.I.GroupManager.GetIDOfDefaultGroup();
      string transGroupName = string.Empty;
      foreach (DSRELTRANS.TRANS_GROUPSRow transGroupRow in dSRELTRANS.TRANS_GROUPS.Rows)
      {
        if (transGroupRow != null)
        {
          // Partout davon ausgehen dass die Standardgruppe so heisst.
          if (transGroupRow.TRANS_GROUPS_ID == defaultGroupID)
          {
            // For the default group, the relationship lookup is passed this fixed string rather
            // than the row's TRANS_GROUPS_NAME.
            transGroupName = "DEFAULT_GROUP_3957284_3105403";
          }
          else
          {
            transGroupName = transGroupRow.TRANS_GROUPS_NAME;
          }

          Cardinality cardinality = UserRelationshipManager.I.GetCardinalityOfTransRelations(
            transGroupName,
            RelationshipParticipantType.GROUP,
            authorNames,
            folderType);

          // SEVERAL is stored as a null LINKED value. Any other cardinality is stored as its
          // integer value.
          if (cardinality == Cardinality.SEVERAL)
            transGroupRow.SetTRANS_GROUPS_LINKEDNull();
          else
            transGroupRow.TRANS_GROUPS_LINKED = (int)cardinality;
        }
      }
    }

    /// <summary>
    /// Does the same recomputation for TRANS rows, matched by user name. A null transNames
    /// refreshes every row, while a list limits it to those names, compared case-insensitively.
    /// </summary>
    private void RefreshLinkedColumnInIndividualTransGrid(List<string> transNames)
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(RefreshLinkedColumnInIndividualTransGrid));

      // always display links for checked authors
      RelationshipFolderType folderType = GetSelectedFolderType();
      List<UserData> selectedAuthorsFromAuthorsTree = GetSelectedAuthorsFromAuthorsTree(folderType, false);
      // With no checked authors, the existing LINKED values are left untouched.
      if (selectedAuthorsFromAuthorsTree == null || selectedAuthorsFromAuthorsTree.Count <= 0)
        return;

      List<string> authorNames = new List<string>();
      foreach (UserData userData in selectedAuthorsFromAuthorsTree)
        if (userData != null)
          authorNames.Add(userData.UserName);

      foreach (DSRELTRANS.TRANSRow transRow in dSRELTRANS.TRANS.Rows)
        if (transRow != null && (transNames == null || transNames.Any(t => string.Compare(t, transRow.TRANS_USER_NAME, true) == 0)))
        {
          Cardinality cardinality = UserRelationshipManager.I.GetCardinalityOfTransRelations(
            transRow.TRANS_USER_NAME,
            RelationshipParticipantType.USER,
            authorNames,
            folderType);

          if (cardinality == Cardinality.SEVERAL)
            transRow.SetTRANS_LINKEDNull();
          else
            transRow.TRANS_LINKED = (int)cardinality;
        }
    }

    /// <summary>
    /// Drops group IDs from m_transGroupsAuthorFinishFolderTypeLinks when the relationship manager
    /// no longer reports a link of the given folder type for that group name. The ID is resolved by
    /// name first, so the removal works on IDs.
    /// </summary>
    private void RefreshTransGroupsAuthorFinishFolderTypeLinks(List<string> transGroupNames, RelationshipFolderType folderType)
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(RefreshTransGroupsAuthorFinishFolderTypeLinks));
      if (transGroupNames == null)
        return;

      // The one-element list restricts GetRelationshipFolderTypes to the single folder type being
      // checked.
      List<RelationshipFolderType> folderTypes = new List<RelationshipFolderType>(1);
      folderTypes.Add(folderType);

      List<RelationshipFolderType> linksFolderType;
      int transGroupID = 0;
      foreach (string transGroupName in transGroupNames)
      {
        if (!string.IsNullOrEmpty(transGroupName))
        {
          transGroupID = EMSystemManagementCenter.I.GroupManager.GetGroupIDByGroupName(transGroupName);
          linksFolderType = UserRelationshipManager.I.GetRelationshipFolderTypes(
            RelationshipParticipantType.GROUP,
            transGroupName,
            folderTypes);

          // A null result is treated the same as "not linked", so the entry is removed.
          if (linksFolderType == null || !linksFolderType.Contains(folderType))
            m_transGroupsAuthorFinishFolderTypeLinks.Remove(transGroupID);
        }
      }
    }

    /// <summary>
    /// Works like the group version but on transcriptionist names. It edits only the set in
    /// m_transFolderTypeLinks for the given folder type.
    /// </summary>
    private void RefreshIndividualTransFolderTypeLinks(List<string> transNames, RelationshipFolderType folderType)
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(RefreshIndividualTransFolderTypeLinks));
      if (transNames == null)
        return;

      List<RelationshipFolderType> folderTypes = new List<RelationshipFolderType>(1);
      folderTypes.Add(folderType);

      List<RelationshipFolderType> linksFolderType;
      foreach (string transName in transNames)
      {
        if (!string.IsNullOrEmpty(transName))
        {
          linksFolderType = UserRelationshipManager.I.GetRelationshipFolderTypes(
            RelationshipParticipantType.USER,
            transName,
            folderTypes);

          if (linksFolderType == null || !linksFolderType.Contains(folderType))
            m_transFolderTypeLinks[folderType].Remove(transName);
        }
      }
    }

    /// <summary>
    /// Forces the LINKED column of the given group rows to linkedState. Any negative state writes
    /// null, the same value a SEVERAL cardinality produces. A null or empty ID list changes
    /// nothing.
    /// </summary>
    private void SetLinkedColumnOfTransGroupRows(List<int> groupIDs, int linkedState)
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(SetLinkedColumnOfTransGroupRows), "{0}", linkedState);
      if (groupIDs == null || groupIDs.Count <= 0)
        return;

      foreach (DSRELTRANS.TRANS_GROUPSRow transGroupRow in dSRELTRANS.TRANS_GROUPS.Rows)
      {
        if (transGroupRow != null && groupIDs.Contains(transGroupRow.TRANS_GROUPS_ID))
        {
          if (linkedState < 0)
            transGroupRow.SetTRANS_GROUPS_LINKEDNull();
          else
            transGroupRow.TRANS_GROUPS_LINKED = linkedState;
        }
      }
    }

    /// <summary>
    /// Name-based counterpart for TRANS rows. Names are matched case-insensitively against
    /// TRANS_USER_NAME, and a negative state again means null.
    /// </summary>
    private void SetLinkedColumnOfIndividualTransRows(List<string> transNames, int linkedState)
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(SetLinkedColumnOfIndividualTransRows), "{0}", linkedState);
      if (transNames == null || transNames.Count <= 0)
        return;

      foreach (DSRELTRANS.TRANSRow transRow in dSRELTRANS.TRANS.Rows)
      {
        if (transRow != null && transNames.Any(t => string.Compare(t, transRow.TRANS_USER_NAME, true) == 0))
        {
          if (linkedState < 0)
            transRow.SetTRANS_LINKEDNull();
          else
            transRow.TRANS_LINKED = linkedState;
        }
      }
    }

    /// <summary>
    /// Colours group rows that are in the finished-folder link set. Every other row is reset to the
    /// grid's default row colour. On any other tab the method returns early, so colours set earlier
    /// stay as they were.
    /// </summary>
    private void SetTransGroupsGridRowColors()
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(SetTransGroupsGridRowColors));
      try
      {
        if (m_transGroupsAuthorFinishFolderTypeLinks == null || tabAuthorFolders.SelectedTab.Key != TABKEY_FINISHED)
          return;

        int transGroupID = 0;
        foreach (UltraGridRow uGrigRow in griTransGroups.Rows)
        {
          if (uGrigRow != null)
          {
            // The direct int cast needs the ID cell to hold a boxed int.
            transGroupID = (int)uGrigRow.Cells[dSRELTRANS.TRANS_GROUPS.TRANS_GROUPS_IDColumn.ColumnName].Value;
            if (m_transGroupsAuthorFinishFolderTypeLinks.Contains(transGroupID))
              uGrigRow.Appearance.BackColor = BKCOLOR_TRANS_GROUP_LINKED;
            else
              uGrigRow.Appearance.BackColor = griTransGroups.DisplayLayout.Override.RowAppearance.BackColor;
          }
        }
      }
      catch (Exception exc)
      {
        // Errors are only logged, so a colouring failure never interrupts the caller.
        Trace.LogError(exc);
      }
    }

    /// <summary>
    /// Colours TRANS rows for the selected tab. On the finished tab, a link through the row's group
    /// wins over a direct link. The confidential and my-transcriptionist tabs use only direct
    /// links. Any other tab resets every row to the default colour.
    /// </summary>
    private void SetIndividualTransGridRowColors()
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(SetIndividualTransGridRowColors));
      try
      {
        if (m_transGroupsAuthorFinishFolderTypeLinks == null ||
          m_transFolderTypeLinks == null)
          return;

        string tabKey = tabAuthorFolders.SelectedTab.Key;
        bool isFinishedFolder = (tabKey == TABKEY_FINISHED);

        int transGroupID = 0;
        foreach (UltraGridRow uGrigRow in griIndividualTrans.Rows)
        {
          if (uGrigRow != null)
          {
            // blue if linked by trans group of finish folder
            if (isFinishedFolder)
            {
              transGroupID = (int)uGrigRow.Cells[dSRELTRANS.TRANS.TRANS_GROUP_IDColumn.ColumnName].Value;
              if (m_transGroupsAuthorFinishFolderTypeLinks.Contains(transGroupID))
                uGrigRow.Appearance.BackColor = BKCOLOR_INDI_TRANS_LINKED_BY_GROUP;
              else
              {
                // yellow if directly linked
                string _sTransName = uGrigRow.Cells[dSRELTRANS.TRANS.TRANS_USER_NAMEColumn.ColumnName].Value as string;
                // Direct links are looked up by case-insensitive name in the AUTHOR_FINISHED set.
                if (m_transFolderTypeLinks[RelationshipFolderType.AUTHOR_FINISHED].Any(t => string.Compare(t, _sTransName, true) == 0))
                  uGrigRow.Appearance.BackColor = BKCOLOR_INDI_TRANS_LINKED;
                else
                  uGrigRow.Appearance.BackColor = griIndividualTrans.DisplayLayout.Override.RowAppearance.BackColor;
              }
            }
            else
            {
              // yellow if directly linked

              string _sTransName = uGrigRow.Cells[dSRELTRANS.TRANS.TRANS_USER_NAMEColumn.ColumnName].Value as string;
              // Each tab reads its own folder type's set in m_transFolderTypeLinks, so a link in
              // one folder never colours rows on another tab.
              if (tabKey == TABKEY_CONFIDENTIAL)
              {
                if (m_transFolderTypeLinks[RelationshipFolderType.AUTHOR_CONFIDENTIAL].Any(t => string.Compare(t, _sTransName, true) == 0))
                  uGrigRow.Appearance.BackColor = BKCOLOR_INDI_TRANS_LINKED;
                else
                  uGrigRow.Appearance.BackColor = griIndividualTrans.DisplayLayout.Override.RowAppearance.BackColor;
              }
              else if (tabKey == TABKEY_MYTRANS)
              {
                if (m_transFolderTypeLinks[RelationshipFolderType.AUTHOR_MY_TRANSCRIPTIONIST].Any(t => string.Compare(t, _sTransName, true) == 0))
                  uGrigRow.Appearance.BackColor = BKCOLOR_INDI_TRANS_LINKED;
                else
                  uGrigRow.Appearance.BackColor = griIndividualTrans.DisplayLayout.Override.RowAppearance.BackColor;
              }
              else
                uGrigRow.Appearance.BackColor = griIndividualTrans.DisplayLayout.Override.RowAppearance.BackColor;
            }
          }
        }
      }
      catch (Exception exc)
      {
        Trace.LogError(exc);
      }
    }

    /// <summary>
    /// Copies the current selection into a fixed array, so later selection changes do not alter
    /// what the caller works with. A null grid gives null.
    /// </summary>
    private UltraGridRow[] GetSelectedGridRows(UltraGrid grid)
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(GetSelectedGridRows));
      if (grid == null)
        return null;

      UltraGridRow[] rows = new UltraGridRow[grid.Selected.Rows.Count];
      for (int i = 0; i < grid.Selected.Rows.Count; i++)
        rows[i] = grid.Selected.Rows[i];

      return rows;
    }

    /// <summary>
    /// Links every checked author to each given group in the current folder type. The author gets
    /// one GROUP link per group plus one USER link per group member whose role is TRAN or BOTH.
    /// After that, the LINKED columns, link sets, row colours and button states are refreshed, and
    /// the form is marked as modified.
    /// </summary>
    private void LinkTransGroups(UltraGridRow[] transGroupRows)
    {
      Trace.LogEnter(nameof(FrmUserRelationships), nameof(LinkTransGroups));
      try
      {
        // The wait cursor is set before the early returns, and the finally block restores it on
        // every path.
        Cursor = Cursors.WaitCursor;

        if (treeAuthors.SelectedNodes.Count <= 0 || transGroupRows == null || transGroupRows.Length == 0)
          return;

        RelationshipFolderType folderType = GetSelectedFolderType();
        List<UserData> listAuthors = GetSelectedAuthorsFromAuthorsTree(folderType, true);
        if (listAuthors == null || listAuthors.Count <= 0)
          return;

        List<GroupData> listTransGroups = new List<GroupData>();

        int transGroupID;
        GroupData transGroup = null;
        foreach (UltraGridRow transGroupRow in transGroupRows)
        {
          if (transGroupRow != null)
          {
            // Rows are mapped to GroupData by ID. Rows whose group cannot be loaded are dropped,
            // and if none remain nothing is linked.
            transGroupID = int.Parse(transGroupRow.Cells[dSRELTRANS.TRANS_GROUPS.TRANS_GROUPS_IDColumn.ColumnName].Text);
            transGroup = EMSystemManagementCenter.I.GetGroupData(transGroupID);
            if (transGroup != null)
              listTransGroups.Add(transGroup);
          }
        }

        if (listTransGroups.Count <= 0)
          return;

        DSGROUPSETT.USERDataTable infoTransData = null;
        UserData transData = null;


        string folderPathForAuthor;
        bool wasPathCreated = false;

        // - when there are more Authors mix locations of inbox, confidential-folders to find folder for relation .
        List<int> filledTransGroupIDs = new List<int>();
        List<string> filledTransNames = new List<string>();

        foreach (UserData authorData in listAuthors)
        {
          if (authorData != null)
          {
            // One folder path is resolved per author and shared by all of that author's links in
            // this call.
            folderPathForAuthor = EMSystemManagementCenter.I.GetFolderPathForUser(authorData.UserName, folderType, true, ref wasPathCreated);
            foreach (GroupData transGroup2 in listTransGroups)
            {
              if (transGroup2 != null)
              {
                infoTransData = EMSystemManagementCenter.I.GetGroupMembers(transGroup2.ID);
                if (infoTransData != null)
                {
                  foreach (DSGROUPSETT.USERRow transRow in infoTransData)
                  {
                    if (transRow != null)
                    {
                      transData = EMSystemManagementCenter.I.GetUserData(transRow.USR_NAME, true);
                      if (transData != null)
                      {
                        if (transData.UserRole == enNewUserRole.TRAN ||
                          transData.UserRole == enNewUserRole.BOTH)
                        {
                          // Each member link gets a freshly created folder key. The group link
                          // below passes an empty key instead.
                          UserRelationshipManager.I.CreateLink(folderType,
                            RelationshipParticipantType.USER, authorData.UserName,
                            RelationshipParticipantType.USER, transData.UserName,
                            folderPathForAuthor, FolderItem.createFolderKey());

                          // collect filled trans-ids for color- and checkbox state refreshing
                          if (!filledTransNames.Any(t => string.Compare(t, transData.UserName, true) == 0))
                            filledTransNames.Add(transData.UserName);

                        }
                      }
                    }
                  }
                }

                // Example: two authors and one group of three members, two of them TRAN. That
                // makes four member links and two group links, six CreateLink calls in all. It
                // leaves one group ID and two names collected.
                UserRelationshipManager.I.CreateLink(folderType,
                  RelationshipParticipantType.USER, authorData.UserName,
                  RelationshipParticipantType.GROUP, transGroup2.Name,
                  folderPathForAuthor, string.Empty);

                // collect filled trans-ids for color- and checkbox state refreshing
                if (!filledTransGroupIDs.Contains(transGroup2.ID))
                  filledTransGroupIDs.Add(transGroup2.ID);
              }
            }
          }
        }

        // A single author marks the touched rows as linked (1). With several authors, -1 makes the
        // column null, because the links may not match each author's earlier state.
        SetLinkedColumnOfTransGroupRows(filledTransGroupIDs, listAuthors.Count > 1 ? -1 : 1);
        SetLinkedColumnOfIndividualTransRows(filledTransNames, listAuthors.Count > 1 ? -1 : 1);

        // set background color
        foreach (int id in filledTransGroupIDs)
        {
          // Group IDs go into the finished-folder set whatever the current folder type is. Names
          // go into the set for the current folder type only.
          if (!m_transGroupsAuthorFinishFolderTypeLinks.Contains(id))
            m_transGroupsAuthorFinishFolderTypeLinks.Add(id);
        }
        foreach (string transName in filledTransNames)
        {
          if (!string.IsNullOrWhiteSpace(transName))
          {
            if (!m_transFolderTypeLinks[folderType].Any(t => string.Compare(t, transName, true) == 0))
              m_transFolderTypeLinks[folderType].Add(transName);
          }
        }

        // The colouring runs after the sets are updated because both colour methods read only
        // those sets.
        SetTransGroupsGridRowColors();
        SetIndividualTransGridRowColors();


        // finish
        SetEnabledStateOfLinkButtons();
        OnModificationsPerformed(true);
      }
      catch (Exception exc)
      {
        // Any failure during linking is shown to the user and logged. Links already created before
        // the failure are not undone here.
        ErrorHelper.ShowAndLogErrorMessage(this, exc);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    #endregion
  }
}

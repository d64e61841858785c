/*
 * Manages the group and user grids of the system configuration form. It binds the groups table, or
 * the user table that matches the selected tab, to the grids, then sets up their columns. It keeps
 * the three typed user tables (all, authors, transcriptionists) in step when users are added,
 * copied or deleted. It also enables buttons and context menu items from the selection count,
 * admin rights and the AD sync flag, and copies user names to the clipboard. The methods share the
 * _dtGroups and _dtUsersOfGroup_* tables, _isADSyncAllowed and _emsSettingsVM. Column settings and
 * mobile access values are applied only after a table has been assigned to the grid.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  using System;
  using System.Data;
  using System.Drawing;
  using System.Linq;
  using System.Text;
  using System.Windows.Forms;

  using Infragistics.Shared;
  using Infragistics.Win;
  using Infragistics.Win.UltraWinGrid;
  using Infragistics.Win.UltraWinToolbars;
  using Infragistics.Win.UltraWinTree;
  using Infragistics.Win.UltraWinTabControl;

  using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
  using ValdeZa.SpeechExec.Common.Utility;
  using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
  using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
  using ValdeZa.SpeechExec.Enterprise.EMStatistics;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
  using ValdeZa.SpeechExec.Internal;
  using ValdeZa.SpeechExec.UICommon;
  using ValdeZa.SpeechExec.UICommon.Controls;
  using ValdeZa.SpeechExec.UICommon.Forms;
  using ValdeZa.SpeechExec.Worklist.Resources;

  using SpExec.Enterprise.ConfigurationRoot.Exceptions;
  using SpExec.Enterprise.ConfigurationRoot.Storage;

  internal partial class FrmSysConfMain : FrmBase
  {
    #region private functions

    /// <summary>
    /// Sets the data source of the grid to the given source
    /// </summary>
    /// <param name="grid"></param>
    private void BindDataToDataGrid(UltraGrid grid)
    {
      // A null grid is ignored. For griGroups this binds _dtGroups. For griUsersOfGroup it binds
      // the table for the selected tab, but only when exactly one group is selected. Any other
      // grid is left alone. Exceptions are logged and rethrown.
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(BindDataToDataGrid));
      if (grid == null)
      {
        return;
      }
      try
      {
        if (grid == griGroups)
        {
          if (_dtGroups != null)
          {
            // The columns changed below exist only once the table is bound, so the layout changes
            // follow the assignment.
            griGroups.DataSource = null;
            griGroups.DataSource = _dtGroups;

            //Adjust columns for groups
            griGroups.DisplayLayout.Bands[0].ColHeadersVisible = false;
            // Id, file name and role stay in the bound table, so code such as
            // IsOnlyDefaultGroupSelected can still read COLUMN_GROUP_ID from a row, but they are
            // not shown.
            griGroups.DisplayLayout.Bands[0].Columns[GroupManager.COLUMN_GROUP_ID].Hidden = true;
            griGroups.DisplayLayout.Bands[0].Columns[GroupManager.COLUMN_GROUP_FILENAME].Hidden = true;
            griGroups.DisplayLayout.Bands[0].Columns[GroupManager.COLUMN_GROUP_ROLE].Hidden = true;
            applyAlternateRowColors(griGroups);
          }
          // Runs even when _dtGroups is null, so the filter is applied again to whatever the grid
          // already holds.
          UpdateFilteredGroups();
        }
        else if (grid.Equals(griUsersOfGroup) && griGroups.Selected.Rows.Count == 1)    // only if exactly one group is selected
        {
          //Adjust columns for users
          if (tabAssignedUsers.SelectedTab == tpAssignedUsersAuthors.Tab)
          {
            if (_dtUsersOfGroup_AuthorsFilter != null)
            {
              griUsersOfGroup.DataSource = null;
              griUsersOfGroup.DataSource = _dtUsersOfGroup_AuthorsFilter;

              // Column keys here and in the helpers come from the authors table's column objects
              // on every tab, so _dtUsersOfGroup_AuthorsFilter must be non-null even when another
              // table is bound.
              SetColumnNamesAndDefaultBehaviorForUsersOfGroup();
              SetMobileServiceAllowedColumnVisibilityForUsersOfGroup();

              // Must follow the binding, because it walks the grid rows rather than the table.
              UpdateMobileAccessAllowedColumnValues();
            }
          }
          else if (tabAssignedUsers.SelectedTab == tpAssignedUsersTrans.Tab)
          {
            if (_dtUsersOfGroup_TransFilter != null)
            {
              griUsersOfGroup.DataSource = null;
              griUsersOfGroup.DataSource = _dtUsersOfGroup_TransFilter;

              SetColumnNamesAndDefaultBehaviorForUsersOfGroup();
              // On the transcriptionists tab the mobile access column stays hidden, whatever the
              // EMS setting.
              griUsersOfGroup.DisplayLayout.Bands[0].Columns[_dtUsersOfGroup_AuthorsFilter.USR_MOBILE_SERVICE_ALLOWEDColumn.ColumnName].Hidden = true;
            }
          }
          else if (tabAssignedUsers.SelectedTab == tpAssignedUsersAll.Tab || tabAssignedUsers.SelectedTab == tpAssignedUsersAD.Tab)
          {
            // The AD tab and the All tab show the same all-users table.
            if (_dtUsersOfGroup_AllFilter != null)
            {
              griUsersOfGroup.DataSource = null;
              griUsersOfGroup.DataSource = _dtUsersOfGroup_AllFilter;

              SetColumnNamesAndDefaultBehaviorForUsersOfGroup();
              SetMobileServiceAllowedColumnVisibilityForUsersOfGroup();
              UpdateMobileAccessAllowedColumnValues();
            }
          }
          // Row colours and the user filter are applied for every tab once one group is selected,
          // even if no table was bound.
          applyAlternateRowColors(griUsersOfGroup);
          UpdateFilteredUsers(true);
        }
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    /// <summary>
    /// Keys taken from the authors table also fit the other two tables, because all three are
    /// DSUser.T_UserDataTable. The group id is hidden, and the login name gets an ascending sort
    /// indicator.
    /// </summary>
    private void SetColumnNamesAndDefaultBehaviorForUsersOfGroup()
    {
      griUsersOfGroup.DisplayLayout.Bands[0].Columns[_dtUsersOfGroup_AuthorsFilter.USR_GRP_IDColumn.ColumnName].Hidden = true;
      griUsersOfGroup.DisplayLayout.Bands[0].Columns[_dtUsersOfGroup_AuthorsFilter.USR_NAMEColumn.ColumnName].SortIndicator = SortIndicator.Ascending;
      griUsersOfGroup.DisplayLayout.Bands[0].ColHeadersVisible = true;

      griUsersOfGroup.DisplayLayout.Bands[0].Columns[_dtUsersOfGroup_AuthorsFilter.USR_NAMEColumn.ColumnName].Header.Caption = WLStrings.DBCOL_NAME_ADU_LOGINNAME;
      griUsersOfGroup.DisplayLayout.Bands[0].Columns[_dtUsersOfGroup_AuthorsFilter.USR_DISPLAY_NAMEColumn.ColumnName].Header.Caption = WLStrings.DBCOL_NAME_ADU_DISPLAYED_NAME;
    }

    private void SetMobileServiceAllowedColumnVisibilityForUsersOfGroup()
    {
      // The column exists in every user table, so this lookup works whichever table is bound.
      UltraGridColumn mobileServiceAllowedColumn = griUsersOfGroup.DisplayLayout.Bands[0].Columns[_dtUsersOfGroup_AuthorsFilter.USR_MOBILE_SERVICE_ALLOWEDColumn.ColumnName];

      // Without EMS the column is hidden. With EMS it is shown with its caption and a fixed width.
      if (_emsSettingsVM.UseEMS) 
      {
        mobileServiceAllowedColumn.Hidden = false;
        mobileServiceAllowedColumn.Header.Caption = WLStrings.DBCOL_NAME_MOBILE_SERVICE_ALLOWED;
        mobileServiceAllowedColumn.Header.Appearance.ImageHAlign = HAlign.Right;
        mobileServiceAllowedColumn.Width = 100;

        // Currently, we cannot edit values of Mobile Access Allowed due to EMSSync.
        // Allow users to edit this flag when AD Sync is not enabled as a workaround.
        mobileServiceAllowedColumn.CellActivation = (_isADSyncAllowed || !_emsSettingsVM.IsLicenseServerConnectionSucceeded) ? Activation.NoEdit : Activation.AllowEdit;

        // The help icon is scaled by the DPI factor. The icon and tooltip are set only under AD
        // sync; otherwise both are cleared, so each call leaves the header in a known state.
        Bitmap bitmapSuitableSize = ImageHelper.ResizeBitmap(UICommon.Properties.Resources.helpicon_14x14, DpiHelper.GetScaleFactor(true));
        mobileServiceAllowedColumn.Header.Appearance.Image = _isADSyncAllowed ? bitmapSuitableSize : null;
        mobileServiceAllowedColumn.Header.ToolTipText = _isADSyncAllowed ? EMStrings.TOOLTIP_TEXT_MOBILE_ACCESS_AD_SYNC : string.Empty;
      }
      else 
      {
        mobileServiceAllowedColumn.Hidden = true;
      }
    }

    private void UpdateMobileAccessAllowedColumnValues()
    {
      // Each grid row whose user is in the authors table is checked when the EMS view model's
      // CurrentUserList contains the name, ignoring case. For example, grid "Anna" with list entry
      // "anna" gives true. Rows of users who are not authors get their cell hidden.
      foreach (UltraGridRow row in griUsersOfGroup.Rows)
      {
        string userName = row.Cells[_dtUsersOfGroup_AuthorsFilter.USR_NAMEColumn.ColumnName].Value.ToString();
        
        var cell = row.Cells[_dtUsersOfGroup_AuthorsFilter.USR_MOBILE_SERVICE_ALLOWEDColumn.ColumnName];
        if (IsMemberOfAuthorDataSet(userName) == true)
        {
          cell.Value = _emsSettingsVM.CurrentUserList.Contains(userName, StringComparer.InvariantCultureIgnoreCase);
        }
        else 
        {
          cell.Hidden = true;
        }
      }      
    }

    /// <summary>
    /// Linear scan over every authors row with exact, case-sensitive matching, so "anna" does not
    /// match "Anna" here. Called once per grid row, so the cost grows with grid rows times author
    /// rows.
    /// </summary>
    private bool IsMemberOfAuthorDataSet(string userName)
    {
      foreach (DataRow dataRow in _dtUsersOfGroup_AuthorsFilter.Rows)
      {
        if (dataRow[_dtUsersOfGroup_AuthorsFilter.USR_NAMEColumn.ColumnName].ToString() == userName)
        {
          return true;
        }
      }
      return false;
    }

    private void UpdateEnabledStateOfUserDependentButtons()
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(UpdateEnabledStateOfUserDependentButtons));
      try
      {
        // Zero selected users disables all four buttons and one enables all four. Two or more keep
        // move and delete but disable copy and edit, since CopySelectedUser needs exactly one
        // selected row.
        int numberOfSelectedUsers = NumberOfSelectedUsers();
        if (numberOfSelectedUsers <= 0)
        {
          btnMoveUsers.Enabled = false;
          btnCopyUsers.Enabled = false;
          btnDeleteUsers.Enabled = false;
          btnEditUser.Enabled = false;
        }
        else if (numberOfSelectedUsers == 1)
        {
          btnMoveUsers.Enabled = true;
          btnCopyUsers.Enabled = true;
          btnDeleteUsers.Enabled = true;
          btnEditUser.Enabled = true;
        }
        else
        {
          btnMoveUsers.Enabled = true;
          btnCopyUsers.Enabled = false;
          btnDeleteUsers.Enabled = true;
          btnEditUser.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    private int NumberOfSelectedUsers()
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(NumberOfSelectedUsers));
      try
      {
        // A null Selected collection counts as zero users.
        return griUsersOfGroup.Selected != null ? griUsersOfGroup.Selected.Rows.Count : 0;
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    /// <summary>
    /// Add a given personal to a given grid
    /// </summary>
    /// <param name="groupID"></param>
    /// <param name="userName"></param>
    /// <param name="displayName"></param>
    /// <param name="createdRoles"></param>
    private void AddUserToUsersGrid(int groupID, string userName, string displayName, EMFunctionality.enNewUserRole createdRoles)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(AddUserToUsersGrid), "{0}", groupID);
      try
      {
        // A negative group id or a blank name adds nothing.
        if (groupID < 0 || string.IsNullOrWhiteSpace(userName))
        {
          return;
        }

        // Rows are added only while the groups-and-users tab is selected.
        if (!string.IsNullOrEmpty(userName) && TAB.SelectedTab == tpGroupsAndUsers.Tab)
        {
          // The role decides whether the authors table, the transcriptionists table or both get
          // the row. The all-users table always gets it.
          if (createdRoles == EMFunctionality.enNewUserRole.BOTH)
          {
            AddUserToUsersGrid(_dtUsersOfGroup_AuthorsFilter, groupID, userName, displayName);
            AddUserToUsersGrid(_dtUsersOfGroup_TransFilter, groupID, userName, displayName);
          }
          else if (createdRoles == EMFunctionality.enNewUserRole.AUTH)
          {
            AddUserToUsersGrid(_dtUsersOfGroup_AuthorsFilter, groupID, userName, displayName);
          }
          else if (createdRoles == EMFunctionality.enNewUserRole.TRAN)
          {
            AddUserToUsersGrid(_dtUsersOfGroup_TransFilter, groupID, userName, displayName);
          }
          AddUserToUsersGrid(_dtUsersOfGroup_AllFilter, groupID, userName, displayName);
        }
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    private void AddUserToUsersGrid(DSUser.T_UserDataTable dataSource, int groupID, string userName, string displayName)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(AddUserToUsersGrid), "{0}, {1}", groupID, userName);
      try
      {
        // A null table, negative group id or empty name adds nothing.
        if (dataSource == null || groupID < 0 || string.IsNullOrEmpty(userName))
        {
          return;
        }

        // Names are trimmed and lower-cased before comparing, so " Anna " and "anna" count as the
        // same user and no second row is added.
        foreach (DSUser.T_UserRow row in dataSource.Select())
        {
          if (row != null && !string.IsNullOrEmpty(row.USR_NAME) && row.USR_NAME.Trim().ToLower() == userName.Trim().ToLower())
          {
            return;
          }
        }
        // The values fill the first three columns in order, so the table's column order must be
        // group id, login name, display name.
        dataSource.Rows.Add(new object[] { groupID, userName, displayName });
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    private void DeleteUserFromDataSources(string userName)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(DeleteUserFromDataSources), "{0}", userName);
      if (string.IsNullOrEmpty(userName))
      {
        return;
      }

      // Select() returns an array copy, so removing a row does not disturb the loop. Only the
      // first matching row in each table is removed, and names are compared trimmed and
      // lower-cased.
      foreach (DSUser.T_UserDataTable datasource in new DSUser.T_UserDataTable[] { _dtUsersOfGroup_AllFilter, _dtUsersOfGroup_AuthorsFilter, _dtUsersOfGroup_TransFilter })
      {
        foreach (DSUser.T_UserRow row in datasource.Select())
        {
          if ((row != null) && !string.IsNullOrEmpty(row.USR_NAME) && row.USR_NAME.Trim().ToLower() == userName.Trim().ToLower())
          {
            datasource.Rows.Remove(row);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns the node in given collection of nodes that contains the point p.
    /// </summary>
    /// <param name="p">the point to look for</param>
    /// <param name="nodes">the nodes collection to be searched</param>
    /// <returns>the node containing the given point p; null, if there is no node containing p in the given collectionm</returns>
    private UltraTreeNode GetPointContainingNode(Point p, TreeNodesCollection nodes)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(GetPointContainingNode));
      try
      {
        // A null collection ends that branch of the search.
        if (nodes == null)
        {
          return null;
        }

        UltraTreeNode found = null;
        // Depth-first search: each node is tested before its children, and the first hit in
        // collection order wins. A parent whose bounds contain p is returned even if a child's
        // bounds also do.
        foreach (UltraTreeNode node in nodes)
        {
          if (node != null)
          {
            if (node.Bounds.Contains(p))            // point p is contained within the node itself => this node is the node we were looking for
            {
              return node;
            }
            found = GetPointContainingNode(p, node.Nodes); //recursively check all child nodes for the searched node
            if (found != null)
            {
              return found;
            }
          }
        }
        return null;
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    private void CopyGroup(int groupID)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(CopyGroup), "{0}", groupID);
      // Group admins and AD-synced setups get no copy at all.
      if (IsGroupAdminLoggedIn || _isADSyncAllowed) return;     // GroupAdmin Not Permitted
      try
      {
        // The wait cursor is set before the checks, and the finally block restores it on every
        // early return.
        Cursor = Cursors.WaitCursor;
        if (groupID < 0)
        {
          return;
        }

        // Copy group incl. settings and user references in language accounts to new one.
        if (EMSystemManagementCenter.I.CopyGroup(groupID) < 0)
        {
          return;
        }

        // first refresh the content of the source object for each tab the grid is shown on
        if (TAB.SelectedTab == tpGroupsAndUsers.Tab)
        {
          RefreshGroupsDataGrid();
        }

        // Runs after any refresh, whichever tab is selected.
        UpdateFilteredGroups();     // filtered contents depends on new right assignments
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }
    private void CopySelectedUser()
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(CopySelectedUser));
      // Copying needs an editable current group with AD sync off.
      if (IsCurrentGroupEditableByAdmin == false || _isADSyncAllowed) return;
      try
      {
        Cursor = Cursors.WaitCursor;
        if (griUsersOfGroup.Selected == null || griUsersOfGroup.Selected.Rows.Count != 1)
        {
          return;
        }
        UltraGridRow row = griUsersOfGroup.Selected.Rows[0];
        if (row == null)
        {
          return;
        }
        // A non-numeric group id cell makes int.Parse throw; the catch below shows and logs that
        // error.
        int groupID = int.Parse(row.Cells[GroupManager.COLUMN_USER_GROUP_ID].Text);
        string userName = row.Cells[GroupManager.COLUMN_USER_NAME].Text;
        if (groupID < 0 || string.IsNullOrEmpty(userName))
        {
          return;
        }

        //Copy User and also user references in language accounts to new one.
        string newUserName = EMSystemManagementCenter.I.CopyUser(userName);
        if (string.IsNullOrEmpty(newUserName))
        {
          return;
        }
        // The new user's data is read back so that its author group id and role decide which
        // tables get the row. The display name is left empty.
        UserData newUser = EMSystemManagementCenter.I.GetUserData(newUserName, true);
        if (newUser == null)
        {
          return;
        }

        if (TAB.SelectedTab == tpGroupsAndUsers.Tab)
        {
          AddUserToUsersGrid(newUser.AuthorGroupID, newUserName, string.Empty, newUser.UserRole);
          // The new row reaches the bound grid through its table, so it can be selected and
          // scrolled into view by name.
          SelectUserRow(newUserName);
        }

        UpdateFilteredUsers(true);
        return;
      }
      catch (Exception ex)
      {
        ErrorHelper.ShowAndLogErrorMessage(this, ex);
        // After the error is shown, the form is closed for a lock held by group management or
        // licensing, or for a root directory validation failure.
        CloseSystemConfigCenterIfNecessary(ex);
        return;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void SetCtxMenuItemsState(ContextMenuStrip menu, bool newState)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(SetCtxMenuItemsState), "{0}", newState);

      // Only ToolStripMenuItem entries change; separators and other item types keep their state.
      foreach(var item in menu.Items)
      {
        if(item is ToolStripMenuItem menuItem)
        {
          menuItem.Enabled = newState; 
        }
      }

    }
    private bool IsOnlyDefaultGroupSelected()
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(IsOnlyDefaultGroupSelected));
      // Default group is only selected one if only one group is selected and its id is the default group ID
      if (griGroups.Selected.Rows.Count == 1)
      {
        UltraGridRow row = griGroups.Selected.Rows[0];
        if (row != null && int.Parse(row.Cells[GroupManager.COLUMN_GROUP_ID].Text) == EMSystemManagementCenter.I.GroupManager.GetIDOfDefaultGroup())
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Shows the context menu for the user grid according to the current users selection and the setting for AD-Sync
    /// </summary>
    /// <param name="selectedRows"></param>

    private void ShowUsersContextMenu(Selected selectedRows)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(ShowUsersContextMenu));
      bool curentGroupEditableByAdmin = IsCurrentGroupEditableByAdmin;
      bool isDefaultGroupSelected = IsOnlyDefaultGroupSelected();

      // All items start disabled and are then enabled by selection count. With none selected, the
      // two create items are enabled when exactly one editable group is selected. With one
      // selected, everything is enabled when editable and AD sync is off; otherwise the copy-name
      // items are enabled, and under AD sync edit is enabled outside the default group. With
      // several selected, create, move and delete depend on editability, and copy names always
      // works.
      SetCtxMenuItemsState(_ctxMenuUsers, false);    // disable all the menu items
      if (selectedRows == null || selectedRows.Rows.Count <= 0)    // no user is selected
      {
        if (griGroups.Selected.Rows.Count == 1 & curentGroupEditableByAdmin)
        {
          _ctxMenuUsers.Items[nameof(UserContextMenu.CreateNewUsers)].Enabled = !_isADSyncAllowed;
          _ctxMenuUsers.Items[nameof(UserContextMenu.CreateUsersFromAD)].Enabled = !_isADSyncAllowed;
        }
      }
      else if (selectedRows.Rows.Count == 1) // one user selected
      {
        if (curentGroupEditableByAdmin && (_isADSyncAllowed == false))
        {
          SetCtxMenuItemsState(_ctxMenuUsers, true);
        }
        else
        {
          if (_isADSyncAllowed == true)
          {
            _ctxMenuUsers.Items[nameof(UserContextMenu.EditUser)].Enabled = !isDefaultGroupSelected && curentGroupEditableByAdmin;
          }
          _ctxMenuUsers.Items[nameof(UserContextMenu.CopyUserNames)].Enabled = true;
          _ctxMenuUsers.Items[nameof(UserContextMenu.CopyUserDisplayedNames)].Enabled = true;
        }
      }
      else                                    // more than one user selected
      {
        if (curentGroupEditableByAdmin)
        {
          _ctxMenuUsers.Items[nameof(UserContextMenu.CreateNewUsers)].Enabled = !_isADSyncAllowed;
          _ctxMenuUsers.Items[nameof(UserContextMenu.CreateUsersFromAD)].Enabled = !_isADSyncAllowed;
          _ctxMenuUsers.Items[nameof(UserContextMenu.MoveUsers)].Enabled = !_isADSyncAllowed;
          _ctxMenuUsers.Items[nameof(UserContextMenu.DeleteUsers)].Enabled = !_isADSyncAllowed;
        }
        _ctxMenuUsers.Items[nameof(UserContextMenu.CopyUserNames)].Enabled = true;
        _ctxMenuUsers.Items[nameof(UserContextMenu.CopyUserDisplayedNames)].Enabled = true;
      }
      _ctxMenuUsers.Show(MousePosition);
    }

    /// <summary>
    /// Shows the context menu for the group grid according to the current users selection row and AD-Sync setting
    /// </summary>
    /// <param name="row"></param>
    private void ShowGroupContextMenu(UltraGridRow row)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(ShowGroupContextMenu));
      // A null row means no group row was clicked. Then only New group (when AD sync is off) and
      // Edit user relations are offered.
      if (row == null)
      {
        // disable all the menu items 
        SetCtxMenuItemsState(_ctxMenuGroups, false);
        _ctxMenuGroups.Items[nameof(GroupContextMenu.NewGroup)].Enabled = !_isADSyncAllowed;
        _ctxMenuGroups.Items[nameof(GroupContextMenu.EditUserRelations)].Enabled = true;
      }
      else
      {
        string groupName = row.Cells[GroupManager.COLUMN_GROUP_NAME].Text;
        if (string.IsNullOrEmpty(groupName))
        {
          return;
        }
        bool curentGroupEditableByAdmin = IsGroupEditableByAdmin(groupName);
        if (_isADSyncAllowed)
        {
          // Under AD sync only defaults editing (not for the default group), user relations and
          // custom dictionary properties are offered. Group names are compared trimmed and
          // lower-cased.
          SetCtxMenuItemsState(_ctxMenuGroups, false);     
          _ctxMenuGroups.Items[nameof(GroupContextMenu.EditGroupDefaults)].Enabled = groupName.Trim().ToLower() != GroupManager.DisplayNameOfDefaultGroup.Trim().ToLower();
          _ctxMenuGroups.Items[nameof(GroupContextMenu.EditUserRelations)].Enabled = true;
          _ctxMenuGroups.Items[nameof(GroupContextMenu.EditCustomDictProps)].Enabled = true;
        }
        else
        {
          // Without AD sync every item follows editability, and New group is further limited to
          // users who are not group admins.
          SetCtxMenuItemsState(_ctxMenuGroups, curentGroupEditableByAdmin);
          _ctxMenuGroups.Items[nameof(GroupContextMenu.NewGroup)].Enabled = (IsGroupAdminLoggedIn == false);
        }

        // These limits apply on top of either branch. The default group cannot be renamed, deleted
        // or given custom dictionary properties, and expert mode disables user relations. The row
        // goes into the menu's Tag only when the group is editable.
        if (curentGroupEditableByAdmin)                     // both, admin and group admin allowed disable some items
        {
          if (groupName.Trim().ToLower() == GroupManager.DisplayNameOfDefaultGroup.Trim().ToLower())
          {
            _ctxMenuGroups.Items[nameof(GroupContextMenu.EditCustomDictProps)].Enabled = false;
            _ctxMenuGroups.Items[nameof(GroupContextMenu.RenameGroup)].Enabled = false;
            _ctxMenuGroups.Items[nameof(GroupContextMenu.DeleteGroup)].Enabled = false;

          }
          if (EMSystemManagementCenter.I.OperatingMode == enOperatingMode.EXPERT)
          {
            _ctxMenuGroups.Items[nameof(GroupContextMenu.EditUserRelations)].Enabled = false;
          }

          _ctxMenuGroups.Tag = row;
        }

        // The clicked row becomes the only selected group, so the grid shows the row the menu
        // refers to.
        griGroups.Selected.Rows.Clear();
        row.Selected = true;
      }
      _ctxMenuGroups.Show(MousePosition);
    }

    private void CopyUserNames(string menuItemName )
    {
      try
      {
        // Only the two copy-name menu items do anything; any other name returns at once.
        if (menuItemName != nameof(UserContextMenu.CopyUserNames) && menuItemName != nameof(UserContextMenu.CopyUserDisplayedNames))
        {
          return;
        }

        if (griUsersOfGroup.Selected == null || griUsersOfGroup.Selected.Rows.Count <= 0)
        {
          return;
        }

        var stringToCopy = new StringBuilder();
        var value = "";
        foreach (UltraGridRow row in griUsersOfGroup.Selected.Rows)
        {
          if (row != null)
          {
            // Each selected row gives its login name or its display name on its own line, and
            // blank values are skipped. For example, rows "anna", "" and "bob" give "anna",
            // newline, "bob", newline.
            value = menuItemName == nameof(UserContextMenu.CopyUserNames) ? row.Cells[GroupManager.COLUMN_USER_NAME].Text : row.Cells[_dtUsersOfGroup_AuthorsFilter.USR_DISPLAY_NAMEColumn.ColumnName].Text;

            if (!string.IsNullOrWhiteSpace(value))
              stringToCopy.AppendLine(value);
          }
        }

        var clipboardData = new DataObject();
        // Passing true to SetDataObject keeps the text on the clipboard after the application
        // exits. Failures while setting the clipboard are swallowed, so no error dialog appears
        // for them.
        clipboardData.SetData(DataFormats.UnicodeText, true, stringToCopy.ToString());

        try
        {
          Clipboard.SetDataObject(clipboardData, true);
        }
        catch
        {
          // Yes it's here again; sometimes exceptions are raised
        }
      }
      catch (Exception ex)
      {
        ErrorHelper.ShowAndLogErrorMessage(this, ex);
      }
    }    

    private void SelectUserRow(string userName)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(SelectUserRow));
      if (string.IsNullOrWhiteSpace(userName))
      {
        return;
      }
      // The target is trimmed and lower-cased once, and each row's text is normalized the same
      // way. The first match becomes the only selected row and is scrolled into view in the first
      // scroll region.
      userName = userName.Trim().ToLower();
      foreach (UltraGridRow row in griUsersOfGroup.Rows)
      {
        if (row != null)
        {
          string rowUserName = row.Cells[GroupManager.COLUMN_USER_NAME].Text;
          if (!string.IsNullOrWhiteSpace(rowUserName) && rowUserName.Trim().ToLower() == userName)
          {
            griUsersOfGroup.Selected.Rows.Clear();
            row.Selected = true;
            griUsersOfGroup.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(row);
            return;
          }
        }
      }
    }

    private bool CloseSystemConfigCenterIfNecessary(Exception ex)
    {
      Trace.LogEnter(nameof(FrmSysConfMain), nameof(CloseSystemConfigCenterIfNecessary));

            // Returns true after closing the form for a RepositoryLockedException whose lock
            // belongs to GroupManager or Licensing, or for any SEERootDirValidationException.
            // Every other exception returns false and leaves the form open.
            if (ex is RepositoryLockedException rlEx)
      {
        if (rlEx.LockingData.Application == LockingType.GroupManager || rlEx.LockingData.Application == LockingType.Licensing)
        {
          Close();
          return true;
        }
      }
      if (ex is SEERootDirValidationException)
      {
        Close();
        return true;
      }
      return false;
    }
    #endregion
  }
}

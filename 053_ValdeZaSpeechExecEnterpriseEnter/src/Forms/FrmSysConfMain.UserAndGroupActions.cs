/*
 * Implements the user and group commands of the system configuration window. Each handler checks
 * the logged-in administrator's rights and the _isADSyncAllowed flag, then reads its input from
 * three places: the groups grid (griGroups), the users grid (griUsersOfGroup) and the
 * assigned-users sub-tab. The real work is delegated to the EMSystemManagementCenter.I singleton.
 * After a change succeeds, the handlers update the form's own data tables and grids through
 * AddUserToUsersGrid, DeleteUserFromDataSources, UpdateFilteredUsers, RefreshGroupsDataGrid and
 * UpdateFilteredGroups. Most handlers share one shape: set the wait cursor, do the work inside
 * try, restore the default cursor in finally, and on any exception show and log it and then call
 * CloseSystemConfigCenterIfNecessary.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using Datasets;
    using EMCommon.Helpers;
    using EMFunctionality;
    using EMGroupManager;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using ValdeZa.SpeechExec.Shared;
    using Properties;
    using SpExec.Enterprise.ADSync.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using UICommon;
    using UICommon.Controls;
    using UICommon.Forms;

    internal partial class FrmSysConfMain : FrmBase
    {
        #region Event Handlers Implementation: EnterpriseTab

        private void ShowLoginSettings()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(ShowLoginSettings));

            // Group administrators are turned away before the cursor changes, so the login
            // settings dialog is only reached when IsGroupAdminLoggedIn is false.
            if (IsGroupAdminLoggedIn)
                return;

            try
            {
                // The cursor is set inside try, so the finally block restores the default cursor
                // whether the call returns normally or throws.
                this.Cursor = Cursors.WaitCursor;

                EMSystemManagementCenter.I.ShowLoginSettings();
            }
            catch (Exceptions.CannotSaveEMSystemSettingsException exc)
            {
                // A save failure gets its own detailed message before the general handler below.
                // The more specific exception type has to be caught before Exception, or the
                // compiler rejects the catch order.
                Trace.LogError(exc);

                ErrorHelper.ShowDetailedErrorMessage(this, EMStrings.MESSAGE_CAPTION, string.Format(EMStrings.ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS, EMStrings.MESSAGE_CAPTION), ErrorHelper.GetErrorMessage(exc));

                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);

                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the form for editing the global dictation properties - in case the corresponding 
        /// command has been called from FrmSysConfMain
        /// </summary>
        private void ShowDictPropConfig()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(ShowDictPropConfig));
            // This is the same guard as in ShowLoginSettings: group administrators cannot open the
            // global dictation property configuration.
            if (IsGroupAdminLoggedIn)
                return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                EMSystemManagementCenter.I.ShowDictationPropertyConfiguration();
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Event Handlers Implementation: GroupSpecificDictPropertiesTab

        /// <summary>
        /// Shows the form group specific - in case the corresponding 
        /// command has been called from FrmSysConfMain
        /// </summary>
        private void ShowGroupSpecDictProps()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(ShowGroupSpecDictProps));
            try
            {
                // Delegates with -1 as the initial group ID, a negative ID of the kind other
                // methods here treat as no valid group. The overload below has no catch, so its
                // exceptions are shown, logged and may close the window here.
                this.ShowGroupSpecDictProps(-1);
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
        }

        /// <summary>
        /// Shows the form group specific - in case the corresponding 
        /// command has been called from FrmSysConfMain
        /// </summary>
        private void ShowGroupSpecDictProps(int initialSelectedGroupID)
        {
            // Only the cursor is restored here, and any exception goes to the caller, which must
            // handle it itself, as the parameterless overload does. The authenticated
            // administrator is passed along with the initial group ID.
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(ShowGroupSpecDictProps), "{0}", initialSelectedGroupID);
            try
            {
                this.Cursor = Cursors.WaitCursor;
                EMSystemManagementCenter.I.ShowGroupSpecificDictationProperties(initialSelectedGroupID, _authenticatedAdmin);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Event Handlers Implementation: GroupsAndUsersTab

        private void EditRelationships()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(EditRelationships));

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Passes _authenticatedAdmin so the relationship editor works with the same login
                // that opened this window.
                EMSystemManagementCenter.I.ShowUserRelationships(_authenticatedAdmin);
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void CreateNewUser()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(CreateNewUser));

            // The command only acts on a group the current administrator may edit.
            if (!IsCurrentGroupEditableByAdmin)
                return;

            // All create, move, remove, rename and copy handlers in this region return early when
            // _isADSyncAllowed is set.
            if (_isADSyncAllowed)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                #region original code

                // This return happens inside try, so finally still resets the cursor. The command
                // only acts while the groups-and-users tab is showing.
                if (this.TAB.SelectedTab != this.tpGroupsAndUsers.Tab)
                    return;

                Infragistics.Win.UltraWinGrid.Selected selection = this.griGroups.Selected;
                // Exactly one group must be selected. With no selection or with several groups
                // there is no single target group, and the method does nothing.
                if (selection == null || selection.Rows.Count != 1)
                    return;

                UltraGridRow row = selection.Rows[0];
                int grpID = -1;
                if (row != null)
                {
                    // int.Parse throws FormatException on non-numeric cell text, and that
                    // exception lands in the general catch below.
                    grpID = int.Parse(row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_GROUP_ID].Text);
                }

                if (grpID < 0)
                    return;

                enNewUserRole userRole;

                // The visible assigned-users sub-tab decides the new user's role: the authors tab
                // gives AUTH, the transcriptionists tab TRAN and the all-users tab BOTH. With any
                // other tab selected, no user is created.
                if (this.tabAssignedUsers.SelectedTab == this.tpAssignedUsersAuthors.Tab)
                    userRole = enNewUserRole.AUTH;
                else if (this.tabAssignedUsers.SelectedTab == this.tpAssignedUsersTrans.Tab)
                    userRole = enNewUserRole.TRAN;
                else if (this.tabAssignedUsers.SelectedTab == this.tpAssignedUsersAll.Tab)
                    userRole = enNewUserRole.BOTH;
                else
                    return;

                // userRole is passed by ref, so the grid row below uses whatever role the
                // management center leaves in it. A null or empty name means no user was created,
                // and the grids stay untouched.
                string newUserName = EMSystemManagementCenter.I.CreateNewUser(grpID, ref userRole);
                if (!String.IsNullOrEmpty(newUserName))
                {
                    EMSystemManagementCenter.I.UpdateUserDisplayName(newUserName);
                    // The new row is added with an empty display name. It is then selected, and
                    // the filtered user lists are updated.
                    this.AddUserToUsersGrid(grpID, newUserName, String.Empty, userRole);
                    this.SelectUserRow(newUserName);
                    this.UpdateFilteredUsers(true);
                }

                #endregion
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void CreateNewUserFromAD()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(CreateNewUserFromAD));

            if (!IsCurrentGroupEditableByAdmin)
                return;

            if (_isADSyncAllowed)
                return;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (this.TAB.SelectedTab != this.tpGroupsAndUsers.Tab)
                    return;

                #region original Code

                Infragistics.Win.UltraWinGrid.Selected selection = this.griGroups.Selected;
                if (selection == null || selection.Rows.Count != 1)
                    return;

                UltraGridRow row = selection.Rows[0];
                int grpID = -1;
                if (row != null)
                {
                    grpID = int.Parse(row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_GROUP_ID].Text);
                }

                if (grpID < 0)
                    return;

                // Unlike CreateNewUser, this method does not give up on an unknown sub-tab: the
                // authors tab and any tab other than transcriptionists or all users fall back to
                // AUTH.
                enNewUserRole userRole = enNewUserRole.AUTH;

                if (this.tabAssignedUsers.SelectedTab == this.tpAssignedUsersTrans.Tab)
                    userRole = enNewUserRole.TRAN;
                else if (this.tabAssignedUsers.SelectedTab == this.tpAssignedUsersAll.Tab)
                    userRole = enNewUserRole.BOTH;
                else
                    userRole = enNewUserRole.AUTH;

                // The keys of the returned map are the new users' names and the values are their
                // display names. userRole is again passed by ref, and its returned value is used
                // for every added row. A null result adds nothing.
                Dictionary<string, string> newUsers = EMSystemManagementCenter.I.CreateExistingADUsers(grpID, ref userRole);
                if (newUsers != null)
                {
                    // Display names are first registered with the management center, and the grid
                    // rows are then added with the same names.
                    EMSystemManagementCenter.I.UpdateUserDisplayNames(newUsers);

                    foreach (KeyValuePair<string, string> newUser in newUsers)
                    {
                        string newUserSAM = newUser.Key;
                        string displayName = newUser.Value;

                        this.AddUserToUsersGrid(grpID, newUserSAM, displayName, userRole);

                        // Only a single imported user is selected automatically. For example, one
                        // import adds one row, selects it and ends the loop, while three imports
                        // add three rows and leave the selection alone.
                        if (newUsers.Count == 1)
                        {
                            this.SelectUserRow(newUserSAM);
                            break;
                        }
                    }
                }

                #endregion
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Updates display name of a user in all data tables
        /// </summary>
        /// <param name="userName">The user's name</param>
        /// <param name="displayName">The user's displayname</param>
        private void UpdateUserDisplayName(string userName, string displayName)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(UpdateUserDisplayName), "{0}, {1}", userName, displayName);
            // A disposing or disposed form ignores the call, so a late update from another thread
            // does not touch released controls.
            if (this.Disposing || this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                // When called off the UI thread, the call is re-queued on the UI thread with the
                // same arguments. BeginInvoke does not wait, so the update happens later and this
                // call returns at once.
                this.BeginInvoke(new Action<string, string>(this.UpdateUserDisplayName), userName, displayName);
                return;
            }

            // Until the management center is initialized, nothing is updated, neither the center
            // nor the local tables.
            if (EMSystemManagementCenter.IsInitialized)
            {
                // The single pair is wrapped in a dictionary to reuse the batch update that
                // CreateNewUserFromAD also calls. The user may appear in each of the three filter
                // tables, so each one is patched.
                EMSystemManagementCenter.I.UpdateUserDisplayNames(new Dictionary<string, string>() { { userName, displayName } });

                this.UpdateUserDisplayNameInDataTable(_dtUsersOfGroup_AuthorsFilter, userName, displayName);
                this.UpdateUserDisplayNameInDataTable(_dtUsersOfGroup_TransFilter, userName, displayName);
                this.UpdateUserDisplayNameInDataTable(_dtUsersOfGroup_AllFilter, userName, displayName);
            }
        }

        /// <summary>
        /// Updates display name of a user in a given data table
        /// </summary>
        /// <param name="table">The data table</param>
        /// <param name="userName">The user name</param>
        /// <param name="displayName">The display name</param>
        private void UpdateUserDisplayNameInDataTable(DSUser.T_UserDataTable table, string userName, string displayName)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(UpdateUserDisplayNameInDataTable), "{0}, {1}", userName, displayName);
            if (table == null)
                return;

            // Matching trims and lower-cases both sides, so "  Admin01 " matches a row whose
            // USR_NAME is "admin01". A null userName becomes an empty string, which only matches
            // names that are blank after trimming.
            userName = (userName == null ? "" : userName.Trim().ToLower());
            // Select() with no filter returns every row as an array. The loop stops at the first
            // match, so a later row with the same name keeps its old display name.
            DataRow[] rows = table.Select();
            foreach (DSUser.T_UserRow row in rows)
            {
                if (row.USR_NAME != null && row.USR_NAME.Trim().ToLower() == userName)
                {
                    row.USR_DISPLAY_NAME = displayName;
                    break;
                }
            }
        }

        private void EditSelectedUser()
        {
            try
            {
                // Editing needs exactly one selected user. When IsGroupAdminLoggedIn is true, the
                // current group must also be editable by that administrator; otherwise the second
                // check is skipped.
                if (griUsersOfGroup.Selected.Rows.Count != 1) return;
                if (IsGroupAdminLoggedIn && !IsCurrentGroupEditableByAdmin)
                    return;

                this.Cursor = Cursors.WaitCursor;

                #region original code

                UltraGridRow row = griUsersOfGroup.Selected.Rows[0];
                // The group ID and the user name come from the user row itself, not from the
                // groups grid.
                int grpID = int.Parse(row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_USER_GROUP_ID].Text);
                string userName = row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_USER_NAME].Text;

                enWorklistUserRoleEnum userRole;

                // The role passed to the editor follows the visible sub-tab, and the all-users tab
                // maps to Undefined.
                if (this.tabAssignedUsers.SelectedTab == this.tpAssignedUsersAuthors.Tab)
                {
                    userRole = enWorklistUserRoleEnum.Author;
                }
                else if (this.tabAssignedUsers.SelectedTab == this.tpAssignedUsersAll.Tab)
                {
                    userRole = enWorklistUserRoleEnum.Undefined;
                }
                else if (this.tabAssignedUsers.SelectedTab == this.tpAssignedUsersTrans.Tab)
                {
                    userRole = enWorklistUserRoleEnum.Transcriptionist;
                }
                else
                {
                    // With no known sub-tab visible, the role is read from the selected group's
                    // role column instead. This only happens when _isADSyncAllowed is set and
                    // exactly one group is selected. The cell text is parsed as an integer and
                    // cast to enWorklistUserRoleEnum.
                    if (!_isADSyncAllowed)
                        return;

                    if (this.griGroups.Selected.Rows.Count != 1)
                        return;

                    userRole = (enWorklistUserRoleEnum)int.Parse(this.griGroups.Selected.Rows[0].Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_GROUP_ROLE].Text);
                }

                // The method stops when the ID is negative, the name is empty, or AD
                // synchronization is enabled and only the default group is selected. Because &&
                // binds tighter than ||, the last two conditions form one term.
                if (grpID < 0 || string.IsNullOrEmpty(userName) || EMSystemManagementCenter.I.Settings.IsADSynchronizationEnabled && this.IsOnlyDefaultGroupSelected())
                    return;

                EMSystemManagementCenter.I.EditUserSettings(grpID, userName, userRole);

                // update the specific user only - if it is listed
                UserData userData = null;
                // After editing, the user is read again and its grid row is added with the stored
                // role and an empty display name. If GetUserData returns null, the grid is left as
                // it was.
                if ((userData = EMSystemManagementCenter.I.GetUserData(userName, true)) != null)
                    this.AddUserToUsersGrid(grpID, userName, string.Empty, userData.UserRole);

                #endregion
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void MoveSelectedUsers()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(MoveSelectedUsers));

            if (!IsCurrentGroupEditableByAdmin)
                return;

            if (_isADSyncAllowed)
                return;

            try
            {
                #region get current group

                Infragistics.Win.UltraWinGrid.Selected selection = this.griGroups.Selected;
                if (selection == null || selection.Rows.Count != 1)
                    return;

                UltraGridRow row = selection.Rows[0];
                if (row == null)
                    return;

                // The group currently selected in griGroups is the source of the move, and a
                // non-numeric ID cell throws into the catch below.
                int currentGroupId = int.Parse(row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_GROUP_ID].Text);
                if (currentGroupId < 0)
                    return;

                // This group table, sorted ascending, only feeds the destination dialog. The rows
                // removed below are taken out of this returned table before it is handed to
                // FrmMoveUsers.
                ValdeZa.SpeechExec.Common.GroupSettings.Datasets.DSGROUPSETT.GROUPDataTable groupDataTable = EMFunctionality.EMSystemManagementCenter.I.GroupManager.GetGroups(true, true, ValdeZa.SpeechExec.Common.GroupSettings.Datasets.SortMode.ASC);
                if (groupDataTable == null)
                    return;

                // If the selected group is not found by its ID in the returned table, the move is
                // abandoned without a message.
                ValdeZa.SpeechExec.Common.GroupSettings.Datasets.DSGROUPSETT.GROUPRow currentGroupDataRow = groupDataTable.FindByGRP_ID(currentGroupId);
                if (currentGroupDataRow == null)
                    return;

                // remove the current group directly from the data table
                groupDataTable.Rows.Remove(currentGroupDataRow);

                // A group administrator is only offered destination groups they may edit. Rows are
                // collected first and removed after the loop, because removing from Rows while the
                // foreach enumerates it would throw.
                if (this.IsGroupAdminLoggedIn)
                {
                    List<ValdeZa.SpeechExec.Common.GroupSettings.Datasets.DSGROUPSETT.GROUPRow> rowsToRemove = new List<ValdeZa.SpeechExec.Common.GroupSettings.Datasets.DSGROUPSETT.GROUPRow>();
                    foreach (ValdeZa.SpeechExec.Common.GroupSettings.Datasets.DSGROUPSETT.GROUPRow dataRowGroup in groupDataTable.Rows)
                    {
                        if (!IsGroupEditableByAdmin(dataRowGroup.GRP_NAME))
                            rowsToRemove.Add(dataRowGroup);
                    }

                    rowsToRemove.ForEach(x => groupDataTable.Rows.Remove(x));
                }
                #endregion

                #region select the destination group of the users
                int newGroupId = -1;

                // The dialog lists only what remains in groupDataTable. Any result other than OK
                // cancels the move with no changes, and the using block disposes the dialog on
                // both paths.
                using (FrmMoveUsers frmMU = new FrmMoveUsers(groupDataTable))
                {
                    if (frmMU.ShowDialog(this) == DialogResult.OK)
                    {
                        newGroupId = frmMU.SelectedGroupID;
                    }
                    else
                    {
                        return;
                    }
                }
                #endregion

                // The users to move are the rows currently selected in griUsersOfGroup. With none
                // selected, only the filtered lists are updated.
                if (this.griUsersOfGroup.Selected != null)
                {
                    if (this.griUsersOfGroup.Selected.Rows.Count > 0)
                        this.MoveUsersToGroup(this.griUsersOfGroup.Selected.Rows, newGroupId);
                }

                // update all user lists
                this.UpdateFilteredUsers(true);
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
        }

        private void MoveUsersToGroup(SelectedRowsCollection userRows, int destGroupID)
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(MoveUsersToGroup));

            // This repeats the _isADSyncAllowed check, so the method also refuses to act when
            // called from somewhere other than MoveSelectedUsers.
            if (_isADSyncAllowed)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                #region original code

                // A negative destination means no group was chosen. The return is inside try, so
                // the cursor is still reset.
                if (destGroupID < 0)
                    return;

                int sourceGroupID = -1;

                List<string> usernames = new List<string>();
                foreach (UltraGridRow row in userRows)
                {
                    // Rows with an empty user name are skipped, so the move and the local cleanup
                    // use the same list of names.
                    string userName = row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_USER_NAME].Text;
                    if (!String.IsNullOrEmpty(userName))
                        usernames.Add(userName);

                    // The source group is read from the first row. int.TryParse writes 0 when
                    // parsing fails, so later rows are only parsed if an earlier cell held a
                    // negative number. For example, a first cell "7" gives 7, and an unreadable
                    // first cell gives 0.
                    if (sourceGroupID < 0)
                        int.TryParse(row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_USER_GROUP_ID].Text, out sourceGroupID);
                }

                // The management center performs the move first. If it throws, the local data
                // sources are left untouched.
                EMSystemManagementCenter.I.MoveUsers(usernames.ToArray(), sourceGroupID, destGroupID);

                // delete the users from data sources => reasiign them to the new group
                usernames.ForEach(username => this.DeleteUserFromDataSources(username));

                // The grid is redrawn after its rows were removed, and user-dependent buttons are
                // re-evaluated because the selection may now be empty.
                this.griUsersOfGroup.Refresh();
                this.UpdateEnabledStateOfUserDependentButtons();

                #endregion
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void RemoveSelectedUsers()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(RemoveSelectedUsers));
            if (!IsCurrentGroupEditableByAdmin)
                return;

            if (_isADSyncAllowed)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                #region original code
                // With no selected users the method returns before asking anything. This return is
                // inside try, so the cursor is still restored.
                if (this.griUsersOfGroup.Selected == null || this.griUsersOfGroup.Selected.Rows.Count <= 0)
                    return;

                // Nothing is deleted unless the user answers Yes.
                if (MessageBox.Show(this, EMStrings.MESSAGE_CONFIRM_USER_DELETE, EMStrings.MESSAGE_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                List<string> usernames = new List<string>();
                foreach (UltraGridRow row in griUsersOfGroup.Selected.Rows)
                {
                    string userName = row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_USER_NAME].Text;
                    if (!String.IsNullOrEmpty(userName))
                        usernames.Add(userName);
                }

                // Deletion goes through the management center before the local rows are removed.
                // If it throws, the grid still shows the users.
                EMSystemManagementCenter.I.DeleteUsers(usernames.ToArray());

                // delete the users from data sources
                usernames.ForEach(username => this.DeleteUserFromDataSources(username));

                this.griUsersOfGroup.Refresh();
                this.UpdateEnabledStateOfUserDependentButtons();

                // update all user lists
                this.UpdateFilteredUsers(true);

                #endregion
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void CreateNewGroup()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(CreateNewGroup));

            // Only an administrator for whom IsGroupAdminLoggedIn is false may create groups.
            if (IsGroupAdminLoggedIn)
                return;

            if (_isADSyncAllowed)
                return;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The dialog is seeded with the central dictation root path from the settings. The
                // group name and path it returns are passed to AddGroup.
                using (FrmNewGroup frm = new FrmNewGroup(EMSystemManagementCenter.I.Settings.CentralDictationRootPath))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // A non-negative result from AddGroup leads to reloading the groups grid
                        // and its filter. A negative result leaves the grid as it was, without a
                        // message.
                        if (EMSystemManagementCenter.I.AddGroup(frm.NewGroupName, frm.CentralDictRootPath) >= 0)
                        {
                            this.RefreshGroupsDataGrid();
                            this.UpdateFilteredGroups();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void RenameGroup(int groupID, string groupName)
        {
            // There is no catch here. When called from RenameSelectedGroup, exceptions from the
            // dialog or from the management center are handled there.
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(RenameGroup), "{0}, {1}", groupID, groupName);

            // The rights check uses the group name, which the caller takes from the grid cell.
            if (!IsGroupEditableByAdmin(groupName))
                return;

            if (_isADSyncAllowed)
                return;

            using (var frm = new FrmGeneralStringInput(EMStrings.TEXT_RENAME_GROUP, EMStrings.TEXT_NEW_GROUP_NAME))
            {
                frm.UserInput = groupName;
                // The input dialog starts with the current name and offers a link that runs
                // SelectADGroup.
                frm.SetLink(EMStrings.TEXT_MORE_GROUPS_FROM_ACTIVE_DIRECTORY, this.SelectADGroup);
                frm.Icon = this.Icon;
                frm.HelpID = 9;

                // frm.UserInput is passed as entered. Afterwards, UpdateFilteredGroups refreshes
                // the group filter.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    EMSystemManagementCenter.I.RenameGroup(groupID, frm.UserInput);
                    this.UpdateFilteredGroups();
                }
            }
        }

        private void RenameSelectedGroup()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(RenameSelectedGroup));

            if (!IsCurrentGroupEditableByAdmin)
                return;

            if (_isADSyncAllowed)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                #region original code
                Infragistics.Win.UltraWinGrid.Selected selection = this.griGroups.Selected;
                if (selection == null || selection.Rows.Count != 1)
                    return;

                UltraGridRow row = selection.Rows[0];

                if (row != null)
                {
                    int grpID;
                    string grpName = row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_GROUP_NAME].Text;
                    // The default group cannot be renamed: its name is compared, trimmed and
                    // lower-cased, with GroupManager.DisplayNameOfDefaultGroup. Because TryParse
                    // is used, a non-numeric ID cell skips the rename instead of throwing.
                    if (!string.IsNullOrEmpty(grpName) && grpName.Trim().ToLower() != GroupManager.DisplayNameOfDefaultGroup.Trim().ToLower() && int.TryParse(row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_GROUP_ID].Text, out grpID))
                    {
                        this.RenameGroup(grpID, grpName);
                    }
                }

                #endregion
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void CopySelectedGroup()
        {
            Trace.LogEnter(nameof(FrmSysConfMain), nameof(CopySelectedGroup));
            if (!IsCurrentGroupEditableByAdmin)
                return;

            if (_isADSyncAllowed)
                return;

            try
            {
                #region original code

                Infragistics.Win.UltraWinGrid.Selected selection = this.griGroups.Selected;
                // As in RenameSelectedGroup, exactly one group must be selected.
                if (selection == null || selection.Rows.Count != 1)
                    return;

                UltraGridRow row = selection.Rows[0];

                if (row != null)
                {
                    int grpID;
                    // TryParse is used, so an unreadable ID cell skips CopyGroup without a
                    // message.
                    if (int.TryParse(row.Cells[ValdeZa.SpeechExec.Enterprise.EMGroupManager.GroupManager.COLUMN_GROUP_ID].Text, out grpID))
                        this.CopyGroup(grpID);
                }

                #endregion
            }
            catch (Exception exc)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exc);
                //in case of an exception try to close the whole thing - often this is the only point of returning back
                // to main client gui
                this.CloseSystemConfigCenterIfNecessary(exc);
            }
        }
        #endregion
    }
}

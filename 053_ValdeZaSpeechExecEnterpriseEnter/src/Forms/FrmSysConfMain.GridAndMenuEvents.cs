/*
 * Handles the grid, drag-and-drop, button and context-menu events for the groups-and-users part of
 * the system configuration form, plus a few system-settings buttons. Right-clicks on either grid
 * hit-test the row under the pointer and adjust the selection before the matching context menu is
 * shown. Menu clicks are dispatched by comparing the clicked item's Name with the names of the two
 * enums below. Dragging selected user rows onto a group row moves those users to that group. Most
 * handlers log their entry and catch exceptions; several then call
 * CloseSystemConfigCenterIfNecessary with the exception.
 */
using System;
using System.Collections.Generic;


using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;

using ValdeZa.SpeechExec.UICommon.Forms;

using ValdeZa.SpeechExec.Internal;

using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Logging;
using System.Drawing;

using SpeechExec.Core.UI.WinForms.Forms;



namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    /// Member names are compared against ToolStripMenuItem.Name through ToString in
    /// ctxMenuUsers_Click, so renaming a member without renaming the menu item stops that item from
    /// doing anything.
    /// </summary>
    enum UserContextMenu
    {
        CreateNewUsers,
        CreateUsersFromAD,
        CopyUser,
        EditUser,
        MoveUsers,
        DeleteUsers,
        /// <summary>
        /// Both copy entries are passed to CopyUserNames with the item name, which is how that
        /// method tells the two apart.
        /// </summary>
        CopyUserNames,
        CopyUserDisplayedNames
    }

    /// <summary>
    /// Member names are compared against ToolStripMenuItem.Name in ctxMenuGroups_Click; every entry
    /// except NewGroup and EditUserRelations needs a group row stored in the menu's Tag.
    /// </summary>
    enum GroupContextMenu
    {
        NewGroup,
        CopyGroup,
        RenameGroup,
        DeleteGroup,
        EditGroupDefaults,
        EditCustomDictProps,
        /// <summary>
        /// Handled only when the operating mode is not SIMPLE; otherwise clicking it does nothing.
        /// </summary>
        EditUserRelations,
    }



    internal partial class FrmSysConfMain : FrmBase
    {
        /// <summary>
        /// Showing save notification for EMS if needed
        /// </summary>
        private void ShowEMSSaveNotificationIfNeeded()
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // The notification is suppressed only when the stored value is "false" in any letter
            // case; a missing, blank or other value still shows it.
            string strShowNotification = ConfigurationManager.Instance.GetConfigValue(ConfigurationManager.CONFIG_EMS_EMS_SHOW_SAVE_CHANGES_WARNING);

            if (!string.IsNullOrWhiteSpace(strShowNotification) && strShowNotification.ToLower() == "false")
            {
                return;
            }

            try
            {
                using (FrmMessageWithDisableChk f = new FrmMessageWithDisableChk())
                {
                    f.MessageBoxButtons = MessageBoxButtons.OK;
                    f.Icon = SystemIcons.Information;
                    f.Text = EMStrings.MOBILE_ACCESS_SAVE_CHANGES_NOTIFICATION_TITLE;
                    f.Message = EMStrings.MOBILE_ACCESS_SAVE_CHANGES_NOTIFICATION_TEXT;
                    // The checkbox starts checked, so clicking OK without unchecking it stores
                    // "false" and the notification is not shown again.
                    f.CheckBoxChecked = true;

                    DialogResult result = f.ShowDialog(this);
                    // Only OK together with a checked box writes the setting; closing the dialog
                    // another way leaves the setting as it was.
                    if (result == DialogResult.OK && f.CheckBoxChecked)
                    {
                        ConfigurationManager.Instance.SetConfigValue(ConfigurationManager.CONFIG_EMS_EMS_SHOW_SAVE_CHANGES_WARNING, "false");
                    }
                    return;
                }
            }
            catch (Exception x)
            {
                // Failures here are only logged, not shown, so a broken dialog does not interrupt
                // the caller's save flow.
                Trace.LogError(x);
            }
            return;
        }
        private void griUsersOfGroup_DoubleClick(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                // The grid's own validity check runs first, so a double-click that the grid does
                // not treat as valid never opens the user editor.
                if (!griUsersOfGroup.IsValidDoubleClick)
                {
                    return;
                }
                // When the event args are not mouse args, me is null and nothing happens, because
                // the editor call is inside this block.
                MouseEventArgs me = e as MouseEventArgs;
                if (me != null)
                {
                    if (me.Button != MouseButtons.Left)
                    {
                        return;
                    }

                    // me.X and me.Y are already in the grid's client coordinates, so no
                    // PointToClient conversion is needed here, unlike in the drag handlers.
                    UIElement element = griUsersOfGroup.DisplayLayout.UIElement.ElementFromPoint(new Point(me.X, me.Y));
                    UltraGridCell clickedCell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                    // A double-click on the visible mobile-service-allowed column opens the editor
                    // only when _isADSyncAllowed is true. Any other cell, or a hidden column,
                    // always falls through to EditSelectedUser.
                    if (clickedCell != null && clickedCell.Column.Key == _dtUsersOfGroup_AuthorsFilter.USR_MOBILE_SERVICE_ALLOWEDColumn.ColumnName
                        && clickedCell.Hidden == false)
                    {
                        if (!_isADSyncAllowed)
                        {
                            return;
                        }
                    }
                    EditSelectedUser();
                }
            }
            catch (Exception x)
            {
                Trace.LogError(x);
            }
        }
        private void griUsersOfGroup_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Delete removes the selected users from the current group through the same path as
            // the remove button and menu entry.
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelectedUsers();
            }
        }
        private void griUsersOfGroup_MouseUp(object sender, MouseEventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }
                Infragistics.Win.UIElement oTemp =
                   griUsersOfGroup.DisplayLayout.UIElement.ElementFromPoint(new System.Drawing.Point(e.X, e.Y));

                if (oTemp == null)
                {
                    return;
                }

                // Selected is the grid's live selection, so the changes below alter what is
                // highlighted, not a copy.
                Infragistics.Win.UltraWinGrid.Selected selected = griUsersOfGroup.Selected;

                Infragistics.Win.UltraWinGrid.UltraGridRow rowToSelect =
                    oTemp.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow), true) as Infragistics.Win.UltraWinGrid.UltraGridRow;

                // clear and set selection to row under pointer if it is not selected
                if (rowToSelect != null)
                {
                    // A right-click on a row that is already selected keeps a multi-row selection
                    // intact. A click on an unselected row replaces the selection with that single
                    // row.
                    if (!selected.Rows.Contains(rowToSelect))
                    {
                        selected.Rows.Clear();
                        selected.Rows.Add(rowToSelect);
                    }
                }
                else
                {
                    // A click outside any row clears the selection, so the context menu is then
                    // shown with no users selected.
                    selected.Rows.Clear();
                }

                ShowUsersContextMenu(selected);
            }
            catch (Exception x) 
            {
                ErrorHelper.ShowAndLogErrorMessage(this, x);
            }
        }
        private void griUsersOfGroup_SelectionDrag(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Dragging users is refused when the admin cannot edit the current group or when AD
            // synchronization is allowed; setting Cancel stops the grid from starting the drag.
            if (!IsCurrentGroupEditableByAdmin || _isADSyncAllowed)
            {
                e.Cancel = true;
                return;
            }
            try
            {
                // DoDragDrop blocks until the drop finishes or is cancelled, so the wait cursor
                // stays up for the whole drag and is reset in finally.
                Cursor = Cursors.WaitCursor;
                // This local variable hides the form field of the same name and refers to
                // whichever grid raised the event.
                UltraGrid griUsersOfGroup = sender as UltraGrid;
                if (griUsersOfGroup == null)
                {
                    return;
                }
                // The selected rows collection is the drag payload; griGroups_DragDrop reads it
                // back by the same type, so changing the payload type breaks the drop.
                griUsersOfGroup.DoDragDrop(griUsersOfGroup.Selected.Rows, DragDropEffects.Move);
            }
            catch (Exception x)
            {
                ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers.ErrorHelper.ShowAndLogErrorMessage(this, x);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void griGroups_DragOver(object sender, DragEventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                if (!(sender is UltraGrid))
                {
                    return;
                }
                // The effect starts as None, so the drop is refused unless a suitable row is found
                // under the pointer.
                e.Effect = DragDropEffects.None; // default

                // Drag event coordinates are screen coordinates, so they are converted to grid
                // client coordinates before hit-testing.
                UIElement element = griGroups.DisplayLayout.UIElement.ElementFromPoint(griGroups.PointToClient(new Point(e.X, e.Y)));
                if (element != null)
                {
                    UltraGridRow row = element.GetContext(typeof(UltraGridRow), true) as UltraGridRow;
                    // Rows that are currently selected never accept the drop.
                    if (row != null && !row.Selected)
                    {
                        // A group admin can only drop users onto groups belonging to the same level
                        if (!IsGroupAdminLoggedIn ||
                            IsGroupEditableByAdmin(row.Cells[GroupManager.COLUMN_GROUP_NAME].Text))
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                }
                // This auto-scrolls during the drag: within 20 pixels of the top or bottom edge
                // the grid scrolls one line per DragOver event. For example, with a grid height of
                // 300, Y = 285 is above 280 and scrolls down.
                Point testpt = griGroups.PointToClient(new Point(e.X, e.Y));
                if (testpt.Y < 20)
                {
                    griGroups.ActiveRowScrollRegion.Scroll(RowScrollAction.LineUp);
                }
                else if (testpt.Y > (griGroups.Height - 20))
                {
                    griGroups.ActiveRowScrollRegion.Scroll(RowScrollAction.LineDown);
                }
            }
            catch (Exception x)
            {
                ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers.ErrorHelper.ShowAndLogErrorMessage(this, x);
            }
        }
        private void griGroups_DragDrop(object sender, DragEventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // get the dragged user rows and the group row to which the users should be moved
            Infragistics.Win.UltraWinGrid.SelectedRowsCollection items
                = (Infragistics.Win.UltraWinGrid.SelectedRowsCollection)e.Data.GetData(typeof(Infragistics.Win.UltraWinGrid.SelectedRowsCollection));

            // A drop without a selected rows payload, or with an empty one, is ignored.
            if (items == null || items.Count <= 0)
            {
                return;
            }

            // Dropping on empty grid space or a non-row element ends the handler quietly.
            UIElement element = griGroups.DisplayLayout.UIElement.ElementFromPoint(griGroups.PointToClient(new Point(e.X, e.Y)));
            if (element == null) return;
            UltraGridRow row = element.GetContext(typeof(UltraGridRow), true) as UltraGridRow;
            if (row == null) return;

            int iTargetId;
            // Here editability is checked for every user role, and the selected-row rule from
            // DragOver is not applied again. A group ID cell that fails TryParse makes the drop do
            // nothing.
            if (IsGroupEditableByAdmin(row.Cells[GroupManager.COLUMN_GROUP_NAME].Text)
                && Int32.TryParse(row.Cells[GroupManager.COLUMN_GROUP_ID].Text, out iTargetId))
            {
                MoveUsersToGroup(items, iTargetId);
            }
        }

        private void btnCreateUsers_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                // The menu opens at the mouse position in screen coordinates, which is where the
                // button was clicked.
                ctxMenuChooseUserCreationType.Show(
                    Control.MousePosition.X,
                    Control.MousePosition.Y );
            }
            catch (Exception x)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, x);
            }
        }
        private void ctxMenuCreateNewUser_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Also reached from the users context menu, which calls this handler directly.
            CreateNewUser();
        }
        private void ctxMenuCreateNewUsersFromADGroups_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Also reached from the users context menu, which calls this handler directly.
            CreateNewUserFromAD();
        }

        /// <summary>
        /// Called when the displayed name of a user was updated.
        /// </summary>
        private void OnUserDisplayNameUpdated(string userName, string displayName)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()), "{0}, {1}", userName, displayName);
            // Keeps the grids' copies of the name in step after a user's displayed name changes
            // elsewhere.
            UpdateUserDisplayName(userName, displayName);
        }

        /// <summary>
        /// Called whenever the system configuration has changed.
        /// </summary>
        private void OnSystemConfigurationRefreshed()
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Only the tab that is currently selected is rebuilt; on any other tab nothing is
            // refreshed here.
            if (TAB.SelectedTab == tpLogin.Tab)
            {
                PrepareLoginSettingsTab();
            }
            else if (TAB.SelectedTab == tpGroupsAndUsers.Tab)
            {
                PrepareGroupsAndUsersTab();
            }
            else if (TAB.SelectedTab == tpSystemSettings.Tab)
            {
                UpdateEMSystemSettingsRelatedUI();
            }
            else if(TAB.SelectedTab == tpSpeechMagicSettings.Tab)
            {
                UpdateEMSpeechMagicRelatedUI();
            }
        }

        /// <summary>
        /// Called when the group list has changed and the gridview must be updated.
        /// </summary>
        private void OnGroupListChanged()
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Rebuilds the groups grid from the current group list.
            RefreshGroupsDataGrid();
        }

        private void OnUserDeleted(string userName)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Removes a single deleted user from the form's data sources.
            DeleteUserFromDataSources(userName);
        }

        private void OnUsersDeleted(string[] userNames)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Remove the users from the view models
            _emsSettingsVM.RemoveUsers(userNames);
        }

        private void btnMoveUsers_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            MoveSelectedUsers();
        }
        private void btnCopyUsers_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            CopySelectedUser();
        }
        private void btnRemoveUsers_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            RemoveSelectedUsers();
        }
        private void btnEditGroupDefaults_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            EditSelectedGroup();
        }
        private void btnEditUser_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            EditSelectedUser();
        }



        private void griGroups_KeyUp(object sender, KeyEventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            if (e.KeyCode == Keys.Delete)
            {
                // Delete deletes the selected group, the same action as the context menu entry.
                DeleteSelectedGroup();
            }
        }
        private void griGroups_MouseUp(object sender, MouseEventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }

                // The Tag is cleared before hit-testing, so an early return below leaves no stale
                // row from an earlier click for ctxMenuGroups_Click to act on.
                _ctxMenuGroups.Tag = null;
                Infragistics.Win.UIElement oTemp =
                   griGroups.DisplayLayout.UIElement.ElementFromPoint(new System.Drawing.Point(e.X, e.Y));

                if (oTemp == null)
                {
                    return;
                }

                Infragistics.Win.UltraWinGrid.UltraGridRow row =
                   oTemp.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow), true) as Infragistics.Win.UltraWinGrid.UltraGridRow;

                // The row is null when the click was not on a row. ShowGroupContextMenu is still
                // called and receives that null.
                ShowGroupContextMenu(row);
            }
            catch (Exception x) 
            {
                ErrorHelper.ShowAndLogErrorMessage(this, x);
            }
        }
        private void griGroups_DoubleClick(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // Unlike the users grid, non-mouse event args still reach EditSelectedGroup; only a
            // mouse button other than left is rejected.
            MouseEventArgs me = e as MouseEventArgs;
            if (me != null)
            {
                if (me.Button != MouseButtons.Left)
                {
                    return;
                }
            }
            EditSelectedGroup();
        }
        private void ctxMenuGroups_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                Cursor = Cursors.WaitCursor;
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if (menuItem == null)
                {
                    return;
                }

                // An ID of -1 means no group row was stored in the menu's Tag; every action that
                // needs a group checks for it and returns.
                int iId = -1;
                string groupName = "";

                // The target row comes from the menu's Tag, which griGroups_MouseUp cleared before
                // showing the menu.
                UltraGridRow groupRow = _ctxMenuGroups.Tag as UltraGridRow;
                if (groupRow != null)
                {
                    // int.Parse throws on a non-numeric ID cell; the exception goes to the catch
                    // below and is shown to the user.
                    iId = int.Parse(groupRow.Cells[GroupManager.COLUMN_GROUP_ID].Text);
                    // The name is trimmed before use because RenameGroup receives it as the
                    // current name.
                    groupName = groupRow.Cells[GroupManager.COLUMN_GROUP_NAME].Text.Trim();
                }

                // New group does not need a target row, so it is checked before any ID test.
                if (menuItem.Name == GroupContextMenu.NewGroup.ToString())
                {
                    CreateNewGroup();
                    return;
                }
                if (menuItem.Name == GroupContextMenu.EditGroupDefaults.ToString())
                {
                    if (iId < 0)
                    {
                        return;
                    }

                    // Group defaults are edited through the management center by group ID.
                    EMSystemManagementCenter.I.EditGroupSettings(iId);
                    return;
                }
                if (menuItem.Name == GroupContextMenu.EditUserRelations.ToString())
                {
                    if (EMSystemManagementCenter.I.OperatingMode != enOperatingMode.SIMPLE)
                    {
                        EditRelationships();
                    }
                    return;
                }
                if (menuItem.Name == GroupContextMenu.EditCustomDictProps.ToString())
                {
                    if (iId < 0)
                    {
                        return;
                    }

                    ShowGroupSpecDictProps(iId);
                    return;
                }
                if (menuItem.Name == GroupContextMenu.CopyGroup.ToString())
                {
                    if (iId < 0)
                    {
                        return;
                    }

                    CopyGroup(iId);
                    return;
                }

                if (menuItem.Name == GroupContextMenu.RenameGroup.ToString())
                {
                    if (iId < 0)
                    {
                        return;
                    }

                    RenameGroup(iId, groupName);
                    return;
                }

                if (menuItem.Name == GroupContextMenu.DeleteGroup.ToString())
                {
                    if (iId < 0)
                    {
                        return;
                    }

                    // After the delete, the visible groups are filtered again so the grid no
                    // longer shows the removed group.
                    EMSystemManagementCenter.I.DeleteGroup(iId);
                    // filter groups and hide others
                    UpdateFilteredGroups();
                    return;
                }
            }
            catch (Exception x)
            {
                ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers.ErrorHelper.ShowAndLogErrorMessage(this, x);
                // Errors from these group operations may close the whole configuration center,
                // depending on the exception.
                CloseSystemConfigCenterIfNecessary(x);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void ctxMenuUsers_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                Cursor = Cursors.WaitCursor;
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if (menuItem == null)
                {
                    return;
                }

                if (menuItem.Name == UserContextMenu.CreateNewUsers.ToString())
                {
                    // Several entries reuse the button and menu click handlers, passing the
                    // matching control as sender, so the menu and the buttons behave the same.
                    ctxMenuCreateNewUser_Click(ctxMenuCreateNewUser, EventArgs.Empty);
                    return;
                }

                if (menuItem.Name == UserContextMenu.CreateUsersFromAD.ToString())
                {
                    ctxMenuCreateNewUsersFromADGroups_Click(ctxMenuCreateNewUsersFromADGroups, EventArgs.Empty);
                    return;
                }

                if (menuItem.Name == UserContextMenu.CopyUser.ToString())
                {
                    CopySelectedUser();
                    return;
                }

                if (menuItem.Name == UserContextMenu.EditUser.ToString())
                {
                    btnEditUser_Click(btnEditUser, EventArgs.Empty);
                    return;
                }

                if (menuItem.Name == UserContextMenu.MoveUsers.ToString())
                {
                    btnMoveUsers_Click(btnMoveUsers, EventArgs.Empty);
                    return;
                }
                
                if (menuItem.Name == UserContextMenu.DeleteUsers.ToString())
                {
                    RemoveSelectedUsers();
                    return;
                }

                if (menuItem.Name == UserContextMenu.CopyUserNames.ToString() || menuItem.Name == UserContextMenu.CopyUserDisplayedNames.ToString())
                {
                    CopyUserNames(menuItem.Name);
                    return;
                }

            }
            catch (Exception x)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, x);
                // As with the groups menu, the exception decides whether the configuration center
                // closes.
                CloseSystemConfigCenterIfNecessary(x);

                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void btnEditRelationships_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            EditRelationships();
        }

        private void tabAssignedUsers_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                // Switching tabs rebinds the users grid and then recomputes which user buttons are
                // enabled. The order matters because the enabled state depends on the newly bound
                // rows.
                BindDataToDataGrid(griUsersOfGroup);
                UpdateEnabledStateOfUserDependentButtons();
            }
            catch (Exception x)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, x);
            }
        }

        private void btnBrowseDefaultSECentralDictRootPath_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                Cursor = Cursors.WaitCursor;

                // The management center picks and stores the path and returns it. A blank result
                // leaves the text box unchanged.
                string defaultPath = EMSystemManagementCenter.I.SetDefaultSECentralDictRootPath();

                if (!string.IsNullOrWhiteSpace(defaultPath))
                {
                    txtBrowseDefaultSECentralDictRootPath.Text = defaultPath;
                }

                return;
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                // Failures are reported with the could-not-save-system-settings text and the
                // detailed exception message.
                ErrorHelper.ShowDetailedErrorMessage(this,
                    EMStrings.MESSAGE_CAPTION, 
                    string.Format(EMStrings.ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS, EMStrings.MESSAGE_CAPTION), 
                    ErrorHelper.GetErrorMessage( x ) );
                CloseSystemConfigCenterIfNecessary(x);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnAllowADSynchronization_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            // The current state is read once, before any dialog, and decides the direction of the
            // toggle: enabled means this click disables.
            bool bIsADSynchronizationEnabled = EMSystemManagementCenter.I.Settings.IsADSynchronizationEnabled;
            try
            {
                // The dialog title is the allow or disallow text passed through
                // RemoveAndCharactersFromString and then removeEndingPoints.
                string title = StringHelper.removeEndingPoints(StringHelper.RemoveAndCharactersFromString(bIsADSynchronizationEnabled ? EMStrings.TEXT_DISALLOW_AD_SYNCHRONIZATION : EMStrings.TEXT_ALLOW_AD_SYNCHRONIZATION));
                string message = bIsADSynchronizationEnabled ? EMStrings.TEXT_DISALLOW_AD_SYNC_EXPLANATION : EMStrings.TEXT_ALLOW_AD_SYNC_EXPLANATION;
                string confirmationMessage = bIsADSynchronizationEnabled ? EMStrings.TEXT_DISALLOW_AD_SYNC_CONFIRMATION : EMStrings.TEXT_ALLOW_AD_SYNC_CONFIRMATION;
                using (FrmADSyncOperatingState f = new FrmADSyncOperatingState(title, EMStrings.TEXT_IMPORTANT, message, confirmationMessage, EMStrings.TEXT_VIEW_HELP_FOR_THIS_TOPIC))
                {
                    // Declining the explanation dialog leaves synchronization unchanged.
                    if (f.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                }
                if (!bIsADSynchronizationEnabled)
                {
                    // Enabling runs the AD sync wizard. Its OK result is the only path that keeps
                    // synchronization on.
                    using (FrmADSyncWizard f = new FrmADSyncWizard(ConfigurationManager.Instance.SEERootDirPath, true, CanUseEMSForADSync, CreateNewMobileServiceLicenseManager()))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK)
                        {
                            // When the wizard does not return OK and its exception does not close
                            // the configuration center, synchronization is switched off again and
                            // the related UI is refreshed.
                            if (!CloseSystemConfigCenterIfNecessary(f.ExceptionDuringSynchronization))
                            {
                                EMSystemManagementCenter.I.SetADSynchronization(false);
                                UpdateAllowADSyncRelatedUI();
                            }
                            return;
                        }
                        // After a successful wizard, the repository is reloaded with a progress
                        // text before the license counts are refreshed from it.
                        EMSystemManagementCenter.I.
                            ReloadRepository(EMStrings.TEXT_REFRESHING_SYSTEM_CONFIGURATION + "...");
                    }
                    _emsSettingsVM.RefreshLicenseCounts();
                }
                else
                {
                    // Before disabling, users who belong to several groups must each end up in one
                    // group.
                    Dictionary<string, List<GroupProperties>> usersBelongingToSeveralGroups = EMSystemManagementCenter.I.GetUsersBelongingToSeveralGroups();
                    Dictionary<string, GroupProperties> targetGroupsForUser = null;
                    // The target-group dialog appears only when such users exist. Otherwise
                    // targetGroupsForUser stays null when passed on.
                    if (usersBelongingToSeveralGroups != null && usersBelongingToSeveralGroups.Count > 0)
                    {
                        using (FrmSpecifyTargetGroupForUsers f = new FrmSpecifyTargetGroupForUsers(usersBelongingToSeveralGroups))
                        {
                            if (f.ShowDialog(this) != DialogResult.OK)
                            {
                                // Cancelling the target-group choice aborts disabling entirely, so
                                // nothing is changed.
                                return;
                            }
                            targetGroupsForUser = f.GroupsOfUsers;
                        }
                    }
                    // Disabling and reassigning users happen in one call, and the repository is
                    // reloaded afterwards so the form sees the new memberships.
                    EMSystemManagementCenter.I.DisableADSyncAndSetUsersToOneGroup(targetGroupsForUser);
                    EMSystemManagementCenter.I.
                        ReloadRepository(EMStrings.TEXT_REFRESHING_SYSTEM_CONFIGURATION + "...");
                }
                // Both branches end by refreshing the UI that depends on whether AD
                // synchronization is allowed.
                UpdateAllowADSyncRelatedUI();
                return;
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                ErrorHelper.ShowDetailedErrorMessage(this,
                    EMStrings.MESSAGE_CAPTION,
                    string.Format(EMStrings.ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS, EMStrings.MESSAGE_CAPTION),
                    ErrorHelper.GetErrorMessage(x));
                CloseSystemConfigCenterIfNecessary(x);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnSwitchToExpertMode_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(GetType().Name, LogHelper.FormatMethodName(MethodBase.GetCurrentMethod()));
            try
            {
                using (FrmEMOperatingModeSwitchConfirmation f
                    = new FrmEMOperatingModeSwitchConfirmation())
                {
                    // The switch happens only after the confirmation dialog returns OK.
                    if (f.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                }

                EMSystemManagementCenter.I.SwitchToExpertMode();
                // Controls that depend on the operating mode are updated after the switch, since
                // menu entries such as EditUserRelations check that mode.
                UpdateOperatingModeRelatedUI();
            }
            catch (Exception x)
            {
                Trace.LogError(x);
                ErrorHelper.ShowDetailedErrorMessage(this,
                EMStrings.MESSAGE_CAPTION,
                string.Format(EMStrings.ERROR_COULD_NOT_SAVE_SYSTEM_SETTINGS, EMStrings.MESSAGE_CAPTION),
                ErrorHelper.GetErrorMessage(x));
                CloseSystemConfigCenterIfNecessary(x);
            }
        }
    }
}

/*
 * Builds and refreshes the controls of the system configuration main form. It creates the users
 * context menu and the tools tree, and it attaches and detaches handlers on the
 * EMSystemManagementCenter singleton and on form controls. It also copies the current settings,
 * login data and groups into labels, buttons, grid and tree visibility. CreateUsersContextMenu and
 * InitializeToolsTree must run before UpdateAllowADSyncRelatedUI, because that method indexes
 * _ctxMenuUsers items and looks up tree nodes by key. _isADSyncAllowed, _dtGroups and
 * IsGroupAdminLoggedIn are the state these methods share.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;

using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Worklist.Forms.Admin;

using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal partial class FrmSysConfMain : FrmBase
    {
        #region Public methods
        #endregion

        #region private methods
        /// <summary>
        /// Builds _ctxMenuUsers with ten entries in a fixed order: indexes 0–1 are create items, 2
        /// is a separator, 3–5 are copy, move and delete, 6 is a separator, and 7–9 are edit and
        /// the two name-copy items. UpdateAllowADSyncRelatedUI hides or shows indexes 0 to 6 by
        /// position, so reordering entries here changes which ones it toggles.
        /// </summary>
        private void CreateUsersContextMenu()
        {
            Trace.LogEnter("FrmSysConfMain", "CreateUsersContextMenu");
            _ctxMenuUsers = new ContextMenuStrip();
            ToolStripMenuItem item = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_CREATE_NEW_USERS);    //-- Create New Users...
            // Every item shares one click handler, so the Name set from the UserContextMenu enum
            // value is what lets the handler tell the items apart.
            item.Click += new EventHandler(ctxMenuUsers_Click);
            item.Name = UserContextMenu.CreateNewUsers.ToString();
            _ctxMenuUsers.Items.Add(item);

            //-- Create Users from AD...
            item = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_CREATE_USERS_FROM_AD);
            item.Click += new EventHandler(ctxMenuUsers_Click);
            item.Name = UserContextMenu.CreateUsersFromAD.ToString();
            _ctxMenuUsers.Items.Add(item);

            //--
            ToolStripSeparator bar = new ToolStripSeparator();
            _ctxMenuUsers.Items.Add(bar);

            //-- Copy Users...
            item = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_COPY_USER);
            item.Click += new EventHandler(ctxMenuUsers_Click);
            item.Name = UserContextMenu.CopyUser.ToString();
            _ctxMenuUsers.Items.Add(item);

            //-- Move Users...
            item = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_MOVE_USERS);
            item.Click += new EventHandler(ctxMenuUsers_Click);
            item.Name = UserContextMenu.MoveUsers.ToString();
            _ctxMenuUsers.Items.Add(item);

            //-- Delete Users...
            item = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_DELETE_USERS);
            item.Click += new EventHandler(ctxMenuUsers_Click);
            item.Name = UserContextMenu.DeleteUsers.ToString();
            _ctxMenuUsers.Items.Add(item);

            //--
            bar = new ToolStripSeparator();
            _ctxMenuUsers.Items.Add(bar);

            //-- Edit User...
            item = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_EDIT_USER);
            item.Click += new EventHandler(ctxMenuUsers_Click);
            item.Name = UserContextMenu.EditUser.ToString();
            _ctxMenuUsers.Items.Add(item);

            //-- Copy User Login Names
            item = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_COPY_LOGIN_NAMES);
            item.Click += new EventHandler(ctxMenuUsers_Click);
            item.Name = UserContextMenu.CopyUserNames.ToString();
            _ctxMenuUsers.Items.Add(item);

            //-- Copy User Displaynames
            item = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_COPY_USER_DISPLAY_NAMES);
            item.Click += new EventHandler(ctxMenuUsers_Click);
            item.Name = UserContextMenu.CopyUserDisplayedNames.ToString();
            _ctxMenuUsers.Items.Add(item);
        }

        /// <summary>
        /// Handlers are detached before the management center is deinitialized, so the singleton no
        /// longer calls back into this form.
        /// </summary>
        private void Deinitialize()
        {
            Trace.LogEnter("FrmSysConfMain", "Deinitialize");
            UnregisterEvents();
            EMSystemManagementCenter.Deinitialize(true, false);
        }

        /// <summary>
        /// Subscribes to the singleton's user, group and configuration events and to grid and combo
        /// events; UnregisterEvents removes the same set.
        /// </summary>
        private void RegisterEvents()
        {
            Trace.LogEnter("FrmSysConfMain", "RegisterEvents");
            EMSystemManagementCenter.I.UserDisplayNameUpdated += OnUserDisplayNameUpdated;
            EMSystemManagementCenter.I.SystemConfigurationRefreshed += OnSystemConfigurationRefreshed;
            EMSystemManagementCenter.I.GroupListChanged += OnGroupListChanged;
            EMSystemManagementCenter.I.UserDeleted += OnUserDeleted;
            EMSystemManagementCenter.I.UsersDeleted += OnUsersDeleted;
            // A delegate built with new here can later be removed with another new delegate of the
            // same target and method, because delegate removal compares by method and target.
            griUsersOfGroup.ClickCell += new ClickCellEventHandler(GriUsersOfGroup_ClickCell);
            griUsersOfGroup.Click += new EventHandler(GriUsersOfGroup_Click);
            cmbPendingFolderDisplayedUserNameModes.SelectedIndexChanged += cmbPendingFolderDisplayedUserNameModes_SelectedIndexChanged;
        }

        /// <summary>
        /// Each removal sits in its own empty try/catch, so a failure on one handler does not stop
        /// the rest from being detached.
        /// </summary>
        private void UnregisterEvents()
        {
            Trace.LogEnter("FrmSysConfMain", "UnregisterEvents");

            try { EMSystemManagementCenter.I.UserDisplayNameUpdated -= OnUserDisplayNameUpdated; }
            catch { }
            try { EMSystemManagementCenter.I.SystemConfigurationRefreshed -= OnSystemConfigurationRefreshed; }
            catch { }
            try { EMSystemManagementCenter.I.GroupListChanged -= OnGroupListChanged; }
            catch { }
            try { EMSystemManagementCenter.I.UserDeleted -= OnUserDeleted; }
            catch { }
            try { EMSystemManagementCenter.I.UsersDeleted -= OnUsersDeleted; }
            catch { }
            try { griUsersOfGroup.ClickCell -= new ClickCellEventHandler(GriUsersOfGroup_ClickCell); }
            catch { }
            try { griUsersOfGroup.Click -= new EventHandler(GriUsersOfGroup_Click); }
            catch { }
            try { cmbPendingFolderDisplayedUserNameModes.SelectedIndexChanged -= cmbPendingFolderDisplayedUserNameModes_SelectedIndexChanged; }
            catch { }
            // Also detaches EMSEnabledChanged from _emsSettingsVM, which RegisterEvents does not
            // attach; if _emsSettingsVM is null, the resulting exception is swallowed by the
            // catch.
            try { _emsSettingsVM.EMSEnabledChanged -= _emsSettingsVM_EMSEnabledChanged; }
            catch { }
        }

        /// <summary>
        /// Rebuilds treeObject from empty: a groups-and-users node with two expanded AD subnodes,
        /// then further top-level nodes, some only when no group admin is logged in. Node keys are
        /// the NODEKEY_ constants that other code uses with GetNodeByKey.
        /// </summary>
        private void InitializeToolsTree()
        {
            Trace.LogEnter("FrmSysConfMain", "InitializeToolsTree");

            //-- General Settings and Dictation Properties....
            Color color = Color.FromArgb(245, 49, 106, 197);
            // Selection is turned off and the selected-node look is set to a transparent back
            // colour with bold text in the custom colour, so a "selected" node is shown only by
            // bold text and colour.
            treeObject.Appearance.BackColor = Color.Transparent;

            treeObject.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            treeObject.Override.SelectedNodeAppearance.BackColor = Color.Transparent;
            treeObject.Override.SelectedNodeAppearance.FontData.Bold = DefaultableBoolean.True;
            treeObject.Override.SelectedNodeAppearance.ForeColor = color;
            // Sizes scale with the DPI factor: at a factor of 1.5, rows are 60 px high and the
            // left images are 48×48.
            float dpiScaleFactor = DpiHelper.GetScaleFactor(true);

            //-- Use default height of 40px, but handle higher DPI appropriately to avoid cutting off.
            treeObject.Override.ItemHeight = (int)(40 * dpiScaleFactor);

            treeObject.LeftImagesSize = new Size((int)(32 * dpiScaleFactor), (int)(32 * dpiScaleFactor));

            treeObject.Nodes.Clear();

            //-- Enable hot tracking.
            treeObject.Override.HotTracking = DefaultableBoolean.True;

            this.treeObject.CursorFilter = new SysConfMainToolTreeCursorFilter();

            UltraTreeNode node = treeObject.Nodes.Add(NODEKEY_GROUPS_AND_USERS, EMStrings.TEXT_GROUPS_AND_USERS);
            node.LeftImages.Add(Resources.SMC_NODE_GROUPS_32x32);

            // Both AD subnodes are always added here, so GetNodeByKey in
            // UpdateAllowADSyncRelatedUI finds them; that method decides which of them is visible.
            UltraTreeNode subNode = node.Nodes.Add(NODEKEY_PERFORM_AD_SYNC, EMStrings.TEXT_PERFORM_AD_SYNC);
            subNode.Parent.Expanded = true;
            subNode.Override.NodeAppearance.ForeColor = color;
            subNode.LeftImages.Add(Resources.SMC_TRANSPARENT_SUBNODE_32x32);

            subNode = node.Nodes.Add(NODEKEY_CREATE_GROUPS_AND_USERS_IN_AD, EMStrings.TEXT_CREATE_GROUPS_AND_USERS_IN_AD);
            subNode.Parent.Expanded = true;
            subNode.Override.NodeAppearance.ForeColor = color;
            subNode.LeftImages.Add(Resources.SMC_TRANSPARENT_SUBNODE_32x32);

            // Login, system, SpeechMagic and mobile-device nodes are added only for users who are
            // not group admins.
            if (IsGroupAdminLoggedIn == false)
            {
                treeObject.Nodes.Add(NODEKEY_LOGIN, EMStrings.TEXT_LOGIN_SETTINGS).LeftImages.Add(Resources.SMC_NODE_LOGIN_SETTINGS_32x32);
            }

            treeObject.Nodes.Add(NODEKEY_RELATIONSHIPS, EMStrings.TEXT_USER_RELATIONSHIPS).LeftImages.Add(Resources.SMC_NODE_RELATIONS_32x32);
            treeObject.Nodes.Add(NODEKEY_DICT_PROPS, EMStrings.TEXT_DICTATION_PROPERTIES).LeftImages.Add(Resources.SMC_NODE_DICT_PROPS_32x32);

            if (IsGroupAdminLoggedIn == false)
            {
                treeObject.Nodes.Add(NODEKEY_SYSTEM_SETTINGS, EMStrings.TEXT_SYSTEM_SETTINGS).LeftImages.Add(Resources.SMC_NODE_SYSTEM_SETTINGS_32x32);
                treeObject.Nodes.Add(NODEKEY_SPEECHMAGIC_SETTINGS, EMStrings.TEXT_SPEECHMAGIC_SETTINGS).LeftImages.Add(Resources.SMC_NODE_SPEECHMAGIC_SETTINGS_32x32);
                treeObject.Nodes.Add(NODEKEY_USER_MOBILE_DEVICE_ASSIGNMENTS, EMStrings.TEXT_USER_MOBILE_DEVICE_ASSIGNMENTS).LeftImages.Add(Resources.SMC_NODE_USER_MOBILE_DEVICE_ASSIGNMENTS_32x32);
            }

            treeObject.Nodes.Add(NODEKEY_SPEECHLIVE_SERVICE, EMStrings.TEXT_SPEECHLIVE_SERVICE).LeftImages.Add(Resources.SMC_NODE_SPEECHLIVE_SERVICE_32x32);

            // Only top-level nodes are looped over here; the two subnodes already got the same
            // colour when they were created.
            foreach (UltraTreeNode un in treeObject.Nodes)
            {
                un.Override.NodeAppearance.ForeColor = color;
            }
        }

        /// <summary>
        /// Fills the login type and security level labels from the group manager. If settings are
        /// null or an enum value has no case, the label keeps its earlier text. Exceptions are
        /// logged and rethrown to the caller.
        /// </summary>
        internal void PrepareLoginSettingsTab()
        {
            Trace.LogEnter("FrmSysConfMain", "PrepareLoginSettingsTab");
            try
            {
                //-- Rebind login settings
                LoginSettings s = EMSystemManagementCenter.I.GroupManager.GetLoginSettings();
                if (null != s)
                {
                    switch (s.LoginType)
                    {
                        case LoginTypeEnum.NoLogin:
                            lblLoginTypeValue.Text = EMStrings.TEXT_NO_LOGIN;
                            break;
                        case LoginTypeEnum.WindowsAuthentication:
                            lblLoginTypeValue.Text = EMStrings.TEXT_WINDOWS_AUTHENTICATION_AD;
                            break;
                        case LoginTypeEnum.LDAP:
                            lblLoginTypeValue.Text = EMStrings.TEXT_LDAP_AUTHENTICATION;
                            break;
                    } //switch (loginType)
                }

                switch (EMSystemManagementCenter.I.GroupManager.GetSecurityLevel())
                {
                    case enSecurityLevel.STANDARD_SECURITY:
                        lblLoginSecurityLevelValue.Text = EMStrings.TEXT_STANDARD_SECURITY;
                        break;
                    case enSecurityLevel.HIGH_SECURITY:
                        lblLoginSecurityLevelValue.Text = EMStrings.TEXT_HIGH_SECURITY;
                        break;
                } //switch (secLevel)
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Loads the groups table with both flags set to true and sorted ascending. For a group
        /// admin, only that admin's groups are passed as a filter; otherwise null is passed.
        /// </summary>
        internal void RefreshGroupsDataGrid()
        {
            Trace.LogEnter("FrmSysConfMain", "RefreshGroupsDataGrid");
            try
            {
                DSGROUPSETT.GROUPDataTable dtGroups = EMSystemManagementCenter.I.GroupManager.GetGroups(true, true, SortMode.ASC, IsGroupAdminLoggedIn ? _authenticatedAdmin.Groups : null);

                // A null result keeps the previous _dtGroups and leaves the grid binding
                // unchanged; only a non-null table replaces the shared field before the grid is
                // rebound.
                if (null != dtGroups)
                {
                    _dtGroups = dtGroups;
                    BindDataToDataGrid(griGroups);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Opens the AD group picker while a wait cursor is shown and writes the chosen group name
        /// into caller.UserInput. Cancel or an empty selection leaves the caller's input as it was.
        /// Errors are shown to the user rather than rethrown, and the finally block always restores
        /// the default cursor.
        /// </summary>
        internal void SelectADGroup(FrmGeneralStringInput caller)
        {
            Trace.LogEnter("FrmSysConfMain", "SelectADGroup");
            try
            {
                this.Cursor = Cursors.WaitCursor;
                using (FrmADGroupsTree frmADGroups = new FrmADGroupsTree())
                {
                    // The domain groups are loaded before ShowDialog, so the dialog opens already
                    // filled.
                    frmADGroups.getADDomainGroups();
                    if (frmADGroups.ShowDialog(this) != DialogResult.Cancel)
                    {
                        if (!string.IsNullOrEmpty(frmADGroups.SelectedGroup))
                        {
                            caller.UserInput = frmADGroups.SelectedGroup;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers.ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        } //private void SelectADGroup()

        /// <summary>
        /// Users who are not group admins may edit any group, so the result is true. A group admin
        /// may edit only groups for which _authenticatedAdmin.IsAdminOfGroup returns true.
        /// </summary>
        private bool IsGroupEditableByAdmin(String groupName)
        {
            Trace.LogEnter("FrmSysConfMain", "IsGroupEditableByAdmin");
            if (!IsGroupAdminLoggedIn)
            {
                return true;
            }

            return _authenticatedAdmin.IsAdminOfGroup(groupName);
        }        

        private void UpdateEMSpeechMagicRelatedUI()
        {
            Trace.LogEnter("FrmSysConfMain", "UpdateEMSpeechMagicRelatedUI");
        }

        /// <summary>
        /// Refreshes every system-settings section from the center's current settings, for example
        /// after a configuration refresh.
        /// </summary>
        private void UpdateEMSystemSettingsRelatedUI()
        {
            Trace.LogEnter("FrmSysConfMain", "UpdateEMSystemSettingsRelatedUI");
            UpdateDefaultSeCentrailDictRootPathRelatedUI();
            UpdateAllowADSyncRelatedUI();
            UpdateOperatingModeRelatedUI();
            UpdateUseDisplayedUserNamesRelatedUI();
            UpdatePendingFolderDisplayedNamesRelatedUI();
        }

        private void UpdateDefaultSeCentrailDictRootPathRelatedUI()
        {
            Trace.LogEnter("FrmSysConfMain", "UpdateDefaultSeCentrailDictRootPathRelatedUI");
            txtBrowseDefaultSECentralDictRootPath.Text = EMSystemManagementCenter.I.Settings.CentralDictationRootPath;
        }

        /// <summary>
        /// Reads the AD synchronization flag into _isADSyncAllowed and switches the UI between AD
        /// mode and manual mode. In AD mode the manual create, copy, move and delete buttons and
        /// menu entries are hidden, and the edit buttons move up into the slot of the first hidden
        /// button.
        /// </summary>
        private void UpdateAllowADSyncRelatedUI()
        {
            Trace.LogEnter("FrmSysConfMain", "UpdateAllowADSyncRelatedUI");

            _isADSyncAllowed = EMSystemManagementCenter.I.Settings.IsADSynchronizationEnabled;

            // UI update
            lblCurrentADSyncAllowedStateValue.Text = _isADSyncAllowed ? EMStrings.TEXT_ALLOWED : EMStrings.TEXT_DISALLOWED;
            btnAllowADSynchronization.Text = _isADSyncAllowed ? EMStrings.TEXT_DISALLOW_AD_SYNCHRONIZATION : EMStrings.TEXT_ALLOW_AD_SYNCHRONIZATION;

            // Tools Tree
            treeObject.GetNodeByKey(NODEKEY_PERFORM_AD_SYNC).Visible = _isADSyncAllowed;
            // The "create in AD" node shows only when sync is off and the user is not a group
            // admin; the "perform sync" node shows whenever sync is on.
            treeObject.GetNodeByKey(NODEKEY_CREATE_GROUPS_AND_USERS_IN_AD).Visible = !IsGroupAdminLoggedIn && !_isADSyncAllowed;

            // User Assignment (show)
            this.tpAssignedUsersAD.Tab.Visible = _isADSyncAllowed;
            this.tpAssignedUsersAuthors.Tab.Visible = !_isADSyncAllowed;
            this.tpAssignedUsersTrans.Tab.Visible = !_isADSyncAllowed;
            this.tpAssignedUsersAll.Tab.Visible = !_isADSyncAllowed;

            if (_isADSyncAllowed)
            {
                btnEditGroupDefaults.Top = btnNewGroup.Top;

                btnNewGroup.Visible = false;
                btnDeleteGroup.Visible = false;
                btnRenameGroup.Visible = false;
                btnCopyGroup.Visible = false;

                btnEditUser.Top = btnCreateUsers.Top;

                btnCreateUsers.Visible = false;
                btnCopyUsers.Visible = false;
                btnMoveUsers.Visible = false;
                btnDeleteUsers.Visible = false;
                
                //-- Context menu (hide)
                for (int i = 0; i <= 5; i++)
                {
                    _ctxMenuGroups.Items[i].Visible = false;
                }

                // Indexes 0 to 6 cover create, create-from-AD, separator, copy, move, delete and
                // the second separator, which leaves edit user and the two name-copy items
                // visible.
                for (int i = 0; i <= 6; i++)
                {
                    _ctxMenuUsers.Items[i].Visible = false;
                }

            }
            else
            {
                // Restores the edit button below the delete button with the stored spacing,
                // undoing the move made in AD mode.
                btnEditGroupDefaults.Top = btnDeleteGroup.Bottom + groupSettingsButtonSpace;

                btnNewGroup.Visible = true;
                btnDeleteGroup.Visible = true;
                btnRenameGroup.Visible = true;
                btnCopyGroup.Visible = true;

                btnEditUser.Top = btnDeleteUsers.Bottom + userSettingsButtonSpace;

                btnCreateUsers.Visible = true;
                btnCopyUsers.Visible = true;
                btnMoveUsers.Visible = true;
                btnDeleteUsers.Visible = true;
                
                //-- Context menu (show)
                for (int i = 0; i <= 5; i++)
                {
                    // In manual mode the first six group entries come back only for users who are
                    // not group admins; group admins keep them hidden.
                    _ctxMenuGroups.Items[i].Visible = !IsGroupAdminLoggedIn;
                }

                for (int i = 0; i <= 6; i++)
                {
                    _ctxMenuUsers.Items[i].Visible = true;
                }
            } //if (_isADSyncAllowed)
        } //private void UpdateAllowADSyncRelatedUI()

        /// <summary>
        /// Simple mode shows the switch-to-expert button and enables relationship editing. In
        /// expert mode, relationship editing is disabled and the warning label turns bold and blue
        /// to draw attention.
        /// </summary>
        private void UpdateOperatingModeRelatedUI()
        {
            Trace.LogEnter("FrmSysConfMain", "UpdateOperatingModeRelatedUI");

            bool isSimpleMode = (EMSystemManagementCenter.I.OperatingMode == enOperatingMode.SIMPLE);

            // UI update
            lblCurrentOperatingModeValue.Text = isSimpleMode ? EMStrings.TEXT_SIMPLE : EMStrings.TEXT_EXPERT;

            btnSwitchToExpertMode.Visible = isSimpleMode;
            btnEditRelationships.Enabled = isSimpleMode;

            lblUserRelWarning.Appearance.FontData.Bold = (isSimpleMode) ? Infragistics.Win.DefaultableBoolean.False : Infragistics.Win.DefaultableBoolean.True;
            lblUserRelWarning.Appearance.ForeColor = isSimpleMode ? Color.Black : Color.Blue;
        } //private void UpdateOperatingModeRelatedUI()

        private void UpdateUseDisplayedUserNamesRelatedUI()
        {
            Trace.LogEnter("FrmSysConfMain", "UpdateUseDisplayedUserNamesRelatedUI");
            chkUseDisplayedUserName.Checked = EMSystemManagementCenter.I.Settings.UseDisplayedUserNames;
        }

        /// <summary>
        /// Setting SelectedIndex to a new value raises SelectedIndexChanged. If RegisterEvents has
        /// already run, the form's own handler runs for this programmatic change too.
        /// </summary>
        private void UpdatePendingFolderDisplayedNamesRelatedUI()
        {
            Trace.LogEnter("FrmSysConfMain", "UpdatePendingFolderDisplayedNamesRelatedUI");
            cmbPendingFolderDisplayedUserNameModes.SelectedIndex = EMSystemManagementCenter.I.Settings.DisplayedUserNameModeForPendingFolders;
        }

        /// <summary>
        /// Refreshing the groups grid is the only step here; an exception is logged again at this
        /// level and rethrown to the caller.
        /// </summary>
        private void PrepareGroupsAndUsersTab()
        {
            Trace.LogEnter("FrmSysConfMain", "PrepareGroupsAndUsersTab");
            try
            {
                RefreshGroupsDataGrid();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }
        #endregion
    } //internal class FrmSysConfMain : FrmBase
}

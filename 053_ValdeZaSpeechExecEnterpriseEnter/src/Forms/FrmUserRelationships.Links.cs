/*
 * Links and unlinks authors selected in the authors tree with transcriptionist groups and
 * individual transcriptionists, for whichever author folder tab is active, and handles the
 * authors-tree context menu and new-group creation. Each link method follows the same path: it
 * gets the folder type from the tab through GetSelectedFolderType and resolves the tree selection
 * into UserData through GetSelectedAuthorsFromAuthorsTree. It then reads group IDs or user names
 * from the chosen grid rows and creates or deletes links through UserRelationshipManager.I.
 * Afterwards it refreshes the grids' Linked columns, row colours and button states, and enables
 * Apply through OnModificationsPerformed. The tree selection, the dSRELTRANS dataset and the
 * per-folder-type m_transFolderTypeLinks lists are shared by all of these methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Interfaces;

using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;

using SpeechExec.Core.UI.WinForms.Forms;

using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using System.Linq;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    partial class FrmUserRelationships : FrmBase
    {
        #region UnLinkTransGroups
        /// <summary>
        /// Removes the links between every selected author and every chosen group that is really
        /// linked to that author in the current folder type. For each such pair it first removes
        /// the author's direct links to the group's transcriptionist members. Returns false if
        /// nothing is selected, nothing resolves or the user declines. Otherwise it returns true,
        /// including after an exception has been shown by the catch block.
        /// </summary>
        private bool UnLinkTransGroups(UltraGridRow[] transGroupRows)
        {
            Trace.LogEnter("FrmUserRelationships", "UnLinkTransGroups");
            try
            {
                // The wait cursor is set before the early returns, so the finally block must
                // restore it on every path.
                Cursor = Cursors.WaitCursor;

                if (treeAuthors.SelectedNodes.Count <= 0 || transGroupRows == null || transGroupRows.Length == 0)
                {
                    return false;
                }

                RelationshipFolderType selectedFolderType = GetSelectedFolderType();

                // Passing false means authors are not filtered by folder path, because removing a
                // link needs no usable folder.
                List<UserData> selectedAuthors = GetSelectedAuthorsFromAuthorsTree(selectedFolderType, false);
                if (selectedAuthors == null || selectedAuthors.Count <= 0)
                {
                    return false;
                }

                List<GroupData> selectedGroups = new List<GroupData>();
                int transGroupsID = 0;
                GroupData group = null;
                foreach (UltraGridRow row in transGroupRows)
                {
                    if (row == null)
                    {
                        continue;
                    }

                    // The group ID is parsed from the cell text, so a non-numeric cell throws and
                    // ends up in the catch block before anything is deleted.
                    transGroupsID = int.Parse(row.Cells[dSRELTRANS.TRANS_GROUPS.TRANS_GROUPS_IDColumn.ColumnName].Text);
                    group = EMSystemManagementCenter.I.GetGroupData(transGroupsID);
                    if (group != null)
                    {
                        selectedGroups.Add(group);
                    }
                }
                if (selectedGroups.Count <= 0)
                {
                    return false;
                }

                // One confirmation covers all author and group pairs, and it is asked before any
                // link is removed.
                if (MessageBox.Show(this,
                        EMStrings.MESSAGE_CONFIRM_USER_RELATIONSHIP_REMOVE,
                        EMStrings.MESSAGE_CAPTION,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }

                DSGROUPSETT.USERDataTable groupMembers = null;
                UserData transData = null;
                List<int> linkedTransGroups = new List<int>();
                List<string> unLinkedTransGroupMembers = new List<string>();
                List<string> unLinkedGroupNames = new List<string>();

                foreach (UserData data in selectedAuthors)
                {
                    if (data == null)
                    {
                        continue;
                    }

                    foreach (GroupData group2 in selectedGroups)
                    {
                        if (group2 == null)
                        {
                            continue;
                        }
                        // Pairs that are not linked in this folder type are skipped silently, so
                        // they add nothing to the refresh lists below.
                        if (UserRelationshipManager.I.IsExistingRelationship(selectedFolderType, RelationshipParticipantType.USER,
                            data.UserName, RelationshipParticipantType.GROUP, group2.Name))
                        {

                            // First unlink ALL trans members of the transgroup from the author in the selected tab/foldertype
                            
                            groupMembers = EMSystemManagementCenter.I.GetGroupMembers(group2.ID);
                            if (groupMembers != null)
                            {
                                foreach (DSGROUPSETT.USERRow groupMemberRow in groupMembers)
                                {
                                    if (groupMemberRow == null)
                                    {
                                        continue;
                                    }

                                    transData = EMSystemManagementCenter.I.GetUserData(groupMemberRow.USR_NAME, true);

                                    // Only members whose role is TRAN or BOTH had a direct
                                    // user-to-user link to remove; author-only members are passed
                                    // over.
                                    if (transData != null && (transData.UserRole == enNewUserRole.TRAN || transData.UserRole == enNewUserRole.BOTH))
                                    {
                                        UserRelationshipManager.I.DeleteLink(selectedFolderType,
                                            RelationshipParticipantType.USER, data.UserName,
                                            RelationshipParticipantType.USER, transData.UserName);

                                        // The comparison ignores case, so "tran1" and "TRAN1" are
                                        // recorded once even when they are unlinked from several
                                        // authors.
                                        if (!unLinkedTransGroupMembers.Any(t => string.Compare(t, transData.UserName, true) == 0))
                                        {
                                            unLinkedTransGroupMembers.Add(transData.UserName);
                                        }
                                    }
                                }
                            }

                            // The group link itself is removed only after its members' links, and
                            // only for pairs that passed the relationship check above.
                            UserRelationshipManager.I.DeleteLink(selectedFolderType,
                                RelationshipParticipantType.USER, data.UserName,
                                RelationshipParticipantType.GROUP, group2.Name);

                            // The same group can be unlinked from several selected authors, so its
                            // ID and name are recorded only once.
                            if (!linkedTransGroups.Contains(group2.ID))
                            {
                                linkedTransGroups.Add(group2.ID);
                            }
                            if (!unLinkedGroupNames.Contains(group2.Name))
                            {
                                unLinkedGroupNames.Add(group2.Name);
                            }
                        }
                    }
                }
                
                // Clears the Linked value of the affected group rows; 0 is also the value
                // CreateNewGroup gives a new, unlinked group row.
                SetLinkedColumnOfTransGroupRows(linkedTransGroups, 0);

                // Members lost their direct links as well, so the individual transcriptionist grid
                // and the folder-type link lists are refreshed for them as well as for the groups.
                RefreshLinkedColumnInIndividualTransGrid(unLinkedTransGroupMembers);

                RefreshTransGroupsAuthorFinishFolderTypeLinks(unLinkedGroupNames, selectedFolderType);
                RefreshIndividualTransFolderTypeLinks(unLinkedTransGroupMembers, selectedFolderType);

                SetTransGroupsGridRowColors();
                SetIndividualTransGridRowColors();

                // Button states depend on the links that now exist, so they are recalculated after
                // the grids have changed.
                SetEnabledStateOfLinkButtons();

                // Enables Apply so the pending changes can be committed.
                OnModificationsPerformed(true);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return true;
        }
        #endregion

        #region LinkIndividualTrans
        /// <summary>
        /// Creates a direct link from every selected author to every named transcriptionist in the
        /// current folder type. Each link is given the author's folder path and a fresh folder key.
        /// </summary>
        private void LinkIndividualTrans(UltraGridRow[] individualTransRows)
        {
            Trace.LogEnter("FrmUserRelationships", "LinkIndividualTrans");
            try
            {
                Cursor = Cursors.WaitCursor;

                if (treeAuthors.SelectedNodes.Count <= 0 || individualTransRows == null || individualTransRows.Length == 0)
                {
                    return;
                }

                RelationshipFolderType selectedFolderType = GetSelectedFolderType();

                // Passing true drops authors whose folder path is not suitable for a relationship;
                // if every author is dropped, nothing is linked.
                List<UserData> selectedAuthors = GetSelectedAuthorsFromAuthorsTree(selectedFolderType, true);
                if (selectedAuthors == null || selectedAuthors.Count <= 0)
                {
                    return;
                }

                List<string> transUserNames = new List<string>();
                string strTransUserName = "";
                foreach (UltraGridRow row in individualTransRows)
                {
                    if (row == null)
                    {
                        continue;
                    }
                    // Names come from the TRANS_USER_NAME cell; empty cells are skipped, and
                    // duplicate rows are not removed here.
                    strTransUserName = row.Cells[dSRELTRANS.TRANS.TRANS_USER_NAMEColumn.ColumnName].Text;
                    if (string.IsNullOrEmpty(strTransUserName) == false)
                    {
                        transUserNames.Add(strTransUserName);
                    }
                }
                if (transUserNames.Count <= 0)
                {
                    return;
                }

                string authorFolderPath = "";
                bool folderPathIsUncErrorDetected = false;
                List<string> transLinkedList = new List<string>();
                foreach (UserData data in selectedAuthors)
                {
                    if (data != null)
                    {
						// The folder path is looked up once per author and reused for every
						// transcriptionist linked to that author.
						authorFolderPath = EMSystemManagementCenter.I.GetFolderPathForUser(data.UserName, selectedFolderType, true, ref folderPathIsUncErrorDetected); 
						foreach (string _transUserName in transUserNames)
						{
		                        // CreateLink is called for every pair without first checking
		                        // whether the link already exists.
		                        UserRelationshipManager.I.CreateLink(selectedFolderType, RelationshipParticipantType.USER,
		                            data.UserName, RelationshipParticipantType.USER, _transUserName, authorFolderPath,
		                            FolderItem.createFolderKey());
		                        // The same name is linked once per author, so this list keeps each
		                        // name only once, ignoring case.
		                        if (!transLinkedList.Any(t => string.Compare(t, _transUserName, true) == 0))
		                        {
		                            transLinkedList.Add(_transUserName);
		                        }
						}
                    }
                }
				// The value passed depends on how many authors survived the filter: with two
				// authors it is -1, with one it is 1.
				SetLinkedColumnOfIndividualTransRows(transUserNames, selectedAuthors.Count > 1 ? -1 : 1);
				// Adds each newly linked name to the cached link list for this folder type, unless
				// it is already there in any letter case.
				foreach (string _sTransName in transLinkedList)
                {
                    if (string.IsNullOrEmpty(_sTransName) == false &&
                        !m_transFolderTypeLinks[selectedFolderType].Any(t => string.Compare(t, _sTransName, true) == 0))
                    {
                        m_transFolderTypeLinks[selectedFolderType].Add(_sTransName);
                    }
                }

                SetIndividualTransGridRowColors();
                SetEnabledStateOfTransLinkButtons();

                OnModificationsPerformed(true);
                return;
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region UnLinkIndividualTrans
        /// <summary>
        /// Removes direct author-to-transcriptionist links, but only for pairs in which the author
        /// is not also linked to that transcriptionist's group in this folder type. Those pairs are
        /// reported and kept. The return values match UnLinkTransGroups: false on early exit or
        /// cancel, true otherwise, including after a caught exception.
        /// </summary>
        private bool UnLinkIndividualTrans(UltraGridRow[] individualTransRows)
        {
            Trace.LogEnter("FrmUserRelationships", "UnLinkIndividualTrans");
            try
            {
                Cursor = Cursors.WaitCursor;

                if (treeAuthors.SelectedNodes.Count <= 0 || individualTransRows == null || individualTransRows.Length == 0)
                {
                    return false;
                }

                RelationshipFolderType selectedFolderType = GetSelectedFolderType();

                // No folder-path filter applies, because removing a link does not need a folder.
                List<UserData> selectedAuthors = GetSelectedAuthorsFromAuthorsTree(selectedFolderType, false);
                if (selectedAuthors == null || selectedAuthors.Count <= 0)
                {
                    return false;
                }
                System.Collections.Specialized.StringCollection transUserNames = new System.Collections.Specialized.StringCollection();
                string strTransUserName = "";
                foreach (UltraGridRow row in individualTransRows)
                {
                    if (row == null)
                    {
                        continue;
                    }
                    strTransUserName = row.Cells[dSRELTRANS.TRANS.TRANS_USER_NAMEColumn.ColumnName].Text;
                    if (string.IsNullOrEmpty(strTransUserName) == false)
                    {
                        transUserNames.Add(strTransUserName);
                    }
                }
                if (transUserNames.Count <= 0)
                {
                    return false;
                }

                List<System.Collections.Specialized.StringCollection> deniedLinks = new List<System.Collections.Specialized.StringCollection>();
                List<System.Collections.Specialized.StringCollection> grantedLinks = new List<System.Collections.Specialized.StringCollection>();
                UserData transData = null;
                GroupData transGroup = null;
                foreach (UserData data in selectedAuthors)
                {
                    if (data == null)
                    {
                        continue;
                    }

                    foreach (String transUserName in transUserNames)
                    {
                        // A transcriptionist with no user data, or whose TranscriptionistGroupID
                        // resolves to no group, is skipped entirely, so that pair is neither
                        // denied nor unlinked.
                        transData = EMSystemManagementCenter.I.GetUserData(transUserName, true);
                        if (transData == null)
                        {
                            continue;
                        }

                        transGroup = EMSystemManagementCenter.I.GetGroupData(transData.TranscriptionistGroupID);
                        if (transGroup == null)
                        {
                            continue;
                        }

                        // A pair covered by a group link is denied and stored with display names
                        // for the report. A granted pair keeps logon names, because those are what
                        // DeleteLink needs.
                        if (UserRelationshipManager.I.IsExistingRelationship(selectedFolderType, RelationshipParticipantType.USER,
                            data.UserName, RelationshipParticipantType.GROUP, transGroup.Name))
                        {
                            deniedLinks.Add(new System.Collections.Specialized.StringCollection() { createDisplayNameForUser(data.UserName), createDisplayNameForUser(transUserName)});
                        }
                        else
                        {
                            grantedLinks.Add(new System.Collections.Specialized.StringCollection() { data.UserName, transUserName });
                        }
                    }
                }
                // There are three outcomes. With denied and granted pairs mixed, a detailed box
                // lists the denied pairs and lets the user go on with the granted ones or cancel.
                // With only denied pairs, a warning is shown and nothing changes. With no denied
                // pairs, the usual yes/no confirmation is asked. Example: A1 is linked to T's
                // group and A2 is not, so (A1,T) is denied and (A2,T) granted, which gives the
                // detailed box.
                if (deniedLinks.Count > 0)
                {
                    if (grantedLinks.Count > 0)
				    {
					    string strReport = "";
					    foreach(System.Collections.Specialized.StringCollection lnk in deniedLinks)
					    {
						    // Pairs with an empty display name on either side are left out of the
						    // report, but they still count as denied.
						    if (lnk != null && string.IsNullOrEmpty(lnk[0]) == false && string.IsNullOrEmpty(lnk[1]) == false)
						    {
							    // Each report line reads "author <-> transcriptionist" and ends
							    // with CRLF.
							    strReport += string.Format("{0} <-> {1}\r\n", lnk[0], lnk[1]);
						    }
					    }
					    using (FrmDetailedMessageBox msgBox = new FrmDetailedMessageBox(EMStrings.MESSAGE_CAPTION, EMStrings.MESSAGE_WARNING_SOME_OF_THE_LINKS_CANNOT_BE_DELETED, strReport))
					    {
						    msgBox.ShowCancelButton = true;
						    // The OK button is relabelled Unlink, so OK means going on with the
						    // granted pairs only.
						    msgBox.OKButtonText = EMStrings.TEXT_UNLINK;
						    msgBox.SetDetailsMode(true);
						    if (msgBox.ShowDialog(this) == DialogResult.Cancel)
						    {
							    return false;
						    }
					    }
				    }
				    else
				    {
                        MessageBox.Show(
                            this,
                            EMStrings.MESSAGE_WARNING_LINKS_CANNOT_BE_DELETED,
                            EMStrings.MESSAGE_CAPTION,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
					    return false;
				    }
                }
                else if (MessageBox.Show(this,
                        EMStrings.MESSAGE_CONFIRM_USER_RELATIONSHIP_REMOVE,
                        EMStrings.MESSAGE_CAPTION,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }

                List<string> transLinkedList = new List<string>();
                foreach (System.Collections.Specialized.StringCollection lnk in grantedLinks)
                {
                    if (lnk != null)
                    {
                        // DeleteLink is called for every granted pair, whether or not a direct
                        // link existed.
                        UserRelationshipManager.I.DeleteLink(selectedFolderType, RelationshipParticipantType.USER,
                            lnk[0], RelationshipParticipantType.USER, lnk[1]);
                        // This duplicate check is case-sensitive, unlike the name checks in the
                        // link and group-unlink methods.
                        if (!transLinkedList.Contains(lnk[1]))
                        {
                            transLinkedList.Add(lnk[1]);
                        }
                    }
                }

                // Only the transcriptionists processed here are refreshed; denied pairs keep their
                // current display.
                RefreshLinkedColumnInIndividualTransGrid(transLinkedList);

                RefreshIndividualTransFolderTypeLinks(transLinkedList, selectedFolderType);

                SetIndividualTransGridRowColors();

                SetEnabledStateOfTransLinkButtons();

                OnModificationsPerformed(true);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return true;
        }
        #endregion

        #region GetSelectedAuthorsFromAuthorsTree
        /// <summary>
        /// Turns the selected tree nodes into author UserData. Returns null when nothing is
        /// selected, or as soon as any keyed node is not a user node, for example a group node
        /// selected together with users; callers then abort. Unknown users are dropped silently,
        /// and with checkSuitableFolderPath set, so are users whose folder for folderType cannot
        /// take a relationship.
        /// </summary>
        private List<UserData> GetSelectedAuthorsFromAuthorsTree(RelationshipFolderType folderType, bool checkSuitableFolderPath)
        {
            Trace.LogEnter("FrmUserRelationships", "GetSelectedAuthorsFromAuthorsTree", "{0}", checkSuitableFolderPath);
            if (treeAuthors.SelectedNodes.Count <= 0)
            {
                return null;
            }

            List<UserData> res = new List<UserData>();
            string logonName = "";
            UserData data = null;
            foreach (UltraTreeNode node in treeAuthors.SelectedNodes)
            {
                // Nodes without a key are ignored instead of failing the whole selection.
                if (node == null || string.IsNullOrEmpty(node.Key))
                {
                    continue;
                }

                // The prefix test trims the key and ignores case.
                if (node.Key.Trim().StartsWith(NODEKEY_PREFIX_OF_USERS, StringComparison.InvariantCultureIgnoreCase) == false)
                {
                    return null;
                }
                logonName = createLogonNameFromNodeKey(node);

                data = EMSystemManagementCenter.I.GetUserData(logonName, true);
                if (data != null)
                {
                    // When the folder-path check is off, the second condition is not evaluated at
                    // all.
                    if (checkSuitableFolderPath == false || UserFolderHasProperPathToMakeRelationship(data.UserName, folderType) == true)
                    {
                        res.Add(data);
                    }
                }
            }
            return res;
        }
        #endregion

        #region GetSelectedFolderType
        /// <summary>
        /// Maps the active tab to a folder type. The confidential key is matched ignoring case and
        /// surrounding spaces, while the my-transcriptionist key must match exactly. Every other
        /// tab, including a my-transcriptionist key that differs only in case, maps to
        /// AUTHOR_FINISHED.
        /// </summary>
        private RelationshipFolderType GetSelectedFolderType()
        {
            Trace.LogEnter("FrmUserRelationships", "GetSelectedFolderType");
            if (tabAuthorFolders.SelectedTab.Key.Trim().ToLower() == FrmUserRelationships.TABKEY_CONFIDENTIAL.Trim().ToLower())
            {
                return RelationshipFolderType.AUTHOR_CONFIDENTIAL;
            }
            else if (tabAuthorFolders.SelectedTab.Key == TABKEY_MYTRANS)
            {
                return RelationshipFolderType.AUTHOR_MY_TRANSCRIPTIONIST;
            }
            return RelationshipFolderType.AUTHOR_FINISHED;
        }
        #endregion

        #region Des
        /// <summary>
        /// Both transcriptionist grids are unbound before the group box that holds them is
        /// disabled.
        /// </summary>
        private void DisableTransSection()
        {
            Trace.LogEnter("FrmUserRelationships", "DisableTransSection");
            UnBindTransGroupsDataGrid();
            UnBindIndividualTransDataGrid();
            grpTrans.Enabled = false;
        }
        #endregion

        #region OnModificationsPerformed
        /// <summary>
        /// Apply follows the flag directly: true enables it, false disables it. Every call in these
        /// methods passes true.
        /// </summary>
        private void OnModificationsPerformed(bool changed)
        {
            Trace.LogEnter("FrmUserRelationships", "OnModificationsPerformed", "{0}", changed);
            btnApply.Enabled = changed;
        }
        #endregion

        #region ctxMenuAuthors_Click
        /// <summary>
        /// Dispatches a click on the authors context menu by comparing the item's Name with the
        /// AuthorsContextMenu value names. The right-clicked node is taken from the menu's Tag, and
        /// its Tag is read as a group ID, as CreateNewGroup sets it for group nodes. A node Tag
        /// that is not an int throws and is reported by the catch block.
        /// </summary>
        private void ctxMenuAuthors_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmUserRelationships", "ctxMenuAuthors_Click");
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                {
                    return;
                }
                UltraTreeNode clickedNode = m_ctxMenuAuthors.Tag as UltraTreeNode;
                // This stays -1 when there is no node or the node has no Tag, and then both
                // user-creation actions do nothing. Creating a group does not need a node.
                int nodeTag = -1;
                if (clickedNode != null && clickedNode.Tag != null)
                {
                    nodeTag = (int)clickedNode.Tag;
                }

                // Create new Group
                if (item.Name == AuthorsContextMenu.NewGroup.ToString())
                {
                    CreateNewGroup();
                }
                // Create new Users
                else if (item.Name == AuthorsContextMenu.CreateNewUsers.ToString())
                {
                    if (nodeTag >= 0)
                    {
                        // The role starts as AUTH and is passed by reference, so the creation call
                        // can change it before it is handed to OnNewUserCreated.
                        enNewUserRole selectedUserRole = enNewUserRole.AUTH;
                        string newUserName = EMSystemManagementCenter.I.CreateNewUser(nodeTag, ref selectedUserRole);
                        if (string.IsNullOrWhiteSpace(newUserName) == false)
                        {
                            OnNewUserCreated(nodeTag, newUserName, selectedUserRole);
                        }
                    }
                }
                // Create Users from AD
                else if (item.Name == AuthorsContextMenu.CreateUsersFromAD.ToString())
                {
                    if (nodeTag >= 0)         
                    { 
                        enNewUserRole selectedUserRole = enNewUserRole.AUTH;
                        // Only the keys are used, as the new user names; empty keys are skipped
                        // and the values are not read here.
                        Dictionary<string, string> res = EMSystemManagementCenter.I.CreateExistingADUsers(nodeTag, ref selectedUserRole);
                        if (res != null)
                        {
                            foreach (KeyValuePair<string, string> pair in res)
                            {
                                if (string.IsNullOrEmpty(pair.Key) == false)
                                {
                                    OnNewUserCreated(nodeTag, pair.Key, selectedUserRole);
                                }
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        #endregion

        #region SetCtxMenuItemsState
        /// <summary>
        /// Sets Enabled on every ToolStripMenuItem in the menu; separators and other item types are
        /// left as they are. A null menu is ignored.
        /// </summary>
        private void SetCtxMenuItemsState(ContextMenuStrip ctxMenu, bool state)
        {
            Trace.LogEnter("FrmUserRelationships", "SetCtxMenuItemsState", "{0}", state);
            if (ctxMenu == null)
            {
                return;
            }
            foreach (object item in ctxMenu.Items)
            {
                if (item == null)
                {
                    continue;
                }
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu == null)
                {
                    continue;
                }
                menu.Enabled = state;
            }
        }
        #endregion

        #region CreateNewGroup
        /// <summary>
        /// Shows the new-group dialog, adds the group, and inserts it in alphabetical position into
        /// both the authors tree and the transcriptionist groups grid. If the new ID does not
        /// resolve to group data, neither view is updated, even though the group was added.
        /// </summary>
        private void CreateNewGroup()
        {
            Trace.LogEnter("FrmUserRelationships", "CreateNewGroup");
            using (FrmNewGroup grpFrm = new FrmNewGroup(EMSystemManagementCenter.I.Settings.CentralDictationRootPath))
            {
                if (grpFrm.ShowDialog(this) == DialogResult.OK)
                {
                    int grpID = EMSystemManagementCenter.I.AddGroup(grpFrm.NewGroupName, grpFrm.CentralDictRootPath);
                    GroupData grp = EMSystemManagementCenter.I.GetGroupData(grpID);
                    if (grp != null)
                    {
                        // The node key is the group prefix plus the ID, and Tag holds the ID as an
                        // int; ctxMenuAuthors_Click reads that int back.
                        UltraTreeNode newNode = new UltraTreeNode(string.Format("{0}{1}", FrmUserRelationships.NODEKEY_PREFIX_OF_GROUPS, grpID), grp.Name);
                        newNode.Tag = grpID;
                        // A new group starts with a disabled placeholder child that stands for "no
                        // users assigned".
                        newNode.Nodes.Add(new UltraTreeNode(string.Format("{0}{1}", FrmUserRelationships.NODEKEY_PREFIX_OF_NO_AUTHORS_ASSIGNED, grpID), TextOfNoUsersAssignedNode));
                        newNode.Nodes[0].Enabled = false;
                        // The default is the end of the list, so the new node is appended when no
                        // later-sorting group node is found.
                        int newNodeIndex = treeAuthors.Nodes.Count;
                        int indexOfDefaultGrp = EMSystemManagementCenter.I.GroupManager.GetIDOfDefaultGroup();
                        UltraTreeNode currentTreeNode = null;
                        for (int i = 0; i < treeAuthors.Nodes.Count; i++)
                        {
                            currentTreeNode = treeAuthors.Nodes[i];
                            if (currentTreeNode == null)
                            {
                                continue;
                            }
                            // Only group nodes other than the default group are compared, so the
                            // default group is never used as the insertion point and non-group
                            // nodes are stepped over.
                            if (string.IsNullOrEmpty(currentTreeNode.Key) == false &&
                                currentTreeNode.Key.Trim().ToLower().StartsWith(FrmUserRelationships.NODEKEY_PREFIX_OF_GROUPS.Trim().ToLower()) &&
                                currentTreeNode.Tag != null && (int)currentTreeNode.Tag != indexOfDefaultGrp)
                            {
                                // Names are compared trimmed and lowercased. Example: with groups
                                // "Alpha" and "Delta", a new "Charlie" stops at "Delta" and is
                                // inserted at Delta's index, before it.
                                if (currentTreeNode.Text.Trim().ToLower().CompareTo(grp.Name.Trim().ToLower()) > 0)
                                {
                                    newNodeIndex = i;
                                    break;
                                }
                            }
                        }
                        treeAuthors.Nodes.Insert(newNodeIndex, newNode);

                        // Add new group to grid as well
                        DSRELTRANS.TRANS_GROUPSRow newRow = dSRELTRANS.TRANS_GROUPS.NewTRANS_GROUPSRow();
                        // A new group is not linked to any author yet, so its Linked value starts
                        // at 0.
                        newRow.TRANS_GROUPS_LINKED = 0;
                        newRow.TRANS_GROUPS_NAME = grp.Name;
                        newRow.TRANS_GROUPS_ID = grpID;

                        // The index variable is reused for the grid and restarts at the row count,
                        // so the row is appended when no later name is found.
                        newNodeIndex = dSRELTRANS.TRANS_GROUPS.Rows.Count;
                        DSRELTRANS.TRANS_GROUPSRow currentRow = null;
                        for (int i = 0; i < dSRELTRANS.TRANS_GROUPS.Rows.Count; i++ )
                        {
                            currentRow = dSRELTRANS.TRANS_GROUPS.Rows[i] as DSRELTRANS.TRANS_GROUPSRow;
                            if (currentRow == null)
                            {
                                continue;
                            }
                            // As in the tree, the default group's row is never used as the
                            // insertion point.
                            if (currentRow.TRANS_GROUPS_ID != indexOfDefaultGrp)
                            {
                                if (currentRow.TRANS_GROUPS_NAME.Trim().ToLower().CompareTo(grp.Name.Trim().ToLower()) > 0)
                                {
                                    newNodeIndex = i;
                                    break;
                                }
                            }
                        }
                        // InsertAt places the row at that position in the table's Rows collection,
                        // which keeps the grid in the same name order as the tree.
                        dSRELTRANS.TRANS_GROUPS.Rows.InsertAt(newRow, newNodeIndex);
                    }
                }
            }
        }
        #endregion
    }
}

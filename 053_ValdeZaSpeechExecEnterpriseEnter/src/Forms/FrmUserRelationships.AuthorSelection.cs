/*
 * Keeps the author tree and the transcriptionist grids of the user-relationships form in step as
 * the user picks tree nodes, switches folder tabs or creates users. treeAuthors_AfterSelect is the
 * central routine: it reads treeAuthors.SelectedNodes, sorts the nodes into group and user nodes
 * by key prefix, and from that fills the path fields, the explanation texts, the grid data sources
 * and the link buttons. A tab change relabels the path header, recolors author nodes and may
 * reload the transcriptionist data before calling that handler again with an empty selection
 * argument. State is shared through the dSRELTRANS dataset, _userNodesDict and m_sLastSelectedTab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Worklist.Forms.Admin;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.Shared.Exceptions;
using SpeechExec.Core.UI.WinForms.Extensions;
using ExInternalError = ValdeZa.SpeechExec.Shared.Exceptions.ExInternalError;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    /// this form handles the creation of relationships between transcriptionists and author AD groups or users
    /// </summary>
    internal partial class FrmUserRelationships : FrmBase
    {
        #region private methods

        /// <summary>
        /// Adds a just-created user to the author tree and/or to the transcriptionist table,
        /// depending on which roles were created. Nothing is persisted here; only the in-memory
        /// tree and dataset change.
        /// </summary>
        private void OnNewUserCreated(int groupID, string userName, enNewUserRole rolesCreated)
        {
            Trace.LogEnter("FrmUserRelationships", "OnNewUserCreated", "{0}, {1}", groupID, userName);

            // A negative group ID or an empty name leaves both the tree and the dataset untouched.
            if (groupID < 0 || string.IsNullOrEmpty(userName))
            {
                return;
            }

            #region Refresh author folder data

            // Only author roles (AUTH or BOTH) get a node in the author tree.
            if (rolesCreated == enNewUserRole.AUTH || rolesCreated == enNewUserRole.BOTH)
            {
                foreach (UltraTreeNode node in treeAuthors.Nodes)
                {
                    // A group node matches when its key starts with the group prefix, ignoring
                    // case and surrounding spaces, and its Tag equals the group ID. The Tag is
                    // cast straight to int, so group nodes must carry an int tag.
                    if (node != null
                        && !string.IsNullOrEmpty(node.Key)
                        && node.Key.Trim().ToLower().StartsWith(NODEKEY_PREFIX_OF_GROUPS.Trim().ToLower())
                        && node.Tag != null
                        && (int)node.Tag == groupID)
                    {
                        UltraTreeNode nodeToAdd = createAuthorTreeNodeFromUser(userName);
                        // The user node carries the same group ID in its Tag as its parent group
                        // node.
                        nodeToAdd.Tag = groupID;

                        // search for proper position of adding
                        UltraTreeNode nodeSearch = null;
                        // Defaults to appending. The loop picks the first user child whose trimmed
                        // lowercase text sorts after the new name. For example, with children
                        // "Adams" and "Carter", the new user "Baker" stops the loop at i = 1 and
                        // is inserted between them. Non-user children such as the placeholder are
                        // skipped, so if no user sorts later the node goes to the end.
                        int iInsertPosition = node.Nodes.Count;
                        for (int i=0; i<node.Nodes.Count; i++)
                        {
                            nodeSearch = node.Nodes[i];
                            if (nodeSearch != null 
                                && !string.IsNullOrEmpty(nodeSearch.Key)
                                && nodeSearch.Key.Trim().StartsWith(NODEKEY_PREFIX_OF_USERS.Trim(), StringComparison.InvariantCultureIgnoreCase)
                                && nodeSearch.Text.Trim().ToLower().CompareTo(userName.Trim().ToLower()) > 0)
                            {
                                iInsertPosition = i;
                                break;
                            }
                        }

                        node.Nodes.Insert(iInsertPosition, nodeToAdd);

                        // Registers the new node under the user name so later lookups by name
                        // reach this node.
                        _userNodesDict.Add(userName, nodeToAdd);

                        // Runs after the insert because RefreshColorOfAuthorNode finds the node by
                        // walking the tree. Called before the insert, it would color nothing.
                        this.RefreshColorOfAuthorNode(userName);                         
                        
                        // -> remove the <no users assigned> node if present, since there is now at least one
                        foreach (UltraTreeNode nodeInner in node.Nodes)
                        {
                            // Only the first placeholder is removed. The break is needed because
                            // removing from node.Nodes while the foreach is still enumerating it
                            // would break the enumeration.
                            if (nodeInner != null 
                                && !string.IsNullOrEmpty(nodeInner.Key)
                                && nodeInner.Key.StartsWith(NODEKEY_PREFIX_OF_NO_AUTHORS_ASSIGNED))
                            {
                                node.Nodes.Remove(nodeInner);
                                break;
                            }
                        } // foreach


                        // Stops after the first matching group node, so at most one group in the
                        // tree receives the new user.
                        break;
                    }
                }
            }

            #endregion

            #region Refresh transcriptionist folder data
            // Transcriptionist roles (TRAN or BOTH) get a row in the TRANS table instead of a tree
            // node.
            if (rolesCreated == enNewUserRole.TRAN || rolesCreated == enNewUserRole.BOTH)
            {
                // If no group data exists for the ID, no row is added and the grid does not show
                // the user.
                GroupData groupData = EMSystemManagementCenter.I.GetGroupData(groupID);
                if (groupData != null)
                {
                    DSRELTRANS.TRANSRow newRow = dSRELTRANS.TRANS.NewTRANSRow();
                    newRow.TRANS_USER_NAME = userName;
                    newRow.TRANS_GROUP_ID = groupID;
                    // Users in the default group get the "not in group" placeholder text as their
                    // group name rather than the group's own name.
                    if (groupID == EMSystemManagementCenter.I.GroupManager.GetIDOfDefaultGroup())
                    {
                        newRow.TRANS_GROUP_NAME = TextTransNotInGroup;
                    }
                    else
                    {
                        newRow.TRANS_GROUP_NAME = groupData.Name;
                    }

                    // 0 marks the row as unlinked. SetEnabledStateOfTransLinkButtons reads this
                    // value, so selecting the new row enables the link button.
                    newRow.TRANS_LINKED = 0;
                    dSRELTRANS.TRANS.AddTRANSRow(newRow);
                }

            } // if TRANS Folder
            #endregion
        }

        /// <summary>
        /// calling the form to browse the available AD groups and handles the selected group
        /// </summary>
        private void SelectADGroup(FrmGeneralStringInput caller)
        {
            // Loads the domain groups before showing the dialog. Any dialog result other than
            // Cancel is accepted, but caller.UserInput is only overwritten when a non-empty group
            // was chosen. Otherwise the caller keeps its previous input.
            Trace.LogEnter("FrmUserRelationships", "SelectADGroup");

            using (FrmADGroupsTree frm = new FrmADGroupsTree())
            {
                frm.getADDomainGroups();
                if (frm.ShowDialog(this) != DialogResult.Cancel)
                {
                    if (!string.IsNullOrEmpty(frm.SelectedGroup))
                    {
                        caller.UserInput = frm.SelectedGroup;
                    } // if
                } // if
            } // using
        } // SelectADGroup



        /// <summary>
        /// This method goes through all user nodes and sets the appropriate foreground color of the node text
        /// </summary>
        private void RefreshColorOfAuthorNodes()
        {
            // Walks exactly two levels, the top nodes and their direct children, and recolors
            // every user node. The color shows whether that user's folder of the currently
            // selected type can take part in a relationship: brown means it cannot, and
            // Color.Empty restores the default color.
            Trace.LogEnter("FrmUserRelationships", "RefreshColorOfAuthorNodes");

            try
            {
                RelationshipFolderType folderType = GetSelectedFolderType();

                string logonName = "";
                foreach (UltraTreeNode node in this.treeAuthors.Nodes)
                {
                    if (node != null)
                    {
                        foreach (UltraTreeNode nodeInner in node.Nodes)
                        {
                            if (nodeInner != null
                                && !string.IsNullOrEmpty(nodeInner.Key)
                                && nodeInner.Key.Trim().ToLower().StartsWith(NODEKEY_PREFIX_OF_USERS.Trim().ToLower()))
                            {
                                // The logon name comes from the node key, not from the displayed
                                // text. Nodes whose key yields no name keep their current color.
                                logonName = createLogonNameFromNodeKey(nodeInner);
                                if (!string.IsNullOrEmpty(logonName))
                                {
                                    if (UserFolderHasProperPathToMakeRelationship(logonName, folderType))
                                    {
                                        nodeInner.Override.NodeAppearance.ForeColor = Color.Empty;
                                    }
                                    else
                                    {
                                        nodeInner.Override.NodeAppearance.ForeColor = Color.Brown;
                                    }
                                    // The selected appearance is set to the same appearance
                                    // object, so a highlighted node keeps its brown or default
                                    // text instead of switching to the selection color.
                                    nodeInner.Override.SelectedNodeAppearance = nodeInner.Override.NodeAppearance;                                    
                                }
                            } // if
                        } // foreach
                    } // if
                } // foreach
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so if one node fails, the nodes after it keep
                // their old colors.
                Trace.LogError(ex);
            }
        } // RefreshColorOfAuthorNodes


        /// <summary>
        /// This method retrieves the node of the given author and sets the appropriate foreground color of the node text
        /// </summary>
        private void RefreshColorOfAuthorNode(string authorName)
        {
            // Same coloring rule as RefreshColorOfAuthorNodes, applied only to the first user node
            // whose logon name matches authorName. The match trims and ignores case, so " JDoe "
            // matches "jdoe". If the same user appears under several groups, only the first
            // occurrence is recolored.
            Trace.LogEnter("FrmUserRelationships", "RefreshColorOfAuthorNode", "{0}", authorName);

            try
            {
                if (string.IsNullOrEmpty(authorName))
                {
                    return;
                } // if

                // Computed once outside the loops so each node comparison only needs to normalise
                // the node's own logon name.
                string authorNameLowerCaseTrimmed = authorName.Trim().ToLower();

                RelationshipFolderType folderType = GetSelectedFolderType();

                string logonName = "";
                foreach (UltraTreeNode node in this.treeAuthors.Nodes)
                {
                    if (node != null)
                    {
                        foreach (UltraTreeNode nodeInner in node.Nodes)
                        {
                            if (nodeInner != null
                                && !string.IsNullOrEmpty(nodeInner.Key)
                                && nodeInner.Key.Trim().ToLower().StartsWith(NODEKEY_PREFIX_OF_USERS.Trim().ToLower()))
                            {
                                logonName = createLogonNameFromNodeKey(nodeInner);
                                if (!string.IsNullOrEmpty(logonName) 
                                    && logonName.Trim().ToLower() == authorNameLowerCaseTrimmed)
                                {
                                    if (UserFolderHasProperPathToMakeRelationship(logonName, folderType))
                                    {
                                        nodeInner.Override.NodeAppearance.ForeColor = Color.Empty;
                                    }
                                    else
                                    {
                                        nodeInner.Override.NodeAppearance.ForeColor = Color.Brown;
                                    }
                                    nodeInner.Override.SelectedNodeAppearance = nodeInner.Override.NodeAppearance;
                                    // Returns at the first match; later nodes for the same user
                                    // are not visited.
                                    return;
                                } // if
                            } // if
                        } // foreach
                    } // if
                } // foreach             
            }
            catch (Exception ex)
            {
                // A failure is logged only, so the caller continues as if the node had been
                // recolored.
                Trace.LogError(ex);
            }
        } // RefreshColorOfAuthorNode



        /// <summary>
        /// Shows a logical/resolved path pair with one trailing backslash removed from each path.
        /// Only paths longer than three characters are trimmed, so a drive root such as "C:\" stays
        /// intact while "\\server\share\" becomes "\\server\share". Both arguments must be
        /// non-null, because Length is read directly.
        /// </summary>
        private void DisplayPaths(string logicalPath, string resolvedPath)
        {
            Trace.LogEnter("FrmUserRelationships", "DisplayPaths", "{0}, {1}", logicalPath, resolvedPath);     
            
            string[] paths = new string[] { logicalPath, resolvedPath };
            for (int i = 0; i < paths.Length; i++)
            {
                // Only a single trailing backslash is removed, so "X:\a\\" becomes "X:\a\".
                if (paths[i].Length > 3 && paths[i].EndsWith("\\"))
                {
                    paths[i] = paths[i].Substring(0, paths[i].Length-1);
                }
            }

            this.txtLogicalPathValue.Text = paths[0];
            this.lblResolvedPathValue.Text = paths[1];

        } // DisplayPaths


        /// <summary>
        /// Enables the group link button when any selected group row is unlinked (0) and the unlink
        /// button when any selected row is linked (1). For example, selecting rows with values 0
        /// and 1 enables both buttons, and the loop stops as soon as both flags are set. With no
        /// selection, both buttons stay disabled.
        /// </summary>
        private void SetEnabledStateOfTransGroupLinkButtons()
        {
            Trace.LogEnter("FrmUserRelationships", "SetEnabledStateOfTransGroupLinkButtons");

            // first disable both buttons
            DisableButtons(this.btnLinkTranGroup, this.btnUnLinkTranGroup);

            if (griTransGroups.Selected != null && griTransGroups.Selected.Rows.Count > 0)
            {
                bool bLinkingFound = false;
                bool bUnLinkingFound = false;
                try
                {
                    foreach (UltraGridRow row in this.griTransGroups.Selected.Rows)
                    {
                        // The cell value is cast directly to int. A null or non-integer value
                        // throws, and the catch below then enables both buttons.
                        int iIsLinked = (int)row.Cells[dSRELTRANS.TRANS_GROUPS.TRANS_GROUPS_LINKEDColumn.ColumnName].Value;
                        bLinkingFound |= (iIsLinked == 1);
                        bUnLinkingFound |= (iIsLinked == 0);
                        if (bLinkingFound && bUnLinkingFound)
                        {
                            break;
                        }
                    } // foreach
                }
                catch
                {
                    // On any error both buttons are enabled, so the user can still attempt either
                    // operation.
                    bLinkingFound = bUnLinkingFound = true;  // in case of errors we simply set the enable state of both buttons to true
                }

                // The flags map crosswise: finding an unlinked row enables linking, and finding a
                // linked row enables unlinking.
                this.btnLinkTranGroup.Enabled = bUnLinkingFound;
                this.btnUnLinkTranGroup.Enabled = bLinkingFound;
            } // if

        } // SetEnabledStateOfTransGroupLinkButtons

        /// <summary>
        /// Same rule as the group buttons, but for the individual transcriptionist grid. It reads
        /// the cell's display text and parses it instead of casting the value. The button Enabled
        /// properties themselves accumulate the result, which is why both are disabled first.
        /// </summary>
        private void SetEnabledStateOfTransLinkButtons()
        {
            Trace.LogEnter("FrmUserRelationships", "SetEnabledStateOfTransLinkButtons");

            try
            {
                // first disable both buttons
                DisableButtons(this.btnLinkTranPerson, this.btnUnLinkTranPerson);

                // check status of the individual trans grid
                if (griIndividualTrans.Selected != null && griIndividualTrans.Selected.Rows.Count > 0)
                {
                    int iIsLinked = 0;
                    foreach (UltraGridRow row in this.griIndividualTrans.Selected.Rows)
                    {
                        // A cell whose text does not parse as an integer enables both buttons and
                        // ends the scan.
                        if (Int32.TryParse(row.Cells[dSRELTRANS.TRANS.TRANS_LINKEDColumn.ColumnName].Text, out iIsLinked))
                        {
                            this.btnLinkTranPerson.Enabled |= (iIsLinked == 0);
                            this.btnUnLinkTranPerson.Enabled |= (iIsLinked == 1);
                            if (this.btnLinkTranPerson.Enabled && this.btnUnLinkTranPerson.Enabled)
                            {
                                break;
                            }  
                        }
                        else
                        {
                            this.btnLinkTranPerson.Enabled = this.btnUnLinkTranPerson.Enabled = true;
                            break;
                        }
                    } // foreach
                } // if
            }
            catch (Exception ex)
            {
                // Unlike the group variant, failures here are logged and then passed on to the
                // caller.
                Trace.LogError(ex);
                throw ex;
            }
          
        } // SetEnabledStateOfTransLinkButtons

        /// <summary>
        /// Recomputes both button pairs from the current grid selections. It does not depend on the
        /// author tree selection.
        /// </summary>
        private void SetEnabledStateOfLinkButtons()
        {
            Trace.LogEnter("FrmUserRelationships", "SetEnabledStateOfLinkButtons");

            this.SetEnabledStateOfTransGroupLinkButtons();
            this.SetEnabledStateOfTransLinkButtons();
        } // SetEnabledStateOfLinkButtons

        /// <summary>
        /// Turns off every given button; a null array is ignored.
        /// </summary>
        private void DisableButtons(params UltraButton[] buttons)
        {
            Trace.LogEnter("FrmUserRelationships", "DisableButtons");

            if (buttons != null)
            {
                foreach (UltraButton button in buttons)
                {
                    Control theControl = button;
                    // Each button is switched on and then off, so a real change of state always
                    // happens and the control processes it even when the button was already
                    // disabled.
                    theControl.Enabled = true;
                    theControl.Enabled = false; // enforce repaint event
                } // foreach
            } // if
        } // DisableButtons


        #endregion private methods

        #region constructors and destructor

        #endregion constructors and destructor

        #region public methods

        public override void ShowHelp()
        {
            Trace.LogEnter("FrmUserRelationships", "ShowHelp");

            // Assigned before the base call, so the base implementation runs with this form's help
            // ID in place.
            this.HelpID = 11;
            base.ShowHelp();
        } // ShowHelp
        #endregion public methods

        #region properties

        /// <summary>
        /// True only when an authenticated admin exists and that admin's role is GroupAdmin. With
        /// no authenticated admin the result is false.
        /// </summary>
        private bool IsGroupAdminLoggedIn
        {
            get
            {
                return (_authenticatedAdmin != null && _authenticatedAdmin.Role == SpExec.Enterprise.ADSync.Common.ADUserRole.GroupAdmin);
            }
        } // IsGroupAdminLoggedIn

        /// <summary>
        /// Wraps the localized text in angle brackets so it reads as a placeholder rather than as a
        /// user name in the tree.
        /// </summary>
        private string TextOfNoUsersAssignedNode
        {
            get
            {
                return "<" + EMStrings.TEXT_NO_AUTHORS_ASSIGNED + ">";
            } // get
        } // property TextOfNoUsersAssignedNode

        /// <summary>
        /// Placeholder text for authors that have no group, in the same angle-bracket form.
        /// </summary>
        private string TextAuthorsNotInGroup
        {
            get
            {
                return "<" + EMStrings.TEXT_AUTHORS_NOT_IN_GROUP + ">";
            } // get
        } // property TextAuthorsNotInGroup

        /// <summary>
        /// Used by OnNewUserCreated as the group name of transcriptionists in the default group.
        /// </summary>
        private string TextTransNotInGroup
        {
            get
            {
                return "<" + EMStrings.TEXT_TRANS_NOT_IN_GROUP + ">";
            } // get
        } // property TextTransNotInGroup

        #endregion properties

        #region event handlers

        /// <summary>
        /// Reacts to a change of folder tab: relabels the path header, shows the transcriptionist
        /// group panel only for the finished tab, clears the grid selections, recolors author nodes
        /// and may reload the transcriptionist data. It then reruns the tree selection logic so the
        /// path fields and buttons match the new folder type.
        /// </summary>
        private void tabAuthorFolders_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            Trace.LogEnter("FrmUserRelationships", "tabAuthorFolders_SelectedTabChanged");

            try
            {
                switch (e.Tab.Key)
                {
                    case TABKEY_FINISHED:
                        this.lblSelectedFolderPathsHeader.Text = UICommon.Resources.UICommonStrings.TEXT_PATH_OF_FINISHED_FOLDER;
                        break;
                    case TABKEY_CONFIDENTIAL:
                        this.lblSelectedFolderPathsHeader.Text = UICommon.Resources.UICommonStrings.TEXT_PATH_OF_CONFIDENTIAL_FOLDER;
                        break;
                    case TABKEY_MYTRANS:
                        this.lblSelectedFolderPathsHeader.Text = UICommon.Resources.UICommonStrings.TEXT_PATH_OF_MY_TRANSCRIPTIONIST_FOLDER;
                        break;
                    default:
                        // Any tab key other than the three known ones throws. The catch below
                        // shows the error, and the finally block still records the tab as last
                        // selected.
                        throw new ExInternalError(string.Format("Unhandled tab! ({0})", e.Tab.Key));
                }

                this.panTranGroups.Visible = ((e.Tab.Key == TABKEY_FINISHED)); // make trans group panel visible only if "finished" tab is selected

                this.pictActiveFolderTypeIcon.Image = e.Tab.ActiveAppearance.Image as Image;
                // The "show all" check box is only usable while the group panel is visible, which
                // is only on the finished tab.
                this.chkShowAllTransPersons.Enabled = this.panTranGroups.Visible;  // enabled only if transgroup section available

                // clear selections
                this.griIndividualTrans.Selected.Rows.Clear();
                this.griTransGroups.Selected.Rows.Clear();

                #region Refresh Author colors in author tree
                // Runs on every tab change because the coloring depends on the folder type
                // belonging to the newly selected tab.
                RefreshColorOfAuthorNodes(); // always                  
                #endregion Refresh Author colors in author tree

                #region reload Trans data
                // Reloads the transcriptionist data only when entering or leaving the finished
                // tab, and only while "show all" is unchecked. For example, Finished to
                // Confidential reloads, Confidential to My Transcriptionist does not, and any
                // switch to Finished reloads.
                if (e.Tab.Key != TABKEY_FINISHED)
                {
                    if (m_sLastSelectedTab == TABKEY_FINISHED && !chkShowAllTransPersons.Checked)
                    {
                        ReLoadTransDataGrid();
                    } // if
                }
                else
                {
                    if (!chkShowAllTransPersons.Checked)
                    {
                        ReLoadTransDataGrid();
                    } // if
                }
                #endregion reload Trans data

                // The event argument's node collection is ignored, because the handler reads
                // treeAuthors.SelectedNodes. Passing tabAuthorFolders as the sender makes it
                // differ from treeAuthors, which forces the grid row colors to be reset.
                treeAuthors_AfterSelect(tabAuthorFolders, new SelectEventArgs(new SelectedNodesCollection())); // re-set all states
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers.ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                // Kept in finally so the reload check at the next tab change compares against the
                // tab actually shown, even when this handler failed.
                m_sLastSelectedTab = e.Tab.Key;
            }
        } // tabAuthorFolders_SelectedTabChanged

        /// <summary>
        /// Recomputes the path display, the explanation texts, the browse button and the
        /// transcriptionist section from the current tree selection and folder type. Nodes whose
        /// key matches neither the group nor the user prefix are not counted. Each exit, including
        /// the early returns, passes through finally, which restores the cursor.
        /// </summary>
        private void treeAuthors_AfterSelect(object sender, SelectEventArgs e)
        {
            Trace.LogEnter("FrmUserRelationships", "treeAuthors_AfterSelect");

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Both explanation areas are cleared first, so only messages set during this run
                // remain visible.
                this.uftLogicalPathExplanationArea.Text = this.uftResolvedPathExplanationArea.Text = "";

                SelectedNodesCollection nodes = treeAuthors.SelectedNodes;
                // With nothing selected, everything is disabled and the path fields are emptied.
                if (nodes == null || nodes.Count <= 0) // nothing selected
                {
                    #region disable all stuff
                    DisableTransSection();
                    this.txtLogicalPathValue.Text = "";
                    this.lblResolvedPathValue.Text = "";
                    this.btnBrowseNewFolderPath.Enabled = false;
                    #endregion disable all stuff
                    return;
                }

                // check if user folders or group folders are selected
                int iUserCount = 0;
                int iGroupCount = 0;
                foreach (UltraTreeNode node in nodes)
                {
                    if (node != null && !string.IsNullOrEmpty(node.Key))
                    {
                        if (node.Key.Trim().ToLower().StartsWith(NODEKEY_PREFIX_OF_GROUPS.Trim().ToLower()))
                        {
                            iGroupCount++;
                        }
                        else if (node.Key.Trim().ToLower().StartsWith(NODEKEY_PREFIX_OF_USERS.Trim().ToLower()))
                        {
                            iUserCount++;
                        } // if else
                    } // if
                } // foreach
                // A mix of group and user nodes cannot share one path or link set, so everything
                // is disabled and the explanation about author groups is shown.
                if (iGroupCount > 0 && iUserCount > 0)
                {
                    #region mixed selection of group and user folders
                    DisableTransSection();
                    this.txtLogicalPathValue.Text = "";
                    this.lblResolvedPathValue.Text = "";
                    this.btnBrowseNewFolderPath.Enabled = false;
                    this.uftLogicalPathExplanationArea.Text = EMStrings.MESSAGE_TEXT_CANNOT_CREATE_LINKS_FOR_AUTHOR_GROUPS;
                    return;
                    #endregion mixed selection of group and user folders
                } // if

                RelationshipFolderType folderType = GetSelectedFolderType();

                // Group nodes can never be linked to transcriptionists, so the transcriptionist
                // section is always disabled here.
                if (iGroupCount > 0)
                {
                    #region Handle selection of group folders only

                    DisableTransSection();
                    this.uftLogicalPathExplanationArea.Text = EMStrings.MESSAGE_TEXT_CANNOT_CREATE_LINKS_FOR_AUTHOR_GROUPS;

                    // Paths are shown and browsable only for exactly one group on the
                    // finished-folder tab. Two groups, or any other tab, clear the fields.
                    if (iGroupCount > 1 || folderType != RelationshipFolderType.AUTHOR_FINISHED)
                    {
                        this.txtLogicalPathValue.Text = "";
                        this.lblResolvedPathValue.Text = "";
                        this.btnBrowseNewFolderPath.Enabled = false;
                    } // if
                    else // selected group count 1 and folder type == RelTypeDictated
                    {
                        this.btnBrowseNewFolderPath.Enabled = true;

                        // The group ID is read from the first selected node's Tag as an int; with
                        // one group selected this is that group.
                        GroupData groupData = EMSystemManagementCenter.I.GetGroupData((int)nodes[0].Tag);
                        if (groupData != null)
                        {
                            if (groupData.FinishedFolder != null)
                            {
                                string groupFinishedLogicalPath = groupData.FinishedFolder.Path ?? "";
                                // The group's path is resolved with an empty author name, because
                                // the path belongs to the group rather than to a particular
                                // author.
                                string resolvedPath = EMSystemManagementCenter.I.TryToResolveFolderPathForGroupOrAuthor(
                                    RelationshipParticipantType.GROUP, folderType,
                                    groupData.ID, "");

                                this.DisplayPaths(groupFinishedLogicalPath, resolvedPath);
                                this.txtLogicalPathValue.Appearance.FontData.Italic = DefaultableBoolean.False;
                                this.lblResolvedPathValue.Appearance.FontData.Italic = DefaultableBoolean.False;
                            }
                            else
                            {
                                // A group without a finished folder shows empty paths, but
                                // browsing stays enabled so a folder can be assigned.
                                this.txtLogicalPathValue.Text = "";
                                this.lblResolvedPathValue.Text = "";
                            }

                            #region Display explanation text
                            this.uftResolvedPathExplanationArea.Text = EMStrings.MESSAGE_TEXT_GROUP_PATH_CHANGE_CAUSES_AUTHOR_PATH_CHANGE;
                            #endregion Display explanation text
                        }
                        else
                        {
                            // When no group data exists for the ID, browsing is disabled as well
                            // as the path fields being cleared.
                            this.txtLogicalPathValue.Text = "";
                            this.lblResolvedPathValue.Text = "";
                            this.btnBrowseNewFolderPath.Enabled = false;
                        }
                    } // if else

                    #endregion
                }
                else if (iUserCount > 0) // && iGroupCount == 0 
                {
                    #region Handle selection of user folders only - UserCount > 0 && GroupCount == 0

                    #region Check the selected nodes for feasibility (same paths? identified user folders? etc.)
                    // For a user-only selection, each node's logical and resolved paths are
                    // gathered. The loop tracks whether any resolved path is unsuitable, whether
                    // any logical path holds a local-path placeholder, whether any resolved path
                    // is not a UNC path, and whether the resolved paths differ from the first
                    // node's.
                    string logicalPath = "";
                    string commonLogicalPath = "";
                    string resolvedPathOfFirstNode = "";
                    string resolvedPath = "";
                    string logonName = "";
                    string localPathPlaceHolder = "";
                    bool bIsFirstNode = true;
                    bool bLogicalPathsAreDifferent = false;

                    bool bNodesWithInvalidPaths = false;

                    bool bLocalPathPlaceholdersFound = false;

                    bool bNodesWithNonUNCValidPaths = false;


                    // bError is passed by reference to every path lookup and checked after the
                    // loop; when it is set, the browse button stays disabled.
                    bool bError = false;
                    foreach (UltraTreeNode node in nodes)
                    {
                        if (node != null && !string.IsNullOrEmpty(node.Key))
                        {
                            logonName = createLogonNameFromNodeKey(node);


                            logicalPath = ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.EMSystemManagementCenter.I
                                .GetFolderPathForUser(logonName, folderType, false, ref bError);

                            resolvedPath = ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.EMSystemManagementCenter.I
                                .GetFolderPathForUser(logonName, folderType, true, ref bError);


                            if (!IsSuitableAndValidUserFolderPathForRelationship(resolvedPath))
                            {
                                bNodesWithInvalidPaths = true;
                            }

                            // The placeholder check stops once one placeholder is found. Its
                            // result is only used to choose which message explains invalid paths.
                            if (!bLocalPathPlaceholdersFound)
                            {
                                if (ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.EMSystemManagementCenter.PathContainsLocalPathPlaceholders(
                                    logicalPath, out localPathPlaceHolder))
                                {
                                    bLocalPathPlaceholdersFound = true;
                                }
                            }


                            // A resolved path not starting with a backslash, such as
                            // "D:\Dictations", counts as non-UNC, whereas "\\server\dict" does
                            // not.
                            if (!bNodesWithNonUNCValidPaths && !resolvedPath.StartsWith("\\"))
                            {
                                bNodesWithNonUNCValidPaths = true;
                            }

                            #region Handle the case of the first node
                            if (bIsFirstNode)
                            {
                                commonLogicalPath = logicalPath;
                                resolvedPathOfFirstNode = resolvedPath;
                                bIsFirstNode = false;

                            }
                            #endregion // if first node
                            else // not first node
                            {
                                #region Handle the case of not the first node
                                // Sameness is judged on the resolved paths: two users with
                                // different logical paths that resolve to the same folder count as
                                // equal.
                                if (resolvedPath != resolvedPathOfFirstNode)
                                {
                                    bLogicalPathsAreDifferent = true;
                                }
                                #endregion Handle the case of not the first node
                            } // if else

                            // Once both flags are set neither can revert, so the scan stops early.
                            // The placeholder and non-UNC flags then reflect only the nodes
                            // visited so far.
                            if (bLogicalPathsAreDifferent && bNodesWithInvalidPaths)
                            {
                                break;
                            }
                        } // if
                    } // foreach
                    #endregion // Check the selected nodes for feasibility (same paths? identified user folders? etc.)

                    #region Handle feasible situation - logical paths are different, however all with valid folder paths
                    // A single unsuitable resolved path disables the transcriptionist section for
                    // the whole selection. The placeholder message takes priority over the generic
                    // invalid-path message.
                    if (bNodesWithInvalidPaths)
                    {
                        DisableTransSection();

                        if (bLocalPathPlaceholdersFound)
                        {
                            this.uftLogicalPathExplanationArea.Text = EMStrings.MESSAGE_TEXT_LOCAL_FOLDER_PATHS;
                        }
                        else
                        {
                            this.uftLogicalPathExplanationArea.Text = EMStrings.MESSAGE_TEXT_INVALID_FOLDER_PATHS;
                        }
                    }
                    else
                    {
                        // The transcriptionist group grid is refreshed only on the finished tab,
                        // the same condition under which its panel is visible.
                        if (folderType == RelationshipFolderType.AUTHOR_FINISHED)
                        {
                            #region Cannot set finished folder of authors -> so object tran section to true in any case
                            this.RefreshLinkedColumnInTransGroupGrid();

                            bool bGridChanged = false;
                            // The data source is rebound only when it changed. Row colors are
                            // reset on a rebind or when the call did not come from the tree
                            // itself, as with the tab-change handler.
                            if (this.griTransGroups.DataSource != dSRELTRANS.TRANS_GROUPS)
                            {
                                this.griTransGroups.DataSource = dSRELTRANS.TRANS_GROUPS;
                                bGridChanged = true;
                            } // if
                            if (bGridChanged || sender != treeAuthors)  // avoid to reset rowcolors after linking operations which have caused this method to be called
                            {
                                this.SetTransGroupsGridRowColors();
                            } // if grid changed
                            #endregion
                        } // if

                        // The individual grid is refreshed on every tab, following the same rebind
                        // and color-reset rule as the group grid.
                        this.RefreshLinkedColumnInIndividualTransGrid(null);
                        bool bGridChanged2 = false;

                        if (this.griIndividualTrans.DataSource != dSRELTRANS.TRANS)
                        {
                            this.griIndividualTrans.DataSource = dSRELTRANS.TRANS;
                            bGridChanged2 = true;
                        } // if
                        if (bGridChanged2 || sender != treeAuthors)  // avoid to reset rowcolors after linking operations which have caused this method to be called
                        {
                            this.SetIndividualTransGridRowColors();
                        } // if grid changed

                        this.grpTrans.Enabled = true;

                        // Non-UNC paths still allow linking; they only add a warning to the
                        // resolved-path explanation.
                        if (bNodesWithNonUNCValidPaths)
                        {
                            this.uftResolvedPathExplanationArea.Text = EMStrings.MESSAGE_TEXT_NOT_UNC_FOLDER_PATH_FOR_LINK;
                        }

                        // Buttons follow the current grid selections; after a tab change those
                        // were just cleared, so both pairs come out disabled.
                        SetEnabledStateOfLinkButtons();
                    } // if else

                    // When the resolved paths differ, both path fields show the italic "multiple
                    // selection" text instead of a single path.
                    if (bLogicalPathsAreDifferent)
                    {
                        // Display "Multiple selection" as text
                        this.txtLogicalPathValue.Appearance.FontData.Italic = DefaultableBoolean.True;
                        this.txtLogicalPathValue.Text = EMStrings.TEXT_MULTIPLE_SELECTION;
                        this.lblResolvedPathValue.Appearance.FontData.Italic = DefaultableBoolean.True;
                        this.lblResolvedPathValue.Text = EMStrings.TEXT_MULTIPLE_SELECTION;
                    }
                    else // display paths, since the are still common
                    {
                        this.txtLogicalPathValue.Appearance.FontData.Italic = DefaultableBoolean.False;
                        this.lblResolvedPathValue.Appearance.FontData.Italic = DefaultableBoolean.False;

                        // When the paths match, the first node's paths stand for the whole
                        // selection.
                        this.DisplayPaths(commonLogicalPath, resolvedPathOfFirstNode);
                    } // if else



                    // Browsing for one new folder only makes sense when all selected users share
                    // one path and no lookup reported an error.
                    if (bLogicalPathsAreDifferent || bError)
                    {
                        // set browse button to disabled, since the same folder cannot be selected for all of them
                        this.btnBrowseNewFolderPath.Enabled = false;
                    }
                    else // common paths without errors
                    {
                        // activate browse button
                        this.btnBrowseNewFolderPath.Enabled = true;
                    }

                    #endregion Handle feasible situation - logical paths are the same across all
                    #endregion Handle selection of user folders only - UserCount > 0 && GroupCount == 0  
                } // if user count > 0
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and logged rather than passed on out of the event
                // handler.
                ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers.ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                // Restores the normal cursor on every path out of the handler, including the early
                // returns and errors.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion event handlers
    }

}

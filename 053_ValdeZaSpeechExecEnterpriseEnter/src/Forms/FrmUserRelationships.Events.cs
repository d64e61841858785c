/*
 * Handles the events of the relationships dialog. The link and unlink buttons, clicks on the
 * linked cells and the context menus all end in the same four link and unlink methods, which get
 * the selected or clicked grid rows. Changes stay pending in EMSystemManagementCenter.I until
 * Apply or an OK close saves them, and any other close with pending changes reloads them. The
 * folder button sends an edited folder back to the center as an author or group update. Tooltips
 * are built from UserRelationshipManager.I's relations. lastToolTipNode and lastToolTipRow stop a
 * tooltip from being rebuilt while the mouse stays on the same node or row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    /// The handlers of the relationships dialog: linking and unlinking through the buttons, the linked cells and the
    /// context menus, saving on Apply and OK (Cancel drops the changes), the export, the author folder's path, and
    /// the tooltips that list what a user or group is linked to.
    /// </summary>
    internal partial class FrmUserRelationships : FrmBase
    {
        private void FrmUserRelationships_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmUserRelationships", "FrmUserRelationships_Load");
            // The link buttons get their first state here, once the grids and the tree exist.
            this.SetEnabledStateOfLinkButtons();
        }

        /// <summary>
        /// OK saves the changes, anything else drops them (the relationships are read again); the expanded groups
        /// are kept for the next time.
        /// </summary>
        private void FrmUserRelationships_FormClosing(object sender, FormClosingEventArgs e)
        {
            Trace.LogEnter("FrmUserRelationships", "FrmUserRelationships_FormClosing", "{0}", this.DialogResult);
            try
            {
                // An enabled Apply button is taken as the sign that changes are pending. When it
                // is off, closing neither saves nor reloads.
                if (this.btnApply.Enabled)
                {
                    if (this.DialogResult == DialogResult.OK)
                    {
                        EMSystemManagementCenter.I.SaveUserRelationships();
                    }
                    else
                    {
                        // Cancel or any other close drops the pending changes by reading the
                        // relationships again.
                        EMSystemManagementCenter.I.ReloadUserRelationships();
                    }
                }

                // Only top-level nodes whose Tag is an int, the group id, are stored. Expanded
                // author nodes and nested nodes are not remembered.
                ConfigurationManager.Instance.ExpandedGroupNodesInUserRelManager = this.treeAuthors.Nodes.Cast<UltraTreeNode>()
                    .Where(x => x.Expanded && x.Tag is int).Select(x => (int)x.Tag).ToList();
                ConfigurationManager.Instance.ShowAllTranscriptionists = this.chkShowAllTransPersons.Checked;
                ConfigurationManager.Instance.SaveConfig();
                // Unsubscribing here stops display-name updates from reaching the form after it
                // has closed.
                this._adController.UserDisplayNameUpdated -= this.OnUserDisplayNameUpdated;
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
                // If saving for an OK close fails, the close is cancelled so the dialog and its
                // pending changes stay open. Other closes go ahead despite the error.
                e.Cancel = this.DialogResult == DialogResult.OK;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmUserRelationships", "btnApply_Click");
            try
            {
                // The finally block puts the cursor back even when the save throws.
                this.Cursor = Cursors.WaitCursor;
                EMSystemManagementCenter.I.SaveUserRelationships();
                // This runs only after a successful save, and false clears the modified state.
                this.OnModificationsPerformed(false);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmUserRelationships", "btnExport_Click");
            using (var frm = new FrmExportUserRelationships())
            {
                frm.ShowDialog(this);
            }
        }

        private void btnLinkTranPerson_Click(object sender, EventArgs e)
        {
            // The buttons act on every selected row of the grid, not only the focused one.
            this.LinkIndividualTrans(this.GetSelectedGridRows(this.griIndividualTrans));
        }

        private void btnUnLinkTranPerson_Click(object sender, EventArgs e)
        {
            this.UnLinkIndividualTrans(this.GetSelectedGridRows(this.griIndividualTrans));
        }

        private void btnLinkTranGroup_Click(object sender, EventArgs e)
        {
            this.LinkTransGroups(this.GetSelectedGridRows(this.griTransGroups));
        }

        private void btnUnLinkTranGroup_Click(object sender, EventArgs e)
        {
            this.UnLinkTransGroups(this.GetSelectedGridRows(this.griTransGroups));
        }

        private void chkShowAllTransPersons_CheckedChanged(object sender, EventArgs e)
        {
            // m_bInitialize stops a reload while the form is still setting the checkbox during its
            // own setup.
            if (!this.m_bInitialize)
            {
                this.ReLoadTransDataGrid();
            }
        }

        private void grpTrans_EnabledChanged(object sender, EventArgs e)
        {
            this.SetEnabledStateOfLinkButtons();
        }

        private void griIndividualTrans_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            // While the transcriptionist group is disabled, selection changes are cancelled, so
            // the grid selection cannot move.
            e.Cancel = !this.grpTrans.Enabled;
        }

        private void griTransGroups_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            e.Cancel = !this.grpTrans.Enabled;
        }

        private void griIndividualTrans_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            this.SetEnabledStateOfTransLinkButtons();
        }

        private void griTransGroups_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            this.SetEnabledStateOfTransGroupLinkButtons();
        }

        /// <summary>
        /// A click on the linked cell links the row's transcriptionist, or unlinks one linked to every selected author.
        /// </summary>
        private void griIndividualTrans_ClickCell(object sender, ClickCellEventArgs e)
        {
            // Only the linked column reacts, and only while the group is enabled. Clicks on other
            // cells behave as normal grid clicks.
            if (e.Cell.Column.Key != this.dSRELTRANS.TRANS.TRANS_LINKEDColumn.ColumnName || !this.grpTrans.Enabled)
            {
                return;
            }

            // A cell whose value parses to the int of Cardinality.ONE unlinks. Any other value,
            // including an empty one, links.
            if (IsLinked(e.Cell.Value, (int)Cardinality.ONE))
            {
                this.UnLinkIndividualTrans(new[] { e.Cell.Row });
            }
            else
            {
                this.LinkIndividualTrans(new[] { e.Cell.Row });
            }
        }

        private void griTransGroups_ClickCell(object sender, ClickCellEventArgs e)
        {
            if (e.Cell.Column.Key != this.dSRELTRANS.TRANS_GROUPS.TRANS_GROUPS_LINKEDColumn.ColumnName || !this.grpTrans.Enabled)
            {
                return;
            }

            if (IsLinked(e.Cell.Value, (int)Cardinality.ONE))
            {
                this.UnLinkTransGroups(new[] { e.Cell.Row });
            }
            else
            {
                this.LinkTransGroups(new[] { e.Cell.Row });
            }
        }

        private void treeAuthors_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // The node is null when the click hits empty space. It is stored in the menu's Tag so
            // the menu handlers know which node was clicked.
            UltraTreeNode node = this.treeAuthors.GetNodeFromPoint(e.Location);
            this.m_ctxMenuAuthors.Tag = node;
            // The items are enabled only for group nodes (an int Tag) whose group the admin may
            // edit.
            this.SetCtxMenuItemsState(this.m_ctxMenuAuthors, node != null && node.Tag is int && this.IsGroupEditableByAdmin(this.GroupNameOfNode(node)));
            this.m_ctxMenuAuthors.Show(this.treeAuthors, e.Location);
        }

        private void griIndividualTrans_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && this.grpTrans.Enabled)
            {
                this.m_ctxMenuIndividualTrans.Show(this.griIndividualTrans, e.Location);
            }
        }

        private void griTransGroups_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && this.grpTrans.Enabled)
            {
                this.m_ctxMenuTransGroups.Show(this.griTransGroups, e.Location);
            }
        }

        private void ctxMenuTransGroups_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                // SelectAll selects every row. Every other item clears the selection.
                SelectAllRows(this.griTransGroups, item.Name == TransGroupsContextMenu.SelectAll.ToString());
            }
        }

        private void ctxMenuIndividualTrans_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            if (item.Name == IndividualTransContextMenu.Link.ToString())
            {
                this.LinkIndividualTrans(this.GetSelectedGridRows(this.griIndividualTrans));
            }
            else if (item.Name == IndividualTransContextMenu.Unlink.ToString())
            {
                this.UnLinkIndividualTrans(this.GetSelectedGridRows(this.griIndividualTrans));
            }
            else
            {
                // Any item other than Link or Unlink is a select-all or clear-selection item.
                SelectAllRows(this.griIndividualTrans, item.Name == IndividualTransContextMenu.SelectAll.ToString());
            }
        }

        /// <summary>
        /// Edits the folder of the selected author (or the finished folder of the selected group): its properties as
        /// the folder list shows them; a changed folder updates the links to it.
        /// </summary>
        private void btnBrowseNewFolderPath_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmUserRelationships", "btnBrowseNewFolderPath_Click");
            try
            {
                // Editing works on exactly one node. No selection or several selected nodes do
                // nothing.
                if (this.treeAuthors.SelectedNodes.Count != 1)
                {
                    return;
                }

                UltraTreeNode node = this.treeAuthors.SelectedNodes[0];
                RelationshipFolderType folderType = this.GetSelectedFolderType();
                // Group nodes are recognised by a key prefix, compared case-insensitively, and
                // carry their group id in Tag.
                bool isGroup = node.Key.StartsWith(NODEKEY_PREFIX_OF_GROUPS, StringComparison.OrdinalIgnoreCase);
                // Groups have no logon name. For a user node the name is taken from the key.
                string authorName = isGroup ? null : this.createLogonNameFromNodeKey(node);
                FolderItem folder;
                if (isGroup)
                {
                    GroupData group = EMSystemManagementCenter.I.GetGroupData((int)node.Tag);
                    // A group always edits its finished folder, whatever folder type is selected.
                    // An unknown group id gives no folder.
                    folder = group == null ? null : group.FinishedFolder;
                }
                else
                {
                    bool isReadOnly;
                    folder = EMSystemManagementCenter.I.GetRelationshipFolderItemOfAuthor(authorName, folderType, out isReadOnly);
                }

                // Without a folder there is nothing to edit.
                if (folder == null)
                {
                    return;
                }

                // The properties dialog starts from the folder's current values, under the column
                // names that FolderPropertiesOf uses.
                using (var frm = new FrmFolderProperties(FolderPropertiesOf(folder)))
                {
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    // The center builds the changed folder item from the original folder and the
                    // edited property collection.
                    FolderItem changed = EMSystemManagementCenter.I.CreateFolderItemFromPropertyColl(folder, frm.PropertyColl);
                    // Both lists start as null and are passed by ref into the update call.
                    List<string> transNames = null;
                    List<string> transGroups = null;
                    bool updated = isGroup
                        ? EMSystemManagementCenter.I.DoGroupFolderUpdate((int)node.Tag, changed, ref transNames, ref transGroups)
                        : EMSystemManagementCenter.I.DoAuthorFolderUpdate(authorName, folderType, changed, ref transNames, ref transGroups);
                    // Only a reported change marks the form as modified. Calling the tree's
                    // AfterSelect handler with null arguments then refreshes the views for the
                    // same selection.
                    if (updated)
                    {
                        this.OnModificationsPerformed(true);
                        this.treeAuthors_AfterSelect(this.treeAuthors, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged, and the dialog stays as it was.
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private void treeAuthors_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            var node = e.Element.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
            // Moving between inner elements of one node fires this event repeatedly. The last-node
            // check keeps the tooltip from being rebuilt each time.
            if (node == null || node == this.lastToolTipNode)
            {
                return;
            }

            this.lastToolTipNode = node;
            ToolTipInfoText info = this.ToolTipOfAuthorNode(node);
            this.ShowToolTip(this.treeAuthors, info);
        }

        private void treeAuthors_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            // Leaving an element of some other node is ignored. Leaving the tracked node resets
            // the tooltip as leaving the whole tree does.
            if (e.Element.GetContext(typeof(UltraTreeNode)) == this.lastToolTipNode)
            {
                this.treeAuthors_MouseLeave(sender, EventArgs.Empty);
            }
        }

        private void treeAuthors_MouseLeave(object sender, EventArgs e)
        {
            this.lastToolTipNode = null;
            this.toolTipManager.HideToolTip();
        }

        private void griIndividualTrans_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            var row = e.Element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            if (row == null || row == this.lastToolTipRow)
            {
                return;
            }

            this.lastToolTipRow = row;
            // The tooltip is looked up by the user-name column, not by the displayed name.
            string name = row.Cells[this.dSRELTRANS.TRANS.TRANS_USER_NAMEColumn.ColumnName].Text;
            this.ShowToolTip(this.griIndividualTrans, this.ToolTipOfTranscriptionist(name, RelationshipParticipantType.USER));
        }

        private void griIndividualTrans_MouseLeave(object sender, EventArgs e)
        {
            this.lastToolTipRow = null;
            this.toolTipManager.HideToolTip();
        }

        private void griTransGroups_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            var row = e.Element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            if (row == null || row == this.lastToolTipRow)
            {
                return;
            }

            this.lastToolTipRow = row;
            string name = row.Cells[this.dSRELTRANS.TRANS_GROUPS.TRANS_GROUPS_NAMEColumn.ColumnName].Text;
            this.ShowToolTip(this.griTransGroups, this.ToolTipOfTranscriptionist(name, RelationshipParticipantType.GROUP));
        }

        private void griTransGroups_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            // lastToolTipRow is shared by both grids, so the individual grid's leave handler
            // clears it and hides the single tooltip for the groups grid too.
            if (e.Element.GetContext(typeof(UltraGridRow)) == this.lastToolTipRow)
            {
                this.griIndividualTrans_MouseLeave(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The author's logon name of a tree node (its key without the users' prefix).
        /// </summary>
        private string createLogonNameFromNodeKey(UltraTreeNode node)
        {
            // An empty string comes back for a null node, an empty key or a key without the users'
            // prefix, such as a group key. Callers treat empty as "not an author". For example,
            // the users' prefix followed by "abc" gives "abc".
            if (node == null || string.IsNullOrEmpty(node.Key) || !node.Key.StartsWith(NODEKEY_PREFIX_OF_USERS, StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            return node.Key.Substring(NODEKEY_PREFIX_OF_USERS.Length);
        }

        /// <summary>
        /// The domain found a user's displayed name: the user's nodes and rows show it.
        /// </summary>
        private void OnUserDisplayNameUpdated(string userName, string displayName)
        {
            // The update can arrive after the form has closed and been disposed.
            if (this.IsDisposed)
            {
                return;
            }

            // The event can come from another thread. BeginInvoke queues the same call on the UI
            // thread without waiting, and that second call passes this check.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string, string>(this.OnUserDisplayNameUpdated), userName, displayName);
                return;
            }

            List<UltraTreeNode> nodes;
            // _userNodesDict maps a user name to every node showing that user, since one user can
            // appear under several groups.
            if (this._userNodesDict.TryGetValue(userName, out nodes))
            {
                foreach (UltraTreeNode node in nodes)
                {
                    node.Text = this.GetFormattedUserName(userName, displayName);
                }
            }

            // Transcriptionist rows are matched case-insensitively, and their displayed name is
            // rebuilt from the row.
            foreach (DSRELTRANS.TRANSRow row in this.dSRELTRANS.TRANS.Where(x => string.Equals(x.TRANS_USER_NAME, userName, StringComparison.OrdinalIgnoreCase)))
            {
                row.TRANS_DISPLAYEDNAME = this.createDisplayNameForTrans(row);
            }
        }

        private string GroupNameOfNode(UltraTreeNode node)
        {
            // Non-group nodes and unknown group ids give an empty name.
            GroupData group = node != null && node.Tag is int ? EMSystemManagementCenter.I.GetGroupData((int)node.Tag) : null;
            return group == null ? string.Empty : group.Name;
        }

        private ToolTipInfoText ToolTipOfAuthorNode(UltraTreeNode node)
        {
            string authorName = this.createLogonNameFromNodeKey(node);
            // A node that is not an author gets only a title. ShowToolTip then hides the tooltip
            // because the text is empty.
            if (string.IsNullOrEmpty(authorName))
            {
                return new ToolTipInfoText { ToolTipTitle = node.Text };
            }

            // Only the relations in which this user acts as author are taken.
            DSUSERREL.USERRELRow[] relations = UserRelationshipManager.I.GetRelations(authorName, RelationshipParticipantType.USER, enWorklistUserRoleEnum.Author);
            // Groups come before users, and each list is deduplicated case-insensitively and
            // capped by its own maximum before the two are joined line by line.
            string[] groups = relations.Where(x => x.USERREL_TRAN_TYPE == RelationshipParticipantType.GROUP.ToString()).Select(x => x.USERREL_TRAN_NAME)
                .Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            string[] users = relations.Where(x => x.USERREL_TRAN_TYPE == RelationshipParticipantType.USER.ToString()).Select(x => x.USERREL_TRAN_NAME)
                .Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            return new ToolTipInfoText
            {
                ToolTipTitle = node.Text,
                ToolTipText = string.Join(Environment.NewLine, Shorten(groups, MaxTransGroupCountOnAuthorInfoTooltip).Concat(Shorten(users, MaxTransUserCountOnAuthorInfoTooltip)))
            };
        }

        private ToolTipInfoText ToolTipOfTranscriptionist(string name, RelationshipParticipantType type)
        {
            // These are the distinct authors linked to the transcriptionist or group, compared
            // case-insensitively.
            string[] authors = UserRelationshipManager.I.GetRelations(name, type, enWorklistUserRoleEnum.Transcriptionist)
                .Select(x => x.USERREL_AUTH_NAME).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            return new ToolTipInfoText { ToolTipTitle = name, ToolTipText = string.Join(Environment.NewLine, Shorten(authors, MaxAuthorCountOnTransInfoTooltip)) };
        }

        private void ShowToolTip(Control control, ToolTipInfoText info)
        {
            // An empty text hides the tooltip instead of showing an empty one.
            if (string.IsNullOrEmpty(info.ToolTipText))
            {
                this.toolTipManager.HideToolTip();
                return;
            }

            this.toolTipManager.SetUltraToolTip(control, new UltraToolTipInfo(info.ToolTipText, ToolTipImage.Info, info.ToolTipTitle, DefaultableBoolean.True));
        }

        private static IEnumerable<string> Shorten(string[] names, int max)
        {
            // With names a, b, c, d and max 2, the result is a, b, "...". A name longer than
            // MaxUserNameLengthOnToolTip is cut to that many characters and gets "..." appended.
            return names.Take(max).Select(x => x.Length > MaxUserNameLengthOnToolTip ? x.Substring(0, MaxUserNameLengthOnToolTip) + "..." : x)
                .Concat(names.Length > max ? new[] { "..." } : new string[0]);
        }

        private static bool IsLinked(object cellValue, int linkedValue)
        {
            int value;
            // The value goes through ToString and TryParse, so both int and string cells work.
            // Null and non-numeric values count as not linked.
            return cellValue != null && int.TryParse(cellValue.ToString(), out value) && value == linkedValue;
        }

        private static void SelectAllRows(UltraGrid grid, bool select)
        {
            // The selection is cleared first, so select false leaves no row selected.
            grid.Selected.Rows.Clear();
            if (select)
            {
                foreach (UltraGridRow row in grid.Rows)
                {
                    row.Selected = true;
                }
            }
        }

        /// <summary>
        /// The properties of a folder as the folder list names them.
        /// </summary>
        private static PropertyColl FolderPropertiesOf(FolderItem folder)
        {
            // A new DSSYSSETT is made only to read its FOLDERS column names.
            var columns = new DSSYSSETT().FOLDERS;
            var properties = new PropertyColl();
            Action<string, string> add = (id, value) => properties.Add(new FolderNodeProperty(id) { Value = value });
            add(columns.DISPLAY_NAMEColumn.ColumnName, folder.DisplayName);
            add(columns.PATHColumn.ColumnName, folder.Path);
            // Booleans are stored as their ToString text, "True" or "False".
            add(columns.VISIBLEColumn.ColumnName, folder.Visible.ToString());
            add(columns.ALLOW_SUBDIRS_IN_TREEColumn.ColumnName, folder.ShowSubfoldersInTree.ToString());
            add(columns.ALLOW_SUBFILES_IN_LISTColumn.ColumnName, folder.ShowSubfolderContents.ToString());
            return properties;
        }
    }
}

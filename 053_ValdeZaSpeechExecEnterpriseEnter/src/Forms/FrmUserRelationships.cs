/*
 * Builds the screen for linking authors with transcriptionists. It fills a tree of author groups
 * and their author users, plus two grids of transcriptionist groups and individual
 * transcriptionists, from the group and user data of EMSystemManagementCenter. The constructor
 * stores the admin and the AD controller, subscribes to display-name updates, and runs the
 * designer setup before Initialize. Initialize scales images for DPI, selects the finished-folder
 * tab and builds the tree and group table through InitTransGroups. Only after that does it call
 * InitIndividualTrans, which filters transcriptionists by the rows selected in the group grid.
 * m_bInitialize stays true until Initialize ends. The cloned empty tables are used to unbind the
 * grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpExec.Enterprise.ADSync.Common;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTabControl;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    /// The Form to form relationships between Authors and Transcriptionists.
    /// </summary>
    internal partial class FrmUserRelationships : FrmBase
    {
        /// <summary>
        /// Tree keys must be unique, so each kind of node gets its own prefix. A group node's key
        /// is this prefix plus GRP_ID, and a user node's key is its prefix plus the logon name. For
        /// GRP_ID 5, the group node is "GROUP_NODEKEY_5" and its placeholder child is
        /// "NO_AUTHORS_ASSIGNED_NODEKEY_5".
        /// </summary>
        private const string NODEKEY_PREFIX_OF_GROUPS = "GROUP_NODEKEY_";
        private const string NODEKEY_PREFIX_OF_USERS = "USER_NODEKEY_";
        private const string NODEKEY_PREFIX_OF_NO_AUTHORS_ASSIGNED = "NO_AUTHORS_ASSIGNED_NODEKEY_";
        /// <summary>
        /// These keys are looked up in tabAuthorFolders.Tabs. TABKEY_FINISHED is selected at
        /// startup, and it is the only tab for which the group grid is unbound and the
        /// transcriptionist list is filtered by group.
        /// </summary>
        private const string TABKEY_FINISHED = "TP_FIN";
        private const string TABKEY_CONFIDENTIAL = "TP_CONF";
        private const string TABKEY_MYTRANS = "TP_MYTRAN";

        private readonly Color BKCOLOR_TRANS_GROUP_LINKED = Color.FromArgb(255, 209, 187);
        private readonly Color BKCOLOR_INDI_TRANS_LINKED = Color.FromArgb(218, 242, 248);
        private readonly Color BKCOLOR_INDI_TRANS_LINKED_BY_GROUP = Color.FromArgb(255, 210, 210);
        private string m_sLastSelectedTab = "";
        /// <summary>
        /// Stays true from construction until the finally block of Initialize clears it, which also
        /// happens if Initialize throws.
        /// </summary>
        private bool m_bInitialize = true;

        /// <summary>
        /// Schema-only clones of the real tables. Assigning one as a grid's DataSource unbinds the
        /// grid without touching the rows of dSRELTRANS.
        /// </summary>
        private DSRELTRANS.TRANS_GROUPSDataTable m_emptyTransGroupsTable;
        private DSRELTRANS.TRANSDataTable m_emptyIndividualTransTable;

        private ContextMenuStrip m_ctxMenuAuthors;
        private ContextMenuStrip m_ctxMenuTransGroups;
        private ContextMenuStrip m_ctxMenuIndividualTrans;

        /// <summary>
        /// Rebuilt as a new list on every InitTransGroups call. It holds the GRP_ID of each group
        /// that has at least one AUTHOR_FINISHED transcriptionist relation.
        /// </summary>
        private List<int> m_transGroupsAuthorFinishFolderTypeLinks; // These groups will not be able to have authors assigned to them as they are needed for transcriptionist assignment.
        /// <summary>
        /// Replaced on every InitIndividualTrans call with the linked transcriptionist names per
        /// folder type.
        /// </summary>
        private Dictionary<RelationshipFolderType, List<string>> m_transFolderTypeLinks;

        private ADUser _authenticatedAdmin;
        private bool _isADSyncAllowed;
        private ADController _adController;
        /// <summary>
        /// Maps a user's logon name to that user's author node. Entries are added as
        /// InitTransGroups creates each author node.
        /// </summary>
        private UltraTreeDictionary _userNodesDict;
        private bool _transGroupGridSelectionRestoreInProgress;
        private bool _transGroupGridSelectionRestoreBeforeOperationInProgress;
        private UltraGridRow[] _selectedTransGroupRows;
        private bool _individualTransGridSelectionRestoreInProgress;
        private bool _individualTransGridSelectionRestoreBeforeOperationInProgress;
        private UltraGridRow[] _selectedIndividualTransRows;

        private IContainer components;
        private Button btnApply;
        private Button btnOK;
        private Button btnCancel;
        private UltraGroupBox grpAuthors;
        private UltraGroupBox grpAuthorFolderTree;
        private PictureBox pictActiveFolderTypeIcon;
        private UltraButton btnBrowseNewFolderPath;
        private UltraLabel lblLogicalPathHeader;
        private ExecUltraTree treeAuthors;
        private UltraTabStripControl tabAuthorFolders;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraLabel lblFolderTypesText;
        private UltraLabel lblFolderTypesTabControlLabel;
        private UltraLabel lblAuthorAreaExplanation;
        private UltraGroupBox grpTrans;
        private Panel panTranPerson;
        private CheckBox chkShowAllTransPersons;
        private UltraLabel lblTranPerson;
        private Panel panTranGroups;
        private UltraLabel lblTransPanelsSeparator;
        private UltraLabel lblTranGroups;
        private ExecUltraGrid griTransGroups;
        private ExecUltraGrid griIndividualTrans;
        private DSRELTRANS dSRELTRANS;
        private UltraTextEditor txtLogicalPathValue;
        private UltraLabel lblResolvedPathHeader;
        private UltraLabel lblSelectedFolderPathsHeader;
        private UltraLabel lblResolvedPathValue;
        private UltraButton btnUnLinkTranPerson;
        private UltraButton btnLinkTranPerson;
        private UltraButton btnUnLinkTranGroup;
        private UltraButton btnLinkTranGroup;
        private UltraFormattedTextEditor uftLogicalPathExplanationArea;
        private UltraFormattedTextEditor uftResolvedPathExplanationArea;
        private UltraGroupBox grpLogicalPathExplanationArea;
        private UltraGroupBox grpResolvedPathExplanationArea;
        private Button btnExport;

        /// <summary>
        /// TranscriptorInfoToolTipDelay is a const, so this field initializer can use it even
        /// though it is declared further down. Tips stay up for 15000 ms, which is 15 seconds.
        /// </summary>
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager =
            new UltraToolTipManager() { AutoPopDelay = TranscriptorInfoToolTipDelay };

private UltraGridRow lastToolTipRow = null;
private UltraTreeNode lastToolTipNode = null;
private const int TranscriptorInfoToolTipDelay = 15000; // Milliseconds.
private const int MaxAuthorCountOnTransInfoTooltip = 8;
private const int MaxTransGroupCountOnAuthorInfoTooltip = 4;
private const int MaxTransUserCountOnAuthorInfoTooltip = 4;
private const int MaxUserNameLengthOnToolTip = 100;

/// <summary>
/// The admin and the controller are stored, and the event is subscribed, before InitializeComponent
/// runs. Initialize comes last because it uses the designer-created controls. A null adController
/// makes the subscription line throw a NullReferenceException.
/// </summary>
internal FrmUserRelationships(ADUser authenticatedAdmin,
ADController adController)
{
Trace.LogEnter("FrmUserRelationships", "FrmUserRelationships");

    _authenticatedAdmin = authenticatedAdmin;
    _adController = adController;
    _adController.UserDisplayNameUpdated += OnUserDisplayNameUpdated;
    _userNodesDict = new UltraTreeDictionary();
    // The AD setting is read once here. InitTransGroups reads it again on its own.
    _isADSyncAllowed = EMSystemManagementCenter.I.Settings.IsADSynchronizationEnabled;
    // Required for Windows Form Designer support
    InitializeComponent();
    // Add any constructor code after InitializeComponent call
    this.Initialize();
}

/// <summary>
/// Configures the controls and loads the data. The order matters: the tab and the checkbox are set
/// before the loaders run, because InitIndividualTrans reads both.
/// </summary>
private void Initialize()
{
    Trace.LogEnter("FrmUserRelationships", "Initialize");
    try
    {
        ToolTipHelper.CreateToolTip(this.txtLogicalPathValue);
        ToolTipHelper.CreateToolTip(this.lblResolvedPathValue);
        if (grpAuthorFolderTree.ViewStyle == GroupBoxViewStyle.Office2007)
        {
            // Workaround for explorer bar transparent text area surrounded by white border (transparency caused to be not full).
            txtLogicalPathValue.Appearance.BackColor = Office2007ColorTable.Colors.GroupBoxContentAreaGradientLight;
        }
        // The casts to int truncate. With a factor of 1.5, a 16x16 image size becomes 24x24; with
        // 1.25, a width of 13 becomes 16.25 and then 16.
        float dpiScaleFactor = DpiHelper.GetScaleFactor(true);

        Size tempSize = this.tabAuthorFolders.ImageSize;
        this.tabAuthorFolders.ImageSize = new Size((int)(tempSize.Width * dpiScaleFactor), (int)(tempSize.Height * dpiScaleFactor));

        Size tempTabPaddingSize = this.tabAuthorFolders.TabPadding;
        this.tabAuthorFolders.TabPadding = new Size((int)(tempTabPaddingSize.Width * dpiScaleFactor),(int)(tempTabPaddingSize.Height * dpiScaleFactor));

        Size tempBtnSize = this.btnBrowseNewFolderPath.ImageSize;
        this.btnBrowseNewFolderPath.ImageSize = new Size((int)(tempBtnSize.Width * dpiScaleFactor), (int)(tempBtnSize.Height * dpiScaleFactor));

        // Must come before InitIndividualTrans, which checks the selected tab's key to decide
        // whether to filter by group.
        this.tabAuthorFolders.SelectedTab = this.tabAuthorFolders.Tabs[TABKEY_FINISHED];

        // With the box unchecked on the finished tab, InitIndividualTrans lists only members of
        // the selected transcriptionist groups.
        this.chkShowAllTransPersons.Checked = false;

        TemplateFormWrapper.I.CopyGridTemplateWithDenyingRowDelete(griTransGroups);
        TemplateFormWrapper.I.CopyGridTemplateWithDenyingRowDelete(griIndividualTrans);

        // Backing up empty instances of tables, because originals will be emptied when datagrid is unbound.
        m_emptyTransGroupsTable = this.dSRELTRANS.TRANS_GROUPS.Clone() as DSRELTRANS.TRANS_GROUPSDataTable;
        m_emptyIndividualTransTable = this.dSRELTRANS.TRANS.Clone() as DSRELTRANS.TRANSDataTable;

        // InitTransGroups has to run first, because it fills TRANS_GROUPS, and InitIndividualTrans
        // reads the selected rows of that grid. If no group row is selected at this point,
        // groupIDs stays empty and no transcriptionist row is added.
        this.InitTransGroups();
        this.InitIndividualTrans();

        // Expand groups that were expanded on last form close.
        try
        {
            // If the stored value is not a List<int>, the cast throws and the empty catch below
            // swallows the error, so the tree is left collapsed.
            List<int> expandedGroups = (List<int>)ConfigurationManager.Instance.ExpandedGroupNodesInUserRelManager;
            if (expandedGroups != null)
            {
                foreach (int id in expandedGroups)
                {
                    // Only root nodes are scanned, so each stored ID can expand only a group node.
                    // A group node's Tag is its boxed GRP_ID.
                    foreach (UltraTreeNode node in this.treeAuthors.Nodes)
                    {
                        if (node != null && node.Tag != null && (int)node.Tag == id)
                        {
                            node.Expanded = true;
                        }
                    }
                }
            }
        }
        catch
        {
            // Ignore expanding groups as it is not "so important" feature, because it is using member as unserialized and default values can be null...
        }

        // This call runs while m_bInitialize is still true.
        this.OnModificationsPerformed(false);
		
		ToolStripMenuItem ctxMenuItem;
        ToolStripSeparator ctxSeparator;

        m_ctxMenuAuthors = new ContextMenuStrip();

        ctxMenuItem = null;
        ctxSeparator = null;

        // Group admins do not get the New Group item or its separator. Their author menu has two
        // items; other admins get three items and a separator.
        if (!this.IsGroupAdminLoggedIn)
        {
            ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_NEW_GROUP);
            ctxMenuItem.Click += new EventHandler(this.ctxMenuAuthors_Click);
            ctxMenuItem.Name = AuthorsContextMenu.NewGroup.ToString();
            m_ctxMenuAuthors.Items.Add(ctxMenuItem);

            ctxSeparator = new ToolStripSeparator();
            m_ctxMenuAuthors.Items.Add(ctxSeparator);
        }

            ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_CREATE_NEW_USERS);
        ctxMenuItem.Click += new EventHandler(this.ctxMenuAuthors_Click);
        ctxMenuItem.Name = AuthorsContextMenu.CreateNewUsers.ToString();
        m_ctxMenuAuthors.Items.Add(ctxMenuItem);

        ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_CREATE_USERS_FROM_AD);
        ctxMenuItem.Click += new EventHandler(this.ctxMenuAuthors_Click);
        ctxMenuItem.Name = AuthorsContextMenu.CreateUsersFromAD.ToString();
        m_ctxMenuAuthors.Items.Add(ctxMenuItem);

        // The items of each menu share one Click handler. Each item's Name holds the ToString of
        // its enum value.
        m_ctxMenuTransGroups = new ContextMenuStrip();

        ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_SELECT_ALL);
        ctxMenuItem.Click += new EventHandler(this.ctxMenuTransGroups_Click);
        ctxMenuItem.Name = TransGroupsContextMenu.SelectAll.ToString();
        m_ctxMenuTransGroups.Items.Add(ctxMenuItem);

        ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_DESELECT_ALL);
        ctxMenuItem.Click += new EventHandler(this.ctxMenuTransGroups_Click);
        ctxMenuItem.Name = TransGroupsContextMenu.DeselectAll.ToString();
        m_ctxMenuTransGroups.Items.Add(ctxMenuItem);

        m_ctxMenuIndividualTrans = new ContextMenuStrip();

        ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_LINK_TRAN_PERSON);
        ctxMenuItem.Click += new EventHandler(this.ctxMenuIndividualTrans_Click);
        ctxMenuItem.Name = IndividualTransContextMenu.Link.ToString();
        m_ctxMenuIndividualTrans.Items.Add(ctxMenuItem);

        ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_UNLINK_TRAN_PERSON);
        ctxMenuItem.Click += new EventHandler(this.ctxMenuIndividualTrans_Click);
        ctxMenuItem.Name = IndividualTransContextMenu.Unlink.ToString();
        m_ctxMenuIndividualTrans.Items.Add(ctxMenuItem);

        ctxSeparator = new ToolStripSeparator();
        m_ctxMenuIndividualTrans.Items.Add(ctxSeparator);

        ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_SELECT_ALL);
        ctxMenuItem.Click += new EventHandler(this.ctxMenuIndividualTrans_Click);
        ctxMenuItem.Name = IndividualTransContextMenu.SelectAll.ToString();
        m_ctxMenuIndividualTrans.Items.Add(ctxMenuItem);

        ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_DESELECT_ALL);
        ctxMenuItem.Click += new EventHandler(this.ctxMenuIndividualTrans_Click);
        ctxMenuItem.Name = IndividualTransContextMenu.DeselectAll.ToString();
        m_ctxMenuIndividualTrans.Items.Add(ctxMenuItem);
    }
    finally
    {
        // Clearing the flag in finally ensures initialization is never left marked as in progress.
        m_bInitialize = false;
    }
}

/// <summary>
/// Returns true for every group when the logged-in user is not a group admin. For a group admin,
/// the result comes from ADUser.IsAdminOfGroup for that group name. InitTransGroups uses this to
/// hide group nodes.
/// </summary>
private bool IsGroupEditableByAdmin(string groupName)
{
    Trace.LogEnter("FrmUserRelationships", "IsGroupEditableByAdmin");

    if (!this.IsGroupAdminLoggedIn)
    {
        return true;
    }

    return _authenticatedAdmin.IsAdminOfGroup(groupName);
}

/// <summary>
/// Resolves the user's folder path for the given folder type and checks it. The personalized-path
/// flag filled in by the call is not used.
/// </summary>
private bool UserFolderHasProperPathToMakeRelationship(string userName, RelationshipFolderType folderType)
{
    Trace.LogEnter("FrmUserRelationships", "UserFolderHasProperPathToMakeRelationship", "{0}", userName);

    bool isPersonalizedPath = false;
    string folderPath = EMSystemManagementCenter.I.GetFolderPathForUser(userName, folderType, true, ref isPersonalizedPath);
    return IsSuitableAndValidUserFolderPathForRelationship(folderPath);
}

private bool IsSuitableAndValidUserFolderPathForRelationship(string folderPath)
{
    Trace.LogEnter("FrmUserRelationships", "IsSuitableAndValidUserFolderPathForRelationship", "{0}", folderPath);
    // Both checks must pass. Because && short-circuits, the UNC check runs only on a well-formed
    // path.
    return DirectoryHelper.isPathWellFormed(folderPath) && DirectoryHelper.validateUNCPath(folderPath);
}

private void UnBindTransGroupsDataGrid()
{
    Trace.LogEnter("FrmUserRelationships", "UnBindTransGroupsDataGrid");

    // The comparison is by reference. The group grid is rebound to the empty clone only while the
    // finished tab is active and the grid is not already bound to that clone.
    if (this.tabAuthorFolders.ActiveTab.Key == TABKEY_FINISHED &&
    this.griTransGroups.DataSource != m_emptyTransGroupsTable)
    {
        this.griTransGroups.DataSource = m_emptyTransGroupsTable;
    }
}

private void UnBindIndividualTransDataGrid()
{
    Trace.LogEnter("FrmUserRelationships", "UnBindIndividualTransDataGrid");

    // Unlike the group grid, this grid is unbound whatever tab is active.
    if (this.griIndividualTrans.DataSource != m_emptyIndividualTransTable)
    {
        this.griIndividualTrans.DataSource = m_emptyIndividualTransTable;
    }
}

/// <summary>
/// Builds the author tree and the transcriptionist-group rows from one pass over the groups, sorted
/// in ascending order. It also records which groups already carry finished-folder links.
/// </summary>
private void InitTransGroups()
{
    Trace.LogEnter("FrmUserRelationships", "InitTransGroups");

    m_transGroupsAuthorFinishFolderTypeLinks = new List<int>();

    DSGROUPSETT.GROUPDataTable groupsTable = EMSystemManagementCenter.I.GroupManager.GetGroups(true, false, SortMode.ASC);

    if (groupsTable != null)
    {
        // The tree is cleared only when the group table is not null, so a null result leaves the
        // old nodes in place.
        this.treeAuthors.Nodes.Clear();

        UltraTreeNode node = null;
        UltraTreeNode authorNode = null;
        UserData userData = null;
        DSRELTRANS.TRANS_GROUPSRow transGroupRow = null;
        int defaultGroupId = EMSystemManagementCenter.I.GroupManager.GetIDOfDefaultGroup();

        bool isADSyncAllowed = EMSystemManagementCenter.I.Settings.IsADSynchronizationEnabled;

        foreach (DSGROUPSETT.GROUPRow groupRow in groupsTable)
        {
            if (groupRow != null)
            {
                // && binds tighter than ||. With AD sync off, every group gets a tree node. With
                // sync on, only author-role groups other than the default group get one, so the
                // "not in group" text is used only when sync is off.
                if (!isADSyncAllowed || 
                    (enWorklistUserRoleEnum)groupRow.GRP_ROLE == enWorklistUserRoleEnum.Author && groupRow.GRP_ID != defaultGroupId)
                {
                    node = new UltraTreeNode(NODEKEY_PREFIX_OF_GROUPS + groupRow.GRP_ID, (groupRow.GRP_ID == defaultGroupId) ? this.TextAuthorsNotInGroup : groupRow.GRP_NAME);
                    node.Tag = groupRow.GRP_ID;
                    // A hidden node still exists in the tree, along with its author children.
                    node.Visible = this.IsGroupEditableByAdmin(groupRow.GRP_NAME);

                    this.treeAuthors.Nodes.Add(node);

                    foreach (DSGROUPSETT.USERRow userRow in EMSystemManagementCenter.I.GetGroupMembers(groupRow.GRP_ID))
                    {
                        userData = EMSystemManagementCenter.I.GetUserData(userRow.USR_NAME, true);
                    
                        // Only members whose role is AUTH or BOTH become author nodes. Each author
                        // node is tagged with its group's GRP_ID, the same tag as its parent.
                        if (userData != null && 
                            (userData.UserRole == enNewUserRole.AUTH || userData.UserRole == enNewUserRole.BOTH))
                        {
                            authorNode = this.createAuthorTreeNodeFromUser(userRow);
                            authorNode.Tag = groupRow.GRP_ID;
                            node.Nodes.Add(authorNode);
                            _userNodesDict.Add(userRow.USR_NAME, authorNode);
                        }
                    }
                
                    // A group with no author members gets one disabled placeholder child, keyed by
                    // the no-authors prefix plus GRP_ID.
                    if (node.Nodes.Count <= 0)
                    {
                        node.Nodes.Add(new UltraTreeNode(NODEKEY_PREFIX_OF_NO_AUTHORS_ASSIGNED + groupRow.GRP_ID, this.TextOfNoUsersAssignedNode));
                        node.Nodes[0].Enabled = false;
                    }
                }
                // With sync off, every group also gets a grid row. With sync on, only
                // transcriptionist-role groups get one, and that may include the default group.
                // Each row starts unlinked, with a value of 0.
                if (!isADSyncAllowed || (enWorklistUserRoleEnum)groupRow.GRP_ROLE == enWorklistUserRoleEnum.Transcriptionist)
                {
                    transGroupRow = this.dSRELTRANS.TRANS_GROUPS.NewTRANS_GROUPSRow();
                    transGroupRow.TRANS_GROUPS_LINKED = 0;
                    transGroupRow.TRANS_GROUPS_NAME = (groupRow.GRP_ID == defaultGroupId) ? this.TextTransNotInGroup : groupRow.GRP_NAME;
                    transGroupRow.TRANS_GROUPS_ID = groupRow.GRP_ID;

                    this.dSRELTRANS.TRANS_GROUPS.AddTRANS_GROUPSRow(transGroupRow);
                }

                // This check runs for every non-null group row, whether or not it produced a tree
                // node or a grid row.
                if (UserRelationshipManager.I.GetNumberOfTransRelations(groupRow.GRP_NAME,
                        RelationshipParticipantType.GROUP, RelationshipFolderType.AUTHOR_FINISHED) > 0)
                {
                    // Collect groups those are used in linking with transcriptionists and 
                    // do not allow to assign authors to them - because there will be not able to do linking.
                    m_transGroupsAuthorFinishFolderTypeLinks.Add(groupRow.GRP_ID);
                }

            }
        }
    }
}

/// <summary>
/// Both overloads build a node whose key is the user prefix plus the logon name; a logon "abc"
/// gives "USER_NODEKEY_abc". They differ only in how the display text is made.
/// </summary>
private UltraTreeNode createAuthorTreeNodeFromUser(DSGROUPSETT.USERRow userRow)
{
    return new UltraTreeNode(this.createAuthorTreeKeyFromUser(userRow), createDisplayNameForAuthor(userRow));
}

private UltraTreeNode createAuthorTreeNodeFromUser(string authorLogonName)
{
    return new UltraTreeNode(this.createAuthorTreeKeyFromUserLogonName(authorLogonName), createDisplayNameForUser(authorLogonName));
}

private string createAuthorTreeKeyFromUser(DSGROUPSETT.USERRow userRow)
{
    return this.createAuthorTreeKeyFromUserLogonName(userRow.USR_NAME);
}

private string createAuthorTreeKeyFromUserLogonName(string logonName)
{
    return NODEKEY_PREFIX_OF_USERS + logonName;
}

/// <summary>
/// Refills TRANS from UserDataList. On the finished tab, with "show all" unchecked, the list is
/// limited to users whose transcriptionist group is selected in the group grid; on other tabs it
/// lists every transcriptionist.
/// </summary>
private void InitIndividualTrans()
{
    Trace.LogEnter("FrmUserRelationships", "InitIndividualTrans");

    // Old rows are cleared first, so repeated calls do not add the same users twice.
    this.dSRELTRANS.TRANS.Rows.Clear();

    bool bShowAll = true;
    List<int> groupIDs = new List<int>();

    if (this.tabAuthorFolders.SelectedTab.Key == TABKEY_FINISHED && !this.chkShowAllTransPersons.Checked)
    {
        bShowAll = false;

        Selected binSelected = this.griTransGroups.Selected;
        if (binSelected != null && binSelected.Rows.Count > 0)
        {
            foreach (UltraGridRow row in binSelected.Rows)
            {
                if (row != null)
                {
                    // The ID is read from the cell's text. int.Parse throws a FormatException if
                    // that text is not a whole number.
                    groupIDs.Add(int.Parse(row.Cells[dSRELTRANS.TRANS_GROUPS.TRANS_GROUPS_IDColumn.ColumnName].Text));
                }
            }
        }
    }

    List<UserData> userDataList = EMSystemManagementCenter.I.UserDataList;

    if (userDataList != null)
    {
        GroupData groupData = null;
        DSRELTRANS.TRANSRow transUserRow = null;

        // Collect ALL transcription users.
        foreach (UserData userData in userDataList)
        {
            if (userData != null)
            {   
                // A user is listed when their role is TRAN or BOTH and either every user is shown
                // or their transcriptionist group ID is among the selected ones.
                if ((userData.UserRole == enNewUserRole.BOTH || userData.UserRole == enNewUserRole.TRAN) &&
                    (bShowAll || groupIDs.Contains(userData.TranscriptionistGroupID)))
                {
                    groupData = EMSystemManagementCenter.I.GetGroupData(userData.TranscriptionistGroupID);
                    // Users whose group data cannot be found are skipped.
                    if (groupData != null)
                    {
                        // The lambda supplies the "not in group" text only when createNewTransRow
                        // finds the default group.
                        transUserRow = createNewTransRow(userData, groupData, () => this.TextTransNotInGroup);

                        this.dSRELTRANS.TRANS.AddTRANSRow(transUserRow);
                    }
                }
            }
        }
    }

    m_transFolderTypeLinks = UserRelationshipManager.I.GetLinkedTranscriptionistNamesByFolderTypes();
}

/// <summary>
/// Creates new TRANSRow for given User.
/// </summary>
/// <param name="userData">User info to bind new TRANSRow.</param>
/// <param name="provideGroupNameForNonAssignedUser">Callback method to provide display name for grup that has no group assigned.</param>
/// <returns>New initialized instance of TRANSRow.</returns>
private DSRELTRANS.TRANSRow createNewTransRow(UserData userData, GroupData groupData, Func<string> provideGroupNameForNonAssignedUser)
{
    DSRELTRANS.TRANSRow userRow = this.dSRELTRANS.TRANS.NewTRANSRow();
    
    userRow.TRANS_USER_NAME = userData.UserName;
    userRow.TRANS_GROUP_ID = userData.TranscriptionistGroupID;
    
    // The default group's ID is looked up again for every row.
    if (userData.TranscriptionistGroupID == EMSystemManagementCenter.I.GroupManager.GetIDOfDefaultGroup())
    {
        userRow.TRANS_GROUP_NAME = provideGroupNameForNonAssignedUser();
    }
    else
    {
        userRow.TRANS_GROUP_NAME = groupData.Name;
    }
    userRow.TRANS_LINKED = 0;
    // This runs last, so the row passed to createDisplayNameForTrans already has its user and
    // group fields set.
    userRow.TRANS_DISPLAYEDNAME = createDisplayNameForTrans(userRow);

    return userRow;
}
    }
}

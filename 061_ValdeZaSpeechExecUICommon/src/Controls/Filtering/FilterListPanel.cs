/*
 * A user control that lists grid filters in a tree with a system-wide group and a user group, lets
 * the user create, copy, edit, delete and pick a default filter, and shows the default's name and
 * localized criteria in two read-only boxes. The tree is the store of filters: each filter is a
 * child node keyed by its Guid with the GridFilter in Tag, under a group node keyed by the
 * FilterGroupType name. The SystemFilters, UserFilters and FilterList properties read from and
 * rebuild that tree. Buttons, the context menu and double-click all lead to CreateNewFilter,
 * EditFilter, DeleteFilter or SetFilterAsDefault, which open FrmFilterDesigner modally, update the
 * tree and raise FilterSettingsChanged. m_DefaultFilterGuid is the shared state that drives button
 * enabling and menu contents, and SelectableColumns should be assigned before filters are edited
 * or made default.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.Filtering
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using ValdeZa.SpeechExec.Common.Filtering;
    using ValdeZa.SpeechExec.Internal;
    using ValdeZa.SpeechExec.UICommon.Filtering;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
    using ValdeZa.SpeechExec.UICommon.Properties;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using global::SpeechExec.Core.UI.WinForms.Styling;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinTree;

    public partial class FilterListPanel : UserControl
    {
        #region Fields

        /// <summary>
        /// Columns handed to every FrmFilterDesigner and used to build the default filter's
        /// localized criteria text; null until the host assigns SelectableColumns.
        /// </summary>
        private GridColumnCollection m_SelectableColumns;
        /// <summary>
        /// Quick filter kept outside the tree; it only goes into the FilterList snapshot while its
        /// Guid is the default.
        /// </summary>
        private GridFilter m_QuickFilter;
        /// <summary>
        /// Guid of the current default filter, with the empty string meaning no default; compared
        /// against node keys and filter Guids when enabling buttons and building menus.
        /// </summary>
        private string m_DefaultFilterGuid = "";

        #endregion

        #region Constructor

        /// <summary>
        /// Button state is computed right after InitializeComponent, when nothing is selected yet,
        /// so edit, copy, delete and set-as-default start disabled while create stays enabled.
        /// </summary>
        public FilterListPanel()
        {
            Trace.LogEnter("FilterListPanel", "FilterListPanel");
            InitializeComponent();
            SetFilterButtonsVisibility();

            ttFilterButtons.SetToolTip(btnCreateFilter, UICommonStrings.CTX_MENU_FILTER_CREATE);
            ttFilterButtons.SetToolTip(btnEditFilter, UICommonStrings.CTX_MENU_FILTER_EDIT);
            ttFilterButtons.SetToolTip(btnCopyFilter, UICommonStrings.CTX_MENU_FILTER_COPY);
            ttFilterButtons.SetToolTip(btnDeleteFilter, UICommonStrings.CTX_MENU_FILTER_DELETE);

            TemplateFormWrapper.I.InitLinkButtonAppearance(btnSetAsDefaultFilter);

            // Each button image is scaled by the DPI factor and truncated by the int cast, e.g. a
            // 16x16 image at factor 1.5 becomes 24x24, and 13 at factor 1.25 gives 16.25, which
            // becomes 16.
            float scaleFactor = DpiHelper.GetScaleFactor(true);
            Size buttonSize = btnCreateFilter.ImageSize;
            btnCreateFilter.ImageSize = new Size((int)(buttonSize.Width * scaleFactor), (int)(buttonSize.Height * scaleFactor));

            buttonSize = btnCopyFilter.ImageSize;
            btnCopyFilter.ImageSize = new Size((int)(buttonSize.Width * scaleFactor), (int)(buttonSize.Height * scaleFactor));

            buttonSize = btnDeleteFilter.ImageSize;
            btnDeleteFilter.ImageSize = new Size((int)(buttonSize.Width * scaleFactor), (int)(buttonSize.Height * scaleFactor));

            buttonSize = btnEditFilter.ImageSize;
            btnEditFilter.ImageSize = new Size((int)(buttonSize.Width * scaleFactor), (int)(buttonSize.Height * scaleFactor));
        }
        #endregion

        #region Properties

        public GridColumnCollection SelectableColumns
        {
            get
            {
                return m_SelectableColumns;
            }

            set
            {
                m_SelectableColumns = value;
            }
        }

        /// <summary>
        /// The getter builds a new snapshot from the tree on every call, choosing the constructor
        /// with the quick filter only when that quick filter is the default.
        /// </summary>
        [Browsable(true), ReadOnly(true)]
        public SpeechExec.Common.Filtering.FilterList FilterList
        {
            get
            {
                SpeechExec.Common.Filtering.FilterList filterList;

                if (m_QuickFilter != null && m_DefaultFilterGuid == m_QuickFilter.Guid)
                {
                    filterList = new SpeechExec.Common.Filtering.FilterList(SystemFilters, UserFilters, m_QuickFilter, m_DefaultFilterGuid);
                }
                else
                {
                    filterList = new SpeechExec.Common.Filtering.FilterList(SystemFilters, UserFilters, m_DefaultFilterGuid);
                }

                return filterList;
            }

            set
            {
                // User filters are replaced first so a user default can be found by its Guid key
                // in the tree below; system filters are left untouched.
                UserFilters = value.UserFilters;

                // A non-empty Guid that matches neither a tree node nor the quick filter leaves
                // the current default unchanged; an empty Guid clears the default, which also
                // raises FilterSettingsChanged.
                if (value.DefaultFilterGuid != "")
                {
                    UltraTreeNode node = treeFilters.GetNodeByKey(value.DefaultFilterGuid);

                    if (node != null)
                    {
                        SetFilterAsDefault(node.Tag as GridFilter);
                    }
                    else if (value.QuickFilter != null && value.DefaultFilterGuid == value.QuickFilter.Guid)
                    {
                        m_QuickFilter = value.QuickFilter;
                        SetFilterAsDefault(m_QuickFilter);
                    }
                }
                else
                {
                    SetFilterAsDefault(null);
                }
            }
        }

        /// <summary>
        /// Reads child nodes of the system-wide group in tree order; returns null when the group
        /// node has not been created yet, and an empty array when it exists with no children.
        /// </summary>
        [Browsable(true), ReadOnly(true)]
        public GridFilter[] SystemFilters
        {
            get
            {
                UltraTreeNode node = treeFilters.GetNodeByKey(FilterGroupType.SystemWideFilter.ToString());

                if (node != null)
                {
                    List<GridFilter> filters = new List<GridFilter>();

                    foreach (UltraTreeNode childNode in node.Nodes)
                    {
                        filters.Add((GridFilter)childNode.Tag);
                    }

                    return filters.ToArray();
                }

                return null;
            }

            // Clears the group's children and re-adds the given filters; AddSystemFilter creates
            // the group node if missing, so assigning null still leaves an empty group.
            set
            {
                UltraTreeNode node = treeFilters.GetNodeByKey(FilterGroupType.SystemWideFilter.ToString());

                if (node != null)
                {                    
                    node.Nodes.Clear();
                }
                AddSystemFilter(value);
            }
        }

        /// <summary>
        /// Same rules as SystemFilters but for the user group: null when the group node is absent,
        /// otherwise the Tag of each child in tree order.
        /// </summary>
        [Browsable(true), ReadOnly(true)]
        public GridFilter[] UserFilters
        {
            get
            {
                UltraTreeNode node = treeFilters.GetNodeByKey(FilterGroupType.UserFilter.ToString());

                if (node != null)
                {
                    List<GridFilter> filters = new List<GridFilter>();

                    foreach (UltraTreeNode childNode in node.Nodes)
                    {                        
                        filters.Add((GridFilter)childNode.Tag);
                    }

                    return filters.ToArray();
                }

                return null;
            }

            // Replaces all user filter nodes; the default Guid is not touched here, so a default
            // that was a removed user filter keeps its Guid until changed.
            set
            {
                UltraTreeNode node = treeFilters.GetNodeByKey(FilterGroupType.UserFilter.ToString());

                if (node != null)
                {                   
                    node.Nodes.Clear();
                    
                }
                AddUserFilter(value);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised after the list or the default changes, carrying no details, so handlers re-read
        /// FilterList to get the new state.
        /// </summary>
        public event System.EventHandler FilterSettingsChanged;
        #endregion

        #region Private methods
        /// <summary>
        /// Lowercased names of every filter in both groups, system first; a group that does not
        /// exist contributes nothing, giving an empty list for an empty tree.
        /// </summary>
        private List<string> GetFiltersName()
        {
            Trace.LogEnter("FilterListPanel", "GetFiltersName");
            List<string> filtersName = new List<string>();

            GridFilter[] filters = SystemFilters;

            if (filters != null)
            {
                foreach (GridFilter filter in filters)
                {
                    filtersName.Add(filter.Name.ToLower());
                }
            }

            filters = UserFilters;

            if (filters != null)
            {
                foreach (GridFilter filter in filters)
                {
                    filtersName.Add(filter.Name.ToLower());
                }
            }

            return filtersName;
        }

        /// <summary>
        /// Item set depends on the clicked filter: null gives only Create; a non-default filter
        /// gives Set as default, separator, Edit, Create, Copy, Delete; the default filter omits
        /// Set as default and the separator. Each item carries its filter and option for
        /// contextMenuFilter_Click.
        /// </summary>
        private void ShowFilterContextMenu(Point point, GridFilter _filter)
        {
            Trace.LogEnter("FilterListPanel", "ShowFilterContextMenu");
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.BackColor = Color.White;
            menu.ForeColor = StyleConstants.DefaultForeColor;
            menu.ShowImageMargin = false;

            if (_filter != null)
            {
                if (_filter.Guid != m_DefaultFilterGuid)
                {
                    FilterMenuItem menuItem = new FilterMenuItem(_filter, UICommonStrings.CTX_MENU_FILTER_SET_AS_DEFAULT, FilterOptions.SetAsDefault, new EventHandler(contextMenuFilter_Click));
                    menu.Items.Add(menuItem);

                    ToolStripSeparator separator = new ToolStripSeparator();
                    menu.Items.Add(separator);
                }
                FilterMenuItem editMenuItem = new FilterMenuItem(_filter, UICommonStrings.CTX_MENU_FILTER_EDIT, FilterOptions.Edit, new EventHandler(contextMenuFilter_Click));
                menu.Items.Add(editMenuItem);
            }

            FilterMenuItem createMenuItem = new FilterMenuItem(_filter, UICommonStrings.CTX_MENU_FILTER_CREATE, FilterOptions.Create, new EventHandler(contextMenuFilter_Click));
            menu.Items.Add(createMenuItem);

            if (_filter != null)
            {
                FilterMenuItem copyMenuItem = new FilterMenuItem(_filter, UICommonStrings.CTX_MENU_FILTER_COPY, FilterOptions.Copy, new EventHandler(contextMenuFilter_Click));
                menu.Items.Add(copyMenuItem);

                FilterMenuItem deleteMenuItem = new FilterMenuItem(_filter, UICommonStrings.CTX_MENU_FILTER_DELETE, FilterOptions.Delete, new EventHandler(contextMenuFilter_Click));
                menu.Items.Add(deleteMenuItem);
            }

            menu.Show(point);
        }

        /// <summary>
        /// Called with null for a blank filter or with a prepared copy; the designer is shown
        /// modally owned by the parent form and the method returns null when the dialog is not
        /// confirmed with OK.
        /// </summary>
        private GridFilter CreateNewFilter(GridFilter filter)
        {
            Trace.LogEnter("FilterListPanel", "CreateNewFilter");
            using (FrmFilterDesigner frmFilterDesigner = new FrmFilterDesigner(GetFiltersName(), filter, false))
            {
                frmFilterDesigner.SelectableColumns = m_SelectableColumns;
                
                if (frmFilterDesigner.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    GridFilter returnedFilter = frmFilterDesigner.Filter;

                    UltraTreeNode node = treeFilters.GetNodeByKey(returnedFilter.Guid);

                    // A node is added only when no node already has the returned Guid; selecting
                    // the new node raises AfterSelect, which refreshes button state.
                    if (node == null && returnedFilter != null)
                    {
                        node = AddUserFilter(returnedFilter);
                        if (node != null)
                        {
                            node.Selected = true;
                        }

                        FilterSettingsChanged(this, EventArgs.Empty);
                    }

                    // When the user group holds exactly one filter afterwards, that filter becomes
                    // default, e.g. creating the first user filter in an empty user group makes it
                    // the default.
                    if (UserFilters.Length == 1)
                    {
                        SetFilterAsDefault(returnedFilter);
                    }

                    return returnedFilter;
                }
            }
            return null;
        }

        /// <summary>
        /// The filter's own name is removed from the list so the designer receives only the names
        /// of the other filters.
        /// </summary>
        private GridFilter EditFilter(GridFilter filter)
        {
            Trace.LogEnter("FilterListPanel", "EditFilter");
            List<string> filtersName = GetFiltersName();
            filtersName.Remove(filter.Name.ToLower());

            using (FrmFilterDesigner frmFilterDesigner = new FrmFilterDesigner(filtersName, filter, false))
            {
                frmFilterDesigner.SelectableColumns = m_SelectableColumns;
                
                if (frmFilterDesigner.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    GridFilter editedFilter = frmFilterDesigner.Filter;

                    if (editedFilter != null)
                    {
                        // The node is looked up by the edited filter's Guid, so this depends on
                        // the designer returning the same Guid it was given; text and Tag are then
                        // replaced in place.
                        UltraTreeNode node = treeFilters.GetNodeByKey(editedFilter.Guid);
                        node.Text = editedFilter.Name;
                        node.Tag = editedFilter;

                        // For the default filter SetFilterAsDefault refreshes both text boxes and
                        // raises the event itself, so FilterSettingsChanged fires once on either
                        // branch.
                        if (editedFilter.Guid == m_DefaultFilterGuid)
                        {
                            SetFilterAsDefault(editedFilter);
                        }
                        else
                        {
                            FilterSettingsChanged(this, EventArgs.Empty);
                        }
                    }
                    return editedFilter;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the filter's node by Guid; deleting the default clears it through
        /// SetFilterAsDefault, which raises the event, otherwise the event is raised here, so it
        /// fires once.
        /// </summary>
        private void DeleteFilter(GridFilter filter)
        {
            Trace.LogEnter("FilterListPanel", "DeleteFilter");
            if (filter != null)
            {
                UltraTreeNode node = treeFilters.GetNodeByKey(filter.Guid);
                node.Remove();

                if (filter.Guid == m_DefaultFilterGuid)
                {
                    SetFilterAsDefault(null);
                }
                else
                {
                    FilterSettingsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Null clears the default Guid and both text boxes via one chained assignment; button
        /// state is always refreshed and the event always raised, even when the same filter is set
        /// again.
        /// </summary>
        private void SetFilterAsDefault(GridFilter filter)
        {
            Trace.LogEnter("FilterListPanel", "SetFilterAsDefault");
            if (filter != null)
            {
                m_DefaultFilterGuid = filter.Guid;
                txtDefaultFilterName.Text = filter.Name;
                txtDefaultFilterCriteria.Text = GridFilterStringFactory.createGridFilterLocalizedDisplayedString(filter, m_SelectableColumns);
            }
            else
            {
                txtDefaultFilterName.Text = txtDefaultFilterCriteria.Text = m_DefaultFilterGuid = "";
            }
            SetFilterButtonsVisibility();
            FilterSettingsChanged(this, EventArgs.Empty);
        }

        private UltraTreeNode AddSystemFilter(GridFilter filter)
        {
            Trace.LogEnter("FilterListPanel", "AddSystemFilter");
            return AddSystemFilter(filter == null ? null : new GridFilter[] { filter });
        }

        /// <summary>
        /// Creates the system-wide group lazily, expanded and keyed by the enum name so the
        /// properties can find it; null only ensures the group exists. Returns the last node added,
        /// or null for an empty array.
        /// </summary>
        private UltraTreeNode AddSystemFilter(GridFilter[] filters)
        {
            Trace.LogEnter("FilterListPanel", "AddSystemFilter");
            UltraTreeNode systemNode = treeFilters.GetNodeByKey(FilterGroupType.SystemWideFilter.ToString());

            if (systemNode == null)
            {
                systemNode = treeFilters.Nodes.Add(FilterGroupType.SystemWideFilter.ToString(), UICommonStrings.FILTER_SYSTEM_WIDE);
                systemNode.Expanded = true;
            }

            if (filters == null)
            {
                return null;
            }

            UltraTreeNode returnedNode = null;

            foreach (GridFilter filter in filters)
            {
                // Child keys are filter Guids, which is how every other method finds a filter's
                // node with GetNodeByKey.
                returnedNode = systemNode.Nodes.Add(filter.Guid, filter.Name);
                returnedNode.Tag = filter;
            }

            return returnedNode;
        }

        private UltraTreeNode AddUserFilter(GridFilter filter)
        {
            Trace.LogEnter("FilterListPanel", "AddUserFilter");
            return AddUserFilter(filter == null ? null : new GridFilter[] { filter });
        }

        /// <summary>
        /// Mirrors AddSystemFilter for the user group; the returned last node is what
        /// CreateNewFilter selects after adding a single filter.
        /// </summary>
        private UltraTreeNode AddUserFilter(GridFilter[] filters)
        {
            Trace.LogEnter("FilterListPanel", "AddUserFilter");
            UltraTreeNode userNode = treeFilters.GetNodeByKey(FilterGroupType.UserFilter.ToString());

            if (userNode == null)
            {
                userNode = treeFilters.Nodes.Add(FilterGroupType.UserFilter.ToString(), UICommonStrings.FILTER_USER);
                userNode.Expanded = true;
            }

            if (filters == null)
            {
                return null;
            }

            UltraTreeNode returnedNode = null;

            foreach (GridFilter filter in filters)
            {
                returnedNode = userNode.Nodes.Add(filter.Guid, filter.Name);
                returnedNode.Tag = filter;
            }

            return returnedNode;
        }

        /// <summary>
        /// Yields a filter only when exactly one node is selected and its Tag is a GridFilter;
        /// group nodes carry no Tag, so selecting one yields null.
        /// </summary>
        private GridFilter GetSelectedFilter()
        {
            Trace.LogEnter("FilterListPanel", "GetSelectedFilter");
            GridFilter filter = null;

            if (treeFilters.SelectedNodes != null)
            {
                if (treeFilters.SelectedNodes.Count == 1)
                {
                    filter = treeFilters.SelectedNodes[0].Tag as GridFilter;
                }
            }

            return filter;
        }

        /// <summary>
        /// Toggles Enabled, not Visible: edit, copy and delete follow whether a filter is selected,
        /// and set-as-default is also disabled when the selection is already the default. Create is
        /// never changed here.
        /// </summary>
        private void SetFilterButtonsVisibility()
        {
            Trace.LogEnter("FilterListPanel", "SetFilterButtonsVisibility");
            GridFilter selectedFilter = GetSelectedFilter();

            if (selectedFilter != null)
            {
                btnEditFilter.Enabled = btnCopyFilter.Enabled = btnDeleteFilter.Enabled = true;
                btnSetAsDefaultFilter.Enabled = (selectedFilter.Guid != m_DefaultFilterGuid);
            }
            else
            {
                btnEditFilter.Enabled = btnCopyFilter.Enabled = btnDeleteFilter.Enabled = btnSetAsDefaultFilter.Enabled = false;
            }
        }

        /// <summary>
        /// Only FilterMenuItem senders are handled; the item's stored filter and option choose the
        /// action.
        /// </summary>
        private void contextMenuFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "contextMenuFilter_Click");
            FilterMenuItem menuItem = sender as FilterMenuItem;

            if (menuItem == null)
            {
                return;
            }

            GridFilter filter = menuItem.Filter;
            switch (menuItem.FilterOption)
            {
                case FilterOptions.Create:
                    filter = CreateNewFilter(null);

                    break;
                case FilterOptions.Edit:
                    filter = EditFilter(filter);

                    break;
                case FilterOptions.Copy:
                    if (filter != null)
                    {
                        // The copy gets a fresh Guid and an empty name so the designer starts it
                        // as a new filter that CreateNewFilter adds as a separate node instead of
                        // matching the original.
                        filter = new GridFilter(filter);
                        filter.Guid = Guid.NewGuid().ToString();
                        filter.Name = "";
                        filter = CreateNewFilter(filter);
                    }
                    break;
                case FilterOptions.SetAsDefault:
                    SetFilterAsDefault(filter);

                    break;
                case FilterOptions.Delete:
                    DeleteFilter(filter);

                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Right-click selects the filter node under the cursor so buttons match the menu; a group
        /// node or empty space gives a null filter and a Create-only menu. The location is
        /// converted to screen coordinates for ContextMenuStrip.Show.
        /// </summary>
        private void treeFilters_MouseClick(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "treeFilters_MouseClick");
            if (e.Button == MouseButtons.Right)
            {
                GridFilter filter = null;

                UltraTreeNode node = treeFilters.GetNodeFromPoint(e.Location);
                if (node != null)
                {
                    filter = node.Tag as GridFilter;
                    if (filter != null)
                    {
                        node.Selected = true;
                    }
                }

                ShowFilterContextMenu(treeFilters.PointToScreen(e.Location), filter);
            }
        }

        /// <summary>
        /// Left double-click on a filter node opens the editor; double-clicking a group node does
        /// nothing because its Tag is not a GridFilter.
        /// </summary>
        private void treeFilters_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "treeFilters_MouseDoubleClick");
            if (e.Button == MouseButtons.Left)
            {
                GridFilter filter = null;

                UltraTreeNode node = treeFilters.GetNodeFromPoint(e.Location);
                if (node != null)
                {
                    filter = node.Tag as GridFilter;
                    if (filter != null)
                    {
                        filter = EditFilter(filter);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on a single selected filter; the button is already disabled when the selection
        /// is the default.
        /// </summary>
        private void btnSetAsDefaultFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "btnSetAsDefaultFilter_Click");
            GridFilter filter = GetSelectedFilter();

            if (filter != null)
            {
                SetFilterAsDefault(filter);
            }
        }

        /// <summary>
        /// Create ignores the current selection and always opens a blank designer.
        /// </summary>
        private void btnCreateFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "btnCreateFilter_Click");
            CreateNewFilter(null);
        }

        private void btnEditFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "btnEditFilter_Click");
            GridFilter filter = GetSelectedFilter();

            if (filter != null)
            {
                filter = EditFilter(filter);
            }
        }

        /// <summary>
        /// Same copy steps as the context menu: clone, new Guid, empty name, then the create flow.
        /// </summary>
        private void btnCopyFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "btnCopyFilter_Click");
            GridFilter filter = GetSelectedFilter();

            if (filter != null)
            {
                filter = new GridFilter(filter);
                filter.Guid = Guid.NewGuid().ToString();
                filter.Name = "";
                filter = CreateNewFilter(filter);
            }
        }

        /// <summary>
        /// Deletes without a confirmation prompt; the event is raised inside DeleteFilter.
        /// </summary>
        private void btnDeleteFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "btnDeleteFilter_Click");
            GridFilter filter = GetSelectedFilter();

            if (filter != null)
            {
                DeleteFilter(filter);
            }
        }

        private void treeFilters_AfterSelect(object sender, SelectEventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "treeFilters_AfterSelect");
            SetFilterButtonsVisibility();
        }

        /// <summary>
        /// A collapsed group may hide a selected child, so the selection is cleared and the four
        /// selection-dependent buttons are disabled directly, leaving create enabled.
        /// </summary>
        private void treeFilters_AfterCollapse(object sender, NodeEventArgs e)
        {
            Trace.LogEnter("FilterListPanel", "treeFilters_AfterCollapse");
            treeFilters.SelectedNodes.Clear();
            btnEditFilter.Enabled = btnCopyFilter.Enabled = btnDeleteFilter.Enabled = btnSetAsDefaultFilter.Enabled = false;
        }
        #endregion
    }
}

/*
 * Code-behind for a WPF page that shows device configurations in a filter tree and a list grid,
 * next to a tab control of detail panels. A lazily created static ConfigurationManager becomes the
 * page's data context and does most of the work. The page passes tree selection, double-clicks,
 * tab changes and drops on to it, and listens to its PropertyChanged to add or remove grid
 * columns. The one-time wiring in PageBase_Loaded must run before the manager's command binding
 * and the device submenus exist. Column-header sorting is handled locally, as is dragging
 * configuration ids from the list or tree onto organizational-unit or unassigned nodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows.Data;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using GALNENIA.Common.Logger;
using System.Windows.Media;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public partial class ConfigurationPage : PageBase
    {
        /// <summary>
        /// Static, so every page instance uses one manager; it stays null until ConfigManager is
        /// first read.
        /// </summary>
        private static ConfigurationManager _ConfigManager;
        public static ConfigurationManager ConfigManager
        {
            get
            {
                // The manager is built around the page registered as the main window's
                // "ConfigurationPage" resource, which is not necessarily this instance; Refresh
                // runs only when a connection already exists, otherwise the manager starts without
                // loaded data.
                if (_ConfigManager == null)
                {
                    _ConfigManager = new ConfigurationManager((ConfigurationPage)System.Windows.Application.Current.MainWindow.FindResource("ConfigurationPage"));
                    if (Globals.Connection != null)
                    {
                        _ConfigManager.Refresh();
                    }
                }
                return _ConfigManager;
            }
            // Setting null makes the next read create and, if connected, refresh a new manager.
            set { _ConfigManager = value; }
        }

        /// <summary>
        /// Loaded can fire each time the page is shown again, so this flag keeps the wiring and
        /// menu building to the first load.
        /// </summary>
        private bool _FirstLoad = true;
        /// <summary>
        /// The grid and three columns are cached so they can be taken out of the grid and put back
        /// later; GridViewColumn has no Visibility of its own.
        /// </summary>
        private GridView _ConfigView_Grid;
        private GridViewColumn _ConfigView_LastKnownValueColumn;
        private GridViewColumn _ConfigView_OverwriteColumn;
        private GridViewColumn _ConfigView_NewValueColumn;

        public ConfigurationPage()
        {
            Trace.LogEnter(nameof(ConfigurationPage), nameof(ConfigurationPage));
            InitializeComponent();
            // Must follow InitializeComponent; the grid must start with at least four columns, or
            // Columns[3] throws.
            _ConfigView_Grid = (GridView)ViewConfigGrid.View;
            _ConfigView_LastKnownValueColumn = _ConfigView_Grid.Columns[1];
            _ConfigView_OverwriteColumn = _ConfigView_Grid.Columns[2];
            _ConfigView_NewValueColumn = _ConfigView_Grid.Columns[3];
        } //ctor

        /// <summary>
        /// Only two manager properties are acted on; every other property name falls through
        /// without effect.
        /// </summary>
        private void ConfigManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ConfigManager.LastKnownValueColumnVisibility):
                    switch (ConfigManager.LastKnownValueColumnVisibility)
                    {
                        case Visibility.Visible:
                            // The Contains checks make repeated notifications harmless: showing
                            // twice does not insert a duplicate, and hiding twice does not fail;
                            // re-inserting at index 1 puts the column back in its original slot.
                            if (!_ConfigView_Grid.Columns.Contains(_ConfigView_LastKnownValueColumn))
                                _ConfigView_Grid.Columns.Insert(1, _ConfigView_LastKnownValueColumn);
                            break;
                        case Visibility.Hidden:
                        case Visibility.Collapsed:
                            if (_ConfigView_Grid.Columns.Contains(_ConfigView_LastKnownValueColumn))
                                _ConfigView_Grid.Columns.Remove(_ConfigView_LastKnownValueColumn);
                            break;
                    }
                    break;

                case nameof(ConfigManager.OverwriteVisibility):
                    switch (ConfigManager.OverwriteVisibility)
                    {
                        case Visibility.Visible:
                            if (!_ConfigView_Grid.Columns.Contains(_ConfigView_OverwriteColumn))
                            {
                                // Overwrite and new-value columns are shown and hidden as a pair,
                                // though only the overwrite column is tested; they are appended at
                                // the end, so if the grid has columns after index 3 the pair now
                                // follows them.
                                _ConfigView_Grid.Columns.Add(_ConfigView_OverwriteColumn);
                                _ConfigView_Grid.Columns.Add(_ConfigView_NewValueColumn);
                            }
                            break;
                        case Visibility.Hidden:
                        case Visibility.Collapsed:
                            if (_ConfigView_Grid.Columns.Contains(_ConfigView_OverwriteColumn))
                            {
                                _ConfigView_Grid.Columns.Remove(_ConfigView_OverwriteColumn);
                                _ConfigView_Grid.Columns.Remove(_ConfigView_NewValueColumn);
                            }
                            break;
                    }
                    break;
            }
        }

        private void ConfigurationFilterTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Stored in the manager first because UpdateConfigTabsForSelectedTreeItem reads the
            // selection back from the manager.
            ConfigManager.TreeViewSelectedItem = e.NewValue;
            UpdateConfigTabsForSelectedTreeItem();
        } //ConfigurationFilterTree_SelectedItemChanged

        private void UpdateConfigTabsForSelectedTreeItem()
        {
            Trace.LogEnter(nameof(ConfigurationPage), nameof(UpdateConfigTabsForSelectedTreeItem));
            ConfigManager.SetConfigTabVisibilities();
            SetSelectedItemDescription(ConfigManager.TreeViewSelectedItem);
        } //UpdateConfigTabsForSelectedTreeItem

        private void SetSelectedItemDescription(object selectedItem)
        {
            ConfigManager.SetSelectedItemDescription(selectedItem);
        } //SetSelectedItemDescription

        /// <summary>
        /// Chooses a context menu resource by the header type of the tree item: filter nodes supply
        /// their own name; a data row with neither login nor serial is a device group, menu chosen
        /// by whether it has an organizational unit; a row with login or serial is a device
        /// configuration; anything else gets "AllConfigMenu".
        /// </summary>
        private void ContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            Trace.LogEnter(nameof(ConfigurationPage), nameof(ContextMenu_ContextMenuOpening));
            TreeViewItem configTreeItem = (TreeViewItem)sender;
            // Focusing a WPF TreeViewItem also selects it, so the right-clicked item becomes the
            // selected item before any menu command reads the selection.
            configTreeItem.Focus();
            string contextMenuName = string.Empty;
            if (configTreeItem.Header is ConfigurationFilterBase)
            {
                // If the filter reports a null or empty name, no menu opens below, yet the event
                // is still marked handled.
                contextMenuName = ((ConfigurationFilterBase)configTreeItem.Header).ContextMenuName;
            }
            else if (configTreeItem.Header is DataRowView)
            {
                var row = (ConfigurationRow)(configTreeItem.Header as DataRowView).Row;
                if ((row.IsLoginNull()) && (row.IsSerialNull()))
                {
                    if (row.IsOrganizationalUnitIdNull())
                    {
                        contextMenuName = "UnassignedDeviceGroupMenu";
                    }
                    else
                    {
                        contextMenuName = "OrganizationalUnitDeviceGroupMenu";
                    }
                }
                else
                {
                    contextMenuName = "DeviceConfigurationMenu";
                }
            }
            else
            {
                contextMenuName = "AllConfigMenu";
            }
            Trace.LogInfo("contextMenuName = {0}", contextMenuName);
            if (!string.IsNullOrEmpty(contextMenuName))
            {
                _ConfigTreeDrag_MouseClickPosition = null; // disable dragging while context menu is open
                // FindResource throws when the name is not found; the menu is a shared resource,
                // so DataContext and placement are reset on every opening.
                ContextMenu contextMenu = (ContextMenu)FindResource(contextMenuName);
                contextMenu.DataContext = ConfigManager;
                contextMenu.PlacementTarget = configTreeItem;
                contextMenu.Placement = PlacementMode.Relative;
                contextMenu.HorizontalOffset = 18;
                contextMenu.VerticalOffset = 18;
                contextMenu.IsOpen = true;
            }
            // Marking handled stops WPF from opening the element's own ContextMenu after this one.
            e.Handled = true;
        } //ContextMenu_ContextMenuOpening

        private void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter(nameof(ConfigurationPage), nameof(PageBase_Loaded));
            // Focus is set on every load; only the block below is limited to the first.
            Helpers.SetFocus(DetailsPanelTab);
            if (_FirstLoad)
            {
                try
                {
                    // Cleared before the work, so if setup throws it is not retried on a later
                    // load; the finally block still restores the cursor.
                    _FirstLoad = false;
                    Mouse.OverrideCursor = Cursors.Wait;
                    ConfigManager.PropertyChanged += ConfigManager_PropertyChanged;
                    ((DeviceConfigTemplateSelector)FindResource("DeviceConfigTemplateSelector")).Parent = this;
                    DataContext = ConfigManager;
                    // Index 1 is the same list-tab index that TabControl_SelectionChanged treats
                    // as the list tab.
                    ConfigManager.DetailsPanelTabSelectedIndex = 1; // select the device list tab in details panel
                    // Tag holds the selected tree item container; it is seeded with the first item
                    // here and kept current by ConfigurationFilterTree_Selected. Selecting that
                    // item raises SelectedItemChanged, which pushes it into the manager.
                    ConfigurationFilterTree.Tag = (TreeViewItem)ConfigurationFilterTree.Items[0];
                    ((TreeViewItem)ConfigurationFilterTree.Items[0]).IsSelected = true;
                    // Lets the manager's routed command be executed and queried from elements on
                    // this page.
                    CommandBindings.Add(ConfigManager.CommandBinding);
                    ConfigurationFilterTree.Focus();
                    // Submenus are appended to the first item of each menu, so building them only
                    // on first load keeps the entries from being duplicated; the string tells the
                    // command which action to run.
                    BuildDeviceListSubMenu((MenuItem)((ContextMenu)FindResource("UnassignedDevicesMenu")).Items[0], "AddUnassignedDevice");
                    BuildDeviceListSubMenu((MenuItem)((ContextMenu)FindResource("OrganizationalUnitMenu")).Items[0], "AddDeviceGroup");
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
        } //PageBase_Loaded

        /// <summary>
        /// Adds six group items under the parent, each holding one entry per listed LFH code; the
        /// argument order sets the menu order.
        /// </summary>
        private static void BuildDeviceListSubMenu(MenuItem parent, string tag1Value)
        {
            MenuItem item = new MenuItem() { Header = Res.DeviceTypeGroup_DPM };
            AddDevicesToMenu(item, tag1Value, 8000, 8200, 8500);
            parent.Items.Add(item);

            item = new MenuItem() { Header = Res.DeviceTypeGroup_SpeechAir };
            AddDevicesToMenu(item, tag1Value, 1100, 2100);
            parent.Items.Add(item);

            item = new MenuItem() { Header = Res.DeviceTypeGroup_SmartPhone };
            AddDevicesToMenu(item, tag1Value, 7457, 7430);
            parent.Items.Add(item);

            item = new MenuItem() { Header = Res.DeviceTypeGroup_SpeechOne };
            AddDevicesToMenu(item, tag1Value, 6000);
            parent.Items.Add(item);

            item = new MenuItem() { Header = Res.DeviceTypeGroup_SpeechMike };
            AddDevicesToMenu(item, tag1Value, 4000, 4010, 3700, 3710, 3720, 3800, 3810, 3820, 3500, 3510, 3520, 3600, 3610, 3200, 3210, 3220, 3300, 3310, 3000, 3010, 3020);
            parent.Items.Add(item);

            item = new MenuItem() { Header = Res.DeviceTypeGroup_FootControl };
            AddDevicesToMenu(item, tag1Value, 2310, 2330);
            parent.Items.Add(item);
        } //BuildDeviceListSubMenu

        /// <summary>
        /// Each entry keeps its LFH code in Tag and the action string in Tag1, and passes itself as
        /// CommandParameter so the shared ConfigManager.Command gets both; reading ConfigManager
        /// here can create the manager. An empty list leaves the group with no entries.
        /// </summary>
        private static void AddDevicesToMenu(MenuItem parent, string tag1Value, params int[] LFHList)
        {
            foreach (int lfh in LFHList)
            {
                var item = new MultiTagMenuItem();
                item.Header = Common.Device.DeviceInfo.GetDeviceTypeNameWithLFH(lfh);
                item.Tag = lfh;
                item.Tag1 = tag1Value;
                item.Command = ConfigManager.Command;
                item.CommandParameter = item;
                parent.Items.Add(item);
            }
        } //AddDevicesToMenu

        private void ConfigListGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks go on only when Helpers.CheckParentType accepts the clicked element,
            // so clicks outside a list row open nothing.
            if (!Helpers.CheckParentType<ListViewItem>(e.OriginalSource as DependencyObject))
            {
                return;
            }
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                var configListView = (ListView)sender;
                // Editing is offered only for exactly one selected item; with several or none the
                // double-click does nothing.
                if (configListView.SelectedItems.Count == 1)
                {
                    ConfigManager.EditDeviceConfiguration(ConfigurationManager.GetConfigRowFromConfigListItem(configListView.SelectedItem));
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        } //ConfigListGrid_MouseDoubleClick

        /// <summary>
        /// No check of the click source here: any double-click in the tree while a device data row
        /// is selected opens the editor, while filter nodes are ignored.
        /// </summary>
        private void ConfigFilterTree_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                if (ConfigurationFilterTree.SelectedItem is DataRowView)
                {
                    ConfigManager.EditDeviceConfiguration((ConfigurationRow)((DataRowView)ConfigurationFilterTree.SelectedItem).Row);
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        } //ConfigFilterTree_MouseDoubleClick

        /// <summary>
        /// Selected bubbles up from the TreeViewItem container, so OriginalSource gives the item
        /// itself and keeps Tag in step with the selection.
        /// </summary>
        private void ConfigurationFilterTree_Selected(object sender, RoutedEventArgs e)
        {
            ((TreeView)sender).Tag = e.OriginalSource as TreeViewItem;

        } //ConfigurationFilterTree_Selected

        /// <summary>
        /// Writes a status line of assignment, device type and serial or login. For a single row
        /// whose Status is not New, with no organizational unit and no login but serial "X", the
        /// result is the unassigned text, then the type, then the serial label, ": X". With nothing
        /// selected the description is left as it was.
        /// </summary>
        private void ConfigListGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView lv = (ListView)sender;
            if (lv.SelectedItems.Count > 1)
            {
                ConfigManager.SelectedItemDescription = Res.MultipleItemsSelected;
                return;
            }
            object selected = lv.SelectedItem;
            if (selected != null)
            {
                var row = ConfigurationManager.GetConfigRowFromConfigListItem(selected);
                if (row == null)
                {
                    ConfigManager.SelectedItemDescription = string.Empty;
                }
                else
                {
                    string assignment = string.Empty;
                    // Status New is tested first, so a new device shows the new-devices text even
                    // if it already has an organizational unit.
                    if (row.Status == (int)ConfigurationState.New)
                    {
                        assignment = Res.ManagementConsole_ConfigurationPage_NewDevices;
                    }
                    else if (row.IsOrganizationalUnitIdNull())
                    {
                        assignment = Res.ManagementConsole_ConfigurationPage_UnassignedDevices;
                    }
                    else
                    {
                        // Single throws if the unit id is missing from the OrganizationalUnit
                        // table or occurs more than once.
                        assignment = ConfigurationManager.ConfigDS.OrganizationalUnit.Rows.Cast<OrganizationalUnitRow>().Single(o => o.Id == row.OrganizationalUnitId).Name;
                    }
                    string deviceType = row.DeviceTypeName;
                    // Login wins when present; the serial is shown only when login is null.
                    string serialLogin = row.IsLoginNull() ? (Res.ManagementConsole_ConfigurationColumn_Serial + ": " + row.Serial) : (Res.ManagementConsole_ConfigurationColumn_Login + ": " + row.Login);

                    ConfigManager.SelectedItemDescription = assignment + ", " + deviceType + ", " + serialLogin;
                }
            }
        } //ConfigListGrid_SelectionChanged

        private void NavigationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Trace.LogEnter(nameof(ConfigurationPage), nameof(NavigationCommand_Executed), "CommandParameter={0}", e.Parameter);
            // The command parameter is a tab name; the cast throws if a non-string parameter is
            // bound.
            TabItem tab = Helpers.FindTabPageByName(DetailsPanelTab, (string)e.Parameter, true);
            if (tab != null)
            {
                DetailsPanelTab.SelectedItem = tab;
            }
        } //NavigationCommand_Executed

        private void NavigationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            Trace.LogEnter(nameof(ConfigurationPage), nameof(NavigationCommand_CanExecute), "CommandParameter={0}", e.Parameter);
            TabItem tab = Helpers.FindTabPageByName(DetailsPanelTab, (string)e.Parameter, true);
            // Disables navigation when no tab of that name is found by the same lookup that
            // Executed uses.
            e.CanExecute = tab != null;
            e.Handled = true;
        } //NavigationCommand_CanExecute

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ConfigManager == null)
            {
                return;
            }
            // SelectionChanged also bubbles up from lists and combo boxes inside the tabs; taking
            // only a TabControl source filters those out.
            TabControl tab = e.Source as TabControl;
            if (tab == null)
            {
                return;
            }

            // Indexes 0 and 1, and -1 when nothing is selected, go to the manager's filter
            // handler, with isListTab true only for index 1; every index except 1 then refreshes
            // the configuration tabs.
            if (tab.SelectedIndex < 2) // tab for list, tab for view config, tab for template config; 2 first are filtered by device/template
            {
                bool isListTab = tab.SelectedIndex == 1;
                ConfigManager.FilterTabSelectionChanged(sender, isListTab);
                if (!isListTab)
                {
                    UpdateConfigTabsForSelectedTreeItem();
                }
            }
            else
            {
                UpdateConfigTabsForSelectedTreeItem();
            }
        } //TabControl_SelectionChanged

        /// <summary>
        /// Sort state survives between clicks. Clicking Serial sorts ascending, clicking it again
        /// descending, then clicking Status sorts ascending and clears the arrow on Serial.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;
        private void ConfigListGrid_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (e.OriginalSource as GridViewColumnHeader);
            // The padding header is the filler to the right of the last column and has no column
            // to sort.
            if (column == null || column.Role == GridViewColumnHeaderRole.Padding)
            {
                // no recognized column
                return;
            }

            ListSortDirection newDir;
            if (column != _lastHeaderClicked)
            {
                newDir = ListSortDirection.Ascending;
            }
            else if (_lastDirection == ListSortDirection.Ascending)
            {
                newDir = ListSortDirection.Descending;
            }
            else
            {
                newDir = ListSortDirection.Ascending;
            }

            // The header must be a string that matches a mapped text exactly; a non-string header
            // gives null and, like any unknown text, makes the mapping throw before any sort or
            // arrow change.
            String header = column.Column.Header as string;
            string sortBy = MapConfigGrifHeaderToColumnName(header);

            SortConfigList(sortBy, newDir);

            if (newDir == ListSortDirection.Ascending)
            {
                column.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
            }
            else
            {
                column.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
            }

            if (_lastHeaderClicked != null && _lastHeaderClicked != column)
            {
                _lastHeaderClicked.Column.HeaderTemplate = null;
            }

            _lastHeaderClicked = column;
            _lastDirection = newDir;
        } //ConfigListGrid_Click

        /// <summary>
        /// Turns the visible header text into the property name for the SortDescription;
        /// "Assignment" sorts by Login, and three headers map to themselves.
        /// </summary>
        private static string MapConfigGrifHeaderToColumnName(string header)
        {
            string columnName;

            switch (header)
            {
                case "Device type":
                    columnName = "DeviceType";
                    break;
                case "Assignment":
                    columnName = "Login";
                    break;
                case "Update status":
                    columnName = "UpdateStatus";
                    break;
                case "Last modified":
                    columnName = "LastModified";
                    break;
                case "Organizational unit":
                    columnName = "OrganizationalUnitName";
                    break;
                case "Product":
                    columnName = "LFH";
                    break;
                case "Serial":
                case "Status":
                case "Comment":
                    columnName = header;
                    break;
                default:
                    throw new InvalidOperationException("INTERNAL ERROR: unknown column match: " + header);
            }
            return columnName;
        } //MapConfigGrifHeaderToColumnName

        private void SortConfigList(string sortBy, ListSortDirection direction)
        {
            // The default view is the one the grid shows, so sorting it reorders the grid
            // directly.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(ConfigListGrid.ItemsSource);

            // Any earlier sort key is dropped, so the list is always sorted by a single column.
            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        } //SortConfigList

        private Point _ConfigListDrag_MouseClickPosition;

        private void ConfigListGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Press point relative to the root element, compared in ConfigListGrid_MouseMove to
            // find out when the drag threshold is crossed.
            _ConfigListDrag_MouseClickPosition = e.GetPosition(null);
        } //ConfigListGrid_PreviewMouseLeftButtonDown

        private void ConfigListGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only with the left button held, at least one selected row, the pointer
            // over a row, and movement past the system drag distance on either axis.
            if (e.LeftButton == MouseButtonState.Pressed && ConfigListGrid.SelectedItems.Count > 0
                && Helpers.CheckParentType<ListViewItem>(e.OriginalSource as DependencyObject))
            {
                Vector diff = e.GetPosition(null) - _ConfigListDrag_MouseClickPosition;
                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Each selected item must be a DataRowView with an int Id column, or the cast
                    // throws; the ids of all selected rows travel as one int array.
                    int[] ids = ConfigListGrid.SelectedItems.Cast<DataRowView>().Select(row => (int)row["Id"]).ToArray();
                    DataObject data = new DataObject("MoveDeviceConfigurationsToOrganizationalUnit", ids);
                    // DoDragDrop blocks until the drop finishes or is cancelled.
                    DragDrop.DoDragDrop(ConfigListGrid, data, DragDropEffects.All);
                }
            }
        } //ConfigListGrid_MouseMove

        /// <summary>
        /// Nullable so that opening a context menu can clear it; while null the tree cannot start a
        /// drag until the next press.
        /// </summary>
        private Point? _ConfigTreeDrag_MouseClickPosition = null;
        private void ConfigurationFilterTree_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _ConfigTreeDrag_MouseClickPosition = e.GetPosition(null);
        } //ConfigurationFilterTree_PreviewMouseLeftButtonDown

        private void ConfigurationFilterTree_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && _ConfigTreeDrag_MouseClickPosition.HasValue)
            {
                var drv = ConfigurationFilterTree.SelectedItem as DataRowView;
                if (drv != null)
                {
                    ConfigurationRow row = drv.Row as ConfigurationRow;
                    if (row != null)
                    {
                        // Only device configurations, rows with login or serial, can be dragged
                        // from the tree, and one id at a time.
                        if (!row.IsLoginNull() || !row.IsSerialNull()) // must be configuration - unassigned group has no login or serial
                        {
                            Vector diff = e.GetPosition(null) - _ConfigTreeDrag_MouseClickPosition.Value;
                            if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance
                                || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                            {
                                int[] ids = new int[] { row.Id };
                                DataObject data = new DataObject("MoveDeviceConfigurationsToOrganizationalUnit", ids);
                                DragDrop.DoDragDrop(ConfigurationFilterTree, data, DragDropEffects.All);
                            }
                        }
                    } //if (row != null)
                } //if (drv !=  null)
            } //if (e.LeftButton == MouseButtonState.Pressed ...)
        } //ConfigurationFilterTree_MouseMove

        private void ConfigurationFilterTree_DragOver(object sender, DragEventArgs e)
        {
            // Defaults to no drop and marks the event handled; Move is allowed only for the custom
            // format over an organizational-unit or unassigned node.
            e.Handled = true;
            e.Effects = DragDropEffects.None;

            if (e.Data.GetDataPresent("MoveDeviceConfigurationsToOrganizationalUnit"))
            {
                if (GetTargetOrgUnitIdForDrop(e.OriginalSource as UIElement) != null)
                {
                    e.Effects = DragDropEffects.Move;
                }
            }
        } //ConfigurationFilterTree_DragOver

        private void ConfigurationFilterTree_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("MoveDeviceConfigurationsToOrganizationalUnit"))
            {
                // The target is looked up again at drop time; when none is found the event is left
                // unhandled and nothing moves.
                Tuple<int, string> targetOrgUnit = GetTargetOrgUnitIdForDrop(e.OriginalSource as UIElement);
                if (targetOrgUnit != null)
                {
                    e.Handled = true;
                    int[] ids = (int[])e.Data.GetData("MoveDeviceConfigurationsToOrganizationalUnit");
                    // An id of -1 with a null name is the unassigned target from
                    // GetTargetOrgUnitIdForDrop.
                    ConfigManager.MoveDeviceConfigurationsToOrganizationalUnit(ids, targetOrgUnit.Item1, targetOrgUnit.Item2);
                }
            }
        } //ConfigurationFilterTree_Drop

        /// <summary>
        /// Uses only the nearest TreeViewItem: an organizational-unit header gives its id and name,
        /// the unassigned node gives (-1, null), and any other item gives null, even a device row
        /// nested under a unit.
        /// </summary>
        private Tuple<int, string> GetTargetOrgUnitIdForDrop(UIElement element)
        {
            TreeViewItem ti = GetNearestContainer<TreeViewItem>(element);
            if (ti != null)
            {
                OrganizationalUnit ou = ti.Header as OrganizationalUnit;
                if (ou != null)
                {
                    return new Tuple<int, string>(ou.Id, ou.Name);
                }
                else if (ti.Header is UnassignedDevices)
                {
                    return new Tuple<int, string>(-1, null);
                }
            }
            return null;
        } //GetTargetOrgUnitIdForDrop

        /// <summary>
        /// Checks the element itself first, then climbs visual parents until a T is found; the walk
        /// also ends when a parent is null or not a UIElement, and then null is returned.
        /// </summary>
        private T GetNearestContainer<T>(UIElement element) where T : UIElement
        {
            T container = element as T;
            while ((container == null) && (element != null))
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;
                container = element as T;
            }
            return container;
        } //GetNearestContainer
    } //ConfigurationPage
} //namespace

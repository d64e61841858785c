/*
 * Acts as the view model behind the configuration page. It holds the PRDM2Config data set loaded
 * from the server and exposes a filtered DataView of display rows. It routes one static
 * RoutedCommand, told apart by a string or MultiTagMenuItem parameter, to handlers that add, edit,
 * move, delete and export device configurations and organizational units. Handlers that change
 * data send the changed rows to a ManagementConsole web service endpoint, then accept or reject
 * the local changes, and several call Refresh. Refresh reloads ConfigDS, reattaches the
 * row-changed handler, rebuilds the filter tree and restores the selected details tab.
 * SetConfigTabVisibilities turns the current tree selection into bindable tab, column and editor
 * visibility values, and picks either the list editor or the multi-page editor for the selected
 * device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using GALNENIA.Common.UI;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Data;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;
using System.Diagnostics;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System.Windows.Resources;
using System.Windows.Threading;
using System.IO;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.RemoteDeviceManager.ClientCommon.Telemetry;
using Trace = GALNENIA.Common.Logger.Trace;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Bindable state and command handling for one ConfigurationPage. ConfigDS is static, so every
    /// instance and the static helpers below read the same data set, and only Refresh replaces it.
    /// </summary>
    public class ConfigurationManager : NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// One command instance is shared by all menus, hotkeys and buttons of the page.
        /// CommandBinding_CanExecute and CommandBinding_Executed tell the actions apart by
        /// e.Parameter alone.
        /// </summary>
        public static RoutedCommand StaticCommand = new RoutedCommand();

        public delegate void RefreshDelegate();
        /// <summary>
        /// Raised from Refresh after ConfigDS has been reloaded and ConfigView rebound, but before
        /// the filter tree is rebuilt, so subscribers already see the new data.
        /// </summary>
        public event RefreshDelegate Refreshed;

        private string _LastConnected;
        public string LastConnected
        {
            get { return _LastConnected; }
            set { SetValue(ref _LastConnected, value, "LastConnected"); }
        }

        private string _SelectedItemDescription;
        public string SelectedItemDescription
        {
            get { return _SelectedItemDescription; }
            set { SetValue(ref _SelectedItemDescription, value, "SelectedItemDescription"); }
        }

        private string _ViewConfigTabHeaderTitle;
        public string ViewConfigTabHeaderTitle
        {
            get { return _ViewConfigTabHeaderTitle; }
            set { SetValue(ref _ViewConfigTabHeaderTitle, value, "ViewConfigTabHeaderTitle"); }
        }

        /// <summary>
        /// The same DataView instance is kept for the object's whole lifetime. Refresh swaps its
        /// Table and RowFilter instead of creating a new view, so anything bound to ConfigView
        /// stays attached without a change notification.
        /// </summary>
        private DataView _ConfigView = new DataView();
        /// <summary>
        /// Public and static, so code outside this class also reads it. It is null until the first
        /// Refresh call, and each Refresh replaces it with a freshly downloaded data set.
        /// </summary>
        public static PRDM2Config ConfigDS;

        public DataView ConfigView
        {
            get { return _ConfigView; }
        }

        public CustomFilter CustomFilter { get; private set; }

        /// <summary>
        /// Write-only shortcut that replaces the current RowFilter of ConfigView.
        /// SetConfigTabVisibilities uses it to narrow the list to the selected tree node.
        /// </summary>
        public string ConfigRowFilter
        {
            set { _ConfigView.RowFilter = value; }
        }

        /// <summary>
        /// Organizational units and special groups shown in the tree. The tree builder fills it
        /// during Refresh, and the add and rename handlers check new names against it, ignoring
        /// case.
        /// </summary>
        private ConfigurationUnitBaseList _ConfigurationUnitBaseList = new ConfigurationUnitBaseList();
        public ConfigurationUnitBaseList ConfigurationFilterList
        {
            get { return _ConfigurationUnitBaseList; }
        }

        private Visibility _LastKnownValueColumnVisibility;
        private Visibility _OverwriteVisibility;

        public Visibility LastKnownValueColumnVisibility
        {
            get { return _LastKnownValueColumnVisibility; }
            set { SetValue(ref _LastKnownValueColumnVisibility, value, "LastKnownValueColumnVisibility"); }
        }
        public Visibility OverwriteVisibility
        {
            get { return _OverwriteVisibility; }
            set { SetValue(ref _OverwriteVisibility, value, "OverwriteVisibility"); }
        }
        public RoutedCommand Command
        {
            get { return StaticCommand; }
        }

        private ConfigurationPage _Page;

        private ConfigEditList _ConfigViewList;
        public ConfigEditList ConfigViewList
        { 
            get { return _ConfigViewList; } 
            set
            {
                SetValue(ref _ConfigViewList, value, "ConfigViewList");
            }
        }

        public TemplateConfigurationViewModel TemplateConfigurationVM { get; private set; }

        /// <summary>
        /// Nothing is loaded here. ConfigDS stays unset until Refresh runs, so the page has to call
        /// Refresh before any handler that reads ConfigDS. Application.Current.MainWindow must
        /// already exist, because the refresh binding is registered on it.
        /// </summary>
        public ConfigurationManager(ConfigurationPage page)
        {
            Trace.LogEnter("ConfigurationManager", "ConfigurationManager");
            CustomFilter = new CustomFilter(Globals.FactoryDefault);
            _Page = page;

            // Save command
            CommandBinding = new CommandBinding(Command);
            // This binding is not added to any element here; the page reads the CommandBinding
            // property to register it. The refresh binding below, by contrast, is attached
            // straight to the main window, so Refresh can be triggered from anywhere in that
            // window.
            CommandBinding.CanExecute += CommandBinding_CanExecute;
            CommandBinding.Executed += CommandBinding_Executed;

            CommandBinding refreshCommandBinding = new CommandBinding(ManagementMainWindow.RefreshCommand);
            refreshCommandBinding.CanExecute += RefreshCommandBinding_CanExecute;
            refreshCommandBinding.Executed += RefreshCommandBinding_Executed;
            Application.Current.MainWindow.CommandBindings.Add(refreshCommandBinding);

            ConfigViewList = new ConfigEditList();
            TemplateConfigurationVM = new TemplateConfigurationViewModel();
            // Any change reported by the template view model triggers a full reload of ConfigDS
            // and a rebuild of the tree.
            TemplateConfigurationVM.Changed += () => { Refresh(); };

            CreateTemplateFromGroupConfigCommand = new RelayCommand(() => { CreateTemplateFromGroupConfig(); });
        }

        /// <summary>
        /// Attached to ConfigDS.Configuration in Refresh. Only Add and Change actions are handled;
        /// deletes, commits and rollbacks pass through without any work. Exceptions are logged and
        /// swallowed, so a failed display-row fetch does not abort the DataTable operation that
        /// raised the event.
        /// </summary>
        private void Configuration_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            try
            {
                var configRow = e.Row as PRDM2Config.ConfigurationRow;

                switch (e.Action)
                {
                    case DataRowAction.Add:
                        AddConfig(configRow);
                        break;
                    case DataRowAction.Change:
                        UpdateConfig(configRow);
                        break;
                }
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);
            }
        }

        /// <summary>
        /// A row without an organizational unit is registered as a special group in the tree list.
        /// The matching display row is then fetched by Id and merged into ConfigurationDisplayList.
        /// DataTable.Merge matches rows on the primary key, so an existing display row is updated
        /// rather than duplicated.
        /// </summary>
        private void UpdateConfig(PRDM2Config.ConfigurationRow configRow)
        {
            if(configRow.IsOrganizationalUnitIdNull())
            {
                _ConfigurationUnitBaseList.AddSpecialGroup(configRow);
            }
            var tmpds = WebServiceClient.Call<PRDM2Config>(string.Format("api/ManagementConsole/GetConfigurationDisplayRow/{0}", configRow.Id));
            ConfigDS.ConfigurationDisplayList.Merge(tmpds.ConfigurationDisplayList);
        }

        private void AddConfig(PRDM2Config.ConfigurationRow configRow)
        {
            if (configRow.IsOrganizationalUnitIdNull())
            {
                _ConfigurationUnitBaseList.AddSpecialGroup(configRow);
            }
            var tmpds = WebServiceClient.Call<PRDM2Config>(string.Format("api/ManagementConsole/GetConfigurationDisplayRow/{0}", configRow.Id));
            ConfigDS.ConfigurationDisplayList.Merge(tmpds.ConfigurationDisplayList);
        }

        /// <summary>
        /// The wait cursor is cleared and focus is returned to the tree in finally, so both happen
        /// even when Refresh throws.
        /// </summary>
        private void RefreshCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                PRDMTelemetry.TrackEvent("Refresh");
                Mouse.OverrideCursor = Cursors.Wait;
                Refresh();
            }
            finally
            {
                Mouse.OverrideCursor = null;
                _Page.ConfigurationFilterTree.Focus();
            }
        }

        private void RefreshCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Refresh is offered only while ConnectionManager reports a live connection, since
            // Refresh downloads the whole configuration list from the server.
            e.CanExecute = ConnectionManager.Instance.Connected;
        }

        public CommandBinding CommandBinding { get; private set; }

        /// <summary>
        /// Every action is disabled while this page is not the active one. After that, string
        /// parameters are checked by name and MultiTagMenuItem parameters by their Tag1 group. Any
        /// other string falls through to enabled, and so does a menu item whose Tag1 is not a
        /// string.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!_Page.IsActivePage)
            {
                e.CanExecute = false;
                return;
            }

            if (e.Parameter is string)
            {
                // Adding a device is allowed only on a group configuration row or on an active
                // special device group. Device rows and organizational units leave the action
                // disabled.
                if (e.Parameter as string == "AddNewDevice")
                {
                    var selectedItem = ((ConfigurationPage)sender).ConfigurationFilterTree.SelectedItem;

                    bool selectedItemIsOrgUnitConfig = false;
                    if (selectedItem is DataRowView)
                    {
                        var configRow = (PRDM2Config.ConfigurationRow)(selectedItem as DataRowView).Row;

                        // The class tells rows apart by a fixed rule: a group configuration row
                        // has neither Serial nor Login set, while a device configuration row has
                        // one of them. The same test appears in SetSelectedItemDescription and
                        // SetConfigTabVisibilities.
                        selectedItemIsOrgUnitConfig = configRow.IsSerialNull() && configRow.IsLoginNull();
                    }

                    bool selectedItemIsNewDevicesDeviceGroup = selectedItem is SpecialDeviceGroup && (selectedItem as SpecialDeviceGroup).ConfigurationStatus == ConfigurationState.Active;

                    e.CanExecute = selectedItemIsOrgUnitConfig || selectedItemIsNewDevicesDeviceGroup;
                }
                else if (e.Parameter as string == "EditDeviceConfiguration" || e.Parameter as string == "EditDeviceConfigurationByHotkey")
                {
                    // When the command comes from a ListView while the view-config tab (index 1)
                    // is shown, it is always enabled. In every other case exactly one row must be
                    // selected in ConfigListGrid.
                    if (e.Source is ListView)
                    {
                        if (DetailsPanelTabSelectedIndex == 1)
                        {
                            e.CanExecute = true;
                        }
                        else
                        {
                            e.CanExecute = ((ConfigurationPage)sender).ConfigListGrid.SelectedItems.Count == 1;
                        }
                    }
                    else
                    {
                        e.CanExecute = ((ConfigurationPage)sender).ConfigListGrid.SelectedItems.Count == 1;
                    }
                }
                else if (e.Parameter as string == "MoveToOrganizationalUnit" || e.Parameter as string == "DeleteDeviceConfig" || e.Parameter as string == "DeleteDeviceConfigByHotkey")
                {
                    // Move and delete follow the same pattern as edit, but accept any non-empty
                    // selection in ConfigListGrid instead of exactly one row.
                    if (e.Source is ListView)
                    {
                        if (DetailsPanelTabSelectedIndex == 1)
                        {
                            e.CanExecute = true;
                        }
                        else
                        {
                            e.CanExecute = ((ConfigurationPage)sender).ConfigListGrid.SelectedItems.Count > 0;
                        }
                    }
                    else
                    {
                        e.CanExecute = ((ConfigurationPage)sender).ConfigListGrid.SelectedItems.Count > 0;
                    }
                }
                else if (e.Parameter as string == "EditDeviceConfigurationOnOrgUnitGroupInTree" || e.Parameter as string == "EditDeviceConfigurationUnderOrgUnitInTree" || e.Parameter as string == "DeleteDeviceConfigUnderOrgUnitInTree")
                {
                    e.CanExecute = true;
                }
                else if (e.Parameter as string == "SetupAuthorPINLinking")
                {
                    // The setting is read from Globals.GetServerSettings(false) each time
                    // CanExecute is queried. The action is enabled only when the first SystemInfo
                    // row has AuthorPINLinkingMode equal to 1.
                    var settings = Globals.GetServerSettings(false);
                    e.CanExecute = settings.SystemInfo.First().AuthorPINLinkingMode == 1;
                }
                else
                {
                    e.CanExecute = true;
                }
            }
            else if (e.Parameter is MultiTagMenuItem)
            {
                var parameter = (MultiTagMenuItem)e.Parameter;
                if (!(parameter.Tag1 is string))
                {
                    e.CanExecute = true;
                }
                else
                {
                    var menuGroup = (string)parameter.Tag1;
                    if (menuGroup == "AddUnassignedDevice")
                    {
                        e.CanExecute = true;
                    }
                    else if (menuGroup == "AddDeviceGroup")
                    {
                        // Each organizational unit may hold one group configuration per LFH. For
                        // example, for unit Id 5 and Tag 3 the select is "Serial IS NULL AND Login
                        // IS NULL AND OrganizationalUnitId=5 AND LFH=3". Any matching row disables
                        // the menu entry.
                        OrganizationalUnit currentOrgUnit = (OrganizationalUnit)Helpers.GetParent<TreeView>((TreeViewItem)e.OriginalSource).SelectedItem;
                        var result = ConfigDS.Configuration.Select($"Serial IS NULL AND Login IS NULL AND OrganizationalUnitId={currentOrgUnit.Id} AND LFH={(int)parameter.Tag}");
                        e.CanExecute = result.Length == 0;
                    }
                    else
                    {
                        e.CanExecute = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the action named by e.Parameter under a wait cursor, which is always cleared in
        /// finally. Exceptions from the handlers are not caught here.
        /// </summary>
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Trace.LogEnter("ConfigurationManager", "CommandBinding_Executed");
            Trace.LogInfo("e.Parameter = {0}", e.Parameter);
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The tree is located only when the command comes from a TreeViewItem, and pane
                // stays null otherwise. The cases that read pane.SelectedItem expect the command
                // to be raised from a tree item's context menu.
                System.Windows.Controls.TreeView pane = null;
                if (e.OriginalSource is TreeViewItem)
                {
                    pane = Helpers.GetParent<TreeView>((TreeViewItem)e.OriginalSource);
                }

                if (e.Parameter is MultiTagMenuItem)
                {
                    // Handle multi parameterized ContextMenus
                    var parameter = (MultiTagMenuItem)e.Parameter;
                    // For multi-tag menu items, Tag1 names the menu group and Tag carries the LFH
                    // as an int. Group names other than the two below do nothing.
                    var menuGroup = (string)parameter.Tag1;
                    if (menuGroup == "AddUnassignedDevice")
                    {
                        AddUnassignedDevice((int)parameter.Tag);
                    }
                    else if (menuGroup == "AddDeviceGroup")
                    {
                        AddDeviceGroup((OrganizationalUnit)pane.SelectedItem, (int)parameter.Tag);
                    }
                }
                else
                {
                    // String parameters are dispatched by name. A string matching no case does
                    // nothing, apart from the wait cursor.
                    switch ((string)e.Parameter)
                    {
                        case "MoveToOrgUnit":
                            // Tree variant: moves only the configuration selected in the tree,
                            // passing its single Id to the params overload.
                            MoveToOrganizationalUnit(((PRDM2Config.ConfigurationRow)((DataRowView)((ConfigurationPage)sender).ConfigurationFilterTree.SelectedItem).Row).Id);
                            break;

                        // Main menu and context menu on config list
                        case "MoveToOrganizationalUnit":

                            // List variant: collects the Id column of every selected row in
                            // ConfigListGrid and moves them all in one call.
                            MoveToOrganizationalUnit(
                                ((ConfigurationPage)sender).ConfigListGrid.SelectedItems
                                .Cast<DataRowView>()
                                .Select((DataRowView row) => (int)row["Id"])
                                .ToArray()
                            );

                            break;

                        // Main menu and context menu on config and org unit, config list and ViewConfigurationPane/ConfigDetails
                        case "EditDeviceConfiguration":
                        case "EditDeviceConfigurationOnOrgUnitGroupInTree":
                        case "EditDeviceConfigurationUnderOrgUnitInTree":
                            // The row to edit comes from one of three places: the grid's own
                            // SelectedItem, the Content of the ListViewItem that raised the
                            // command, or, failing both, the tree selection.
                            if (e.OriginalSource == ((ConfigurationPage)sender).ConfigListGrid)
                            {
                                var configRow = GetConfigRowFromConfigListItem(((ListView)e.OriginalSource).SelectedItem);
                                EditDeviceConfiguration(configRow);
                            }
                            else if (e.OriginalSource is ListViewItem)
                            {
                                var configRow = GetConfigRowFromConfigListItem(((ListViewItem)e.OriginalSource).Content);
                                EditDeviceConfiguration(configRow);
                            }
                            else
                            {
                                EditDeviceConfiguration((PRDM2Config.ConfigurationRow)((DataRowView)((ConfigurationPage)sender).ConfigurationFilterTree.SelectedItem).Row);
                            }
                            break;

                        case "EditDeviceConfigurationByHotkey":
                            {
                                // Editing by hotkey needs at most one active row. No row means
                                // nothing happens, and more than one row makes SingleOrDefault
                                // throw.
                                var first = FindActiveConfig((ConfigurationPage)sender).SingleOrDefault();
                                if (first != null)
                                {
                                    EditDeviceConfiguration(GetConfigRowFromDataRowView(first));
                                }
                            }
                            break;

                        // Main menu on tree
                        case "AddOrgUnit":
                            AddOrganizationalUnit();
                            break;

                        // Context menu on org unit
                        case "RenameOrgUnit":
                            // Rename, delete and PIN linking read the organizational unit from the
                            // tree that contains the clicked item, not from
                            // ConfigurationFilterTree.
                            RenameOrganizationalUnit((OrganizationalUnit)pane.SelectedItem);
                            break;

                        case "DeleteOrgUnit":
                            DeleteOrganizationalUnit((OrganizationalUnit)pane.SelectedItem);
                            break;

                        case "AddNewDevice":
                            AddNewDevice(((ConfigurationPage)sender).ConfigurationFilterTree.SelectedItem);
                            break;

                        case "AddNewDeviceToDeviceGroup":
                            // Both variants add a device. The first passes a group configuration
                            // row, so the new device gets that row's organizational unit. The
                            // second passes only the special group's LFH, so no unit is attached.
                            AddNewDeviceToDeviceGroup((PRDM2Config.ConfigurationRow)((DataRowView)pane.SelectedItem).Row);
                            break;

                        case "AddNewDeviceToUnassignedDeviceGroup":
                            AddNewDeviceToDeviceGroup(((SpecialDeviceGroup)pane.SelectedItem).LFH);
                            break;

                        case "DeleteDeviceConfig":
                        case "DeleteDeviceConfigUnderOrgUnitInTree":
                            if (e.OriginalSource == ((ConfigurationPage)sender).ConfigListGrid)
                            {
                                // Deletion takes the grid's whole selection, the whole selection
                                // of the ListView holding the clicked item, or the single tree
                                // selection. DeleteDeviceConfiguration asks for confirmation once
                                // for the whole batch.
                                DeleteDeviceConfiguration(((ListView)e.OriginalSource).SelectedItems.Cast<DataRowView>());
                            }
                            else if (e.OriginalSource is ListViewItem)
                            {
                                var parent = Helpers.GetParent<ListView>((ListViewItem)e.OriginalSource);
                                DeleteDeviceConfiguration(parent.SelectedItems.Cast<DataRowView>());
                            }
                            else
                            {
                                DeleteDeviceConfiguration(new DataRowView[] { (DataRowView)((ConfigurationPage)sender).ConfigurationFilterTree.SelectedItem });
                            }

                            break;

                        case "DeleteDeviceConfigByHotkey":
                            // Deletes every row FindActiveConfig yields. An empty result returns
                            // before the confirmation dialog is shown.
                            DeleteDeviceConfiguration(FindActiveConfig((ConfigurationPage)sender));
                            break;

                        // Main menu and context menu on group
                        case "DeleteDeviceGroup":
                            {
                                var dataView = (DataRowView)((ConfigurationPage)sender).ConfigurationFilterTree.SelectedItem;
                                DeleteDeviceGroup(dataView);
                                break;
                            }

                        case "ExportConfigList":
                            ExportConfigList();
                            break;

                        case "Filter":
                            PRDMTelemetry.TrackEvent("Custom filter");
                            DoCustomFiltering(sender);
                            break;

                        case "SetupAuthorPINLinking":
                            SetupAuthorPINLinkingForOrgUnit((OrganizationalUnit)pane.SelectedItem);
                            break;
                    }
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Index into the details tab control. The code uses 0 for the configuration list tab and 1
        /// for the view-config tab, as set by DoCustomFiltering and SetConfigTabVisibilities.
        /// </summary>
        private int _DetailsPanelTabSelectedIndex;
        public int DetailsPanelTabSelectedIndex
        {
            get { return _DetailsPanelTabSelectedIndex; }
            set { SetValue(ref _DetailsPanelTabSelectedIndex, value, "DetailsPanelTabSelectedIndex"); }
        }

        /// <summary>
        /// Rebuilds the custom filter, applies it to ConfigView and shows its readable form as the
        /// description. It then shows only the list tab and selects it (index 0).
        /// </summary>
        private void DoCustomFiltering(object sender)
        {
            CustomFilter.Update();
            _ConfigView.RowFilter = CustomFilter.Filter;
            SelectedItemDescription = CustomFilter.FilterToDisplay;
            ConfigListTabVisibility = Visibility.Visible;
            ViewConfigTabVisibility = Visibility.Collapsed;
            DetailsPanelTabSelectedIndex = 0;
        }

        /// <summary>
        /// Set from the page's tree selection. SetConfigTabVisibilities reads it, and Refresh
        /// passes it to the tree builder so the same node can stay selected after a reload.
        /// </summary>
        public object TreeViewSelectedItem { get; set; }

        private Visibility _ConfigListTabVisibility;
        public Visibility ConfigListTabVisibility
        {
            get { return _ConfigListTabVisibility; }
            set { SetValue(ref _ConfigListTabVisibility, value, "ConfigListTabVisibility"); }
        }
        private Visibility _ViewConfigTabVisibility;
        public Visibility ViewConfigTabVisibility
        {
            get { return _ViewConfigTabVisibility; }
            set { SetValue(ref _ViewConfigTabVisibility, value, "ViewConfigTabVisibility"); }
        }

        /// <summary>
        /// Iterator method, so none of its code runs, including the log calls, until the result is
        /// enumerated. The three sources (list tab, details tab, tree) are checked one after
        /// another with no early exit, so rows from more than one source are yielded whenever all
        /// their conditions hold.
        /// </summary>
        private IEnumerable<DataRowView> FindActiveConfig(ConfigurationPage page)
        {
            Trace.LogEnter("ConfigurationManager", "FindActiveConfig");

            // List rows count only when the list tab is visible, selected and holds keyboard
            // focus, and the selection is made of DataRowView items.
            if (ConfigListTabVisibility == Visibility.Visible
                && page.ConfigListTab.IsSelected
                && page.ConfigListGrid.SelectedItems.Count > 0
                && page.ConfigListGrid.SelectedItem is DataRowView
                && page.ConfigListTab.IsKeyboardFocusWithin)
            {
                Trace.LogInfo("ConfigurationManager.FindActiveConfig in config list");
                foreach (var item in page.ConfigListGrid.SelectedItems)
                {
                    yield return (DataRowView)item;
                }
            }
            
            if (ViewConfigTabVisibility == Visibility.Visible 
                && page.ViewConfigTab.IsSelected 
                && page.ViewConfigTab.IsKeyboardFocusWithin)
            {
                Trace.LogInfo("ConfigurationManager.FindActiveConfig in config details");
                // The details tab shows the configuration chosen in the tree, so the tree's
                // selected row is yielded for it.
                var dataView = (DataRowView)page.ConfigurationFilterTree.SelectedItem;
                yield return dataView;
            }

            if (page.ConfigurationFilterTree.SelectedItem != null 
                && page.ConfigurationFilterTree.SelectedItem is DataRowView
                && page.ConfigurationFilterTree.IsKeyboardFocusWithin)
            {
                Trace.LogInfo("ConfigurationManager.FindActiveConfig in tree");
                var dataView = (DataRowView)page.ConfigurationFilterTree.SelectedItem;
                yield return dataView;
            }

            Trace.LogInfo("ConfigurationManager.FindActiveConfig nothing");
        }

        /// <summary>
        /// An active special group supplies only its LFH. Any other item is cast to a DataRowView
        /// of a group configuration row, which also supplies the organizational unit.
        /// </summary>
        private void AddNewDevice(object selectedTreeItem)
        {
            if (selectedTreeItem is SpecialDeviceGroup 
                && (selectedTreeItem as SpecialDeviceGroup).ConfigurationStatus == ConfigurationState.Active)
            {
                AddNewDeviceToDeviceGroup((selectedTreeItem as SpecialDeviceGroup).LFH);
            }
            else
            {
                var configurationRow = (PRDM2Config.ConfigurationRow)(selectedTreeItem as DataRowView).Row;
                AddNewDeviceToDeviceGroup(configurationRow);
            }
        }

        /// <summary>
        /// The dialog result is compared to the string "cancel". Any other answer proceeds to
        /// delete the group row as a one-item batch.
        /// </summary>
        private void DeleteDeviceGroup(DataRowView dataRowView)
        {
            var result = TaskWindow.Show(TaskWindows.ConfirmDeletingDeviceGroup, Application.Current.MainWindow);
            if (result == "cancel")
            {
                return;
            }
            DeleteConfigRow(new DataRowView[] { dataRowView });
        }

        /// <summary>
        /// An empty sequence returns silently, before the confirmation dialog.
        /// </summary>
        private void DeleteDeviceConfiguration(IEnumerable<DataRowView> dataRowViewList)
        {
            if (!dataRowViewList.Any())
            {
                return;
            }
            var result = TaskWindow.Show(TaskWindows.ConfirmDeletingDeviceConfiguration, Application.Current.MainWindow);
            if (result == "cancel")
            {
                return;
            }
            DeleteConfigRow(dataRowViewList);
        }

        /// <summary>
        /// Expects a non-empty sequence, since the data set is taken from the first row's table.
        /// For each row, the Id, the device-specific row and the last-known-value row are collected
        /// before Delete, because a deleted row's current values can no longer be read. The pending
        /// changes of ConfigDS then go to SaveConfiguration. Only after that are the collected rows
        /// deleted and committed, so they are not part of the change set sent. Any failure rolls
        /// back every pending change in that data set and rethrows.
        /// </summary>
        private void DeleteConfigRow(IEnumerable<DataRowView> dataRowViewList)
        {
            var dataSet = dataRowViewList.FirstOrDefault().Row.Table.DataSet as PRDM2Config;
            try
            {
                var configIdList = new List<int>();
                var deviceConfigurationRowList = new List<DataRow>();
                var lastKnownValueRowList = new List<DataRow>();
                foreach (var dataView in dataRowViewList)
                {
                    var configRow = GetConfigRowFromDataRowView(dataView);
                    configIdList.Add(configRow.Id);
                    deviceConfigurationRowList.Add(Editor.GetDeviceConfiguration(configRow));
                    // A last-known-value row may not exist; the null-conditional delete below
                    // skips those entries.
                    lastKnownValueRowList.Add(Editor.GetLastKnownValueRow(configRow));

                    configRow.Delete();
                }
                WebServiceClient.Call<PRDM2Config, PRDM2Config>("api/ManagementConsole/SaveConfiguration", (PRDM2Config)ConfigDS.GetChanges());

                deviceConfigurationRowList.ForEach((DataRow r) => { r.Delete(); });
                lastKnownValueRowList.ForEach((DataRow r) => { r?.Delete(); });
                // Commits all pending deletions, which removes the rows from their tables.
                dataSet.AcceptChanges();

                // The display list is separate from Configuration, so its rows are removed by Id,
                // which makes them drop out of ConfigView.
                configIdList.ForEach((int id) => { ((PRDM2Config.ConfigurationDisplayListRow)dataSet.ConfigurationDisplayList.FindById(id)).Delete(); });
            }
            catch
            {
                dataSet?.RejectChanges();
                throw;
            }
        }

        /// <summary>
        /// Writes what ConfigView currently shows, respecting its RowFilter, to a CSV file the user
        /// picks with the Windows Forms save dialog. Cancelling the dialog ends the method before
        /// anything is written or tracked. Write errors are shown to the user, not rethrown.
        /// </summary>
        private void ExportConfigList()
        {
            Trace.LogEnter("ConfigurationManager", "ExportConfigList");

            var saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            saveFileDlg.OverwritePrompt = true;
            saveFileDlg.CheckPathExists = true;
            saveFileDlg.DefaultExt = "csv";
            saveFileDlg.Filter = Res.ManagementConsole_ConfigurationPage_ExportExtensionFilter;
            if (saveFileDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            PRDMTelemetry.TrackEvent("Export device list");
            string fileName = saveFileDlg.FileName;
            Trace.LogInfo("export destination selected: {0}", fileName);

            try
            {
                using (StreamWriter writer = File.CreateText(fileName))
                {
                    writer.WriteLine(GetViewHeaderCSV());

                    // Walking the view by index yields only the rows that pass the active filter,
                    // in the view's order.
                    for (int i = 0; i < _ConfigView.Count; i += 1)
                    {
                        writer.WriteLine(GetConfigRowFromDataRowView(_ConfigView[i]).ToCSV());
                    }
                }
            }
            catch (Exception ex)
            {
                Helpers.ShowError(string.Format(Res.ManagementConsole_Error_CouldNotSaveFile, ex.Message));
            }
        }

        /// <summary>
        /// Builds the header line from nine localized column titles, separated by semicolons.
        /// </summary>
        private string GetViewHeaderCSV()
        {
            var columnList = new StringBuilder();
            char separator = ';';

            columnList.Append(Res.ManagementConsole_ConfigurationColumn_DeviceType);
            columnList.Append(separator);
            columnList.Append(Res.ManagementConsole_ConfigurationColumn_LFH);
            columnList.Append(separator);
            columnList.Append(Res.ManagementConsole_ConfigurationColumn_Serial);
            columnList.Append(separator);
            columnList.Append(Res.ManagementConsole_ConfigurationColumn_Login);
            columnList.Append(separator);
            columnList.Append(Res.ManagementConsole_ConfigurationColumn_Status);
            columnList.Append(separator);
            columnList.Append(Res.ManagementConsole_ConfigurationColumn_UpdateStatus);
            columnList.Append(separator);
            columnList.Append(Res.ManagementConsole_ConfigurationColumn_LastModified);
            columnList.Append(separator);
            columnList.Append(Res.ManagementConsole_ConfigurationColumn_OrganizationalUnit);
            columnList.Append(separator);
            columnList.Append(Res.ManagementConsole_ConfigurationColumn_Comment);

            return columnList.ToString();
        }

        /// <summary>
        /// The new configuration gets Res.Editor_EnterNewValue as its identifier. The editor also
        /// receives the group's organizational unit row and the group row itself.
        /// </summary>
        private void AddNewDeviceToDeviceGroup(PRDM2Config.ConfigurationRow configurationRow)
        {
            var addNewDeviceDS = CreateNewConfiguration(configurationRow.LFH, Res.Editor_EnterNewValue);
            var tmpEditor = new Editor(addNewDeviceDS.Configuration[0], ConfigDS.OrganizationalUnit.FindById(configurationRow.OrganizationalUnitId), configurationRow);
            ShowEditWindow(addNewDeviceDS, tmpEditor);
        }

        /// <summary>
        /// Unassigned variant: no organizational unit and no group row are passed to the editor.
        /// </summary>
        private void AddNewDeviceToDeviceGroup(int lfh)
        {
            var addNewDeviceDS = CreateNewConfiguration(lfh, Res.Editor_EnterNewValue);
            var tmpEditor = new Editor(addNewDeviceDS.Configuration[0], null, null);
            ShowEditWindow(addNewDeviceDS, tmpEditor);
        }

        /// <summary>
        /// Reopens the editor as long as it returns true. A dialog accepted without changes ends
        /// the loop. When the configuration limit is reached, a dedicated window is shown and the
        /// editor reopens. Other save errors are shown and the editor also reopens. A successful
        /// save refreshes the data and ends the loop. When the loop is left, focus goes back to the
        /// tree.
        /// </summary>
        private void ShowEditWindow(PRDM2Config config, Editor editor)
        {
            while (editor.ShowEditWindow() == true)
            {
                var changes = config.GetChanges() as PRDM2Config;
                if (changes == null)
                {
                    break;
                }

                try
                {
                    // Passed by ref: the local variable is replaced by the data set the server
                    // returns.
                    SaveDeviceConfiguration(ref changes);
                }
                catch (Exception ex) when (Globals.IsTypeOfExceptionOrFoundInAggregate<RemoteDeviceManagementConfigurationLimitReachedException>(ex))
                {
                    // Configuration limit reached, cannot add any more configurartions
                    var wnd = new ConfigurationLimitReachedWindow();
                    wnd.Owner = Application.Current.MainWindow;
                    wnd.ShowDialog();
                    continue;
                }
                catch (Exception ex)
                {
                    Globals.ShowError(ex);
                    continue;
                }

                {
                    // The reload goes through the page's static ConfigManager, not through this
                    // instance directly.
                    ConfigurationPage.ConfigManager.Refresh();
                    break;
                }
            }
            // Refresh focus when closing Edit window.
            _Page.ConfigurationFilterTree.Focus();
        }

        /// <summary>
        /// Group configuration variant: passes null as the identifier where other callers pass a
        /// placeholder. The editor gets the target unit's row from ConfigDS.
        /// </summary>
        private void AddDeviceGroup(OrganizationalUnit organizationUnit, int LFH)
        {
            var tmpds = CreateNewConfiguration(LFH, null);
            var tmpEditor = new Editor(tmpds.Configuration[0], ConfigDS.OrganizationalUnit.FindById(organizationUnit.Id), null);
            ShowEditWindow(tmpds, tmpEditor);
        }

        private void AddUnassignedDevice(int LFH)
        {
            var tmpds = CreateNewConfiguration(LFH, Res.Editor_EnterNewValue);
            var tmpEditor = new Editor(tmpds.Configuration[0], null, null);
            ShowEditWindow(tmpds, tmpEditor);
        }

        /// <summary>
        /// New configurations get the temporary Id -1.
        /// </summary>
        public static PRDM2Config CreateNewConfiguration(int LFH, string serial)
        {
            return CreateNewConfiguration(LFH, serial, -1);
        }

        /// <summary>
        /// Builds a standalone data set with one Configuration row and one device-specific row
        /// sharing the same Id, linked through the typed parent property. Depending on device type,
        /// the identifier goes into Serial (DPM, DPM4, PDR types) or Login (SpeechMike types,
        /// Footcontrol). Status starts as Confirmed. A device type not listed throws
        /// InvalidOperationException, before any row is added.
        /// </summary>
        public static PRDM2Config CreateNewConfiguration(int LFH, string indentifier, int id)
        {
            PRDM2Config tmpDS = new PRDM2Config();

            PRDM2Config.ConfigurationRow configurationRow = tmpDS.Configuration.NewConfigurationRow();
            configurationRow.LFH = LFH;
            configurationRow.Id = id;
            configurationRow.Status = (int)ConfigurationState.Confirmed;
            DataRow dataRow = null;

            switch (DeviceInfo.GetDeviceType(LFH))
            {
                case DeviceType.DPM:
                    configurationRow.Serial = indentifier;
                    // The parent row is added to its table before the child row is created and
                    // linked, so the relation assignment can point at a row that already belongs
                    // to the data set.
                    tmpDS.Configuration.Rows.Add(configurationRow);
                    dataRow = tmpDS.DPMConfiguration.NewDPMConfigurationRow();
                    dataRow["Id"] = id;
                    tmpDS.DPMConfiguration.Rows.Add(dataRow);
                    configurationRow.DPMConfigurationRow = (PRDM2Config.DPMConfigurationRow)dataRow;
                    break;
                case DeviceType.DPM4:
                    configurationRow.Serial = indentifier;
                    tmpDS.Configuration.Rows.Add(configurationRow);
                    dataRow = tmpDS.DPM4Configuration.NewDPM4ConfigurationRow();
                    dataRow["Id"] = id;
                    tmpDS.DPM4Configuration.Rows.Add(dataRow);
                    configurationRow.DPM4ConfigurationRow = (PRDM2Config.DPM4ConfigurationRow)dataRow;
                    break;
                case DeviceType.SMIII:
                case DeviceType.SMPII:
                case DeviceType.ACC:
                case DeviceType.SMIII_CID:
                case DeviceType.SMPAIR:
                case DeviceType.SMPII_CID:
                    configurationRow.Login = indentifier;
                    tmpDS.Configuration.Rows.Add(configurationRow);
                    dataRow = tmpDS.SpeechMikeConfiguration.NewSpeechMikeConfigurationRow();
                    dataRow["Id"] = id;
                    tmpDS.SpeechMikeConfiguration.Rows.Add(dataRow);
                    configurationRow.SpeechMikeConfigurationRow = (PRDM2Config.SpeechMikeConfigurationRow)dataRow;
                    break;
                case DeviceType.Footcontrol:
                    configurationRow.Login = indentifier;
                    tmpDS.Configuration.Rows.Add(configurationRow);
                    dataRow = tmpDS.FootControlConfiguration.NewFootControlConfigurationRow();
                    dataRow["Id"] = id;
                    tmpDS.FootControlConfiguration.Rows.Add(dataRow);
                    configurationRow.FootControlConfigurationRow = (PRDM2Config.FootControlConfigurationRow)dataRow;
                    break;
                case DeviceType.PDR_SpeechAir:
                case DeviceType.PDR_Android:
                case DeviceType.PDR_iOS:
                    configurationRow.Serial = indentifier;
                    tmpDS.Configuration.Rows.Add(configurationRow);
                    dataRow = tmpDS.SpeechAirPDRConfiguration.NewSpeechAirPDRConfigurationRow();
                    dataRow["Id"] = id;
                    tmpDS.SpeechAirPDRConfiguration.Rows.Add(dataRow);
                    configurationRow.SpeechAirPDRConfigurationRow = (PRDM2Config.SpeechAirPDRConfigurationRow)dataRow;
                    break;
                default:
                    throw new InvalidOperationException("Invalid DeviceType");
            }
            return tmpDS;
        }

        /// <summary>
        /// Sends only the pending changes of the given data set and hands back the server's
        /// response through the ref parameter.
        /// </summary>
        private void SaveDeviceConfiguration(ref PRDM2Config config)
        {
            var changes = (PRDM2Config) config.GetChanges();
            config = WebServiceClient.Call<PRDM2Config, PRDM2Config>("api/ManagementConsole/SaveConfiguration", changes);
        }

        public void EditDeviceConfiguration(PRDM2Config.ConfigurationRow configRow)
        {
            Trace.LogEnter("ConfigurationManager", "EditDeviceConfiguration");
            // For editing we use a copy DataSet because we don't want to change only one record, either accept all changes or reject them.
            var tmpDS = ConfigDS.Copy() as PRDM2Config;
            // The passed row belongs to ConfigDS, so the matching row in the copy is found by Id.
            var tmpEditor = new Editor(tmpDS.Configuration.FindById(configRow.Id), null, null);
            ShowEditWindow(tmpDS, tmpEditor);
        }

        /// <summary>
        /// Only switching to the custom filter tab applies a filter here. Other tab changes leave
        /// ConfigView untouched.
        /// </summary>
        public void FilterTabSelectionChanged(object sender, bool showCustomFilter)
        {
            if (showCustomFilter)
            {
                DoCustomFiltering(sender);
            }
        }

        /// <summary>
        /// Builds the comma-separated breadcrumb shown for the selection. For a device row in unit
        /// "Sales" with Login "u1", the result is "Sales, &lt;type name&gt;, &lt;Login label&gt;:
        /// u1". A non-empty comment is appended as ", &lt;Comment label&gt;: &lt;text&gt;". Null or
        /// a TreeViewItem gives an empty string.
        /// </summary>
        public void SetSelectedItemDescription(object selectedItem)
        {
            if (selectedItem == null)
            {
                SelectedItemDescription = string.Empty;
            }
            else if (selectedItem is ConfigurationFilterRootItem)
            {
                SelectedItemDescription = Res.ManagementConsole_ConfigurationPage_TreeRoot;
            }
            else if (selectedItem is ConfigurationUnitBase)
            {
                SelectedItemDescription = (selectedItem as ConfigurationUnitBase).Name;
            }
            else if (selectedItem is SpecialDeviceGroup)
            {
                var spc = selectedItem as SpecialDeviceGroup;
                SelectedItemDescription = spc.ParentDescription + ", " + spc.Name;
            }
            else if (selectedItem is TreeViewItem)
            {
                SelectedItemDescription = string.Empty;
            }
            else
            {
                var configRow = GetConfigRowFromDataRowView(selectedItem as DataRowView);

                if (configRow.IsSerialNull() && configRow.IsLoginNull())
                {
                    SelectedItemDescription = getOrgUnitName(configRow) + ", " + configRow.DeviceTypeName;
                }
                else
                {
                    string configDesc = configRow.DeviceTypeName;
                    // Serial is shown only when Login is null. When both are set, Login wins.
                    string identifier = configRow.IsLoginNull()
                                        ? Res.ManagementConsole_ConfigurationColumn_Serial + ": " + configRow.Serial
                                        : Res.ManagementConsole_ConfigurationColumn_Login + ": " + configRow.Login;
                    string orgUnitName;
                    // A device without a unit is labelled as a new device when its Status is New,
                    // and as unassigned otherwise.
                    if (configRow.IsOrganizationalUnitIdNull())
                    {
                        if (configRow.Status == (int)ConfigurationState.New)
                        {
                            orgUnitName = Res.ManagementConsole_ConfigurationPage_NewDevices;
                        }
                        else
                        {
                            orgUnitName = Res.ManagementConsole_ConfigurationPage_UnassignedDevices;
                        }
                    }
                    else
                    {
                        orgUnitName = getOrgUnitName(configRow);
                    }

                    SelectedItemDescription = orgUnitName + ", " + configDesc + ", " + identifier;
                }

                if (!configRow.IsCommentNull() && configRow.Comment.Length > 0)
                {
                    SelectedItemDescription = SelectedItemDescription + ", " + Res.ManagementConsole_ConfigurationColumn_Comment + ": " + configRow.Comment;
                }
            }
        }

        /// <summary>
        /// Looks up the unit row in ConfigDS by the row's OrganizationalUnitId. Indexing the result
        /// with [0] throws when no such unit exists.
        /// </summary>
        private static string getOrgUnitName(PRDM2Config.ConfigurationRow row)
        {
            var dataTable = ConfigDS.OrganizationalUnit;
            return ((PRDM2Config.OrganizationalUnitRow)dataTable.Select(dataTable.IdColumn + "=" + row.OrganizationalUnitId)[0]).Name;
        }

        /// <summary>
        /// Turns the stored tree selection into tab and column visibilities. The template tree
        /// hides both tabs. A filter node shows only the list. A group configuration row shows both
        /// tabs and keeps the current tab. A device row shows only the view-config tab and forces
        /// index 1. For configuration rows it also builds the editor and sets LastConnected.
        /// </summary>
        public void SetConfigTabVisibilities()
        {
            Trace.LogEnter("ConfigurationManager", "SetConfigTabVisibilities");

            var SelectedTreeItem = TreeViewSelectedItem;
            Trace.LogInfo("Type of TreeViewSelectedItem = {0}", SelectedTreeItem != null ? SelectedTreeItem.GetType().ToString() : "(null)");

            if (TemplateConfigurationVM.IsTemplateConfigurationTreeSelected)
            {
                ConfigListTabVisibility = Visibility.Collapsed;
                ViewConfigTabVisibility = Visibility.Collapsed;
                return;
            }
            else
            {
                // Overwrite starts visible on each call and is hidden below only for a single
                // device whose Status is not Confirmed.
                OverwriteVisibility = Visibility.Visible;
                if (SelectedTreeItem is IConfigurationFilter)
                {
                    // The node supplies its own row filter, which replaces the one on ConfigView.
                    string configRowFilter = (SelectedTreeItem as IConfigurationFilter).ConfigurationFilter;
                    ConfigRowFilter = configRowFilter;
                    ConfigListTabVisibility = Visibility.Visible;
                    DetailsPanelTabSelectedIndex = 0;
                    ViewConfigTabVisibility = Visibility.Collapsed;
                }
                else if (SelectedTreeItem is DataRowView)
                {
                    var configRow = GetConfigRowFromDataRowView(SelectedTreeItem as DataRowView);
                    
                    if (configRow.IsSerialNull() && configRow.IsLoginNull())
                    {
                        // Organizational unit selected.
                        ConfigListTabVisibility = Visibility.Visible;
                        ViewConfigTabVisibility = Visibility.Visible;
                        // keep whatever tab was selected previously (0 at startup)
                        if (DetailsPanelTabSelectedIndex < 0)
                        {
                            DetailsPanelTabSelectedIndex = 0;
                        }
                        ViewConfigTabHeaderTitle = Res.ManagementConsole_ConfigurationPage_GroupConfigTabHeader;
                        ConfigRowFilter = configRow.View.RowFilter;
                        LastKnownValueColumnVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // Single device config selected.
                        ConfigListTabVisibility = Visibility.Collapsed;
                        ViewConfigTabVisibility = Visibility.Visible;
                        DetailsPanelTabSelectedIndex = 1;
                        ViewConfigTabHeaderTitle = Res.ManagementConsole_ConfigurationPage_DeviceConfigTabHeader;

                        LastKnownValueColumnVisibility = Visibility.Visible;
                        if (configRow.Status != (int)ConfigurationState.Confirmed)
                        {
                            OverwriteVisibility = Visibility.Collapsed;
                        }
                    }

                    // Runs for both group and device rows, after the tab state has been set.
                    SetupConfigurationView(configRow);

                    // Set connected status
                    if (!configRow.IsLastConnectedTimeNull())
                    {
                        // LastConnected is cleared when the row has no connection time, so a value
                        // from a previous selection does not linger.
                        LastConnected = configRow.LastConnectedTime.ToString();
                    }
                    else
                    {
                        LastConnected = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// New names must not match any existing unit name, ignoring case. The row is added locally
        /// with the temporary Id -1, saved, and then given the Id returned by the server before
        /// AcceptChanges. On failure all pending unit changes are rejected and the error is shown,
        /// not thrown.
        /// </summary>
        private void AddOrganizationalUnit()
        {
            Trace.LogEnter("ConfigurationManager", "AddOrganizationalUnit");
            var wnd = new OrganizationalUnitNameInputWindow();
            wnd.Owner = Application.Current.MainWindow;
            if (wnd.ShowDialog() == true)
            {
                if (_ConfigurationUnitBaseList.Any(c => string.Compare(c.Name, wnd.OrganizationalUnitName, true) == 0))
                {
                    Trace.LogError(string.Format("Organizational unit already exist with the specified name. wnd.OrganizationalUnitName = {0}", wnd.OrganizationalUnitName));
                    Helpers.ShowError(Res.ManagementConsole_Error_OrgUnitAlreadyExists);
                    return;
                }

                try
                {
                    // Get negative temporary id
                    ConfigDS.OrganizationalUnit.AddOrganizationalUnitRow(-1, wnd.OrganizationalUnitName, null);
                    var organizationalUnitDataTable = ConfigDS.OrganizationalUnit;
                    var changes = (PRDM2Config.OrganizationalUnitDataTable)organizationalUnitDataTable.GetChanges();
                    changes = WebServiceClient.Call<PRDM2Config.OrganizationalUnitDataTable, PRDM2Config.OrganizationalUnitDataTable>("api/ManagementConsole/SaveOrganizationalUnit", changes);
                    var newOrganizationalUnitListRow = organizationalUnitDataTable.FindById(-1);
                    // Reads the Id from the first returned row, which expects the new unit to be
                    // the only pending change in the table.
                    newOrganizationalUnitListRow.Id = changes[0].Id;
                    organizationalUnitDataTable.AcceptChanges();
                    _ConfigurationUnitBaseList.AddOrganizationalUnit(newOrganizationalUnitListRow);
                }
                catch (Exception ex)
                {
                    Trace.LogException(ex);
                    ConfigDS.OrganizationalUnit.RejectChanges();
                    Globals.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// The duplicate check is skipped when the new name equals the old one ignoring case, so
        /// "sales" can become "Sales". The unit row is matched by exact old name, and Single throws
        /// unless exactly one row matches. On failure the table's pending changes are rejected and
        /// the exception is rethrown.
        /// </summary>
        private void RenameOrganizationalUnit(OrganizationalUnit organizationalUnit)
        {
            Trace.LogEnter("ConfigurationManager", "RenameOrganizationalUnit");
            Trace.LogInfo("organizationalUnit.Name = {0}", organizationalUnit.Name);

            var wnd = new OrganizationalUnitNameInputWindow(organizationalUnit.Name);
            wnd.Owner = Application.Current.MainWindow;
            if (wnd.ShowDialog() == true)
            {
                if (string.Compare(organizationalUnit.Name, wnd.OrganizationalUnitName, true) != 0 && 
                    _ConfigurationUnitBaseList.Any(c => string.Compare(c.Name, wnd.OrganizationalUnitName, true) == 0))
                {
                    Trace.LogError(string.Format("Organizational unit already exist with the specified new name. wnd.OrganizationalUnitName = {0}", wnd.OrganizationalUnitName));
                    Helpers.ShowError(Res.ManagementConsole_Error_OrgUnitAlreadyExists);
                    return;
                }

                PRDM2Config.OrganizationalUnitDataTable appData = ConfigDS.OrganizationalUnit;
                try
                {
                    // Change OrganizationalUnit name
                    ConfigDS.OrganizationalUnit.Cast<PRDM2Config.OrganizationalUnitRow>().Single(o => o.Name == organizationalUnit.Name).Name = wnd.OrganizationalUnitName;
                    
                    WebServiceClient.Call<PRDM2Config.OrganizationalUnitDataTable, PRDM2Config.OrganizationalUnitDataTable>("api/ManagementConsole/SaveOrganizationalUnit", (PRDM2Config.OrganizationalUnitDataTable)appData.GetChanges());
                    
                    appData.AcceptChanges();
                    _ConfigurationUnitBaseList.RenameOrganizationalUnit(organizationalUnit.Name, wnd.OrganizationalUnitName);
                }
                catch
                {
                    appData.RejectChanges();
                    throw;
                }
            }
        }

        /// <summary>
        /// The user is asked to confirm first; only after that is a unit that still has device
        /// groups refused with an error. The row is matched by exact name, and failures reject the
        /// pending changes and rethrow.
        /// </summary>
        private void DeleteOrganizationalUnit(OrganizationalUnit organizationalUnit)
        {
            Trace.LogEnter("ConfigurationManager", "DeleteOrganizationalUnit");
            Trace.LogInfo("organizationalUnit.Name = {0}", organizationalUnit.Name);

            // Ask before deleting organizational unit
            var result = TaskWindow.Show(TaskWindows.ConfirmDeletingOrganizationalUnit, Application.Current.MainWindow);
            if (result == "cancel")
            {
                return;
            }

            if (organizationalUnit.DeviceGroupsView.Count != 0)
            {
                Trace.LogError(string.Format("Organizational unit is not empty (contains group/device configuration). wnd.OrganizationalUnitName = {0}", organizationalUnit));
                Helpers.ShowError(Res.ManagementConsole_Error_OrgUnitNotEmpty);
                return;
            }
            PRDM2Config.OrganizationalUnitDataTable appData = ConfigDS.OrganizationalUnit;
            try
            {
                // Delete OrganizationalUnit
                ConfigDS.OrganizationalUnit.Cast<PRDM2Config.OrganizationalUnitRow>().Single(o => o.Name == organizationalUnit.Name).Delete();
                WebServiceClient.Call<PRDM2Config.OrganizationalUnitDataTable, PRDM2Config.OrganizationalUnitDataTable>("api/ManagementConsole/SaveOrganizationalUnit", (PRDM2Config.OrganizationalUnitDataTable)appData.GetChanges());
                appData.AcceptChanges();
                _ConfigurationUnitBaseList.DeleteOrganizationalUnit(organizationalUnit);
            }
            catch
            {
                appData.RejectChanges();
                throw;
            }
        }

        /// <summary>
        /// The handler is detached from the previous data set before it is replaced, so a stale set
        /// cannot raise events into this object and the new set does not get the handler twice. The
        /// default row filter shows only device rows, those with a serial or a login. The tab index
        /// is restored after the tree rebuild, with a deferred fallback. The templates are reloaded
        /// last, from the new ConfigDS.
        /// </summary>
        public void Refresh()
        {
            Trace.LogEnter("ConfigurationManager", "Refresh");

            if (ConfigDS != null)
            {
                ConfigDS.Configuration.RowChanged -= new DataRowChangeEventHandler(Configuration_RowChanged);
            }
            ConfigDS = Globals.Server_GetConfigList();
            ConfigDS.Configuration.RowChanged += new DataRowChangeEventHandler(Configuration_RowChanged);
            
            _ConfigView.Table = ConfigDS.ConfigurationDisplayList;
            _ConfigView.RowFilter = "serial is not null or login is not null";

            if (Refreshed != null)
            {
                Refreshed();
            }

            // keep selection
            int tabIndex = DetailsPanelTabSelectedIndex;
            var tree = new ConfigurationFilterTreeBuilder(_ConfigurationUnitBaseList, TreeViewSelectedItem);
            tree.BuildTree();

            int safeDetailsPanelTabSelectedIndex = DetailsPanelTabSelectedIndex;
            DetailsPanelTabSelectedIndex = tabIndex;

            // Deferred to ApplicationIdle priority so it runs after pending binding and layout
            // work, when the selected tab's Visibility reflects the new state.
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                if (SelectedDetailsPanelPage != null && 
                    SelectedDetailsPanelPage.Visibility != Visibility.Visible)
                {
                    DetailsPanelTabSelectedIndex = safeDetailsPanelTabSelectedIndex;
                }
            }, DispatcherPriority.ApplicationIdle);

            TemplateConfigurationVM.Load(ConfigDS);
        }

        /// <summary>
        /// The tab item currently selected in the details panel, set through binding. Refresh
        /// checks its Visibility.
        /// </summary>
        TabItem _SelectedDetailsPanelPage = null;
        public TabItem SelectedDetailsPanelPage
        {
            get { return _SelectedDetailsPanelPage; }
            set { SetValue(ref _SelectedDetailsPanelPage, value, "SelectedDetailsPanelPage"); }
        }

        internal static PRDM2Config.ConfigurationRow GetConfigRowFromConfigListItem(object item)
        {
            return GetConfigRowFromDataRowView((DataRowView)item);
        }

        /// <summary>
        /// A view may wrap either a Configuration row or a ConfigurationDisplayList row. The second
        /// kind is mapped by Id to the Configuration row of its own data set. The result is null
        /// when no row with that Id exists.
        /// </summary>
        internal static PRDM2Config.ConfigurationRow GetConfigRowFromDataRowView(DataRowView rowView)
        {
            var configRow = rowView.Row as PRDM2Config.ConfigurationRow;

            if (configRow == null)
            {
                // On some occasions (when changing filter) config row IS NOT copied inside DataView, a new row view is made from DataSet
                var displayItem = (PRDM2Config.ConfigurationDisplayListRow)rowView.Row;
                configRow = ((PRDM2Config)displayItem.Table.DataSet).Configuration.FindById(displayItem.Id);
            }
            return configRow;
        }

        public RelayCommand CreateTemplateFromGroupConfigCommand { get; set; }

        /// <summary>
        /// Opens the PIN linking editor for the unit's Id as a dialog owned by the main window.
        /// </summary>
        private void SetupAuthorPINLinkingForOrgUnit(OrganizationalUnit organizationalUnit)
        {
            var viewModel = new OrgUnitAuthorPINLinkingViewModel(organizationalUnit.Id);
            var wnd = new OrgUnitAuthorPINLinkingEditorWindow()
            {
                DataContext = viewModel
            };
            wnd.ShowDialog(System.Windows.Application.Current.MainWindow);
        }

        private void MoveToOrganizationalUnit(ListView configListGrid)
        {
            int[] selectedConfigIdList =
                configListGrid.SelectedItems
                .Cast<DataRowView>()
                .Select((DataRowView row) => (int)row["Id"])
                .ToArray();
            MoveToOrganizationalUnit(selectedConfigIdList);
        }

        /// <summary>
        /// A combo entry whose Tag is null sends -1 as the target unit Id. The server moves all
        /// listed configurations in one call, followed by a full Refresh. Cancelling the dialog
        /// sends nothing.
        /// </summary>
        private void MoveToOrganizationalUnit(params int[] configIdList)
        {
            Trace.LogEnter("ConfigurationManager", "MoveToOrganizationalUnit");

            var moveToOrgUnitDlg = new MoveToOrganizationalUnitWindow();
            var result = moveToOrgUnitDlg.ShowDialog(System.Windows.Application.Current.MainWindow);

            if (result == true)
            {
                // Move
                var item = ((System.Windows.Controls.ComboBoxItem)moveToOrgUnitDlg.OrgUnitCombo.SelectedItem).Tag;
                var newOrgUnitId = (item != null) ? (int)item : -1;
                WebServiceClient.Call<int[]>(string.Format("api/ManagementConsole/MoveConfigurationsToOrganizationalUnit/{0}", newOrgUnitId), configIdList);
                Refresh();
            }
        }

        /// <summary>
        /// Used for moves to a known target unit: a confirmation naming that unit replaces the
        /// selection dialog, then the same move call and Refresh follow.
        /// </summary>
        internal void MoveDeviceConfigurationsToOrganizationalUnit(int[] configIdList, int targetOrgUnitId, string targetOrgUnitName)
        {
            var result = TaskWindow.Show(TaskWindows.ConfirmDeviceConfigrationDrop(targetOrgUnitName), Application.Current.MainWindow);
            if (result == "cancel")
            {
                return;
            }

            WebServiceClient.Call<int[]>(string.Format("api/ManagementConsole/MoveConfigurationsToOrganizationalUnit/{0}", targetOrgUnitId), configIdList);
            Refresh();
        }

        /// <summary>
        /// Takes the group configuration row selected in the tree as the source of the new
        /// template.
        /// </summary>
        private void CreateTemplateFromGroupConfig()
        {
            var config = (PRDM2Config.ConfigurationRow) ((DataRowView) _Page.ConfigurationFilterTree.SelectedItem).Row;
            TemplateConfigurationVM.AddNewTemplate(config);
        }

        /// <summary>
        /// Shared by all instances. Each license check result is reused for 60 seconds before the
        /// service is called again.
        /// </summary>
        private static Cache<LicenseStatus> _LicenceStatusCache = new Cache<LicenseStatus>(() => WebServiceClient.Call<LicenseStatus>("api/ManagementConsole/CheckNumberOfConfigurations"), TimeSpan.FromSeconds(60));

        /// <summary>
        /// Calls the service on each call instead of the cache, and reads the secure mode flag from
        /// the given data set. It returns true only when secure mode is on and the license Limit is
        /// 0.
        /// </summary>
        public static bool IsSecuritySettingsEnabled(PRDM2Config config)
        {
            var orgLicenceStatus = WebServiceClient.Call<LicenseStatus>("api/ManagementConsole/CheckNumberOfConfigurations");
            return config.SystemInfo.Single().SecureModeEnabled && orgLicenceStatus.Limit == 0;
        }

        /// <summary>
        /// The cached license status is checked first. Since &amp;&amp; short-circuits, the server
        /// settings are read only when Limit is 0.
        /// </summary>
        public static bool IsSecuritySettingsEnabled()
        {
            var orgLicenceStatus = _LicenceStatusCache.Get();
            return (orgLicenceStatus.Limit == 0) && Globals.GetServerSettings(true).SystemInfo.Single().SecureModeEnabled;
        }

        /// <summary>
        /// Holds the MultiPageEditorViewModel shown when the multi-page editor is used for the
        /// selected configuration.
        /// </summary>
        private object _MultiPageNewEditor;
        public object MultiPageNewEditor
        {
            get { return _MultiPageNewEditor; }
            set { SetValue(ref _MultiPageNewEditor, value, "MultiPageNewEditor"); }
        }

        private Visibility _OldEditorVisibility;
        public Visibility OldEditorVisibility
        {
            get { return _OldEditorVisibility; }
            set { SetValue(ref _OldEditorVisibility, value, "OldEditorVisibility"); }
        }

        private Visibility _NewEditorVisibility;
        public Visibility NewEditorVisibility
        {
            get { return _NewEditorVisibility; }
            set { SetValue(ref _NewEditorVisibility, value, "NewEditorVisibility"); }
        }

        /// <summary>
        /// Device types that use the new editor get a multi-page view model, and the older list
        /// editor is hidden. All other types get an Editor whose List is shown instead. For PDR
        /// types, every page is marked as loading and the last-known-value download starts. The
        /// Task is not awaited, so MultiPageNewEditor is assigned at once and the values arrive
        /// later.
        /// </summary>
        private void SetupConfigurationView(PRDM2Config.ConfigurationRow configurationRow)
        {
            Trace.LogEnter("ConfigurationManager", "SetupConfigurationView");

            int lfh = configurationRow.LFH;

            if (Editor.UseNewEditorControl(lfh))
            {
                var newDisplayMode = NewEditorDisplayMode(configurationRow);
                var groupConfigurationRow = Editor.GetGroupDeviceConfigForConfig(configurationRow);
                var deviceConfigurationRow = configurationRow.GetDeviceConfigurationRow();
                var lastKnownValueRow = Editor.GetLastKnownValueRow(configurationRow);

                var currentEditor = ConfigurationManager.CreateDisplayModeEditorConfiguration(configurationRow.LFH, newDisplayMode,
                    groupConfigurationRow, deviceConfigurationRow, lastKnownValueRow);

                if (DeviceInfo.GetDeviceType(lfh) == DeviceType.PDR_SpeechAir)
                {
                    foreach (EditorConfigurationBase editor in currentEditor.EditorConfigurations)
                    {
                        editor.IsAsyncLoadingLastKnownValue = true;
                    }
                    // SpeechAir devices load both the OS and the PDR values. Android and iOS
                    // devices load only the PDR values.
                    DownloadAndShowSpeechAirPDRLastKnownValuesAsync(currentEditor, configurationRow, OS: true, PDR: true);
                }
                else if (DeviceInfo.GetDeviceType(lfh) == DeviceType.PDR_Android || DeviceInfo.GetDeviceType(lfh) == DeviceType.PDR_iOS)
                {
                    foreach (EditorConfigurationBase editor in currentEditor.EditorConfigurations)
                    {
                        editor.IsAsyncLoadingLastKnownValue = true;
                    }
                    DownloadAndShowSpeechAirPDRLastKnownValuesAsync(currentEditor, configurationRow, OS: false, PDR: true);
                }
                MultiPageNewEditor = currentEditor;
                NewEditorVisibility = Visibility.Visible;
                OldEditorVisibility = Visibility.Hidden;
            }
            else
            {
                var currentEditor = new Editor(configurationRow, null, null);
                ConfigViewList = currentEditor.List;
                OldEditorVisibility = Visibility.Visible;
                NewEditorVisibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Chooses the editor configuration by device type, and only SpeechAir PDR gets two pages,
        /// OS and PDR. Any other device type throws NotSupportedException. Every page is then
        /// loaded from one repository built from the group, device and last-known-value rows.
        /// </summary>
        internal static MultiPageEditorViewModel CreateDisplayModeEditorConfiguration(int LFH, RemoteDeviceManagerEditorConfigurationBase.DisplayMode newDisplayMode,
        System.Data.DataRow groupConfigurationRow, System.Data.DataRow deviceConfigurationRow, System.Data.DataRow lastKnownValueRow)
        {
            Trace.LogEnter("ConfigurationManager", "CreateDisplayModeEditorConfiguration");

            MultiPageEditorViewModel model;
            if (DeviceInfo.IsSpeechMikePremiumII(LFH))
            {
                model = new MultiPageEditorViewModel(new SpeechMikePremiumIIEditorConfiguration(LFH, newDisplayMode));
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.ACC)
            {
                model = new MultiPageEditorViewModel(new SpeechMikePremiumAirEditorConfiguration(LFH, newDisplayMode));
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.SMPAIR)
            {
                model = new MultiPageEditorViewModel(new SpeechOneEditorConfiguration(newDisplayMode));
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.PDR_SpeechAir)
            {
                model = new MultiPageEditorViewModel(new SpeechAirOSEditorConfiguration(LFH, newDisplayMode), Res.NewEditorWindow_OSPageHeader, new PDRSpeechAirEditorConfiguration(LFH, newDisplayMode), Res.NewEditorWindow_PDRPageHeader);
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.PDR_Android)
            {
                model = new MultiPageEditorViewModel(new PDRAndroidEditorConfiguration(newDisplayMode));
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.PDR_iOS)
            {
                model = new MultiPageEditorViewModel(new PDRiOSEditorConfiguration(newDisplayMode));
            }
            else
            {
                throw new NotSupportedException(string.Format("INTERNAL ERROR: not supported device type {0}", LFH));
            }

            var repo = DataSetRepositoryBase.Factory.Create(LFH, groupConfigurationRow, deviceConfigurationRow, lastKnownValueRow);
            foreach (EditorConfigurationBase editor in model.EditorConfigurations)
            {
                editor.LoadFrom(repo, false);
            }

            return model;
        }

        /// <summary>
        /// New configurations get the new-configuration mode. A configuration with a group
        /// configuration, or one without an organizational unit, shows last known values. One
        /// inside a unit that has no group configuration shows none.
        /// </summary>
        private static RemoteDeviceManagerEditorConfigurationBase.DisplayMode NewEditorDisplayMode(PRDM2Config.ConfigurationRow configurationRow)
        {
            System.Data.DataRow groupConfigurationRow = Editor.GetGroupDeviceConfigForConfig(configurationRow);
            RemoteDeviceManagerEditorConfigurationBase.DisplayMode retval;
            if (configurationRow.Status == (int)ConfigurationState.New)
            {
                retval = RemoteDeviceManagerEditorConfigurationBase.DisplayMode.DisplayForNewConfiguration;
            }
            else if (groupConfigurationRow != null || (groupConfigurationRow == null && configurationRow.IsOrganizationalUnitIdNull()))
            {
                retval = RemoteDeviceManagerEditorConfigurationBase.DisplayMode.DisplayWithLastKnownValue;
            }
            else
            {
                retval = RemoteDeviceManagerEditorConfigurationBase.DisplayMode.DisplayWithoutLastKnownValue;
            }
            return retval;
        }

        /// <summary>
        /// Returns at once when the row has no last-known-value Id. Otherwise the values are
        /// fetched asynchronously; the response must hold exactly one row, or Single throws. Errors
        /// are logged and shown, not rethrown, since no caller awaits this Task.
        /// </summary>
        private async Task DownloadAndShowSpeechAirPDRLastKnownValuesAsync(MultiPageEditorViewModel currentEditor, PRDM2Config.ConfigurationRow configurationRow, bool OS, bool PDR)
        {
            Trace.LogEnter("ConfigurationManager", "DownloadAndShowSpeechAirPDRLastKnownValuesAsync", null, configurationRow.LFH, configurationRow.Id, OS, PDR);
            if (configurationRow.IsSpeechAirPDRConfigurationLastKnownValueIdNull())
            {
                return;
            }

            try
            {
                var result = await WebServiceClient.CallAsync<PRDM2Config>(
                    string.Format("api/ManagementConsole/GetSpeechAirPDRLastKnownValues/{0}/{1}/{2}", configurationRow.SpeechAirPDRConfigurationLastKnownValueId, OS, PDR),
                    true);
                var sapPDRLastKnownValueRow = result.SpeechAirPDRConfiguration_LastKnownValue.Single();

                ShowSpeechAirPDRLastKnownValues(currentEditor, OS, PDR, sapPDRLastKnownValueRow);
            }
            catch (Exception ex)
            {
                Trace.LogException(ex);
                Globals.ShowError(ex);
            }
        }

        /// <summary>
        /// Parses the stored OS and PDR byte arrays into SDK configuration objects, each only when
        /// requested and present, so either may stay null. The repository wraps both, and every
        /// editor page loads from it and has its loading flag cleared.
        /// </summary>
        internal static void ShowSpeechAirPDRLastKnownValues(MultiPageEditorViewModel currentEditor, bool OS, bool PDR,
            PRDM2Config.SpeechAirPDRConfiguration_LastKnownValueRow lastKnownValueRow)
        {
            SpeechAir.Common.Configuration.SpeechAirOSConfiguration sapOSLastKnownValue = null;
            if (OS && (!lastKnownValueRow.IsOSNull()))
            {
                var processor = new SpeechAir.Common.XML.SpeechAirOSConfigurationProcessor(null, null);
                sapOSLastKnownValue = new SpeechAir.Common.Configuration.SpeechAirOSConfiguration(new PRDMSDKContext());
                processor.Process(sapOSLastKnownValue, new MemoryStream(lastKnownValueRow.OS));
            }

            SpeechAir.Common.Configuration.ZentevikDictationRecorderConfiguration sapDSSConfig = null;
            if (PDR && (!lastKnownValueRow.IsPDRNull()))
            {
                SpeechAir.Common.Configuration.ConfigurationType configType;
                // Maps the editor's LFH to the processor's configuration type. An LFH not listed
                // throws before the PDR bytes are parsed.
                switch (currentEditor.LFH)
                {
                    case 1100:
                    case 2100:
                        configType = SpeechAir.Common.Configuration.ConfigurationType.SpeechAirPDR;
                        break;
                    case 7457:
                        configType = SpeechAir.Common.Configuration.ConfigurationType.AndroidPDR;
                        break;
                    case 7430:
                        configType = SpeechAir.Common.Configuration.ConfigurationType.iOSPVR;
                        break;
                    default:
                        throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown LFH {0}", currentEditor.LFH));
                }
                var processor = new SpeechAir.Common.XML.ZentevikDictationRecorderConfigurationProcessor(null);
                processor.ConfigurationType = configType;
                sapDSSConfig = new SpeechAir.Common.Configuration.ZentevikDictationRecorderConfiguration(new PRDMSDKContext());
                processor.Process(sapDSSConfig, new MemoryStream(lastKnownValueRow.PDR));
            }

            var repo = new SpeechAirSDKLastKnownValueRepository(
                sapOSLastKnownValue,
                sapDSSConfig);

            foreach (EditorConfigurationBase editor in currentEditor.EditorConfigurations)
            {
                editor.LoadLastKnownValuesFrom(repo);
                editor.IsAsyncLoadingLastKnownValue = false;
            }
        }

        /// <summary>
        /// Fixed SDK context for parsing: it reports server access mode and master-lock mode, and
        /// its mutability check and call counting do nothing.
        /// </summary>
        private class PRDMSDKContext : GALNENIA.SpeechAir.Common.Configuration.ISDKContext
        {
            public GALNENIA.SpeechAir.SDK.SpeechAirControlAccessMode AccessMode
            {
                get { return GALNENIA.SpeechAir.SDK.SpeechAirControlAccessMode.PRDMServerMode; }
            }

            public GALNENIA.SpeechAir.SDK.SpeechAirControlMode Mode
            {
                get { return GALNENIA.SpeechAir.SDK.SpeechAirControlMode.MasterLockEnabled; }
            }

            public void ThrowIfNotMutable()
            {
            }

            public void TrackCallCount(string eventName)
            {
            }
        }
    }
}

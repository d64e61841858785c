/*
 * Hosts the worklist's docked panels: two folder tree panels on the left, and on the right the
 * file list grid with filter, waiting list and speech recognition placeholders, all managed by one
 * dock manager. InitializeDockLayout loads a per-user XML layout. If that load fails or a pane is
 * missing, it loads an embedded default instead. It then tags each pane with a WorklistPanelType
 * key, which every later lookup uses. ShowPanel and ToggleShowPanel open or close panes by key,
 * and UpdatePaneStateToolCheckedState mirrors each pane's open state into the main toolbar and
 * local preferences. The dock manager's displayed and hidden events also call
 * UpdatePaneStateToolCheckedState. SaveDockLayout writes to the path that LoadDockLayout computes,
 * so InitializeDockLayout must run first.
 */
using System;
using System.IO;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDock.Resources;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Utility;
using MainFunctionality = SpExec.Functionality.Main.MainFunctionality;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls.Panels.FolderTree;
using ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter;
using ValdeZa.SpeechExec.Worklist.Dictation;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// User control whose designer code builds the default pane tree; the methods below take over
    /// once the owner calls the Initialize methods.
    /// </summary>
    public class WorklistDockContainer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only by LoadDockLayout; until then it is null, and SaveDockLayout's FileStream
        /// constructor throws, which its catch swallows, so nothing is written.
        /// </summary>
        private string m_dockableLayoutXmlFilePath;

        #region Forms members

        /// <summary>
        /// Created lazily the first time InitializeDockablePanes meets the filter placeholder, then
        /// reused on every later pass; null before that.
        /// </summary>
        private Panels.Filter.FilterPanel panFilter = null;
        /// <summary>
        /// Last dock area the filter pane was seen in, compared in dockManager_AfterDockChange to
        /// detect a move.
        /// </summary>
        private DockAreaPane prevFilterDockAreaPane = null;

        /// <summary>
        /// Owns the dock manager, so disposing this container disposes the dock manager too.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created only by InitializeGridCaptionTooltip; SetGridCaptionTooltip dereferences it, so
        /// that call must come first.
        /// </summary>
        private System.Windows.Forms.ToolTip ttGridLabelTip;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar SB;
        private System.Windows.Forms.Panel panGrid;
        private FileListGrid griFileList;
        private Infragistics.Win.Misc.UltraLabel lblGridCaption;
        private Infragistics.Win.UltraWinDock.AutoHideControl _SpecialMinimizableFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SpecialMinimizableFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SpecialMinimizableFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SpecialMinimizableFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SpecialMinimizableFormUnpinnedTabAreaRight;
        private Panels.FolderTree.FolderTreePanel panFolderTree;
        private Panels.FolderTree.FolderTreePanel panDevicesTree;
        private Infragistics.Win.Misc.UltraLabel lblFolderNotAvailable;
        private System.Windows.Forms.Panel panPlaceholderSpeechRecognition;
        private System.Windows.Forms.Panel panPlaceholderWaitingList;
        private System.Windows.Forms.Panel panPlaceholderFilter;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.Misc.UltraLabel lblGridCaptionHorizSeparator;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _WorklistDockContainerUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _WorklistDockContainerUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _WorklistDockContainerUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _WorklistDockContainerUnpinnedTabAreaRight;
        private System.Windows.Forms.Panel panFileList;

        #endregion

        #region Constructor

        public WorklistDockContainer()
        {
            Trace.LogEnter("WorklistDockContainer", "WorklistDockContainer");

            InitializeComponent();
        }

        #endregion

        #region "Grid Caption Methods"

        /// <summary>
        /// Replaces any earlier tooltip instance, dropping tips previously set on the caption
        /// label.
        /// </summary>
        internal void InitializeGridCaptionTooltip()
        {
            Trace.LogEnter("WorklistDockContainer", "InitializeGridCaptionTooltip");

            this.ttGridLabelTip = new System.Windows.Forms.ToolTip();
        }

        internal void SetGridCaptionTooltip(string toolTipText)
        {
            Trace.LogEnter("WorklistDockContainer", "SetGridCaptionTooltip", "{0}", new object[] { toolTipText });

            // Passing null or an empty string clears the caption label's tip.
            this.ttGridLabelTip.SetToolTip(this.lblGridCaption, toolTipText);
        }

        #endregion

        #region Dock Layout Methods

        /// <summary>
        /// Each tree panel gets its own toolbar view model, and tools appear in the order they are
        /// added here.
        /// </summary>
        internal void InitializeFolderToolbars()
        {
            Trace.LogEnter("WorklistDockContainer", "InitializeFolderToolbars");

            // initialize the folder tree toolbar full with its tools
            SpExec.Controls.Wpf.Toolbar.ViewModels.FolderToolbarVM folderTreeToolbar = new SpExec.Controls.Wpf.Toolbar.ViewModels.FolderToolbarVM(FolderToolbarFunctionalityBindings.FunctionalityBindings, WLStrings.ResourceManager);
            folderTreeToolbar.AddTool(MainFunctionality.RENAME_FOLDER);
            folderTreeToolbar.AddTool(MainFunctionality.INSERT_FOLDER);
            folderTreeToolbar.AddTool(MainFunctionality.ADD_FOLDER);
            folderTreeToolbar.AddTool(MainFunctionality.DELETE_FOLDER);

            folderTreeToolbar.AddTool(MainFunctionality.FOLDER_SORT_ASC);
            folderTreeToolbar.AddTool(MainFunctionality.FOLDER_SORT_DESC);

            // Subscribes before the view model is handed to the panel, so enable changes raised
            // afterwards reach the toolbar.
            AddFunctionalityEnabledChangedHandler(folderTreeToolbar);

            this.panFolderTree.FolderToolbarVM = folderTreeToolbar;

            // initialize the devices tree toolbar
            SpExec.Controls.Wpf.Toolbar.ViewModels.FolderToolbarVM devicesTreeToolbar = new SpExec.Controls.Wpf.Toolbar.ViewModels.FolderToolbarVM(FolderToolbarFunctionalityBindings.FunctionalityBindings, WLStrings.ResourceManager);
            devicesTreeToolbar.AddTool(MainFunctionality.SHOW_DEVICE_PROPERTIES);
            devicesTreeToolbar.AddTool(MainFunctionality.IMPORT_DEVICES);
            devicesTreeToolbar.AddTool(MainFunctionality.DOWNLOAD_DEVICES);

            AddFunctionalityEnabledChangedHandler(devicesTreeToolbar);

            this.panDevicesTree.FolderToolbarVM = devicesTreeToolbar;
        }

        /// <summary>
        /// Each call adds a separate anonymous handler to the controller's event; nothing here
        /// unsubscribes it, so the handler holds toolbarVM for as long as the event source lives.
        /// </summary>
        private void AddFunctionalityEnabledChangedHandler(SpExec.Controls.Wpf.Toolbar.ViewModels.FolderToolbarVM toolbarVM)
        {
            Trace.LogEnter("WorklistDockContainer", "AddFunctionalityEnabledChangedHandler");

            FunctionalityController.FunctionalityEnabledChanged += delegate(FunctionalityID funcID, bool newEnabledState)
            {
                // Every functionality change is raised to every subscriber, so this filter skips
                // IDs that have no folder toolbar binding.
                if (FolderToolbarFunctionalityBindings.HasFunctionalityBinding(funcID.ID))
                {
                    toolbarVM.FunctionalityEnabledChanged(FolderToolbarFunctionalityBindings.GetFunctionality(funcID.ID), newEnabledState);
                }
            };

        }

        /// <summary>
        /// Styling is applied before any layout is loaded, so panes created by either load path
        /// pick up the style set.
        /// </summary>
        internal void InitializeDockLayout()
        {
            Trace.LogEnter("WorklistDockContainer", "InitializeDockLayout");

            this.dockManager.UseAppStyling = true;

            this.dockManager.StyleLibraryName = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.NEWSTYLESET;
            this.dockManager.StyleSetName = "ULTRADOCKMAN";

            // Short-circuits: if the saved file cannot be loaded, InitializeDockablePanes is not
            // tried on it. When either step fails, the embedded default is loaded and the panes
            // are tagged again.
            if (!LoadDockLayout() || !InitializeDockablePanes())
            {
                ResetDockLayout();
                InitializeDockablePanes();
            }

            // set default behaviour for panes dragging
            dockManager.DefaultPaneSettings.AllowFloating = DefaultableBoolean.False;

            // Pin and unpin share one tooltip text, both describing auto-hide.
            Customizer.SetCustomizedString("PaneButtonToolTipPin", WLStrings.DOCK_PANEL_BUTTON_TOOLTIP_AUTO_HIDE);
            Customizer.SetCustomizedString("PaneButtonToolTipUnpin", WLStrings.DOCK_PANEL_BUTTON_TOOLTIP_AUTO_HIDE);
            Customizer.SetCustomizedString("PaneButtonToolTipClose", WLStrings.DOCK_PANEL_BUTTON_TOOLTIP_CLOSE);

            Customizer.SetCustomizedString("ContextMenuAutoHide", WLStrings.DOCK_PANEL_CONTEXT_MENU_AUTO_HIDE);
            Customizer.SetCustomizedString("ContextMenuFloating", WLStrings.DOCK_PANEL_CONTEXT_MENU_FLOATING);
            Customizer.SetCustomizedString("ContextMenuHide", WLStrings.DOCK_PANEL_CONTEXT_MENU_HIDE);
        }

        /// <summary>
        /// Returns false on any exception, such as a missing file or unreadable XML, and
        /// InitializeDockLayout treats that as a cue to reset.
        /// </summary>
        private bool LoadDockLayout()
        {
            Trace.LogEnter("WorklistDockContainer", "LoadDockLayout");

            // Check if settings file exists (if not use Resource files)
            this.m_dockableLayoutXmlFilePath = Path.Combine(DirectoryHelper.USER_ROOT_FOLDER, "LocalPrefs") + Path.DirectorySeparatorChar + Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().Location) + ".docklayout.xml";
            FileStream fileStreamStandardLayout = null;
            try
            {
                // FileShare.Read lets other readers open the file while it loads, but blocks
                // writers.
                fileStreamStandardLayout = new FileStream(this.m_dockableLayoutXmlFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                if (fileStreamStandardLayout == null)
                {
                    return false;
                }

                this.dockManager.LoadFromXML(fileStreamStandardLayout);
            }
            catch
            {
                return false;
            }
            finally 
            {
                // Runs on success and on the catch path, so the file handle is released even when
                // LoadFromXML throws.
                if (fileStreamStandardLayout != null) 
                {
                    fileStreamStandardLayout.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Called after every toggle. FileMode.Create truncates an existing file, and any I/O or
        /// serialization failure is swallowed, so the previous on-disk layout may be lost without
        /// notice.
        /// </summary>
        internal void SaveDockLayout()
        {
            Trace.LogEnter("WorklistDockContainer", "SaveDockLayout");

            // Check if settings file exists (if not create it)
            FileStream fileStreamStandardLayout = null;
            try
            {
                // FileShare.None keeps other handles out while the XML is written.
                fileStreamStandardLayout = new FileStream(this.m_dockableLayoutXmlFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                dockManager.SaveAsXML(fileStreamStandardLayout);
            }
            catch
            {
                return;
            }
            finally 
            {
                if (fileStreamStandardLayout != null) 
                {
                    fileStreamStandardLayout.Close();
                }
            }
        }

        /// <summary>
        /// Identifies panes by the control they host rather than by key, because a layout freshly
        /// loaded from XML carries its own keys. It assigns the keys that ShowPanel,
        /// ToggleShowPanel and UpdatePaneStateToolCheckedState later rely on.
        /// </summary>
        internal bool InitializeDockablePanes()
        {
            Trace.LogEnter("WorklistDockContainer", "InitializeDockablePanes");

            foreach (DockableControlPane pane in this.DockManager.ControlPanes)
            {
                if (FolderTree.Equals(pane.Control))
                {
                    pane.Key = WorklistPanelType.FolderTree.ToString();
                    // Removes the menu mnemonic marker, so a resource text like "&Folders" shows
                    // as "Folders" in the pane caption.
                    pane.Text = WLStrings.ResourceManager.GetString(FunctionalityID.MNU_VIEW_TREE.LocalizationID).Replace("&", string.Empty);
                }
                else if (DevicesTree.Equals(pane.Control))
                {
                    pane.Key = WorklistPanelType.DevicesTree.ToString();
                    pane.Text = WLStrings.ResourceManager.GetString(FunctionalityID.MNU_VIEW_DEVICES_TREE.LocalizationID).Replace("&", string.Empty);
                }
                else if (this.panPlaceholderSpeechRecognition.Equals(pane.Control))
                {
                    pane.Key = WorklistPanelType.SpeechRecognition.ToString();

                    // The speech recognition and waiting list panes are closed on every pass,
                    // whatever state the loaded layout stored.
                    pane.Close();
                }
                else if (this.panPlaceholderWaitingList.Equals(pane.Control))
                {
                    pane.Key = WorklistPanelType.WaitingList.ToString();

                    pane.Close();
                }
                else if (this.panGrid.Equals(pane.Control))
                {
                    pane.Key = WorklistPanelType.MainGrid.ToString();
                }
                else if (this.panPlaceholderFilter.Equals(pane.Control))
                {
                    pane.Key = WorklistPanelType.Filter.ToString();

                    // replace grid filter placeholder with FilterPanel
                    if (this.panFilter == null)
                    {
                        this.panFilter = new Panels.Filter.FilterPanel();
                        this.panFilter.Name = "panFilter";
                        this.panFilter.FilterOptionsSelected += new EventHandler(this.panFilter_FilterOptionsSelected);
                        this.panFilter.Initialize();
                    }

                    this.panPlaceholderFilter.Controls.Add(this.panFilter);
                    this.panFilter.Dock = System.Windows.Forms.DockStyle.Fill;

                    pane.Text = WLStrings.ResourceManager.GetString(FunctionalityID.MNU_VIEW_FILTER_PANEL.LocalizationID).Replace("&", string.Empty);

                    // Seeds the baseline that dockManager_AfterDockChange compares against.
                    this.prevFilterDockAreaPane = pane.DockAreaPane;
                }

                // Applied to every pane, matched or not, so no pane can be tab-grouped with
                // another.
                pane.Settings.AllowDockAsTab = DefaultableBoolean.False;
            }

            // Check if we have all dockable panes...
            foreach (WorklistPanelType type in Enum.GetValues(typeof(WorklistPanelType)))
            {
                if (!this.dockManager.ControlPanes.Exists(type.ToString()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the embedded default layout. If the resource is missing it returns without
        /// re-tagging panes; if loading throws, it still re-tags whatever layout the dock manager
        /// holds.
        /// </summary>
        internal void ResetDockLayout()
        {
            Trace.LogEnter("WorklistDockContainer", "ResetDockLayout");

            Stream stream = null;
            try
            {
                string manifestNamespace = typeof(FrmWorkListMain).Namespace;
                // Resource name is the form's namespace followed by
                // ".FrmWorkListMainDockDefault.xml"; renaming that namespace breaks the lookup and
                // yields null.
                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestNamespace + ".FrmWorkListMainDockDefault.xml");

                if (stream == null)
                {
                    return;
                }

                this.DockManager.LoadFromXML(stream);
            }
            catch { }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            if (this.InitializeDockablePanes())
            {
                foreach (DockableControlPane pane in this.DockManager.ControlPanes)
                {
                    // A loaded layout can leave an open pane's control hidden, so the control is
                    // made visible wherever the pane itself is not closed.
                    if (pane.Control != null && !pane.Control.Visible && !pane.Closed)
                    {
                        pane.Control.Visible = true;
                    }

                    // Brings the toolbar check states in line with the freshly reset panes, open
                    // or closed.
                    this.UpdatePaneStateToolCheckedState(pane);
                }
            }
        }

        internal void ShowPanel(WorklistPanelType type, bool show)
        {
            Trace.LogEnter("WorklistDockContainer", "ShowPanel", "{0}", new object[] { show });

            // Looks up the pane by the key InitializeDockablePanes assigned, so the panes must be
            // tagged before this is called.
            DockableControlPane pane = this.DockManager.ControlPanes[type.ToString()];
            this.ShowPanel(pane, show);
        }

        internal void ShowPanel(DockableControlPane pane, bool show)
        {
            Trace.LogEnter("WorklistDockContainer", "ShowPanel", "{0}", new object[] { show });

            this.ShowPanelWithInvoke(pane, show);
        }

        /// <summary>
        /// When called off the UI thread, it re-invokes itself on the control's thread and blocks
        /// until that call finishes. A null pane is ignored.
        /// </summary>
        private void ShowPanelWithInvoke(DockableControlPane pane, bool show)
        {
            Trace.LogEnter("WorklistDockContainer", "ShowPanelWithInvoke", "{0}", new object[] { show });

            if (this.InvokeRequired)
            {
                this.Invoke((TemplatedVoidTwoParamsDelegate<DockableControlPane, bool>)this.ShowPanelWithInvoke, pane, show);
            }
            else
            {
                if (pane != null)
                {
                    // Sets the pane's closed flag and its control's visibility together, so the
                    // two cannot disagree.
                    pane.Closed = !show;
                    pane.Control.Visible = show;
                }
            }
        }

        internal bool ToggleShowPanel(string key)
        {
            Trace.LogEnter("WorklistDockContainer", "ToggleShowPanel", "{0}", new object[] { key });

            DockableControlPane pane = this.DockManager.ControlPanes[key];
            if (pane != null)
            {
                // Captured before the toggle. A pane that is auto-hidden and not flown out at that
                // moment gets its toolbar state synced explicitly below; other panes go through
                // the PaneDisplayed and PaneHidden handlers.
                bool unpinned = !pane.Pinned && !pane.IsFlyoutPaneDisplayed;

                // A closed pane is opened and an open one closed.
                this.ShowPanel(pane, pane.Closed ? true : false);

                this.SaveDockLayout();

                if (unpinned)
                {
                    this.UpdatePaneStateToolCheckedState(pane);
                }

                // Returns the pane's new open state; an unknown key returns false and saves
                // nothing.
                return !pane.Closed;
            }

            return false;
        }

        /// <summary>
        /// Does nothing for a null pane or when the main toolbar is not attached.
        /// </summary>
        internal void UpdatePaneStateToolCheckedState(DockableControlPane pane)
        {
            Trace.LogEnter("WorklistDockContainer", "UpdatePaneStateToolCheckedState");

            if (pane == null || !MainToolbarController.IsAttached)
            {
                return;
            }

            try
            {
                // Get FunctionalityID and Localization ID by panel/pane name
                FunctionalityID functionalityID = null;
                // Case-insensitive parse. A key that is no enum name throws, and the catch below
                // swallows it, so untagged panes are skipped.
                switch ((WorklistPanelType)Enum.Parse(typeof(WorklistPanelType), pane.Key, true))
                {
                    case WorklistPanelType.DevicesTree:
                        functionalityID = FunctionalityID.MNU_VIEW_DEVICES_TREE;
                        break;
                    case WorklistPanelType.Filter:
                        functionalityID = FunctionalityID.MNU_VIEW_FILTER_PANEL;
                        break;
                    case WorklistPanelType.FolderTree:
                        functionalityID = FunctionalityID.MNU_VIEW_TREE;
                        break;
                    case WorklistPanelType.SpeechRecognition:
                        functionalityID = FunctionalityID.MNU_VIEW_RECOGNITION_PANEL;
                        break;
                    // The main grid cannot be closed, and the waiting list falls to this default,
                    // so neither has a toolbar state to update.
                    case WorklistPanelType.MainGrid:
                    default:
                        return;
                }

                // Persist show/hide state in local preferences
                if (MainToolbarController.getToolVisibleState(functionalityID.ID))
                {
                    MainToolbarController.setStateToolCheckedState(functionalityID.ID, pane.Closed == false, false, true);
                    LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, functionalityID.LocalizationID, pane.Closed == false);
                }
            }
            catch
            {
                // Suppress exceptions
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// The filter panel's options request opens the general settings dialog at the Filters
        /// node.
        /// </summary>
        private void panFilter_FilterOptionsSelected(object sender, EventArgs e)
        {
            Trace.LogEnter("WorklistDockContainer", "panFilter_FilterOptionsSelected");

            UserSettController.I.showGeneralSettingsDialog(enGeneralSettingsNode.Filters);
        }

        /// <summary>
        /// Raised for any pane's dock change, but only a move of the filter pane into another dock
        /// area refreshes the filter panel's tooltips. This assumes the filter pane exists and the
        /// filter panel has been created.
        /// </summary>
        private void dockManager_AfterDockChange(object sender, PaneEventArgs e)
        {
            Trace.LogEnter("WorklistDockContainer", "dockManager_AfterDockChange");

            // Filter pane dock location has been changed, the tooltip of the panel must be updated
            if (this.prevFilterDockAreaPane != this.dockManager.ControlPanes[WorklistPanelType.Filter.ToString()].DockAreaPane)
            {
                this.prevFilterDockAreaPane = this.dockManager.ControlPanes[WorklistPanelType.Filter.ToString()].DockAreaPane;

                this.panFilter.RefreshTooltips();
            }
        }

        /// <summary>
        /// Keeps the toolbar check in step when the dock manager shows a pane, including through
        /// the user's own actions.
        /// </summary>
        private void dockManager_PaneDisplayed(object sender, PaneDisplayedEventArgs e)
        {
            Trace.LogEnter("WorklistDockContainer", "dockManager_PaneDisplayed");

            this.UpdatePaneStateToolCheckedState(e.Pane);
        }

        private void dockManager_PaneHidden(object sender, PaneHiddenEventArgs e)
        {
            Trace.LogEnter("WorklistDockContainer", "dockManager_PaneHidden");

            this.UpdatePaneStateToolCheckedState(e.Pane);
        }

        /// <summary>
        /// Raises this container's own mouse-move handling with the grid's event args, then sets
        /// the tooltip of the QueuedForRecognitionBy header to its caption. Any exception is
        /// swallowed.
        /// </summary>
        private void griFileList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            try
            {
                UIElement element = this.griFileList.DisplayLayout.UIElement.LastElementEntered;

                HeaderUIElement header = element as HeaderUIElement;
                // The pointer may be over a child of the header, such as its text, so the lookup
                // walks up to the enclosing header element.
                header = header ?? element?.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;

                UltraGridColumn column = null;
                if (header != null)
                {
                    column = header.GetContext(typeof(UltraGridColumn)) as UltraGridColumn;
                }
                if (column != null && column.Key == "QueuedForRecognitionBy")
                {
                    column.Header.ToolTipText = column.Header.Caption;
                }
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Replaces the file grid with a fresh instance. Any reference obtained earlier through
        /// FileGrid then points at a disposed control, so callers must read FileGrid again.
        /// </summary>
        internal void ReinitializeFileListGrid()
        {
            Trace.LogEnter("WorklistDockContainer", "ReinitializeFileListGrid");

            // Detached from the panel before disposal so that the panel never hosts a disposed
            // control.
            this.panFileList.Controls.Remove(this.griFileList);

            // The using block disposes the old grid after its data-set handlers and mouse handler
            // are removed.
            using (this.griFileList)
            {
                this.griFileList.UnregisterDataSetEventHandlers();

                try 
                {
                    this.griFileList.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.griFileList_MouseMove);
                }
                catch { }
            }

            this.griFileList = null;
            this.griFileList = new FileListGrid();
            
            // Added to the panel before it is configured. The settings below mirror those in
            // InitializeComponent, except that no resource-file values are applied.
            this.panFileList.Controls.Add(this.griFileList);

            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.griFileList.AllowDrop = true;
            this.griFileList.AutoApplySorting = true;
            this.griFileList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.griFileList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            appearance5.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance5.ForceApplyResources = "FontData|";
            this.griFileList.DisplayLayout.Override.CellAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            appearance6.ForceApplyResources = "FontData|";
            this.griFileList.DisplayLayout.Override.RowAppearance = appearance6;
            this.griFileList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.griFileList.GridLinesVisible = false;
            this.griFileList.Name = "griFileList";
            this.griFileList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.griFileList_MouseMove);
            this.griFileList.UseAppStyling = true;
            this.griFileList.StyleLibraryName = "NEWSTYLESET";
            this.griFileList.StyleSetName = "FILELISTGRID";
            this.griFileList.TabStop = true;

            // Runs last, after styling and event wiring are in place.
            this.griFileList.Initialize();
        }

        #region Properties

        /// <summary>
        /// Used to access the left-hand side tree control on the worklist
        /// </summary>
        internal FolderTreePanel FolderTree
        {
            get
            {
                return this.panFolderTree;
            }
        }

        /// <summary>
        /// Tree panel hosted in the second left-side pane; it gets the device toolbar in
        /// InitializeFolderToolbars.
        /// </summary>
        internal FolderTreePanel DevicesTree
        {
            get
            {
                return this.panDevicesTree;
            }
        }

        /// <summary>
        /// Used to access the file list data grid on the standard worklist
        /// </summary>
        internal FileListGrid FileGrid
        {
            get
            {
                return this.griFileList;
            }
        }

        /// <summary>
        /// Exposes the dock manager, so callers can change panes directly without going through the
        /// toolbar syncing above.
        /// </summary>
        internal UltraDockManager DockManager
        {
            get
            {
                return this.dockManager;
            }
        }

        internal UltraLabel GridCaption
        {
            get
            {
                return this.lblGridCaption;
            }
        }

        /// <summary>
        /// Null until InitializeDockablePanes has processed the filter placeholder pane.
        /// </summary>
        internal FilterPanel FilterPanel
        {
            get
            {
                return this.panFilter;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the components container, which owns the dock manager; child controls are
        /// disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two dock areas: the left one holds the folder and devices trees, and the right
        /// one holds the filter, grid, waiting list and speech recognition panes. Filter, waiting
        /// list and speech recognition start closed, and the grid pane cannot be closed, dragged,
        /// floated, pinned or captioned. Layout is suspended around the setup and resumed at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorklistDockContainer));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("29ddeacf-50cc-4712-ae4b-88acff9d9874"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("9316f937-edba-4e7c-8c79-00f80f42c69d"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("03dcec08-fe32-4971-b413-5965de3b83c4"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("9316f937-edba-4e7c-8c79-00f80f42c69d"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("9316f937-edba-4e7c-8c79-00f80f42c69d"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("17cb9036-3db0-4185-8d7f-5cad5fb59b34"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("56cf5dba-d4eb-4b17-969f-0fca0483c300"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("8f2374c1-566a-408f-845d-447ffe1867ce"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("56cf5dba-d4eb-4b17-969f-0fca0483c300"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("e2e34ff2-d872-40d7-aaa1-f564893aa74e"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("56cf5dba-d4eb-4b17-969f-0fca0483c300"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d236b18d-300a-4ec3-8c39-8a1b0db27f5d"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("56cf5dba-d4eb-4b17-969f-0fca0483c300"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("56cf5dba-d4eb-4b17-969f-0fca0483c300"));
            this.panFolderTree = new Panels.FolderTree.FolderTreePanel();
            this.panDevicesTree = new Panels.FolderTree.FolderTreePanel();
            this.panPlaceholderFilter = new System.Windows.Forms.Panel();
            this.panGrid = new System.Windows.Forms.Panel();
            this.lblGridCaptionHorizSeparator = new Infragistics.Win.Misc.UltraLabel();
            this.lblGridCaption = new Infragistics.Win.Misc.UltraLabel();
            this.panFileList = new System.Windows.Forms.Panel();
            this.griFileList = new ValdeZa.SpeechExec.Worklist.Controls.FileListGrid();
            this.lblFolderNotAvailable = new Infragistics.Win.Misc.UltraLabel();
            this.panPlaceholderWaitingList = new System.Windows.Forms.Panel();
            this.panPlaceholderSpeechRecognition = new System.Windows.Forms.Panel();
            this.SB = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._SpecialMinimizableFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SpecialMinimizableFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SpecialMinimizableFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SpecialMinimizableFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SpecialMinimizableFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this._WorklistDockContainerUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._WorklistDockContainerUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._WorklistDockContainerUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._WorklistDockContainerUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this.panGrid.SuspendLayout();
            this.panFileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griFileList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.windowDockingArea5.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panFolderTree
            // 
            this.panFolderTree.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panFolderTree, "panFolderTree");
            this.panFolderTree.Name = "panFolderTree";
            //
            // panDevicesTree
            // 
            this.panDevicesTree.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panDevicesTree, "panDevicesTree");
            this.panDevicesTree.Name = "panDevicesTree";
            // 
            // panPlaceholderFilter
            // 
            this.panPlaceholderFilter.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.panPlaceholderFilter, "panPlaceholderFilter");
            this.panPlaceholderFilter.MinimumSize = new System.Drawing.Size(350, 90);
            this.panPlaceholderFilter.Name = "panPlaceholderFilter";
            // 
            // panGrid
            // 
            this.panGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(238)))), ((int)(((byte)(251)))));
            this.panGrid.Controls.Add(this.lblGridCaptionHorizSeparator);
            this.panGrid.Controls.Add(this.lblGridCaption);
            this.panGrid.Controls.Add(this.panFileList);
            resources.ApplyResources(this.panGrid, "panGrid");
            this.panGrid.MinimumSize = new System.Drawing.Size(450, 130);
            this.panGrid.Name = "panGrid";
            // 
            // lblGridCaptionHorizSeparator
            // 
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(150)))), ((int)(((byte)(204)))));
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.lblGridCaptionHorizSeparator.Appearance = appearance1;
            this.lblGridCaptionHorizSeparator.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblGridCaptionHorizSeparator, "lblGridCaptionHorizSeparator");
            this.lblGridCaptionHorizSeparator.Name = "lblGridCaptionHorizSeparator";
            this.lblGridCaptionHorizSeparator.Padding = new System.Drawing.Size(10, 0);
            // 
            // lblGridCaption
            // 
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(238)))), ((int)(((byte)(251)))));
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(150)))), ((int)(((byte)(204)))));
            appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            this.lblGridCaption.Appearance = appearance4;
            resources.ApplyResources(this.lblGridCaption, "lblGridCaption");
            this.lblGridCaption.Name = "lblGridCaption";
            // 
            // panFileList
            // 
            resources.ApplyResources(this.panFileList, "panFileList");
            this.panFileList.Controls.Add(this.lblFolderNotAvailable);
            this.panFileList.Controls.Add(this.griFileList);
            this.panFileList.Name = "panFileList";
            // 
            // griFileList
            // 
            this.griFileList.AllowDrop = true;
            resources.ApplyResources(this.griFileList, "griFileList");
            this.griFileList.AutoApplySorting = true;
            this.griFileList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.griFileList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            appearance5.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            resources.ApplyResources(appearance5.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance5, "appearance2");
            appearance5.ForceApplyResources = "FontData|";
            this.griFileList.DisplayLayout.Override.CellAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance6.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance6, "appearance3");
            appearance6.ForceApplyResources = "FontData|";
            this.griFileList.DisplayLayout.Override.RowAppearance = appearance6;
            this.griFileList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.griFileList.GridLinesVisible = false;
            this.griFileList.Name = "griFileList";
            this.griFileList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.griFileList_MouseMove);
            // 
            // lblFolderNotAvailable
            // 
            resources.ApplyResources(this.lblFolderNotAvailable, "lblFolderNotAvailable");
            this.lblFolderNotAvailable.Name = "lblFolderNotAvailable";
            this.lblFolderNotAvailable.StyleLibraryName = "NEWSTYLESET";
            this.lblFolderNotAvailable.StyleSetName = "ULTRALABEL";
            // 
            // panPlaceholderWaitingList
            // 
            resources.ApplyResources(this.panPlaceholderWaitingList, "panPlaceholderWaitingList");
            this.panPlaceholderWaitingList.MinimumSize = new System.Drawing.Size(300, 80);
            this.panPlaceholderWaitingList.Name = "panPlaceholderWaitingList";
            // 
            // panPlaceholderSpeechRecognition
            // 
            resources.ApplyResources(this.panPlaceholderSpeechRecognition, "panPlaceholderSpeechRecognition");
            this.panPlaceholderSpeechRecognition.MinimumSize = new System.Drawing.Size(450, 255);
            this.panPlaceholderSpeechRecognition.Name = "panPlaceholderSpeechRecognition";
            // 
            // SB
            // 
            resources.ApplyResources(this.SB, "SB");
            this.SB.Name = "SB";
            // 
            // dockManager
            // 
            this.dockManager.BorderStyleUnpinnedTabArea = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.dockManager.CompressUnpinnedTabs = false;
            this.dockManager.DefaultGroupSettings.TabSizing = Infragistics.Win.UltraWinTabs.TabSizing.Justified;
            resources.ApplyResources(appearance2.FontData, "appearance5.FontData");
            appearance2.ForceApplyResources = "FontData";            
            this.dockManager.DefaultPaneSettings.CaptionAppearance = appearance2;
            // 
            // dockAreaPane2
            // 
            dockAreaPane2.DockedBefore = new System.Guid("56cf5dba-d4eb-4b17-969f-0fca0483c300");
            dockAreaPane2.Key = "Left";
            // 
            // dockableControlPane1
            // 
            dockableControlPane1.Control = this.panFolderTree;
            dockableControlPane1.MinimumSize = new System.Drawing.Size(150, 0);
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(3, 17, 200, 322);
            dockableControlPane1.Size = new System.Drawing.Size(100, 170);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            // 
            // dockableControlPane2
            // 
            dockableControlPane2.Control = this.panDevicesTree;
            dockableControlPane2.MinimumSize = new System.Drawing.Size(100, 100);
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(0, 358, 200, 100);
            dockableControlPane2.Size = new System.Drawing.Size(100, 30);
            resources.ApplyResources(dockableControlPane2, "dockableControlPane2");
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2});
            dockAreaPane2.Size = new System.Drawing.Size(196, 610);
            // 
            // dockableControlPane3
            // 
            dockableControlPane3.Closed = true;
            dockableControlPane3.Control = this.panPlaceholderFilter;
            dockableControlPane3.MinimumSize = new System.Drawing.Size(350, 110);
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(1, 0, 577, 100);
            dockableControlPane3.Settings.PaddingTop = 0;
            dockableControlPane3.Size = new System.Drawing.Size(100, 66);
            resources.ApplyResources(dockableControlPane3, "dockableControlPane3");
            // 
            // dockableControlPane4
            // 
            dockableControlPane4.Control = this.panGrid;
            dockableControlPane4.MinimumSize = new System.Drawing.Size(450, 150);
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(1, 143, 573, 100);
            dockableControlPane4.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
            dockableControlPane4.Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Size = new System.Drawing.Size(100, 103);
            resources.ApplyResources(dockableControlPane4, "dockableControlPane4");
            // 
            // dockableControlPane5
            // 
            dockableControlPane5.Closed = true;
            dockableControlPane5.Control = this.panPlaceholderWaitingList;
            dockableControlPane5.MinimumSize = new System.Drawing.Size(300, 100);
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(5, 178, 718, 220);
            dockableControlPane5.Settings.PaddingTop = 0;
            dockableControlPane5.Size = new System.Drawing.Size(100, 61);
            resources.ApplyResources(dockableControlPane5, "dockableControlPane5");
            // 
            // dockableControlPane6
            // 
            dockableControlPane6.Closed = true;
            dockableControlPane6.Control = this.panPlaceholderSpeechRecognition;
            dockableControlPane6.MinimumSize = new System.Drawing.Size(450, 280);
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(6, 315, 579, 280);
            dockableControlPane6.Settings.PaddingTop = 0;
            dockableControlPane6.Size = new System.Drawing.Size(100, 170);
            resources.ApplyResources(dockableControlPane6, "dockableControlPane6");
            // 
            // dockAreaPane3
            // 
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3,
            dockableControlPane4,
            dockableControlPane5,
            dockableControlPane6});
            dockAreaPane3.SelectedTabIndex = 1;
            dockAreaPane3.Size = new System.Drawing.Size(669, 610);
            dockAreaPane3.UnfilledSize = new System.Drawing.Size(100, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane2,
            dockAreaPane3});
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWithIndicators;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FixedSizePanesWithSplitters;
            this.dockManager.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.WindowsVista;
            this.dockManager.AfterDockChange += new Infragistics.Win.UltraWinDock.PaneEventHandler(this.dockManager_AfterDockChange);
            this.dockManager.PaneDisplayed += new Infragistics.Win.UltraWinDock.PaneDisplayedEventHandler(this.dockManager_PaneDisplayed);
            this.dockManager.PaneHidden += new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(this.dockManager_PaneHidden);
            // 
            // _SpecialMinimizableFormUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._SpecialMinimizableFormUnpinnedTabAreaLeft, "_SpecialMinimizableFormUnpinnedTabAreaLeft");
            this._SpecialMinimizableFormUnpinnedTabAreaLeft.Name = "_SpecialMinimizableFormUnpinnedTabAreaLeft";
            this._SpecialMinimizableFormUnpinnedTabAreaLeft.Owner = this.dockManager;
            // 
            // _SpecialMinimizableFormUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._SpecialMinimizableFormUnpinnedTabAreaRight, "_SpecialMinimizableFormUnpinnedTabAreaRight");
            this._SpecialMinimizableFormUnpinnedTabAreaRight.Name = "_SpecialMinimizableFormUnpinnedTabAreaRight";
            this._SpecialMinimizableFormUnpinnedTabAreaRight.Owner = this.dockManager;
            // 
            // _SpecialMinimizableFormUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._SpecialMinimizableFormUnpinnedTabAreaTop, "_SpecialMinimizableFormUnpinnedTabAreaTop");
            this._SpecialMinimizableFormUnpinnedTabAreaTop.Name = "_SpecialMinimizableFormUnpinnedTabAreaTop";
            this._SpecialMinimizableFormUnpinnedTabAreaTop.Owner = this.dockManager;
            // 
            // _SpecialMinimizableFormUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._SpecialMinimizableFormUnpinnedTabAreaBottom, "_SpecialMinimizableFormUnpinnedTabAreaBottom");
            this._SpecialMinimizableFormUnpinnedTabAreaBottom.Name = "_SpecialMinimizableFormUnpinnedTabAreaBottom";
            this._SpecialMinimizableFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            // 
            // _SpecialMinimizableFormAutoHideControl
            // 
            resources.ApplyResources(this._SpecialMinimizableFormAutoHideControl, "_SpecialMinimizableFormAutoHideControl");
            this._SpecialMinimizableFormAutoHideControl.Name = "_SpecialMinimizableFormAutoHideControl";
            this._SpecialMinimizableFormAutoHideControl.Owner = this.dockManager;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Controls.Add(this.dockableWindow1);
            this.windowDockingArea5.Controls.Add(this.dockableWindow2);
            resources.ApplyResources(this.windowDockingArea5, "windowDockingArea5");
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.panFolderTree);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.panDevicesTree);
            resources.ApplyResources(this.dockableWindow2, "dockableWindow2");
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow3);
            this.windowDockingArea1.Controls.Add(this.dockableWindow4);
            this.windowDockingArea1.Controls.Add(this.dockableWindow5);
            this.windowDockingArea1.Controls.Add(this.dockableWindow6);
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.panPlaceholderFilter);
            resources.ApplyResources(this.dockableWindow3, "dockableWindow3");
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.panGrid);
            resources.ApplyResources(this.dockableWindow4, "dockableWindow4");
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.panPlaceholderWaitingList);
            resources.ApplyResources(this.dockableWindow5, "dockableWindow5");
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.dockManager;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.panPlaceholderSpeechRecognition);
            resources.ApplyResources(this.dockableWindow6, "dockableWindow6");
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.dockManager;
            // 
            // _WorklistDockContainerUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._WorklistDockContainerUnpinnedTabAreaLeft, "_WorklistDockContainerUnpinnedTabAreaLeft");
            this._WorklistDockContainerUnpinnedTabAreaLeft.Name = "_WorklistDockContainerUnpinnedTabAreaLeft";
            this._WorklistDockContainerUnpinnedTabAreaLeft.Owner = this.dockManager;
            // 
            // _WorklistDockContainerUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._WorklistDockContainerUnpinnedTabAreaRight, "_WorklistDockContainerUnpinnedTabAreaRight");
            this._WorklistDockContainerUnpinnedTabAreaRight.Name = "_WorklistDockContainerUnpinnedTabAreaRight";
            this._WorklistDockContainerUnpinnedTabAreaRight.Owner = this.dockManager;
            // 
            // _WorklistDockContainerUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._WorklistDockContainerUnpinnedTabAreaTop, "_WorklistDockContainerUnpinnedTabAreaTop");
            this._WorklistDockContainerUnpinnedTabAreaTop.Name = "_WorklistDockContainerUnpinnedTabAreaTop";
            this._WorklistDockContainerUnpinnedTabAreaTop.Owner = this.dockManager;
            // 
            // _WorklistDockContainerUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._WorklistDockContainerUnpinnedTabAreaBottom, "_WorklistDockContainerUnpinnedTabAreaBottom");
            this._WorklistDockContainerUnpinnedTabAreaBottom.Name = "_WorklistDockContainerUnpinnedTabAreaBottom";
            this._WorklistDockContainerUnpinnedTabAreaBottom.Owner = this.dockManager;
            // 
            // WorklistDockContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._SpecialMinimizableFormAutoHideControl);
            this.Controls.Add(this._SpecialMinimizableFormUnpinnedTabAreaTop);
            this.Controls.Add(this._SpecialMinimizableFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._SpecialMinimizableFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._SpecialMinimizableFormUnpinnedTabAreaRight);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea5);
            this.Controls.Add(this._WorklistDockContainerUnpinnedTabAreaTop);
            this.Controls.Add(this._WorklistDockContainerUnpinnedTabAreaBottom);
            this.Controls.Add(this._WorklistDockContainerUnpinnedTabAreaLeft);
            this.Controls.Add(this._WorklistDockContainerUnpinnedTabAreaRight);
            this.Controls.Add(this.SB);
            this.Name = "WorklistDockContainer";
            this.panGrid.ResumeLayout(false);
            this.panFileList.ResumeLayout(false);
            this.panFileList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griFileList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.windowDockingArea5.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

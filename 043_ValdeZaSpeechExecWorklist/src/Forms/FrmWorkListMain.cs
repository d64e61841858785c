/*
 * Main worklist window. The constructor builds the dock panes, file grid, status bar, tray icon,
 * drag-and-drop and copy-paste rules. Startup work is held back until the main menu bar first
 * paints: the new-user wizard, update check, purge, sync and device event registration. Selecting
 * a folder or device tree node drives the main flow. BeforeSelect stores grid columns and drops
 * the old folder watcher; AfterSelect checks the folder exists with a timeout, starts a watcher
 * and switches the grid to the node's dictation list; the status bar is then recomputed from the
 * active grid. Methods that may be called from other threads re-enter themselves on the UI thread
 * via Invoke or BeginInvoke. Closing goes through WndProc and OnClosing, which may hide to the
 * tray instead, refuse a Windows shutdown, or warn about running delivery before waiting for it to
 * stop.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Threading.Tasks;

using SpExec.Common.Profiles;

using SpeechExec.Core.UI.WinForms.Styling;
using SpeechExec.Core.UI.WinForms.Dialogs;
using SpeechExec.Recognition.Common.Enums;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.Treenodes;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Updater;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Properties;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Forms.NewUserWizard;
using ValdeZa.SpeechExec.Worklist.Forms.NotificationDialogs;
using ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs;
using ValdeZa.SpeechExec.Common.Constants;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Threading;

#endregion

namespace ValdeZa.SpeechExec.Worklist.Forms
{
	/// <summary>
	/// Shared state that crosses threads lives in _currentlyLoadingFolders (locked on its
	/// SyncRoot), m_bActivated (written only in WndProc) and the inherited m_prevWindowState, which
	/// minimizeApplicationToTray writes and unhideWindow reads back.
	/// </summary>
	public class FrmWorkListMain : SpecialMinimizableForm, Common.Interfaces.IBarcodeScan
	{

		#region Fields

		#region StatusBar Panels

		/// <summary>
		/// Spring-sized panel that resetStatusBarPanels fills with the total and selected dictation
		/// counts of the active grid, each followed by the summed length when the count is above
		/// zero.
		/// </summary>
		protected UltraStatusPanel m_sbpDictNumber;
		/// <summary>
		/// Priority count panel; selection changes pass false to resetStatusBarPanels and leave
		/// this text as it was.
		/// </summary>
		protected UltraStatusPanel m_sbpPriorityDictNumber;
		/// <summary>
		/// Created only for non-author roles and left null for authors, which is why
		/// resetStatusBarPanels null-checks it; it shows the active author profile name.
		/// </summary>
		protected UltraStatusPanel m_sbpWindowsUserName;
		/// <summary>
		/// Label panel created only for author roles, next to the profile combo; null for other
		/// roles.
		/// </summary>
		protected UltraStatusPanel _sbpAuthorProfileText;
		/// <summary>
		/// ControlContainer panel that hosts _authorProfileCombo; author roles only.
		/// </summary>
		protected UltraStatusPanel _authorProfileComboPanel;
		/// <summary>
		/// Author profile picker; UpdateAuthorProfileCombo fills it and its AfterCloseUp handler
		/// switches the active profile.
		/// </summary>
		protected UltraComboEditor _authorProfileCombo;
		/// <summary>
		/// Fixed 16-pixel icon panel, visible only while _currentlyLoadingFolders is non-empty; its
		/// tooltip lists one line per loading folder.
		/// </summary>
		protected UltraStatusPanel _sbpFolderLoading;

        #endregion

		/// <summary>
		/// Written through the LoggedOffApplication setter and copied to WorklistMainClass in
		/// OnClosing.
		/// </summary>
		private bool _bLoggedOffApplication = false;

		/// <summary>
		/// Stays false until PerformActionsAtMainWindowDisplay finishes, so tree selections made
		/// during startup do not rebuild the grid in treeFolders_AfterSelect.
		/// </summary>
		private bool _isWorklistDisplayed = false;

		/// <summary>
		/// Created lazily by HiddenWindowHandle and disposed in Dispose.
		/// </summary>
		private Form _frmHiddenWindowForDragon;

        #region SpeechexecTimeProcessingFramework
        /// <summary>
        /// Starts true and follows WM_NCACTIVATE in WndProc; IsActive exposes it.
        /// </summary>
        protected bool m_bActivated = true;

        /// <summary>
        /// Folders whose dictations are being collected; AddLoadingFolder and RemoveLoadingFolder
        /// change it under SyncRoot and ignore duplicates and absent items.
        /// </summary>
        private SafeList<FolderItem> _currentlyLoadingFolders = new SafeList<FolderItem>();
        #endregion

        #region Toolbar/Menu

        /// <summary>
        /// Toolbars[0] is the main menu bar "TB_MNU" built in InitializeComponent;
        /// FrmWorkListMain_Load hooks its Paint once to start deferred startup work.
        /// </summary>
        private UltraToolbarsManager TM;
		private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Bottom;

        #endregion


        #region Controls

        private UltraStatusBar SB;

        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Hosts the folder tree, devices tree, filter panel, file grid and grid caption; most pane
		/// and grid work in this form is delegated to it.
		/// </summary>
		private WorklistDockContainer dockContainer;

		/// <summary>
		/// Hosts the WPF mainToolbar; initToolbar restores its visibility from the stored
		/// MNU_VIEW_TOOLBAR preference.
		/// </summary>
		private System.Windows.Forms.Integration.ElementHost wpfToolbarHost;

		private SpExec.Controls.Wpf.Toolbar.Toolbar mainToolbar;
		private UltraLabel lblBottomSeparator;

		#endregion

		#endregion


		#region Constructors

		/// <summary>
		/// Parameterless form creation always takes the full, non-preload path.
		/// </summary>
		public FrmWorkListMain()
			: this(false)
		{
		}

		/// <summary>
		/// With preload true the constructor stops right after InitializeComponent, so no dock
		/// layout, grid, status bar panels, tray menu, drag-drop or Load handler are set up and the
		/// status bar panel fields stay null.
		/// </summary>
		public FrmWorkListMain(bool preload)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(FrmWorkListMain), "{0}", preload);
			
			// Creating the handle before anything else lets InvokeRequired and Invoke marshal
			// calls from other threads before the form is first shown.
			CreateHandle();
			
			Location = new Point(0, 0);
			
			InitializeComponent();

			if (preload)
			{
				return;
			}

			// The dock layout is built before the folder toolbars and before the grid that
			// initFileList later attaches to FileListController.
			dockContainer.InitializeDockLayout();
			dockContainer.InitializeFolderToolbars();
			dockContainer.FileGrid.Initialize();

			// Minimum size follows DPI: a scale factor of 1.5 gives 1200 by 900 pixels, and 1.0
			// gives 800 by 600.
			var scaleFactor = DpiHelper.GetScaleFactor(true);
			MinimumSize = new Size((int)(800 * scaleFactor), (int)(600 * scaleFactor));
			Icon = AppSpecificResources.AppIcon;
			// Panels must exist before any resetStatusBarPanels call; initFileList below
			// subscribes grid events that call it.
			initStatusBar();

			initGridLabelToolTip();

			this.RestoreSizeInFirstPaint = true;

			setAppTitle();

			// Registers the file grid with MainGridController before initToolbar, so the gridline
			// preference reaches this grid.
			initFileList();

            // The tray menu is not stored; onTrayIconWrapper_RequestMenuItems rebuilds it on each
            // request from the current player and window state.
            m_trayIconWrapper.RequestMenuItems += new TrayIconRequestMenuItems(onTrayIconWrapper_RequestMenuItems);
            m_trayIconWrapper.IconRightMouseUp += m_trayIconWrapper_IconRightMouseUp;

			initToolbar();
			
			// Both trees and the file grid share the same drag-drop controllers, so the denied
			// folder types below apply to all three.
			TreeDragDropController.I.attachControl(dockContainer.FolderTree.Tree);
			TreeDragDropController.I.attachControl(dockContainer.DevicesTree.Tree);

			GridDragDropController.I.attachControl(dockContainer.FileGrid);
			// Outbox and Sent Items may not be drag sources; Outbox, virtual folders and Sent
			// Items may not be drop targets. Copy-paste below uses the same lists.
			GridDragDropController.I.DeniedSourceFolderTypes = new Type[] { typeof(OutboxFolderNode), typeof(SentItemsFolderNode) };
			GridDragDropController.I.DeniedTargetFolderTypes = new[] { typeof(OutboxFolderNode), typeof(VirtualFolderNode), typeof(SentItemsFolderNode) };

            // Copy-paste is limited to the media extensions from ExtensionConstants.
            CopyPasteController.I.Initialize(ValdeZa.SpeechExec.Common.Constants.ExtensionConstants.MediaExtensions);
			CopyPasteController.I.DeniedSourceFolderTypes = new Type[] { typeof(OutboxFolderNode), typeof(SentItemsFolderNode) };
			CopyPasteController.I.DeniedTargetFolderTypes = new[] { typeof(OutboxFolderNode), typeof(VirtualFolderNode), typeof(SentItemsFolderNode) };

            HelpWrapperObject = Help.I;
            HelpID = 2;

            // The text-visibility flag is set on the view model before it becomes the toolbar's
            // DataContext.
            WorklistMainClass.I.MainToolbarVM.IsToolbarButtonTextVisible = UserSettController.QuickAccess.WL_ToolbarDisplayToolbarItemText;
            mainToolbar.DataContext = WorklistMainClass.I.MainToolbarVM;

			// OnLoad calls base.OnLoad, which raises Load, so this handler runs before the splash
			// screen is hidden.
			Load += FrmWorkListMain_Load;

			// Only the border colour is styled here; the separator's visibility follows the status
			// bar in setShowStatusbar.
			lblBottomSeparator.Appearance.BorderAlpha = Alpha.Transparent;
			lblBottomSeparator.Appearance.BorderColor = StyleConstants.DefaultFrameBorderColor;
		}
		#endregion

		#region Application Methods

		/// <summary>
		/// Startup actions wait for the first paint of the main menu bar, after the window has been
		/// laid out.
		/// </summary>
		private void FrmWorkListMain_Load(object sender, EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(FrmWorkListMain_Load));
			TM.Toolbars[0].UIElement.Control.Paint += MainMenu_OnPaint;
		}

		/// <summary>
		/// One-shot handler: it unsubscribes first so later paints do not repeat startup, and
		/// startup exceptions are logged and shown instead of escaping from the paint event.
		/// </summary>
		private void MainMenu_OnPaint(object sender, PaintEventArgs e)
		{
			try
			{
				TM.Toolbars[0].UIElement.Control.Paint -= MainMenu_OnPaint;
			}
			catch { }

			try
			{
				PerformActionsAtMainWindowDisplay();
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
				ErrorHelper.ShowErrorMessage(ex);
			}
        }

        /// <summary>
        /// Sets the application title
        /// </summary>
        public void setAppTitle()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(setAppTitle));

			// The title depends on the user role through the resource helper; activateWindow
			// resets it on each activation.
			Text = WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC;
		}


		/// <summary>
		/// Other threads are marshalled with a synchronous Invoke, so the caller returns only after
		/// the cursor has changed.
		/// </summary>
		internal void SetCursor(Cursor cursor)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(SetCursor));

			if (InvokeRequired)
			{
				Invoke(new DelSetCursor(SetCursor), new object[] { cursor });
			}
			else
			{
				Cursor = cursor;
			}
		}

		#endregion

		#region Properties

		internal UltraToolbarsManager ToolbarMan
		{
			get { return TM; }
		}

		internal WorklistTree FolderTree
		{
			get { return dockContainer.FolderTree.Tree; }
		}

		internal WorklistTree DeviceFolderTree
		{
			get { return dockContainer.DevicesTree.Tree; }
		}

		internal UltraStatusBar StatusBar
		{
			get { return SB; }
		}

		/// <summary>
		/// Reflects the last WM_NCACTIVATE seen in WndProc, not the Form.ActiveForm state.
		/// </summary>
		public bool IsActive
		{
			get { return m_bActivated; }
		}

        internal bool LoggedOffApplication
		{
			set { _bLoggedOffApplication = value; }
		}

		public System.Windows.Forms.Integration.ElementHost MainToolbarHost
		{
			get { return wpfToolbarHost; }
		}

		/// <summary>
		/// Set only in WndProc once a Windows end-session query is accepted; OnClosing then stops
		/// delivery without asking and skips all close warnings.
		/// </summary>
		public bool IsSystemShuttingDown { get; protected set; } = false;

		#endregion

		#region Initialization and Deinitialization Methods

		/// <summary>
		/// Syncs the pane menu check marks with the current dock panes, then restores the folder
		/// tree, devices tree and filter panes from stored UI preferences. A pane with no stored
		/// preference is shown.
		/// </summary>
		internal void Initialize()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(Initialize));
			
			foreach (DockableControlPane pane in dockContainer.DockManager.ControlPanes)
			{
				dockContainer.UpdatePaneStateToolCheckedState(pane);
			}

			var uiiFolder = LocalPreferencesManager.I.loadUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_TREE.LocalizationID);
			var isVisible = uiiFolder != null ? uiiFolder.Visible : true;
			ShowPanel(WorklistPanelType.FolderTree, isVisible);

			var uiiDevice = LocalPreferencesManager.I.loadUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_DEVICES_TREE.LocalizationID);
			isVisible = uiiDevice != null ? uiiDevice.Visible : true;
			ShowPanel(WorklistPanelType.DevicesTree, isVisible);

			var uiiFilter = LocalPreferencesManager.I.loadUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_FILTER_PANEL.LocalizationID);
			isVisible = uiiFilter != null ? uiiFilter.Visible : true;
			ShowPanel(WorklistPanelType.Filter, isVisible);

			// Runs after the filter pane visibility has been restored, so the filter list and
			// locked state are loaded into the pane.
			UpdateFilterPanel();
		}


		/// <summary>
		/// Removes the two grid handlers that initFileList added; each removal has its own try, so
		/// a failure does not skip the other.
		/// </summary>
		internal void Deinitialize()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(Deinitialize));

			try { MainGridController.ActiveGridChanged -= new EventHandler(onActiveGridChanged); }
			catch { }
			try { MainGridController.ActiveGridSelectionChanged -= new EventHandler(onActiveGridSelectionChanged); }
			catch { }
		}

		#endregion

		#region Toggle and Show

		internal void toggleShowDpmTree()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(toggleShowDpmTree));
			// Flips from the DPM node's own Visible flag rather than from the devices pane state.
			showHideDpmTree(!DPMNode.I.Visible);
		}


		/// <summary>
		/// Shows or hides the DPM Node in the devices tree.
		/// </summary>
		internal void showHideDpmTree(bool visible)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(showHideDpmTree), "{0}", visible);

			// Asynchronous from other threads: BeginInvoke returns at once. All three steps share
			// one try, so a failure in a later step leaves the earlier ones applied.
			if (InvokeRequired)
			{
				BeginInvoke(new TemplatedVoidDelegate<bool>(showHideDpmTree), new object[] { visible });
				return;
			}

			try
			{
				ShowPanel(WorklistPanelType.DevicesTree, visible);

				DPMNode.I.Visible = visible;
				// The visibility is also written to the stored DPM folder item, so it persists
				// across restarts.
				FolderItem fiDPM = UserSettController.I.getFolderItem(FolderType.DPM_FOLDER);
				fiDPM.Visible = visible;
				UserSettController.I.setFolderItem(fiDPM, false, false);
			}
			catch (Exception) { }
		}

		#endregion

		#region Status Bar Panels

		internal void resetStatusBarPanels()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(resetStatusBarPanels));
			// Default overload refreshes every panel, the priority count included.
			resetStatusBarPanels(true);
		}

		internal void resetStatusBarPanels(bool bUpdatePriorityInfo)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(resetStatusBarPanels), "{0}", bUpdatePriorityInfo);

			// Queued BeginInvoke calls may arrive after the form closed; the disposed check stops
			// them from touching panels.
			if (IsDisposed)
			{
				return;
			}

			if (InvokeRequired)
			{
				BeginInvoke(new TemplatedVoidDelegate<bool>(resetStatusBarPanels), new object[] { bUpdatePriorityInfo });
				return;
			}

			ActiveGridDictationsInfo gridInfo;
			try
			{
				// If the active grid info cannot be read, the method returns and every panel keeps
				// its old text.
				gridInfo = MainGridController.getActiveGridDictationsInfo();
			}
			catch (Exception)
			{
				return;
			}

			// For 12 rows the text is "12 (" plus LengthOfAllDictations plus ")"; for 0 rows it is
			// just "0" with no length.
			string sCount = gridInfo.RowCount.ToString();
			if (gridInfo.RowCount > 0)
			{
				sCount += " (" + gridInfo.LengthOfAllDictations + ")";
			}

			string sSelectedCount = gridInfo.SelectedRowCount.ToString();
			if (gridInfo.SelectedRowCount > 0)
			{
				sSelectedCount += " (" + gridInfo.LengthOfSelectedDictations + ")";
			}


			try
			{
				// When IsInfoValid is false the panel is blanked. Each panel is written in its own
				// try, so one failing panel does not stop the rest.
				m_sbpDictNumber.Text = gridInfo.IsInfoValid ? string.Format(WLStrings.X_DICTATIONS_TOTAL_Y_SELECTED, sCount, sSelectedCount) : "";
			}
			catch
			{
			}

			try
			{
				// Selection changes call with false because the priority text is a total that does
				// not depend on which rows are selected.
				if (bUpdatePriorityInfo)
				{
					m_sbpPriorityDictNumber.Text = gridInfo.IsInfoValid ? string.Format(WLStrings.X_PRIORITY_DICTATIONS_TOTAL, gridInfo.PriorityDictationCount) : "";
				}
			}
			catch
			{
			}


			try
			{
				// Only non-author roles have this panel; authors see the active profile in the
				// combo instead.
				if (m_sbpWindowsUserName != null)
				{
					m_sbpWindowsUserName.Text = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
				}
			}
			catch
			{
			}

			try
			{
				// Only author roles have this panel; the label text is re-applied on each refresh.
				if (_sbpAuthorProfileText != null)
				{
					_sbpAuthorProfileText.Text = WLStrings.LABEL_ACTIVE_AUTHOR_PROFILE;
				}
			}
			catch
			{
			}
		}

		#endregion

		#region Docking

		internal void ResetDockLayout()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(ResetDockLayout));

			dockContainer.ResetDockLayout();
		}

		#endregion

		#region Controls

		/// <summary>
		/// Dock panes are keyed by the enum name, so WorklistPanelType.Filter maps to the pane key
		/// "Filter".
		/// </summary>
		internal bool ToggleShowPanel(WorklistPanelType type)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(ToggleShowPanel));

			return dockContainer.ToggleShowPanel(type.ToString());
		}

		internal void ShowPanel(WorklistPanelType type, bool show)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(ShowPanel), "{0}", show);

			dockContainer.ShowPanel(type, show);
		}

		internal bool IsPanelVisible(WorklistPanelType type)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(IsPanelVisible));

			return IsPanelVisible(type.ToString());
		}

		/// <summary>
		/// A key that has no pane counts as not visible, as does a pane that exists but is closed.
		/// </summary>
		internal bool IsPanelVisible(string key)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(IsPanelVisible), "{0}", key);

			var pane = dockContainer.DockManager.ControlPanes[key];
			return pane != null && !pane.Closed;
		}

		#endregion

		#region Filter

		internal void SetFilterActive(bool isFilterActive)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(SetFilterActive), "{0}", isFilterActive);

			dockContainer.FilterPanel.IsFilterActive = isFilterActive;
		}

		/// <summary>
		/// Reads the displayed filter before the list is reloaded so the user's choice can survive
		/// the refresh.
		/// </summary>
		internal void UpdateFilterPanel()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(UpdateFilterPanel));

			var displayedFilter = dockContainer.FilterPanel.DisplayedFilter;
			dockContainer.FilterPanel.SelectableColumns = FileListController.Instance.FilterableGridColumns;
			// The selectable columns come from the file list controller and the filter list from
			// user settings, so both reflect the latest configuration.
			dockContainer.FilterPanel.FilterList = UserSettController.I.getFilterList();

			var defaultFilter = UserSettController.I.getDefaultFilter();

			var filterLockType = UserSettController.I.GetFilterLockType();
			dockContainer.FilterPanel.Locked = filterLockType;

			// A locked filter always forces the default filter into the pane, whatever the user
			// had shown.
			if (filterLockType != FilterLockType.Unlocked)
			{
				dockContainer.FilterPanel.DisplayedFilter = defaultFilter;
			}
			else
			{
				if (displayedFilter != null)
				{
                    // When the displayed filter has the default filter's Guid and is not the quick
                    // filter, the freshly loaded default object replaces it, so changes to the
                    // default appear. Any other displayed filter, including a quick filter, is
                    // kept as it is.
                    if ((defaultFilter != null && defaultFilter.Guid == displayedFilter.Guid) && displayedFilter.Name != ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.FILTER_QUICK_FILTER)
                    {
						dockContainer.FilterPanel.DisplayedFilter = defaultFilter;
					}
					else
					{
						dockContainer.FilterPanel.DisplayedFilter = displayedFilter;
					}
				}
				else
				{
					// With nothing displayed yet, the default filter is shown; this may be null
					// when no default exists.
					dockContainer.FilterPanel.DisplayedFilter = defaultFilter;
				}
			}
		}

		internal void ReapplyQuickFilterIfActive()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(ReapplyQuickFilterIfActive));

			// Only re-applies when filters are in use and the filter pane is open; a closed pane
			// leaves the grid unfiltered.
			if (FolderDSManager.I.UseFilters && IsPanelVisible(WorklistPanelType.Filter))
			{
				dockContainer.FilterPanel.ApplyQuickFilter();
			}
		}

		#endregion

		private void onActiveGridChanged(object sender, System.EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onActiveGridChanged));
			// Active grid switches refresh all panels, the priority count included.
			resetStatusBarPanels();
		}

		private void onActiveGridSelectionChanged(object sender, System.EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onActiveGridSelectionChanged));
			// Selection changes pass false and leave the priority panel untouched.
			resetStatusBarPanels(false);
		}


		private void OnQueuePanelRowsSelected()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(OnQueuePanelRowsSelected));
			
			FileListController.Instance.FileListGrid.SelectedRows.Clear();
		}



		private void initToolbar()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(initToolbar));

			// The toolbar asks this form for the checked state of view tools;
			// onRequestStateButtonCheckedState answers for status bar, gridlines and toolbar.
			MainToolbarController.RequestStateButtonCheckedState += new DelRequestStateButtonCheckedState(onRequestStateButtonCheckedState);

			var uiiToolbar = LocalPreferencesManager.I.loadUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_TOOLBAR.LocalizationID);
			// With no stored preference the toolbar host keeps its designer visibility.
			if (uiiToolbar != null)
			{
				MainToolbarHost.Visible = uiiToolbar.Visible;
			}
		}

		private void initFileList()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(initFileList));

			// The grid must be attached before the controller is registered, since
			// MainGridController works through the controller's grid.
			FileListController.Instance.attachGrid(dockContainer.FileGrid);
			MainGridController.addGridController(FileListController.Instance);

			MainGridController.ActiveGridChanged += new EventHandler(onActiveGridChanged);
			MainGridController.ActiveGridSelectionChanged += new EventHandler(onActiveGridSelectionChanged);

			// setShowGridLines walks every controller registered with MainGridController;
			// FileListController was added just above, so it receives the stored gridline choice.
			var uiiGridlines = LocalPreferencesManager.I.loadUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_GRIDLINES.LocalizationID);

			dockContainer.FileGrid.UseAppStyling = true;
			dockContainer.FileGrid.StyleLibraryName = "NEWSTYLESET";
			dockContainer.FileGrid.StyleSetName = "FILELISTGRID";

			if (uiiGridlines != null)
			{
				setShowGridLines(uiiGridlines.Visible);
			}

			// Reconnect and disconnect of the selected folder both redraw the grid caption and
			// contents from the node's availability.
			FolderTreeController.SelectedFolderReconnected += FolderTreeController_SelectedFolderReconnected;
			FolderTreeController.SelectedFolderDisconnected += FolderTreeController_SelectedFolderDisconnected;
		}

		/// <summary>
		/// Marshalled with a synchronous Invoke; with no existence result passed, the refresh falls
		/// back to the node's FolderContentsAvailable.
		/// </summary>
		private void FolderTreeController_SelectedFolderDisconnected()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(FolderTreeController_SelectedFolderDisconnected));

			if (InvokeRequired)
			{
				Invoke(new Action(FolderTreeController_SelectedFolderDisconnected));
				return;
			}

			refreshTreeNodeRelatedDictationElements();
		}

		private void FolderTreeController_SelectedFolderReconnected()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(FolderTreeController_SelectedFolderReconnected));

			if (InvokeRequired)
			{
				Invoke(new Action(FolderTreeController_SelectedFolderReconnected));
				return;
			}

			refreshTreeNodeRelatedDictationElements();
		}


		/// <summary>
		/// Only sets up the grid caption tooltip; setting its text is done by
		/// refreshFolderNameGridLabel.
		/// </summary>
		private void initGridLabelToolTip()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(initGridLabelToolTip));

			dockContainer.InitializeGridCaptionTooltip();
		}

		#region Loading folder list
		/// <summary>
		/// The lock covers only the check-and-add; the status bar update runs outside it and only
		/// when the list really changed, so adding a folder twice does not redraw.
		/// </summary>
		internal void AddLoadingFolder(FolderItem folder)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(AddLoadingFolder));
			bool folderAdded = false;
			lock (_currentlyLoadingFolders.SyncRoot)
			{
				if (!_currentlyLoadingFolders.Contains(folder))
				{
					_currentlyLoadingFolders.Add(folder);
					folderAdded = true;
				}
			}

			if (folderAdded)
			{
				UpdateLoadingFolderPanelInStatusBar();
			}
		}

		/// <summary>
		/// Mirrors AddLoadingFolder: removing a folder that is not in the list leaves the status
		/// bar alone.
		/// </summary>
		internal void RemoveLoadingFolder(FolderItem folder)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(RemoveLoadingFolder));

			bool folderRemoved = false;
			lock (_currentlyLoadingFolders.SyncRoot)
			{
				if (_currentlyLoadingFolders.Contains(folder))
				{
					_currentlyLoadingFolders.Remove(folder);
					folderRemoved = true;
				}
			}

			if (folderRemoved)
			{
				UpdateLoadingFolderPanelInStatusBar();
			}
		}

		/// <summary>
		/// Runs on any thread: the disposed check comes before marshalling so no BeginInvoke is
		/// queued on a closed form, then the panel is rebuilt on the UI thread from the current
		/// list contents.
		/// </summary>
		private void UpdateLoadingFolderPanelInStatusBar()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(UpdateLoadingFolderPanelInStatusBar));
			try
			{
				if (IsDisposed || Disposing)
				{
					return;
				}

				if (IsInvokeRequired)
				{
					BeginInvoke(new Action(UpdateLoadingFolderPanelInStatusBar));
					return;
				}

				string toolTip = "";

				// Two loading folders give a tooltip of two lines, one per folder; an empty list
				// hides the icon and clears the tooltip.
				if (_currentlyLoadingFolders.Count > 0)
				{
					foreach (var folder in _currentlyLoadingFolders)
					{
						// The newline is appended to the format string before formatting, so the
						// folder name replaces {0} and each entry ends with its own line break.
						toolTip += string.Format(WLStrings.TEXT_COLLECTING_DICTATIONS_IN + Environment.NewLine, folder.DisplayName);
					}

					_sbpFolderLoading.Visible = true;
				}
				else
				{
					_sbpFolderLoading.Visible = false;
				}

				_sbpFolderLoading.ToolTipText = toolTip;
			}
			catch
			{
				// Prevent from crashing when trying to set status bar controls after the form is closed
			}
		}

		#endregion

		/// <summary>
		/// Panels are added left to right in a fixed order: loading icon, dictation counts,
		/// priority count, then the role-specific profile panels or the profile-name panel.
		/// </summary>
		private void initStatusBar()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(initStatusBar));

			SB.StyleLibraryName = "NEWSTYLESET";
			SB.StyleSetName = "ULTRASTATUSBAR_WORKLIST";

			_sbpFolderLoading = SB.Panels.Add(PanelStyle.Default);
			_sbpFolderLoading.Appearance.Image = WLResources.mnu_view_refresh_actual_folder_s;
			_sbpFolderLoading.SizingMode = PanelSizingMode.Fixed;
			_sbpFolderLoading.Width = 16;
			_sbpFolderLoading.Visible = false;

			m_sbpDictNumber = SB.Panels.Add(PanelStyle.Default);
			m_sbpDictNumber.SizingMode = PanelSizingMode.Spring;
			m_sbpDictNumber.Appearance.TextTrimming = TextTrimming.EllipsisCharacter;
			m_sbpDictNumber.WrapText = DefaultableBoolean.False;

			m_sbpPriorityDictNumber = SB.Panels.Add(PanelStyle.Default);
			m_sbpPriorityDictNumber.SizingMode = PanelSizingMode.Adjustable;
			m_sbpPriorityDictNumber.Appearance.TextTrimming = TextTrimming.EllipsisCharacter;
			m_sbpPriorityDictNumber.WrapText = DefaultableBoolean.False;

			// Authors get a label plus an editable profile combo; other roles get a single
			// read-only panel with the profile name.
			if (RoleInfo.IsAuthor)
			{
				_sbpAuthorProfileText = SB.Panels.Add(PanelStyle.Default);
				_sbpAuthorProfileText.SizingMode = PanelSizingMode.Spring;

				_authorProfileComboPanel = SB.Panels.Add(PanelStyle.ControlContainer);
				_authorProfileComboPanel.SizingMode = PanelSizingMode.Spring;

				_authorProfileCombo = new UltraComboEditor();
				_authorProfileCombo.MaxDropDownItems = 10;
				_authorProfileCombo.DropDownStyle = DropDownStyle.DropDownList;
				_authorProfileCombo.Width = 120;
				_authorProfileCombo.DropDownListWidth = 150;
				_authorProfileCombo.Appearance.TextTrimming = TextTrimming.EllipsisCharacter;

				_authorProfileCombo.StyleLibraryName = StyleConstants.NEWSTYLESET;
				_authorProfileCombo.StyleSetName = StyleConstants.ULTRACOMBO;
				_authorProfileCombo.UseFlatMode = DefaultableBoolean.True;

				// Nothing happens when the closed-up value is empty or matches the active profile
				// by StringHelper.compare; otherwise the profile is switched and locked-by values
				// and the status bar are refreshed in that order.
				_authorProfileCombo.AfterCloseUp += (s, e) =>
				{
					var selectedProfile = _authorProfileCombo.Value as string;

					if (!string.IsNullOrEmpty(selectedProfile)
						&& !StringHelper.compare(selectedProfile, UserSettController.QuickAccess.Rules_ActiveAuthorProfileName, true))
					{
						UserSettController.I.setActiveAuthorProfile(selectedProfile);

						// Locked-by state depends on the active author profile, so it must be
						// re-applied after the profile changes and before the panels are redrawn.
						FolderDSManager.I.reapplyLockedByStateValues();
						resetStatusBarPanels();
					}
				};

				_authorProfileComboPanel.Control = _authorProfileCombo;

				// Must run after the combo is created and placed in its panel, because
				// UpdateAuthorProfileCombo writes to _authorProfileCombo directly.
				UpdateAuthorProfileCombo();
			}
			else
			{
				m_sbpWindowsUserName = SB.Panels.Add(PanelStyle.Default);
				m_sbpWindowsUserName.SizingMode = PanelSizingMode.Spring;
			}

			// With no stored preference the status bar keeps its designer visibility.
			var uiiStatusbar = LocalPreferencesManager.I.loadUIItemInfo(RoleInfo.UserRoleAsInt, FunctionalityID.MNU_VIEW_STATUSBAR.LocalizationID);
			if (uiiStatusbar != null)
			{
				setShowStatusbar(uiiStatusbar.Visible);
			}
		}

		/// <summary>
		/// Expects _authorProfileCombo to exist, which initStatusBar creates only for author roles.
		/// </summary>
		internal void UpdateAuthorProfileCombo()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(UpdateAuthorProfileCombo));

			if (UserSettController.I != null)
			{
				var profileList = new List<string>();

				var authorProfiles = UserSettController.I.getAllAuthorProfiles();
				foreach (AuthorProfile profile in authorProfiles)
				{
					// The entry matching the active profile by StringHelper.compare is replaced by
					// the active name as stored, so the combo Value set below finds it exactly; a
					// stored "ABC" and an active "abc" give an entry of "abc".
					if (StringHelper.compare(profile.AuthorName, UserSettController.QuickAccess.Rules_ActiveAuthorProfileName, true))
					{
						profileList.Add(UserSettController.QuickAccess.Rules_ActiveAuthorProfileName);
					}
					else
					{
						profileList.Add(profile.AuthorName);
					}
				}

				_authorProfileCombo.DataSource = profileList.ToArray();
				_authorProfileCombo.Value = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
				// With one profile or none the combo stays visible but disabled, since there is
				// nothing to switch to.
				_authorProfileCombo.Enabled = authorProfiles.Count > 1;
			}
		}

		private void showTreeNodePopupMenu(WorklistTree tree, MouseEventArgs me)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(showTreeNodePopupMenu));

			// Opens the "MNU_FOLDER_TOP" menu at the mouse position relative to the tree that
			// raised the click.
			MainToolbarController.showPopupMenu(tree, new Point(me.X, me.Y), "MNU_FOLDER_TOP");
		}

		/// <summary>
		/// Unsubscribes itself from the popup tool so it runs once per close-up, then re-activates
		/// the selected folder tree node.
		/// </summary>
		private void onShowPopupMenuAfterToolCloseup(object sender, ToolDropdownEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onShowPopupMenuAfterToolCloseup));

			var popupMenuTool = e.Tool as PopupMenuTool;
			if (popupMenuTool != null)
			{
				popupMenuTool.AfterToolCloseup -= new ToolDropdownEventHandler(onShowPopupMenuAfterToolCloseup);
			}

			var selectedExecNode = dockContainer.FolderTree.Tree.SelectedNode;
			if (selectedExecNode != null)
			{
				selectedExecNode.activate();
			}
		}

		/// <summary>
		/// Taskbar display is turned off only while the application hides; finally sets it back to
		/// true even if hiding throws.
		/// </summary>
		private void HandleClosing()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(HandleClosing));
			try
			{
				m_bShowInTaskbarWhenMinimized = false;
				FunctionalityHandlers.hideApplication();
			}
			finally
			{
				m_bShowInTaskbarWhenMinimized = true;
			}
		}

		/// <summary>
		/// Looks for the welcome dictation in the current language folder, then in the
		/// application's "en" folder, and returns silently if neither has it.
		/// </summary>
		private void copySampleSoundFileAfterStartup()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(copySampleSoundFileAfterStartup));

			String welcomeSound = "WelcomeToSpeechExec.dss";
			string sActualRegionLanguageAndLocaleFolderPath = DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage();
			string sourcePath = sActualRegionLanguageAndLocaleFolderPath + welcomeSound;

			if (!DirectoryHelper.CommonFastFileExists(sourcePath, Common.Enums.FileExistsCheckMethod.FileExists))
			{
				sourcePath = DirectoryHelper.addMissingBackslash(DirectoryHelper.getApplicationDirectory()) + @"en\" + welcomeSound;
			}

			if(!DirectoryHelper.CommonFastFileExists(sourcePath, Common.Enums.FileExistsCheckMethod.FileExists))
			{
				return;
			}

			try
			{
				var folderPath = string.Empty;

				// Authors receive the file in their finished folder; the copy is skipped when a
				// file of that name is already there.
				if (RoleInfo.IsAuthor)
				{
					// Target folder, where the sample sound will be put to

					//NON_THREAD_SAFE
					var fi = UserSettController.I.getFolderItem(FolderType.AUTH_FINISH_FOLDER);
					if (fi != null)
					{
						folderPath = fi.Path;
					}

					if (DirectoryHelper.CommonFastFileExists(Path.Combine(folderPath, welcomeSound), Common.Enums.FileExistsCheckMethod.FileExists))
					{
						return;
					}

					// copy Dictation to Author...
					DictContWrapper.copyDictation(sourcePath, folderPath);
					// From here on sourcePath names the copy, so the state change below edits the
					// copy and not the shipped file.
					sourcePath = Path.Combine(folderPath, welcomeSound);
				}
				else
				{
					var useFirstActiveTransFolder = false;
					//NON_THREAD_SAFE
					var folderItems = UserSettController.I.getFolderItems(FolderType.TRAN_PENDING_FOLDER);
					if (folderItems != null)
					{
						foreach (var folderItem in folderItems)
						{
							if (folderItem != null && folderItem.Visible)
							{
								var resolvedFolderPath = DirectoryHelper.resolvePath(DirectoryHelper.addMissingBackslash(folderItem.Path));

								if (DirectoryHelper.CommonFastFileExists(Path.Combine(resolvedFolderPath, welcomeSound), Common.Enums.FileExistsCheckMethod.FileExists))
								{
									return;
								}

								DictContWrapper.copyDictation(sourcePath, resolvedFolderPath);
								sourcePath = Path.Combine(resolvedFolderPath, welcomeSound);
								useFirstActiveTransFolder = true;
								// Only the first visible folder gets the file; later pending
								// folders are skipped.
								break;
							}
						}
					}

					// If no visible pending folder exists, the inbox folder is the target.
					if (!useFirstActiveTransFolder)
					{
						// copy Dictation to Transcriptionist...
						//NON_THREAD_SAFE
						folderPath = DirectoryHelper.resolvePath(DirectoryHelper.addMissingBackslash(
							UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER).Path));

						if (DirectoryHelper.CommonFastFileExists(Path.Combine(folderPath, welcomeSound), Common.Enums.FileExistsCheckMethod.FileExists))
						{
							return;
						}

						DictContWrapper.copyDictation(sourcePath, folderPath);
						sourcePath = Path.Combine(folderPath, welcomeSound);
					}
				}

				// Call DictController for properties of that dictation
				var dictationPropertyObject = DictContWrapper.getDictationPropertyObject(sourcePath);
				if (dictationPropertyObject != null)
				{
					dictationPropertyObject.State = DictController.enDictationState.TRANSCRIPTION_PENDING; // to set dictation state to Daily Work

					// Save the new dictation properties
					dictationPropertyObject.SaveDictationProperties();
				}
			}
			// dictation transfer error handling
			catch (Exception e)
			{
				Trace.LogError(e);
				string message = e.Message;
				if (e.InnerException != null)
				{
					message += "\n" + e.InnerException.Message;
				}
			}
		}

		#region Fodertree Event Callbacks

		/// <summary>
		/// Calls disableFolderTreeEvents first so repeated calls never attach a handler twice. Both
		/// trees share the same handlers and the sender tells them apart; the devices tree gets no
		/// RightMouseUpOnNonNode handler.
		/// </summary>
		internal void enableFolderTreeEvents()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(enableFolderTreeEvents));
			disableFolderTreeEvents();
			dockContainer.FolderTree.Tree.AfterSelect += new AfterNodeSelectEventHandler(treeFolders_AfterSelect);
			dockContainer.FolderTree.Tree.BeforeExpand += new BeforeNodeChangedEventHandler(treeFolders_BeforeExpand);
			dockContainer.FolderTree.Tree.BeforeSelect += new BeforeNodeSelectEventHandler(treeFolders_BeforeSelect);
			dockContainer.FolderTree.Tree.RightMouseUpOnNonNode += new MouseEventHandler(treeFolders_RightMouseUpOnNonNode);
			dockContainer.FolderTree.Tree.RightMouseUpOnNode += new ExecUltraTree.MouseOnNodeEventHandler(treeFolders_RightMouseUpOnNode);
			dockContainer.FolderTree.Tree.AfterCollapse += new AfterNodeChangedEventHandler(treeFolders_AfterCollapse);


			dockContainer.DevicesTree.Tree.AfterSelect += new AfterNodeSelectEventHandler(treeFolders_AfterSelect);
			dockContainer.DevicesTree.Tree.BeforeExpand += new BeforeNodeChangedEventHandler(treeFolders_BeforeExpand);
			dockContainer.DevicesTree.Tree.BeforeSelect += new BeforeNodeSelectEventHandler(treeFolders_BeforeSelect);
			dockContainer.DevicesTree.Tree.RightMouseUpOnNode += new ExecUltraTree.MouseOnNodeEventHandler(treeFolders_RightMouseUpOnNode);
			dockContainer.DevicesTree.Tree.AfterCollapse += new AfterNodeChangedEventHandler(treeFolders_AfterCollapse);
		}

		/// <summary>
		/// Every removal sits in its own try, so one failure does not leave later handlers
		/// attached.
		/// </summary>
		internal void disableFolderTreeEvents()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(disableFolderTreeEvents));

			try { dockContainer.FolderTree.Tree.AfterSelect -= new AfterNodeSelectEventHandler(treeFolders_AfterSelect); }
			catch { }
			try { dockContainer.FolderTree.Tree.BeforeExpand -= new BeforeNodeChangedEventHandler(treeFolders_BeforeExpand); }
			catch { }
			try { dockContainer.FolderTree.Tree.BeforeSelect -= new BeforeNodeSelectEventHandler(treeFolders_BeforeSelect); }
			catch { }
			try { dockContainer.FolderTree.Tree.RightMouseUpOnNonNode -= new MouseEventHandler(treeFolders_RightMouseUpOnNonNode); }
			catch { }
			try { dockContainer.FolderTree.Tree.RightMouseUpOnNode -= new ExecUltraTree.MouseOnNodeEventHandler(treeFolders_RightMouseUpOnNode); }
			catch { }
			try { dockContainer.FolderTree.Tree.AfterCollapse -= new AfterNodeChangedEventHandler(treeFolders_AfterCollapse); }
			catch { }

			try { dockContainer.DevicesTree.Tree.AfterSelect -= new AfterNodeSelectEventHandler(treeFolders_AfterSelect); }
			catch { }
			try { dockContainer.DevicesTree.Tree.BeforeExpand -= new BeforeNodeChangedEventHandler(treeFolders_BeforeExpand); }
			catch { }
			try { dockContainer.DevicesTree.Tree.BeforeSelect -= new BeforeNodeSelectEventHandler(treeFolders_BeforeSelect); }
			catch { }
			try { dockContainer.DevicesTree.Tree.RightMouseUpOnNode -= new ExecUltraTree.MouseOnNodeEventHandler(treeFolders_RightMouseUpOnNode); }
			catch { }
			try { dockContainer.DevicesTree.Tree.AfterCollapse -= new AfterNodeChangedEventHandler(treeFolders_AfterCollapse); }
			catch { }
		}

		private void treeFolders_AfterCollapse(object sender, NodeEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(treeFolders_AfterCollapse));

			//select node after it was collapsed to correctly update state of UI elements
			e.TreeNode.Selected = true;
		}

		/// <summary>
		/// Expanding any node other than the tree's last selected one refreshes that node's info; a
		/// missing event, node or selected tree skips the work.
		/// </summary>
		private void treeFolders_BeforeExpand(object sender, CancelableNodeEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(treeFolders_BeforeExpand));

			if ((e == null) || (e.TreeNode == null) || (FolderTreeController.SelectedTree == null))
			{
				return;
			}

			if (e.TreeNode.Key != FolderTreeController.SelectedTree.LastSelectedNodeKey)
			{
				FolderNodeBase n = e.TreeNode as FolderNodeBase;
				if (n != null)
				{
					n.refreshInfo();
				}
			}
		}

		/// <summary>
		/// The new-folder menu on empty tree space is offered only while the folder override
		/// setting is not locked.
		/// </summary>
		private void treeFolders_RightMouseUpOnNonNode(object sender, MouseEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(treeFolders_RightMouseUpOnNonNode));
			if (!UserSettController.I.getBoolItem(SettingIDs.Folder_OverrideSettingsItem).Locked)
			{
				FolderTreeController.showNewFolderContextMenu();
			}
		}

		/// <summary>
		/// Only physical folders are checked for existence; other nodes pass null. The clicked
		/// node, not the selected one, drives the refresh, so the menu state matches what was
		/// right-clicked.
		/// </summary>
		private void treeFolders_RightMouseUpOnNode(object sender, MouseEventArgs me, TreeNodeBase node)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(treeFolders_RightMouseUpOnNode));
			if (node == null)
			{
				return;
			}
			bool? doesFolderExist = null;
			if (node is PhysFolderNode)
			{
				var fullPath = (node as PhysFolderNode).FolderPath;
				doesFolderExist = DirectoryHelper.directoryExistsWithTimeout(fullPath);
			}
			refreshTreeNodeRelatedElements(sender as WorklistTree, doesFolderExist, node);
			showTreeNodePopupMenu(sender as WorklistTree, me);
		}

		/// <summary>
		/// Runs before the selection moves, while the old node is still selected, so its grid
		/// column layout can be saved and its folder watcher dropped.
		/// </summary>
		private void treeFolders_BeforeSelect(object sender, BeforeSelectEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(treeFolders_BeforeSelect));

			var oldSelectedNode = (sender as WorklistTree).SelectedFolderNode;

			if (oldSelectedNode != null)
			{
				//attempt to store current state when change of grid columns occurs
				if (MainGridController.ActiveController != null)
				{
					try
					{
						// Column settings are saved here because the next folder may show
						// different grid columns.
						MainGridController.ActiveController.storeGridColumnSettings();
					}
					catch { }
				}

				if (FolderDSManager.I != null)
				{
					// The watcher is removed for plain physical folders that are not special, for
					// the DPM node, and for any physical folder on the DPM drive letter. The final
					// check on an empty drive letter matters because StartsWith("") is true for
					// every path.
					if ((oldSelectedNode is PurePhysFolderNode && !(oldSelectedNode is SpecialPhysFolderNode))
						|| oldSelectedNode is DPMNode
						|| (oldSelectedNode is PhysFolderNode && ((PhysFolderNode)oldSelectedNode).FolderPath.ToLower().StartsWith(DPMController.I.DriveLetter.ToLower()) && DPMController.I.DriveLetter != ""))
					{
						FolderDSManager.I.removeWatchedFolder(oldSelectedNode.Key);
					}
				}
			}
		}

		/// <summary>
		/// The grid is rebuilt only after startup has finished, then the rest of the UI follows the
		/// new selection; any exception is logged and not rethrown.
		/// </summary>
		private void treeFolders_AfterSelect(object sender, SelectEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(treeFolders_AfterSelect));
			try
			{
				if (_isWorklistDisplayed)
				{
					ReinitializeWorklistGrid();
				}

				UpdateBasedOnSelectedTreeNode(sender as Control);
			}
			catch (Exception exc)
			{
				Trace.LogErrorC(exc, nameof(treeFolders_AfterSelect));
			}
		}

		/// <summary>
		/// Marshalled with a synchronous Invoke. The control is repainted before the wait cursor is
		/// set, and finally always saves the selected folder and restores the cursor, including on
		/// the early return.
		/// </summary>
		internal void UpdateBasedOnSelectedTreeNode(Control control)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<Control>(UpdateBasedOnSelectedTreeNode), control);
				return;
			}

			control.Refresh();

			try
			{
				control.Cursor = Cursors.WaitCursor;
			}
			catch { }

			try
			{
				bool? doesFolderExist = null;
				if (FolderTreeController.SelectedTree.SelectedNode != null
								&& FolderTreeController.SelectedTree.SelectedNode is PhysFolderNode)
				{
					var fullPath = (FolderTreeController.SelectedTree.SelectedNode as PhysFolderNode).FolderPath;
					Trace.LogC($"BEGIN DirectoryHelper.directoryExistsWithTimeout for {fullPath})", nameof(UpdateBasedOnSelectedTreeNode));
					// The existence check is bounded by a timeout argument of 1200 so unreachable
					// network paths do not hold the UI thread indefinitely; a null result means no
					// physical folder was checked.
					doesFolderExist = DirectoryHelper.directoryExistsWithTimeout(fullPath, 1200);
					Trace.LogC($"END   DirectoryHelper.directoryExistsWithTimeout result: {doesFolderExist} for {fullPath})", nameof(UpdateBasedOnSelectedTreeNode));

					// An uninitialized folder is moved to high-priority loading and the UI is
					// refreshed, but no watcher starts and both refresh commands are disabled
					// until it is ready.
					if (!FolderTreeController.SelectedFolderNode.IsInitialized)
					{
						FolderTreeController.SetFolderInitToHighPriority(
							FolderTreeController.SelectedTree.SelectedNode as FolderNodeBase);

						refreshTreeNodeRelatedDictationElements(doesFolderExist);
						refreshTreeNodeRelatedElements(doesFolderExist);
						CopyPasteController.I.UpdateTreeRelatedOperations();

						FunctionalityController.disableFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER);
						FunctionalityController.disableFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE);
						return;
					}
				}

				// An initialized folder, or any non-physical node, enables both refresh commands
				// and starts watching before the grid and menus are refreshed.
				FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER);
				FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE);
				activateFolderWatcherForSelectedNode(doesFolderExist);
				refreshTreeNodeRelatedDictationElements(doesFolderExist);
				refreshTreeNodeRelatedElements(doesFolderExist);
				CopyPasteController.I.UpdateTreeRelatedOperations();
			}
			finally
			{
				FolderTreeController.saveSelectedFolder();
				try
				{
					control.Cursor = Cursors.Default;
				}
				catch { }
			}
		}

		/// <summary>
		/// Watches plain physical folders, and any physical folder on the DPM drive letter or under
		/// the manually assigned DPM path when that option is on. Paths are compared lowercased, so
		/// "E:\Dict" matches a drive letter of "e:".
		/// </summary>
		private void activateFolderWatcherForSelectedNode(bool? doesFolderExist)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(activateFolderWatcherForSelectedNode));
			var selectedPhysicalFolderNode = FolderTreeController.SelectedTree.SelectedNode as PhysFolderNode;

			if (selectedPhysicalFolderNode is PurePhysFolderNode
					|| (selectedPhysicalFolderNode != null
						&& ((DPMController.I.DriveLetter != "" && selectedPhysicalFolderNode.FolderPath.ToLower().StartsWith(DPMController.I.DriveLetter.ToLower()))
							|| (UserSettController.QuickAccess.DPM_AssignPathManuallyEnabled
								&& selectedPhysicalFolderNode.FolderPath.ToLower().StartsWith(UserSettController.QuickAccess.DPM_ManuallyAssignedPath.ToLower())))))
			{
				try
				{
					// The new FolderItem is built from the node's key, type, path and text, and
					// the existence result is passed through; failures are logged with the path
					// and do not reach the caller.
					FolderDSManager.I.addWatchedFolder(
							new FolderItem(
										selectedPhysicalFolderNode.Key,
										selectedPhysicalFolderNode.FolderType,
										selectedPhysicalFolderNode.FolderPath,
										selectedPhysicalFolderNode.Text,
										true,
										selectedPhysicalFolderNode.ShowSubfolderContentsInFileList, true),
							doesFolderExist);
				}
				catch (Exception ex)
				{
					Trace.LogError("activateFolderWatcherForSelectedNode:" + ex.Message + " " + selectedPhysicalFolderNode.FolderPath, null);
				}
			}
		}

		#endregion


		#region TrayIcon Callbacks

		private void m_trayIconWrapper_IconRightMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(m_trayIconWrapper_IconRightMouseUp));
		}

		/// <summary>
		/// Rebuilds the tray menu on every request: show item, optional hide item, separator,
		/// optional player mode switch with its separator, then exit.
		/// </summary>
		private void onTrayIconWrapper_RequestMenuItems(ref System.Windows.Forms.MenuItem[] items)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onTrayIconWrapper_RequestMenuItems));


			// Capacity 6 equals the most items the menu can hold: show, hide, separator, mode
			// switch, separator and exit.
			ArrayList al = new ArrayList(6);

			// Show or Player in compact or normal mode
			string sShowMenu = WLStrings.WL_TRAY_CTXITEM_SHOW_WORKLIST;

			// The show item opens the player in its current mode when the player is visible;
			// otherwise it shows the worklist. A visible player in neither mode gets no show item.
			if (PlayRecController.I.IsPlayerVisible)
			{
				if (PlayRecController.I.UIMode == enUIMode.Standard)
				{
					al.Add(new MenuItem(sShowMenu, onNotCtx_ShowPlayerStandardMode));
				}
				else if (PlayRecController.I.UIMode == enUIMode.Compact)
				{
					al.Add(new MenuItem(sShowMenu, onNotCtx_ShowPlayerCompactMode));
				}
			}
			else
			{
				// just show (visible)
				al.Add(new MenuItem(sShowMenu, onNotCtx_ShowWorklist));
			}

			// Hide (maybe)
			if (Visible == true)
			{
				// Hide is offered only when the window is visible, not minimized and no modal
				// dialog is open.
				if (WindowState != FormWindowState.Minimized && !FormManager.I.IsAModalDialogOpen)
				{
					sShowMenu = WLStrings.WL_TRAY_CTXITEM_HIDE_WORKLIST;
					al.Add(new MenuItem(sShowMenu, onNotCtx_HideWorklist));
				}
			}

			// Separator
			al.Add(new MenuItem("-"));

			// Switch player mode (maybe)
			bool bPlayerVisible = PlayRecController.I.IsPlayerVisible;
			// The mode switch offers the opposite of the current mode and is left out during
			// sequenced recording.
			if (bPlayerVisible && PlayRecController.I.Dictation.SequencedRecording == false)
			{
				if (PlayRecController.I.UIMode == enUIMode.Compact)
				{
					sShowMenu = WLStrings.WL_TRAY_CTXITEM_RECORDER_STANDARD_MODE;
					al.Add(new MenuItem(sShowMenu, onNotCtx_ShowPlayerStandardMode));
				}
				else if (PlayRecController.I.UIMode == enUIMode.Standard)
				{
					sShowMenu = WLStrings.WL_TRAY_CTXITEM_RECORDER_COMPACT_MODE;
					al.Add(new MenuItem(sShowMenu, onNotCtx_ShowPlayerCompactMode));
				}

				// Separator
				al.Add(new MenuItem("-"));
			}


            bool recognitionIsRunning = false;
            recognitionIsRunning = RecognitionHelper.IsRecognitionCorrectionVisible;

			// Exit
			sShowMenu = WLStrings.WL_TRAY_CTXITEM_EXIT_APP;
			MenuItem miExit = new MenuItem(sShowMenu, onNotCtx_ExitWorklist);
			// Exit stays in the menu but is disabled while the player or the recognition
			// correction window is visible.
			miExit.Enabled = !(bPlayerVisible || recognitionIsRunning);
			al.Add(miExit);

			// Set the return values
			items = al.ToArray(typeof(MenuItem)) as MenuItem[];
		}

		private void onNotCtx_ShowWorklist(object sender, EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onNotCtx_ShowWorklist));
			// Passes false for the hidden-mode check, so the tray command shows the window even
			// when hidden mode is forced.
			activateWindow(false, false, false);
		}

		private void onNotCtx_ShowPlayerStandardMode(object sender, EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onNotCtx_ShowPlayerStandardMode));
			PlayRecController.I.showAsStandardWindow();
			activateTopMostForm();
		}

		private void onNotCtx_ShowPlayerCompactMode(object sender, EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onNotCtx_ShowPlayerCompactMode));

			PlayRecController.I.showAsCompactWindow();
			activateTopMostForm();
		}

		private void onNotCtx_HideWorklist(object sender, EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onNotCtx_HideWorklist));
			FunctionalityHandlers.hideApplication();
		}

		private void onNotCtx_ExitWorklist(object sender, EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onNotCtx_ExitWorklist));
			// Exit goes through the functionality layer, the same command as the main menu.
			FunctionalityController.executeFunctionality(FunctionalityID.MNU_FILE_EXIT_APP);
		}

		#endregion

		#region Form Event Handlers

		/// <summary>
		/// base.OnLoad raises Load first, which hooks the first-paint startup; then every control
		/// loses its tab stop, and setTabIndexes gives it back to the main controls later.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(OnLoad));

			bool hideAfterDisplay = false;

			try
			{
				base.OnLoad(e);
				this.enumerateControls(this.Controls, onTabStopDisablingEnumeration);

				// hide the splash screen
				WorklistMainClass.I.hideSplashScreen();

				// Settings migrations run before anything reads them; the subfolder migration is
				// scoped to the current user role.
				MigrateDragonProfileSelectionModeSetting();
				UserSettController.MigrateWatchedSubfolderLevelsSettings(false, (int)RoleInfo.UserRole, null);

				// Hidden startup, from the command line or the setting, goes straight to the tray
				// only when neither the new-user wizard nor automatic dictation creation is due.
				if (WorklistMainClass.CommandLineInfo.Hidden || UserSettController.QuickAccess.WL_StartupHiddenMode)
				{
					//Do not launch any wizard or create dictation when close to tray is used but the SpeechexecWL instance is launched with -h option
					if (!UserSettController.QuickAccess.WL_StartupNewUserWizard && !UserSettController.QuickAccess.WL_StartupAutomaticallyCreateNewDictation)
					{
						hideAfterDisplay = true;
						Application.DoEvents();
						WindowState = FormWindowState.Minimized;
						minimizeApplicationToTray();

						//restore maximized state for later
						m_prevWindowState = LocalPreferencesManager.I.getStoredFormState(this);
					}
				}

				resetStatusBarPanels();

				//NON_THREAD_SAFE
				if (UserSettController.I.RecognizerTypeAtStartup != RecognizerType.None)
				{
					FunctionalityController.enableFunctionality(FunctionalityID.MNU_FILE_CREATE_DICTATION_WITH_SR);
				}

                //NON_THREAD_SAFE
				if (UserSettController.I.RecognizerTypeAtStartup == RecognizerType.Dragon)
				{
					Task recoTask = new Task(() =>
					{
					});

					recoTask.IgnoreExceptions();
					recoTask.Start();
				}
			}
			finally
			{
				// Dictation events are enabled in finally, so a failure earlier in OnLoad still
				// lets them flow.
				FolderDSManager.I.DictationEventsEnabled = true;

				// When started hidden the first-paint startup may not run, so player event
				// handlers are registered here; otherwise PerformActionsAtMainWindowDisplay
				// registers them.
				if (hideAfterDisplay)
				{
					PlayRecController.I.registerEventHandlers();
				}
			}
		}

		/// <summary>
		/// A stored value of -1 means the mode was never set. The older boolean gives 0 when true
		/// and 1 when false; without it, authors get 0 and other roles 1. The value is saved at
		/// once, so later starts skip this.
		/// </summary>
		private void MigrateDragonProfileSelectionModeSetting()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(MigrateDragonProfileSelectionModeSetting));

			int selectionMode = UserSettController.I.getIntItem(SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition).IntValue;

			//compatibility with previous wl versions that didn't manage profile corrections using setting SR_DragonProfileSelectionModeForOfflineRecognition
			if (selectionMode == -1)
			{
				BoolSettingItem useSpecificDragonProfileForOfflineRecognition = UserSettController.I.getBoolItem(SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition);

				if (useSpecificDragonProfileForOfflineRecognition != null)
				{
					selectionMode = useSpecificDragonProfileForOfflineRecognition.BoolValue ? 0 : 1;
				}
				else
				{
					selectionMode = AppType.I.IsAuthor ? 0 : 1;
				}

				UserSettController.I.setIntItemValue(SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition, selectionMode, false);
				UserSettController.I.save();
			}
		}

		/// <summary>
		/// Restores tab stops on the grid, both trees and their inner tree controls, the filter
		/// panel and the dock container after OnLoad turned all of them off.
		/// </summary>
		private void setTabIndexes()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(setTabIndexes));

            dockContainer.FileGrid.TabStop = true;
			dockContainer.DevicesTree.TabStop = true;
			dockContainer.FolderTree.TabStop = true;
			dockContainer.DevicesTree.Tree.TabStop = true;
			dockContainer.FolderTree.Tree.TabStop = true;
			dockContainer.FilterPanel.EnableTabStop();

			dockContainer.TabStop = true;
		}

		private void onTabStopDisablingEnumeration(Control c)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onTabStopDisablingEnumeration));

			c.TabStop = false;
		}

		/// <summary>
		/// Runs once, from the first main menu paint. Order: tab stops, window activation unless
		/// started hidden, DPM node, wizard, then the update, purge, sync and recovery block,
		/// focus, and device event registration.
		/// </summary>
		private void PerformActionsAtMainWindowDisplay()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(PerformActionsAtMainWindowDisplay));

			this.setTabIndexes();

			if (!WorklistMainClass.CommandLineInfo.Hidden && !UserSettController.QuickAccess.WL_StartupHiddenMode)
			{
				activateWindow();
			}

			DPMController.I.updateDPMNodeFolder();

			if (UserSettController.QuickAccess.WL_StartupNewUserWizard)
			{
				var settingItem = UserSettController.I.SettingsObject.getItem(SettingIDs.WL_StartupNewUserWizard, (int)RoleInfo.UserRole);
				// A locked wizard setting keeps the flag true, so the wizard opens again on each
				// start; otherwise it is cleared and shows only once.
				if (settingItem == null || !settingItem.Locked)
				{
					UserSettController.QuickAccess.WL_StartupNewUserWizard = false;
				}

				FrmNewUserWizard newUserWizard = new FrmNewUserWizard();
				newUserWizard.SettingsObject = UserSettController.I.SettingsObject;
				// The wizard is modal over this form; the sample dictation is copied only after it
				// closes.
				newUserWizard.ShowDialog(this);

				copySampleSoundFileAfterStartup();
			}

			try
			{
				//DPM20: we can not call a method on DPM when the slot update is not checked.
				if (SWUpdateHelper.I.IsUpdateCheckForDPMNecessary
					&& !DPMController.I.DPM.DPMDeviceTypeIsDPM3)
				{
					Application.DoEvents();
				}

                // Update check, auto purge, local work sync, player registration and lost-file
                // recovery share one try; the first failure skips the rest of them and is shown to
                // the user, while startup goes on below.
                SWUpdateHelper.I.checkForUpdatesAtStartup();

                FunctionalityController.executeFunctionality(FunctionalityID.FUNC_AUTO_PURGE);

                //NON_THREAD_SAFE
               LocalWorkSyncHelper.Synchronize(SynchronizationType.AskBeforeMovingDictations);

				PlayRecController.I.registerEventHandlers();

                //NON_THREAD_SAFE
                ErrorRecoveryHelper.recoverLostFile(true);
            }
			catch (Exception ex)
			{
				ErrorHelper.ShowErrorMessage(ex);
			}

			try
			{
				dockContainer?.FolderTree?.Focus();
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}

			PlayRecController.I.registerEventHandlers();

			// Register the SpeechAir event handling
            SpeechAirController.I.RegisterEventHandlers();

			// A SpeechAir device that was already connected before registration gets a forced
			// connected event so it is handled like a newly attached one.
			if (SpeechAirController.I.IsConnected)
			{
				SpeechAirController.I.ForceDeviceConnectedEvent();
			}

			// Set last, so tree selections after this point rebuild the grid in
			// treeFolders_AfterSelect.
			_isWorklistDisplayed = true;
		}

		private bool ShowOfflineRecognitionRunningWarningIfNeeded()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(ShowOfflineRecognitionRunningWarningIfNeeded));

			return false;
		}

		/// <summary>
		/// Preferences are saved on a background task, and grid and dock layouts are saved before
		/// any confirmation, so they are stored even when the user then cancels the close.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(OnClosing));

			// Task for saving the user's local preferences on worklist exit

			TaskHelper tasker = new TaskHelper();
			var taskStoreLocalUserProfile = tasker.Create(() =>
				{
					  LocalPreferencesManager.safeUpdatePreferences();
				});

			tasker.Start(taskStoreLocalUserProfile);

			MainGridController.storeGridSettings();

			dockContainer.SaveDockLayout();

			string notifStr = "";
			// During a Windows shutdown a running delivery is asked to stop without a prompt;
			// otherwise it becomes a line in the confirmation message.
			if (isDeliveryRunning())
			{
				if (IsSystemShuttingDown)
				{
					DeliveryController.I.requestStop();
				}
				else
				{
					notifStr += string.Format("- {0}\r\n", WLStrings.MESSAGE_APP_CLOSE_WHILE_DELIVERY_RUNNING);
				}
			}
			if (!IsSystemShuttingDown)
			{
				// check if additional notifications should be shown when LocalWork directly contains dictations
				// and DisplayLocalWorkWarningAtClose is set to True
				if (UserSettController.QuickAccess.WL_DisplayLocalWorkWarningAtClose)
				{
					string localWorkPath = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
					var filesInLocalWorkFolder = DictContWrapper.DictPropController.GetDictationPaths(localWorkPath, false, false);
					if (filesInLocalWorkFolder.Length > 0)
					{
						notifStr += string.Format("- {0}\r\n", WLStrings.MESSAGE_APP_CLOSE_WITH_FILES_IN_LOCAL_WORK);
					}
				}

				// if required, show warning about additional notifications
				if (notifStr != "")
				{
					//Closing of the application is confirmed/executed via the DialogResult.Yes or automatically if the confirmation dialog times out after 10s.
					DialogResult res = FrmAskQuestion.showDialog(WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
																 string.Format(WLStrings.MESSAGE_CONFIRM_APP_CLOSE, notifStr),
																 SystemIcons.Warning, 10, DialogResult.Yes,
																 WLStrings.AUTO_DISMISS_EXITING_IN_X_SECONDS);

					// Both No and Cancel keep the window open; Yes or the 10-second timeout closes
					// it after waiting for delivery to stop.
					if (res == DialogResult.No || res == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
					else
					{
						waitForDeliveryStopping();
					}
				}
			}

			// Passes the logged-off flag on before base.OnClosing, whether or not the close goes
			// ahead.
			WorklistMainClass.I.LoggedOffApplication = _bLoggedOffApplication;

			if(WindowState == FormWindowState.Normal && m_prevWindowState == FormWindowState.Maximized)
			{
				// set back to maximized for the the settings; otherwise the restorebounds are 0 which is not really helpful at the startup
				WindowState = m_prevWindowState;
            }

            base.OnClosing(e);
		}

		/// <summary>
		/// A missing delivery controller or any exception counts as not running.
		/// </summary>
		private bool isDeliveryRunning()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(isDeliveryRunning));

			bool isRunning = false;
			try
			{
				DeliveryController deliveryControler = DeliveryController.I;
				isRunning = (deliveryControler != null) && deliveryControler.IsDeliveryRunning;
			}
			catch (Exception)
			{
				isRunning = false;
			}

			return isRunning;
		}

		// waitTimoutMiliSec parameter - timeout for waiting delivery stopping in miliseconds
		private void waitForDeliveryStopping(int waitTimoutMillisec = 5000)
		{
			// Requests a stop, then keeps processing window messages until delivery reports it
			// stopped or the timeout passes; with the default of 5000 it waits at most about five
			// seconds.
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(waitForDeliveryStopping), "{0}", waitTimoutMillisec);

			try
			{
				if (isDeliveryRunning())
				{
					DeliveryController.I.requestStop();

					System.Diagnostics.Stopwatch waitingStopwatch = System.Diagnostics.Stopwatch.StartNew();

					do
					{
						System.Windows.Forms.Application.DoEvents();
					} while (isDeliveryRunning() && waitingStopwatch.ElapsedMilliseconds < waitTimoutMillisec);

					waitingStopwatch.Stop();

					Trace.Log(String.Format("waitForDeliveryStopping waited for {0} millisecs", waitingStopwatch.ElapsedMilliseconds));
				}
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);

			}
		}

		/// <summary>
		/// Grid settings and preferences are saved on every size change, minimizing included,
		/// before the base handler runs.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(OnSizeChanged));

			MainGridController.storeGridSettings();

			LocalPreferencesManager.safeUpdatePreferences();

			base.OnSizeChanged(e);

			// The typist notification window is put back on top only when the form is not
			// minimized.
			if (TypistTrayManager.I != null && WindowState != FormWindowState.Minimized)
			{
				TypistTrayManager.I.SetNotificationWindowTopMost();
			}
		}

		/// <summary>
		/// Shutdown is blocked while the player is visible or delivery runs; with bShowMsgBox the
		/// user may press OK to go ahead anyway. When it can proceed, the player controller is
		/// deinitialized at once.
		/// </summary>
		internal bool canProceedShutdown(bool bShowMsgBox)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(canProceedShutdown), "{0}", bShowMsgBox);

			bool bCanProceed = true;
			try
			{
				if (PlayRecController.I != null)
				{
					bCanProceed = !PlayRecController.I.IsPlayerVisible;
				}
				if (bCanProceed && DeliveryController.I != null)
				{
					bCanProceed = !DeliveryController.I.IsDeliveryRunning;
				}

				//NON_THREAD_SAFE
				if (!bCanProceed & bShowMsgBox)
				{
					// Both operands are plain bools, so the non-short-circuit & gives the same
					// result as &&.
					bCanProceed = DialogResult.OK == FormManager.MsgBox(SpExec.Core.UI.Resources.Strings.MESSAGE_CONFIRM_SYSTEM_SHUTDOWN, SpExec.Core.UI.Resources.Strings.MESSAGE_TITLE_CONFIRM_SYSTEM_SHUTDOWN,
						MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
				}
				if (bCanProceed)
				{
					PlayRecController.deinitialize();
				}
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}

			return bCanProceed;
		}
		#endregion

		#region Overridden Methods

		/// <summary>The worklist's icon in the notification area, with the menu onTrayIconWrapper_RequestMenuItems builds.</summary>
		private readonly TrayIconWrapper m_trayIconWrapper = new TrayIconWrapper { Icon = AppSpecificResources.AppIcon };

		/// <summary>WM_NCACTIVATE's low word of WParam when the window is deactivated.</summary>
		private const long WA_INACTIVE = 0;

		protected override void WndProc(ref Message m)
		{


			switch (m.Msg)
			{
				// For Windows end-session, a zero result refuses the query. On acceptance the flag
				// is set first so OnClosing skips its prompts; the message returns without a
				// second base call.
				case 0x0011:
					// Detect WM_QUERYENDSESSION for Windows shutdown
					// WM_QUERYENDSESSION MSG - Windows Shutdown or restart
					try
					{
						Trace.LogDebug("FrmWorkListMain.WndProc({0})", m.Msg);
						//if the application is busy we should not signal the system to stop us; cancel the message.
						if (!canProceedShutdown(true))
						{
							// do not close the application
							m.Result = IntPtr.Zero;
						}
						else
						{
							IsSystemShuttingDown = true;

							base.WndProc(ref m);

							//return 1L, allow the system to shut down
							m.Result = new IntPtr(0x0001);

							// kill the dragon.exe, dgnria_server.exe and all works what is related to it
							DragonWrapper.KillDragon(0, false);

							this.Close();
							WorklistMainClass.IsShuttingDown = true;
						}
					}
					catch (Exception ex)
					{
						Trace.LogError(ex);
					}
					return;
				// WM_SYSCOMMAND: only SC_CLOSE is intercepted. It closes when the setting allows
				// it or a "forcequit" file exists in the startup folder; otherwise the window
				// hides to the tray and the message is swallowed.
				case 0x0112:
					// SC_CLOSE MSG - Alt-F4 or close close button on window title-bar
					Trace.LogDebug("FrmWorkListMain.WndProc({0})", m.Msg);
					if (m.WParam.ToInt32() == APIHelper.SC_CLOSE)
					{
						bool bClosing = false;
						try
						{
							string path = DirectoryHelper.addMissingBackslash(Application.StartupPath) + "forcequit";
							bClosing = UserSettController.QuickAccess.WL_CloseAppWhenClickingX || DirectoryHelper.CommonFastFileExists(path, Common.Enums.FileExistsCheckMethod.FileExists);


						}
						catch { }


						if (!bClosing)
						{
							HandleClosing();
							return;
						}
						Trace.Log("Main window close requested.");
					}
					break;
				// Any non-zero low word of WParam, such as 1, counts as activation and reactivates
				// device control; a low word of 0 marks the form inactive.
				case APIHelper.WM_NCACTIVATE:
					Trace.LogDebug("FrmWorkListMain.WndProc({0})", m.Msg);
					if ((m.WParam.ToInt64() & 0xFFFF) != WA_INACTIVE)
					{
						m_bActivated = true;
						PlayRecController.I.activateDeviceControl();
					}
					else
					{
						m_bActivated = false;
					}
					break;
				// wParam 1 activates the window, 0 minimizes it to the tray; any other value does
				// nothing, but the message is still answered with 1.
				case WorklistMainClass.SingleInstance.WM_SHOWSPEXECMAINFORM:
					Trace.LogDebug("FrmWorkListMain.WndProc({0})", m.Msg);

					/* wParam: 1 - activate Speechexec Worklist window, 0 - minimize Speechexec Worklist window to tray */
					switch (m.WParam.ToInt32())
					{
						case 1: activateWindow(); break; // Activate the window if it is already running
						case 0: minimizeApplicationToTray(); break; // consider hiding.
					}
					m.Result = (IntPtr)1;
					return;
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Escape on key-down stops playback and is consumed, so no control on this form receives
		/// Escape.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(ProcessCmdKey));

			if (msg.Msg == APIHelper.WM_KEYDOWN
				&& keyData == Keys.Escape)
			{
				PlayStopToggleHelper.stop();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Stored size is not restored while minimized, so the preference size is applied only to a
		/// visible window.
		/// </summary>
		public override void restoreSizeFromUserLocalPreferences()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(restoreSizeFromUserLocalPreferences));

			if (WindowState != FormWindowState.Minimized)
			{
				base.restoreSizeFromUserLocalPreferences();
			}
		}

		#endregion

		#region Toolbar/ Menu Callbacks

		/// <summary>
		/// Answers checked-state requests for three view tools; other tool keys are left unchanged.
		/// </summary>
		private void onRequestStateButtonCheckedState(RequestStateButtonCheckedStateEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onRequestStateButtonCheckedState));

			if (e.ToolKey == FunctionalityID.MNU_VIEW_STATUSBAR.ID)
			{
				e.NewChecked = SB.Visible;
			}
			else if (e.ToolKey == FunctionalityID.MNU_VIEW_GRIDLINES.ID)
			{
				e.NewChecked = MainGridController.ActiveController != null && MainGridController.ActiveController.Grid.GridLinesVisible;
			}
			else if (e.ToolKey == FunctionalityID.MNU_VIEW_TOOLBAR.ID)
			{
				// The toolbar state is read from WorklistMainClass.I.NormalMainForm rather than
				// from this instance.
				e.NewChecked = WorklistMainClass.I.NormalMainForm.MainToolbarHost.Visible;
			}
		}

		#endregion

		#region MainMenu Callbacks

		/// <summary>
		/// Returns the pane's visibility after the change, or false when no folder tree pane
		/// exists.
		/// </summary>
		internal bool setShowFolderTree(bool bVisible)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(setShowFolderTree), "{0}", bVisible);

			var pane = dockContainer.DockManager.ControlPanes[WorklistPanelType.FolderTree.ToString()];
			if (pane != null)
			{
				pane.Closed = !bVisible;
				return !pane.Closed;
			}
			return false;
		}

		#endregion

		#region TreeNodeSelection / Folder Selection Helper Methods

		/// <summary>
		/// The overloads fill in the selected tree and null for the folder check and node.
		/// </summary>
		internal void refreshTreeNodeRelatedElements()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(refreshTreeNodeRelatedElements));
			refreshTreeNodeRelatedElements(FolderTreeController.SelectedTree, null, null);
		}

		internal void refreshTreeNodeRelatedElements(bool? doesFolderExist)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(refreshTreeNodeRelatedElements));
			refreshTreeNodeRelatedElements(FolderTreeController.SelectedTree, doesFolderExist, null);
		}

		internal void refreshTreeNodeRelatedElements(WorklistTree tree)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(refreshTreeNodeRelatedElements));
			refreshTreeNodeRelatedElements(tree, null, null);
		}

		/// <summary>
		/// A passed node takes precedence over the tree's selected node; only folder nodes refresh
		/// their info. updateFolderRelatedFunctionality always runs for the tree, even when no
		/// folder node is found.
		/// </summary>
		internal void refreshTreeNodeRelatedElements(WorklistTree tree, bool? doesFolderExist, TreeNodeBase node)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(refreshTreeNodeRelatedElements));
			FolderNodeBase selectedFolderNode = (node ?? tree.SelectedFolderNode) as FolderNodeBase;
			Trace.Log($"** Node:{selectedFolderNode?.Text} {nameof(refreshTreeNodeRelatedElements)} start");
			Trace.LogC($"** START Node:{selectedFolderNode?.Text} doesFolderExist:{doesFolderExist}", nameof(refreshTreeNodeRelatedElements));
			if (selectedFolderNode != null)
			{
				Trace.Log($"** Node:{selectedFolderNode.Text} refreshInfo in {nameof(refreshTreeNodeRelatedElements)} start");
				selectedFolderNode.refreshInfo(doesFolderExist);
				Trace.Log($"** Node:{selectedFolderNode.Text} refreshInfo in {nameof(refreshTreeNodeRelatedElements)} end");
			}

			Trace.Log($"** Node:{selectedFolderNode?.Text} updateFolderRelatedFunctionality in {nameof(refreshTreeNodeRelatedElements)} start");
			FolderTreeController.updateFolderRelatedFunctionality(tree, doesFolderExist);
			Trace.Log($"** Node:{selectedFolderNode?.Text} updateFolderRelatedFunctionality in {nameof(refreshTreeNodeRelatedElements)} end");
			Trace.Log($"** Node:{selectedFolderNode?.Text} {nameof(refreshTreeNodeRelatedElements)} end");
		}

		/// <summary>
		/// The caption and tooltip are cleared first, so a null node leaves both blank.
		/// </summary>
		internal void refreshFolderNameGridLabel(FolderNodeBase selectedNode)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(refreshFolderNameGridLabel));

			dockContainer.GridCaption.Text = "";
			dockContainer.SetGridCaptionTooltip("");

			if (selectedNode != null)
			{
				// A leading space is added and any "\)" in the node text becomes ")".
				dockContainer.GridCaption.Text = " " + selectedNode.BaseText.Replace("\\)", ")");
				dockContainer.GridCaption.Update();

				PhysFolderNode physFolderNode = selectedNode as PhysFolderNode;
				if (physFolderNode != null)
				{
					string physPath = physFolderNode == null ? "" : physFolderNode.FolderPath;
					if (physPath != "")
					{
						physPath = "(" + physPath + ")";
					}

					// remove device serial number from tooltip text - not a path
					dockContainer.SetGridCaptionTooltip(string.Format("{0} {1}", physFolderNode is DPMNode
																					? Regex.Replace(selectedNode.BaseText, "( \\(.+\\))", "")
																					: selectedNode.BaseText,
																			   physPath == null ? "" : physPath.Replace("\\)", ")")));
				}
			}
		}

		internal void refreshTreeNodeRelatedDictationElements()
		{
			refreshTreeNodeRelatedDictationElements(null);
		}
		/// <summary>
		/// The grid is switched when the folder is known to exist, or, with no check result, when
		/// the node reports its contents available; a null node deactivates all grids and refreshes
		/// the status bar instead.
		/// </summary>
		internal void refreshTreeNodeRelatedDictationElements(bool? doesFolderExist)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(refreshTreeNodeRelatedDictationElements));

			FolderNodeBase folderNode = FolderTreeController.SelectedTree.SelectedFolderNode;
			refreshFolderNameGridLabel(folderNode);

			bool doGridUpdate = false;
			if (folderNode != null)
			{
				doGridUpdate = doesFolderExist ?? folderNode.FolderContentsAvailable;
			}

			if (doGridUpdate)
			{
				Control activeControl = null;
				try
				{
					// The focused control is saved and put back afterwards, because changing the
					// grid view can move focus.
					activeControl = this.ActiveControl;
				}
				catch { }
				try
				{
					this.SuspendLayout();
					MainGridController.changeView(folderNode.DictationList);
				}
				finally
				{
					this.ResumeLayout();
					if (activeControl != null)
					{
						try
						{
							this.ActiveControl = activeControl;
						}
						catch { }
					}
				}
			}
			else
			{
				MainGridController.deactivateAll();
				resetStatusBarPanels();
			}
		}
		/// <summary>
		/// Detaches drag-drop and then the file list controller from the old grid, rebuilds it, and
		/// attaches them to the new grid in the reverse order; failures are only logged.
		/// </summary>
		private void ReinitializeWorklistGrid()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(ReinitializeWorklistGrid));

			try
			{
				GridDragDropController.I.detachGrid();
				FileListController.Instance.detachGrid();

				dockContainer.ReinitializeFileListGrid();

				FileListController.Instance.attachGrid(dockContainer.FileGrid);
				GridDragDropController.I.attachControl(dockContainer.FileGrid);
			}
			catch (Exception exc)
			{
				Trace.LogErrorC("FrmWorkListMain.ReinitializeWorklistGrid failed with the following error:", null, nameof(ReinitializeWorklistGrid));
				Trace.LogErrorC(exc, nameof(ReinitializeWorklistGrid));
			}
		}

		/// <summary>
		/// Passes -1 as the scroll row, which the range check below treats as no scrolling.
		/// </summary>
		internal void refreshTreeNodeRelatedDictationElements(bool keepSelectionIndex, bool? doesFolderExist)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(refreshTreeNodeRelatedDictationElements), "{0}", keepSelectionIndex);
			refreshTreeNodeRelatedDictationElements(keepSelectionIndex, -1, doesFolderExist);
		}

		/// <summary>
		/// Keeps the first selected row index and scroll position across a refresh: if row 5 was
		/// selected and the new list has 4 rows, nothing is reselected.
		/// </summary>
		internal void refreshTreeNodeRelatedDictationElements(bool keepSelectionIndex, int scrollBarRowIndex, bool? doesFolderExist)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(refreshTreeNodeRelatedDictationElements), "{0}, {1}", keepSelectionIndex, scrollBarRowIndex);
			int index = -1;
			FileListController useableController = null;
			if (keepSelectionIndex)
			{
				try
				{
					useableController = MainGridController.ActiveController as FileListController;
					if (useableController == null)
					{
						// With keepSelectionIndex set and no active file list controller, the
						// method returns before any refresh happens.
						return;
					}
					index = useableController.Grid.FirstSelectedRowIndex;
				}
				catch (Exception)
				{
				}
			}
			refreshTreeNodeRelatedDictationElements(doesFolderExist);
			try
			{
				useableController = MainGridController.ActiveController as FileListController;
				if (useableController == null)
				{
					return;
				}
				// The scroll target must be a valid row; -1 or an index past the end leaves the
				// scroll position as the refresh left it.
				if (scrollBarRowIndex >= 0 && scrollBarRowIndex < useableController.Grid.Rows.Count)
				{
					useableController.Grid.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(useableController.Grid.Rows[scrollBarRowIndex]);
				}
			}
			catch (Exception)
			{
			}
			if (keepSelectionIndex)
			{
				try
				{
					// The old index is reused on the new rows, so the row at that position is
					// selected, whatever it now holds.
					if (index >= 0 && index < useableController.Grid.Rows.Count)
					{
						useableController.Grid.Rows[index].Selected = true;
					}
				}
				catch (Exception)
				{
				}
			}
		}

		#endregion

		#region ToolBar Methods

		/// <summary>
		/// Returns the status bar's visibility after the toggle.
		/// </summary>
		internal bool toggleShowStatusbar()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(toggleShowStatusbar));

			setShowStatusbar(!SB.Visible);

			return SB.Visible;
		}

		internal void setShowStatusbar(bool bVisible)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(setShowStatusbar), "{0}", bVisible);

			SB.Visible = bVisible;
			// The bottom separator always follows the status bar's visibility.
			lblBottomSeparator.Visible = bVisible;
		}

		/// <summary>
		/// Returns false when there is no active controller or its grid is not a WorklistGrid;
		/// otherwise the new state is taken from the active grid and applied to every registered
		/// grid.
		/// </summary>
		internal bool toggleShowGridLines()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(toggleShowGridLines));

			if (MainGridController.ActiveController == null)
			{
				return false;
			}

			WorklistGrid wlgrid = MainGridController.ActiveGrid as WorklistGrid;
			if (wlgrid == null)
			{
				return false;
			}

			return setShowGridLines(!wlgrid.GridLinesVisible);
		}

		internal bool setShowGridLines(bool bVisible)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(setShowGridLines), "{0}", bVisible);

			// Every registered controller gets the same setting, so all grids stay consistent with
			// the menu check.
			foreach (GridControllerBase ctrl in MainGridController.getAllGridControllers())
			{
				ctrl.Grid.GridLinesVisible = bVisible;
			}

			return bVisible;
		}

		#endregion


		#region Minimize

		/// <summary>
		/// Marks taskbar display for minimizing, then un-maximizes before hiding, and finally
		/// removes the window from the taskbar.
		/// </summary>
		internal void minimizeApplicationToTray()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(minimizeApplicationToTray));

			m_bShowInTaskbarWhenMinimized = true;

			// clear the fullscreen mode - hide (unhide) doesn't work correctly with fullscreen (Fix for StreamLIne #170)
			FormWindowState prevWindowState = WindowState;
			if (WindowState == FormWindowState.Maximized)
			{
				WindowState = FormWindowState.Normal;
			}
			// The state from before un-maximizing is stored, so a maximized window is recorded as
			// Maximized even though it is now Normal; unhideWindow restores it.
			m_prevWindowState = prevWindowState;

			Visible = false; // By default this is true!
			ShowInTaskbar = false;
		}

		internal void minimizeApplication()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(minimizeApplication));

			WindowState = FormWindowState.Minimized;
		}

		internal void doAuthorMailNotifInWLThread(AuthorMailNotifParam param)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(doAuthorMailNotifInWLThread));

			// Marshalled with a synchronous Invoke, so the caller blocks until the notification
			// dialog closes.
			if (InvokeRequired)
			{
				Invoke(new TemplatedVoidDelegate<AuthorMailNotifParam>(doAuthorMailNotifInWLThread), new object[] { param });
			}
			else
			{
				using (FrmNewNotifReceived frmNewNotifReceived = new FrmNewNotifReceived())
				{
					frmNewNotifReceived.DictationName = param.DictationName;
					frmNewNotifReceived.DictationState = DictContWrapper.getEnumText("Status", (int)param.DictationState);

					// Attachments and the unsaved-attachments query are set up only when saving
					// attachments is enabled.
					if (param.SaveAttachmentsEnabled)
					{
						frmNewNotifReceived.setAttachments(param.ReceivingPath, param.Attachments);
						frmNewNotifReceived.UnsavedAttachmentsQuery += new System.ComponentModel.CancelEventHandler(onAuthorMailNotifUnsavedAttachmentsQuery);
					}

					frmNewNotifReceived.ShowDialog(this);

					// Unchecking the display checkbox turns notifications off and clears both the
					// all-dictations and urgent-only options.
					if (!frmNewNotifReceived.IsDisplayDialogCheckboxChecked)
					{
						UserSettController.I.setBoolItemValue(SettingIDs.Notif_NotificationDisabled, true, false, false);
						UserSettController.I.setBoolItemValue(SettingIDs.Notif_ForAllDictations, false, false, false);
						UserSettController.I.setBoolItemValue(SettingIDs.Notif_ForUrgentDictationsOnly, false, false, true);
					}
				}
			}
		}
		/// <summary>
		/// Cancels the dialog's close when the user answers No to discarding unsaved attachments.
		/// </summary>
		internal void onAuthorMailNotifUnsavedAttachmentsQuery(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(onAuthorMailNotifUnsavedAttachmentsQuery));
			e.Cancel = (DialogResult.No == System.Windows.Forms.MessageBox.Show(this, WLStrings.MESSAGE_CONFIRM_DISCARD_AUTHOR_NOTIF_WITHOUT_SAVING_ATTACHMENTS, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
		}


		/// <summary>
		/// The form is created on the UI thread so it belongs to that thread, and Invoke hands it
		/// back to the calling thread.
		/// </summary>
		internal FrmFileOpDlgBase createFileOpDlgFormInWLThread()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(createFileOpDlgFormInWLThread));

			if (InvokeRequired)
			{
				return Invoke(new TemplatedEmptyDelegate<FrmFileOpDlgBase>(createFileOpDlgFormInWLThread), null) as FrmFileOpDlgBase;
			}

			return new FrmFileOpDlgBase();
		}

		internal FrmPwdDlg createFrmPwdDlgFormInWLThread(string sDialogTitle, string descriptionText, bool bConfirmPasswordEditable, bool bCanCancelPwdDialog)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(createFrmPwdDlgFormInWLThread));

			if (InvokeRequired)
			{
				// Parameters are passed through Invoke in declaration order, so the array must
				// keep the same order as the method signature.
				return Invoke(new Func<string, string, bool, bool, FrmPwdDlg>(createFrmPwdDlgFormInWLThread), new object[] { sDialogTitle, descriptionText, bConfirmPasswordEditable, bCanCancelPwdDialog }) as FrmPwdDlg;
			}

			FrmPwdDlg pwdDlg = new FrmPwdDlg();
			pwdDlg.Text = sDialogTitle;
			// OK clicks go through the shared password helper handler, and the dialog gets the
			// application help object.
			pwdDlg.OKButtonClick += new System.ComponentModel.CancelEventHandler(ValdeZa.SpeechExec.UICommon.UIHelper.PasswordHelper.commonOnEncryPwdOKButtonClick);
			pwdDlg.DescriptionText = descriptionText;
			pwdDlg.ConfirmPasswordEditable = bConfirmPasswordEditable;
			pwdDlg.HelpWrapperObject = Help.I;
			pwdDlg.CancelButtonEnabled = bCanCancelPwdDialog;

			return pwdDlg;
		}

		internal FrmNewDictNotif createTranNotifFormInWLThread(bool bIsNotificationDialog)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(createTranNotifFormInWLThread), "{0}", bIsNotificationDialog);

			if (InvokeRequired)
			{
				return Invoke(new TemplatedDelegate<FrmNewDictNotif, bool>(createTranNotifFormInWLThread), new object[] { bIsNotificationDialog }) as FrmNewDictNotif;
			}

			// The notification form is built on the UI thread and returned through Invoke, like
			// the other create methods.
			return new FrmNewDictNotif(bIsNotificationDialog);
		}

		/// <summary>
		/// Stores attachments in the WLthread. A file dialog will be shown for the user to
		/// choose in which folder or destination file the attachments should be stored.
		/// </summary>
		/// <param name="sAttachmentSourcePath"></param>
		/// <param name="arrAttachmentFiles"></param>
		/// <param name="sDlgTitle"></param>
		internal void detachAttachmentsInWLThread(string sAttachmentSourcePath, string[] arrAttachmentFiles, string sDlgTitle)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(detachAttachmentsInWLThread), "{0}, {1}", sAttachmentSourcePath, sDlgTitle);

			// A null or empty list returns before any marshalling, so no dialog opens.
			if (arrAttachmentFiles == null ||
				arrAttachmentFiles.Length == 0)
			{
				// nothing to store
				return;
			}

			if (InvokeRequired)
			{
				Invoke(new TemplatedVoidThreeParamsDelegate<string, string[], string>(detachAttachmentsInWLThread), new object[] { sAttachmentSourcePath, arrAttachmentFiles, sDlgTitle });
			}
			else
			{
				// The dialog title lists attachment names joined by ", " while the text so far is
				// under 30 characters, then adds "..." and stops. Names "a.txt" and "b.txt" give
				// "a.txt, b.txt".
				int attachmentsCount = arrAttachmentFiles.Length;
				System.Collections.Specialized.NameValueCollection nvpAttachmentFiles =
				   new System.Collections.Specialized.NameValueCollection(attachmentsCount);

				string sFileFrom = "";
				string sFolderTo = "";
				string sFileToWithoutExt = "";
				foreach (string attachment in arrAttachmentFiles)
				{
					try
					{
						if (sFileToWithoutExt.Length < 30)
						{
							StringHelper.addPostfixIfNotEmpty(ref sFileToWithoutExt, ", ");
							sFileToWithoutExt += Path.GetFileName(attachment);
						}
						else
						{
							sFileToWithoutExt += "...";
							break;
						}
					}
					catch
					{
					}
				}

				string sFormText = string.Format(WLStrings.FORM_TEXT_SAVE_ATTACHMENTS_FOR_FILE_X, sDlgTitle, sFileToWithoutExt);

				// A single attachment gets a save-file dialog prefilled with its name; cancelling
				// or a blank name copies nothing.
				if (attachmentsCount == 1)
				{
					sFileFrom = arrAttachmentFiles[0];
					sFileToWithoutExt = DirectoryHelper.getFileName(sFileFrom, true);

					// let the user choose the destination file
					using (SaveFileDialog frmSFD = FileDialogHelper.getSaveFileDialog("", ""))
					{
						frmSFD.Title = sFormText;
						frmSFD.FileName = sFileToWithoutExt;

						if (frmSFD.ShowDialog(FormManager.I.TopMostForm) == DialogResult.Cancel || frmSFD.FileName.Trim() == "")
						{
							return;
						}
						nvpAttachmentFiles.Add(sFileFrom, frmSFD.FileName);
					}
				}
				else
				{
					// let the user choose a destination folder
					using (FolderSelectDialog frmFD = FolderDialogHelper.getFolderBrowserdialog("", sFormText))
					{
						// Several attachments use one folder dialog; each source is mapped to that
						// folder plus the name DirectoryHelper.getFileName returns for it.
						if (!frmFD.ShowDialog(FormManager.I.TopMostForm) || string.IsNullOrWhiteSpace(frmFD.SelectedPath))
						{
							return;
						}
						sFolderTo = DirectoryHelper.addMissingBackslash(frmFD.SelectedPath);

						for (int i = 0; i < attachmentsCount; i++)
						{
							sFileFrom = arrAttachmentFiles[i];
							sFileToWithoutExt = DirectoryHelper.getFileName(sFileFrom, true);
							nvpAttachmentFiles.Add(sFileFrom, sFolderTo + sFileToWithoutExt);
						}
					}// using frmFD
				}// else if attachmentsCount == 1

				// A file is copied only when its source exists and the target directory exists;
				// each copy error is logged and the remaining files still copy.
				if (nvpAttachmentFiles.Count > 0)
				{
					// copy the attachment files to the previously chosen destination
					for (int i = 0; i < nvpAttachmentFiles.Count; i++)
					{
						sFileFrom = nvpAttachmentFiles.Keys[i];
						string sFileTo = nvpAttachmentFiles[i];

						// copy if both paths are valid.
						if (DirectoryHelper.CommonFastFileExists(sFileFrom, Common.Enums.FileExistsCheckMethod.FileExists) && Directory.Exists(DirectoryHelper.getDirectory(sFileTo)))
						{
							try
							{
								DirectoryHelper.copyFile(sFileFrom, sFileTo);
							}
							catch (Exception e1)
							{
								Trace.LogError(e1);
							}
						}
					}
				}
			}// if InvokeRequired
		}

		/// <summary>
		/// Marshals to the thread of the last opened modal dialog, not this form's thread, and uses
		/// that dialog as owner while it is alive; otherwise the box has no owner.
		/// </summary>
		internal DialogResult showMsgBoxInWLThread(string sMessage, string sTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(showMsgBoxInWLThread), "{0}, {1}", sMessage, sTitle);


			var lastModalDialog = FormManager.I.LastOpenedModalDialog;
			if (lastModalDialog != null && lastModalDialog.IsInvokeRequired && !lastModalDialog.Disposing && !lastModalDialog.IsDisposed)
			{
				return (DialogResult)lastModalDialog.Invoke(new TemplatedFourParamsDelegate<DialogResult, string, string, MessageBoxButtons, MessageBoxIcon>(showMsgBoxInWLThread), new object[] { sMessage, sTitle, buttons, icon });
			}

			return MessageBox.Show((lastModalDialog != null && !lastModalDialog.Disposing && !lastModalDialog.IsDisposed) ? lastModalDialog as IWin32Window : null, sMessage, sTitle, buttons, icon);
		}

		internal FilterPanel FilterPanel => dockContainer.FilterPanel;

		/// <summary>
		/// Synchronous Invoke; the form is shown modelessly on the UI thread.
		/// </summary>
		internal void showFormInWLThread(FrmBase frm)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(showFormInWLThread));

			if (InvokeRequired)
			{
				Invoke(new Action<FrmBase>(showFormInWLThread), new object[] { frm });
			}
			else
			{
				frm.Show();
			}
		}

		private delegate DialogResult DelModalForm(FrmBase frm);

		/// <summary>
		/// Shown modally on the UI thread, owned by the current top-most form, and its result is
		/// returned through Invoke.
		/// </summary>
		internal DialogResult showModalFormInWLThread(FrmBase frm)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(showModalFormInWLThread));

			if (InvokeRequired)
			{
				return (DialogResult)Invoke(new DelModalForm(showModalFormInWLThread), new object[] { frm });
			}

			return frm.ShowDialog(FormManager.I.TopMostForm);
		}

		#endregion

		#region UnHide / Hide / Activate Form

		internal override void activateWindow()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(activateWindow));

			// Default activation: no minimize step and with the forced-hidden check.
			activateWindow(false);
		}

		/// <summary>
		/// Activates the window.
		/// </summary>
		/// <param name="bMinimizeHack">if true simulate a minimize first (needed to force refresh if state is inconsistent)</param>
		internal void activateWindow(bool bMinimizeHack)
		{

			// Forwards with forceMinimizeHack false and the forced-hidden check on.
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(activateWindow), "{0}", bMinimizeHack);
			activateWindow(bMinimizeHack, false, true);
		}

		/// <summary>
		/// From another thread the call is re-issued as the parameterless overload, which runs with
		/// bMinimizeHack false, forceMinimizeHack false and the hidden-mode check on.
		/// </summary>
		internal void activateWindow(bool bMinimizeHack, bool forceMinimizeHack, bool checkIfHiddenModeForced = true)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(activateWindow), "{0}, {1}", bMinimizeHack, forceMinimizeHack);

			if (InvokeRequired)
			{
				Invoke(new Action(activateWindow));
			}
			else
			{
				//Do not activate (bring to foreground) if the WorklistForm is forced to run in hidden mode.
				if (checkIfHiddenModeForced)
				{
					if (WorklistMainClass.CommandLineInfo.ForcedHiddenMode)
					{
						return;
					}
				}
				setAppTitle();
				// A visible player is brought up in its current mode instead of the worklist; a
				// visible recognition correction window is restored instead.
				if (PlayRecController.I.IsPlayerVisible)
				{
					if (PlayRecController.I.UIMode == enUIMode.Standard)
					{
						PlayRecController.I.showAsStandardWindow();
					}
					else if (PlayRecController.I.UIMode == enUIMode.Compact)
					{
						PlayRecController.I.showAsCompactWindow();
					}
					activateTopMostForm();
				}
				else if (RecognitionHelper.IsRecognitionCorrectionVisible)
				{
					FrmSpecialRestorable frmRestorable = FormManager.I.TopMostForm as FrmSpecialRestorable;
					if (frmRestorable != null)
					{
						frmRestorable.RestoreWindow();
						activateTopMostForm();
					}
				}
				else
				{
					// A minimize step first runs when forced, or when bMinimizeHack is set on
					// Windows 2000.
					if (forceMinimizeHack || (bMinimizeHack && WorklistMainClass.IsOSWin2000))
					{
						WindowState = FormWindowState.Minimized;
					}

					ShowInTaskbar = true;

					unhideWindow();

					// fix startup location
					double scaleFactor = DpiHelper.GetScaleFactor(true);
					// Above 100% DPI the window moves to 0,0 and its stored size is re-applied
					// before it is shown.
					if (scaleFactor > 1)
					{
						Location = new Point(0, 0);
						restoreSizeFromUserLocalPreferences();
					}

					// ShowWindow, BringToFront, SetForegroundWindow, Activate and Focus run in
					// that order, then any top-most dialog is raised above the worklist.
					APIHelper.ShowWindow(Handle, APIHelper.SW_SHOW);
					BringToFront();
					APIHelper.SetForegroundWindow(Handle);
					Activate();
					Focus();
					activateTopMostForm();
				}
			}
		}

		/// <summary>
		/// Does nothing in forced hidden mode. Otherwise it re-enters itself on the top-most
		/// window's thread, ignoring ObjectDisposedException if that window closed meanwhile, and
		/// activates it there.
		/// </summary>
		internal void activateTopMostForm()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(activateTopMostForm));

			//Do not activate topmost form (bring to foreground) if the WorklistForm is forced to run in hidden mode.
			if (WorklistMainClass.CommandLineInfo.ForcedHiddenMode)
			{
				return;
			}
			if (FormManager.I.TopMostForm != null)
			{
				SpExec.Core.UI.IWindow topMostWindow = FormManager.I.TopMostForm;
				if (topMostWindow != null && !topMostWindow.IsDisposed && !topMostWindow.Disposing)
				{
					if (topMostWindow.IsInvokeRequired)
					{
						try
						{
							topMostWindow.Invoke(new Action(activateTopMostForm), null);
						}
						catch (ObjectDisposedException)
						{
							//that could happen if performance is slow and a modal form was closed but something else invoked this method, that might happen
							//sending BTN_API_SHOW_STREAM_LINE with id=1 while closing entering the dictation options via tray icon right click
						}
						return;
					}
					topMostWindow.ActivateForm();
				}
			}
		}

		/// <summary>
		/// The hidden form is created on first access, and CreateControl gives it a handle; the
		/// same handle is returned on every later call.
		/// </summary>
		internal int HiddenWindowHandle
		{
			get
			{
				if (_frmHiddenWindowForDragon == null)
				{
					_frmHiddenWindowForDragon = new Form();
					_frmHiddenWindowForDragon.CreateControl();
				}
				return _frmHiddenWindowForDragon.Handle.ToInt32();
			}
		}

		/// <summary>
		/// Makes the form visible and restores the state stored by minimizeApplicationToTray; a
		/// stored Minimized state is not re-applied.
		/// </summary>
		internal void unhideWindow()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(unhideWindow));

			if (InvokeRequired)
			{
				Invoke(new Action(unhideWindow));
			}
			else
			{
				Visible = true;
				if (m_prevWindowState != FormWindowState.Minimized)
				{
					WindowState = m_prevWindowState;
				}
			}
		}

		/// <summary>
		/// Flashes only when the form is minimized or hidden; a visible window is left alone.
		/// </summary>
		internal void flashWindow(IntPtr hWndHandle)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(flashWindow));

			if (InvokeRequired)
			{
				Invoke(new DelIntPtr(flashWindow), new object[] { hWndHandle });
				return;
			}
			if (WindowState == FormWindowState.Minimized || !Visible)
			{
				APIHelper.FlashWindow(hWndHandle);
			}
		}

		/// <summary>
		/// Delegate types used to re-enter methods on the UI thread through Invoke.
		/// </summary>
		private delegate void DelGridRow(Infragistics.Win.UltraWinGrid.UltraGridRow row);
		private delegate void DelSWUpdatersQueryDownloadUpdate(QueryDownloadUpdateEventArgs e);
		private delegate void DelSetCursor(Cursor cursor);
		private delegate void DelIntPtr(IntPtr intPtr);

		internal void flashWindow()
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(flashWindow));

			// Flashes this form's own window handle.
			flashWindow(this.Handle);
		}

		/// <summary>
		/// The query form runs modally on the UI thread, and its result is written into the event
		/// args, which the caller reads after the synchronous Invoke returns.
		/// </summary>
		internal void swUpdatersQueryDownloadUpdateInWLThread(QueryDownloadUpdateEventArgs e)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(swUpdatersQueryDownloadUpdateInWLThread));

			if (InvokeRequired)
			{
				Invoke(new DelSWUpdatersQueryDownloadUpdate(swUpdatersQueryDownloadUpdateInWLThread), new object[] { e });
				return;
			}

			e.QueryFormResult = e.QueryForm.ShowDialog(FormManager.I.TopMostForm);
		}

		#endregion

		internal void unselectRow(UltraGridRow row)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(unselectRow));

			// A null row returns before marshalling; errors when clearing the selection are
			// ignored.
			if (row == null)
			{
				return;
			}

			if (InvokeRequired)
			{
				Invoke(new DelGridRow(unselectRow), new object[] { row });
				return;
			}

			try
			{
				row.Selected = false;
			}
			catch { }
		}

		public void NewBarcodeScanned(Common.Interfaces.BarcodeScanArgs args)
		{
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(NewBarcodeScanned), "{0}", args.ScannedBarcode);
		}

		#region Clean up any resources being used.
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// With disposing true, child bindings are cleared and the hidden Dragon form is
			// disposed before the base dispose.
			Trace.LogEnter(nameof(FrmWorkListMain), nameof(Dispose), "{0}", disposing);

			if (disposing)
			{
				base.clearChildBindings(this);
				try
				{
					_frmHiddenWindowForDragon?.Dispose();
				}
				catch { }
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer code. The menu bar "TB_MNU" becomes Toolbars[0], which FrmWorkListMain_Load
		/// relies on. Controls are added in an order WinForms uses for docking, so reordering the
		/// Add calls changes the layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.OptionSet _OptionSet_COLUMN_SORT = new Infragistics.Win.UltraWinToolbars.OptionSet("OPTS_COLUMN_SORT");
			Infragistics.Win.UltraWinToolbars.UltraToolbar _UltraToolbar_MNU = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TB_MNU");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWorkListMain));
			this.TM = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._FrmBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._FrmBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._FrmBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._FrmBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.SB = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.dockContainer = new ValdeZa.SpeechExec.Worklist.Controls.WorklistDockContainer();
			this.wpfToolbarHost = new System.Windows.Forms.Integration.ElementHost();
			this.mainToolbar = new SpExec.Controls.Wpf.Toolbar.Toolbar();
			this.lblBottomSeparator = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.TM)).BeginInit();
			this.SuspendLayout();
			// 
			// TM
			// 
			this.TM.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
			this.TM.DesignerFlags = 1;
			this.TM.DockWithinContainer = this;
			this.TM.DockWithinContainerBaseType = typeof(SpecialMinimizableForm);
			_OptionSet_COLUMN_SORT.AllowAllUp = false;
			this.TM.OptionSets.Add(_OptionSet_COLUMN_SORT);
			this.TM.ShowFullMenusDelay = 500;
			this.TM.ShowQuickCustomizeButton = false;
			this.TM.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;

			_UltraToolbar_MNU.DockedColumn = 0;
			_UltraToolbar_MNU.DockedRow = 0;
			_UltraToolbar_MNU.IsMainMenuBar = true;
			_UltraToolbar_MNU.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			_UltraToolbar_MNU.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Caption;
			_UltraToolbar_MNU.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
			_UltraToolbar_MNU.ShowInToolbarList = false;
			this.TM.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _UltraToolbar_MNU});
			this.TM.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.TM.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.True;
			this.TM.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.True;
			this.TM.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.True;
			this.TM.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.Left;
			this.TM.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			this.TM.UseLargeImagesOnToolbar = true;
			// 
			// _FrmBase_Toolbars_Dock_Area_Left
			// 
			this._FrmBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._FrmBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._FrmBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._FrmBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Left, "_FrmBase_Toolbars_Dock_Area_Left");
			this._FrmBase_Toolbars_Dock_Area_Left.Name = "_FrmBase_Toolbars_Dock_Area_Left";
			this._FrmBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.TM;
			// 
			// _FrmBase_Toolbars_Dock_Area_Right
			// 
			this._FrmBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._FrmBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._FrmBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._FrmBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Right, "_FrmBase_Toolbars_Dock_Area_Right");
			this._FrmBase_Toolbars_Dock_Area_Right.Name = "_FrmBase_Toolbars_Dock_Area_Right";
			this._FrmBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.TM;
			// 
			// _FrmBase_Toolbars_Dock_Area_Top
			// 
			this._FrmBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._FrmBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._FrmBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._FrmBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Top, "_FrmBase_Toolbars_Dock_Area_Top");
			this._FrmBase_Toolbars_Dock_Area_Top.Name = "_FrmBase_Toolbars_Dock_Area_Top";
			this._FrmBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.TM;
			// 
			// _FrmBase_Toolbars_Dock_Area_Bottom
			// 
			this._FrmBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._FrmBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._FrmBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._FrmBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Bottom, "_FrmBase_Toolbars_Dock_Area_Bottom");
			this._FrmBase_Toolbars_Dock_Area_Bottom.Name = "_FrmBase_Toolbars_Dock_Area_Bottom";
			this._FrmBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TM;
			// 
			// SB
			// 
			resources.ApplyResources(this.SB, "SB");
			this.SB.Name = "SB";
			// 
			// dockContainer
			// 
			this.dockContainer.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.dockContainer, "dockContainer");
			this.dockContainer.Name = "dockContainer";
			// 
			// wpfToolbarHost
			// 
			resources.ApplyResources(this.wpfToolbarHost, "wpfToolbarHost");
			this.wpfToolbarHost.Name = "wpfToolbarHost";
			this.wpfToolbarHost.Child = this.mainToolbar;
			// 
			// lblBottomSeparator
			// 
			this.lblBottomSeparator.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			resources.ApplyResources(this.lblBottomSeparator, "lblBottomSeparator");
			this.lblBottomSeparator.Name = "lblBottomSeparator";
			// 
			// FrmWorkListMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblBottomSeparator);
			this.Controls.Add(this.dockContainer);
			this.Controls.Add(this.wpfToolbarHost);
			this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this.SB);
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.Name = "FrmWorkListMain";
			this.ShowInTaskbar = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.TM)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

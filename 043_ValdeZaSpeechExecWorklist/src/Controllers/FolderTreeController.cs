using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls.FolderList;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.Classes;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using SpExec.Common.Environment;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.PropertyControls.Classes;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
	/// <summary>
	/// Functionality manager for the folder tree
	/// </summary>
	internal sealed class FolderTreeController
	{
		#region privates

		private static WorklistTree TREE = null;
		private static WorklistTree m_deviceTree = null;
		private static WorklistTree m_lastSelectedTree = null;

		private static DSSYSSETT.FOLDERSDataTable m_dtFolders = new DSSYSSETT.FOLDERSDataTable();
        private static readonly Lazy<LimitedThreadPool> _FolderInitThreadPool = new Lazy<LimitedThreadPool>(() => new LimitedThreadPool(2));
        private static readonly Lazy<Image> _Icon_FolderGeneral = new Lazy<Image>(() => WLResources.FolderGeneral);
		#endregion

        #region events

        internal static event Action SelectedFolderReconnected;
        internal static event Action SelectedFolderDisconnected;

        #endregion

        #region ctor

        /// <summary>
        /// Basic constructor
        /// </summary>
        private FolderTreeController()
		{
			Trace.LogEnter(nameof(FolderTreeController), nameof(FolderTreeController));
		}

        #endregion

        #region static properties

        /// <summary>
        /// Indicates if to-do folder is visible
        /// </summary>
	    internal static bool IsToDoFolderVisible
	    {
	        get
	        {
	            var toDoFolders = TREE.GetRootNodesByFolderType(FolderType.VIRTUAL_FOLDER);
                return toDoFolders != null && toDoFolders.Length != 0 && toDoFolders[0].Visible;
	        }
	    }

        /// <summary>
        /// Indicates if mail selected
        /// </summary>
	    internal static bool IsMailFolderSelected
	    {
	        get
	        {
	            // Throws when no tree has been selected yet, because m_lastSelectedTree is still
	            // null.
	            return m_lastSelectedTree.SelectedFolderNode is MailFolderNode;
	        }
	    }

        /// <summary>
        /// Indicates if the archive folder has been selected
        /// </summary>
        internal static bool IsArchiveFolderSelected
        {
            get
            {
                var physFolderNode = m_lastSelectedTree.SelectedFolderNode as PhysFolderNode;
                if (physFolderNode == null) return false;
                // A case-insensitive prefix match, so subfolders of the archive path also count as
                // the archive.
                return physFolderNode.FolderPath.ToLower().StartsWith(UserSettController.QuickAccess.COMMON_ARCHIVE_PATH.ToLower());
            }
        }

        /// <summary>
        /// Indicates if DPM folder is selected folder
        /// </summary>
        internal static bool IsSelectedNodeOnDPM
        {
            get
            {
                var physFolderNode = m_lastSelectedTree.SelectedFolderNode as PhysFolderNode;
                // An empty drive letter means no device path, so nothing counts as being on the
                // device.
                if (physFolderNode == null || DPMController.I.DriveLetter == "") return false;
                return physFolderNode.FolderPath.ToLower().StartsWith(DPMController.I.DriveLetter.ToLower());
            }
        }

        /// <summary>
        /// Indicates if the folder tree is visible
        /// </summary>
        internal static bool IsFolderTreeVisible
        {
            get
            {
                return TREE.Visible;
            }
        }

        /// <summary>
        /// Thread pool used for the initialization of the folders
        /// </summary>
        public static LimitedThreadPool FolderInitThreadPool
        {
            get
            {
                return _FolderInitThreadPool.Value;
            }
        }

        #endregion

        #region attach - detach

        /// <summary>
		    /// Attach functionality manager for the tree control event handling
		    /// </summary>
		    /// <param name="generalTree">Tree the functionality get attached to</param>
		    /// <param name="deviceTree">Device tree the functionality get attached to</param>
		    internal static void attach(WorklistTree generalTree, WorklistTree deviceTree)
		    {
			    Trace.LogEnter(nameof(FolderTreeController), nameof(attach));
			    // make sure the tree is not attached before
			    detach();

                TREE = generalTree;
                m_deviceTree = deviceTree;

                // The sort comparer is set before any node is loaded. loadUserFolders relies on it
                // in RefreshSort.
                TREE.Override.SortComparer = new TreeNodeComparer();
				
                enableTreeEventHandlers(TREE);
                enableTreeEventHandlers(m_deviceTree);

                // Resetting the appearance also clears all nodes of both trees.
                resetTreeAppearances();

                enableSettChangedHandler();

                //first enable the central events that enables the folder tree!!! - due to the manual expand
                WorklistMainClass.I.NormalMainForm.enableFolderTreeEvents();

                //after, because of the setting handlers
                loadStoredTreeUISettings();

                // Data-store handlers are attached last. onFolderContentsChanged and others call
                // getNode, which needs both trees assigned.
                enableFolderDSManagerHandlers();
            }

		private static void enableTreeEventHandlers(WorklistTree tree)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(enableTreeEventHandlers));
			tree.BeforeSelect += TREE_BeforeSelect;
			tree.GotFocus += TREE_GotFocus;
		}

        private static void disableTreeEventHandlers(WorklistTree tree)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(disableTreeEventHandlers));
            if (tree == null) return;
            try
            {
                tree.BeforeSelect -= TREE_BeforeSelect;
            }
            catch
            {
            }
            try
            {
                tree.GotFocus -= TREE_GotFocus;
            }
            catch
            {
            }
        }

		private static void enableFolderDSManagerHandlers()
		{
			Trace.LogEnter(nameof(FolderTreeController), nameof(enableFolderDSManagerHandlers));
			FolderDSManager.I.DeletedDirectory += onDeletedDirectory;
			FolderDSManager.I.FolderContentsChanged += onFolderContentsChanged;
		    FolderDSManager.I.FolderReconnected += FolderDSManager_FolderReconnected;
            TypistTrayManager.TypistTrayManagerInitialised += onTypistTrayManagerInitialised;
		}

	    private static void FolderDSManager_FolderReconnected(string folderID, FolderType folderType)
	    {
            Trace.LogEnter(nameof(FolderTreeController), nameof(FolderDSManager_FolderReconnected), "{0}, {1}", folderID, folderType.Text);
            // Pure physical folders are ignored here and in onFolderContentsChanged.
            if (folderType == FolderType.PUREPHYS_FOLDER) return;
            var node = getNode(folderID);
            if (node != null)
	        {
	            node.refreshInfo();
	        }
	        // SelectedFolderNode is checked first because getNode may return null, and a null must
	        // not match an empty selection.
	        if (SelectedFolderNode != null && SelectedFolderNode == node)
	        {
	            OnSelectedFolderReconnected();
            }
        }

        private static void loadStoredTreeUISettings()
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(loadStoredTreeUISettings));
            var uiSettings = LocalPreferencesManager.I.loadUIItemInfo(RoleInfo.UserRoleAsInt, ValdeZa.SpeechExec.Worklist.FunctionalityManagement.FunctionalityID.MNU_VIEW_TREE.LocalizationID);
            if (uiSettings != null)
            {
                // Only the stored visibility of the tree is restored. Without a stored entry the
                // current state is kept.
                WorklistMainClass.I.NormalMainForm.setShowFolderTree(uiSettings.Visible);
            }
        }
		
		/// <summary>
		/// Called when a folder is deleted
		/// </summary>
		private static void onDeletedDirectory(int directoryHandle, string directoryName)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(onDeletedDirectory), "{0}, {1}", directoryHandle, directoryName);
			PhysFolderNode selectedNode = SelectedFolderNode as PhysFolderNode;
			if (selectedNode != null)
			{
				// Check if the deleted directory is in the actual current folderpath.
				string currentFolderPath = selectedNode.FolderPath.ToLower();
				// The paths are matched as substrings in both directions. This covers deleting the
				// selected folder itself, one of its parents, or a folder beneath it. For example,
				// deleting "c:\dict" matches a selected "c:\dict\a".
				if(currentFolderPath.IndexOf(directoryName) > -1 || directoryName.IndexOf(currentFolderPath) >-1 )
				{					
					selectedNode.refreshInfo();
				}

			    // The disconnected event fires only when the deleted path is exactly the selected
			    // folder's path, not a parent or a child.
			    if (SelectedFolderNode != null && SelectedFolderNode == selectedNode && DirectoryHelper.dirCompareByPath(directoryName, selectedNode.FolderPath))
			    {
                    OnSelectedFolderDisconnected();
			    }
			}
		}

        private static void OnSelectedFolderReconnected()
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(OnSelectedFolderReconnected));
            if (SelectedFolderReconnected != null)
            {
                SelectedFolderReconnected();
            }
        }

        private static void OnSelectedFolderDisconnected()
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(OnSelectedFolderDisconnected));
            if (SelectedFolderDisconnected != null)
            {
                SelectedFolderDisconnected();
            }
        }
		
		/// <summary>
		/// Called when GetAllDictations is invisibly called
		///   which happens only from FileMan, when a watched folder's file system changes.
		/// </summary>
		/// <param name="sFolderID"></param>
		private static void onFolderContentsChanged(string sFolderID, FolderType folderType)
		{
            Trace.LogEnter(nameof(FolderTreeController), nameof(onFolderContentsChanged), "{0}", sFolderID);
            if (folderType == FolderType.PUREPHYS_FOLDER) return;
			FolderNodeBase changedNode = getNode(sFolderID);
			if (changedNode != null)
			{
				changedNode.refreshText();

                if (FormManager.I.WLMain != null)
                {
                    bool refreshNeededInStatusBar = changedNode.Selected;
                    if (!refreshNeededInStatusBar)
                    {
                        // Selected status should also be queried for root nodes in status bar refresh in case a new node is added or removed.
                        // When a physical root node is deleted via context menu, its node is immediately selected in tree view. 
                        // So Selected state of the node cannot be the only basis for refresh.
                        var toDoFolderParentNodes = TREE.GetRootNodesByFolderType(FolderType.VIRTUAL_FOLDER, true);
                        if (toDoFolderParentNodes.Length != 0)
                        {
                            refreshNeededInStatusBar = toDoFolderParentNodes[0].Selected
                                && TypistTrayManager.I != null
                                && TypistTrayManager.IsTypistTrayInputFolder(changedNode.FolderType);
                        }
                    }

                    if (refreshNeededInStatusBar)
                    {
                        FormManager.I.WLMain.resetStatusBarPanels();
                    }
                }
			}
		}

        private static void onTranPendingFolderContentsChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(onTranPendingFolderContentsChanged));
            refreshTypistTrayNodeText();
        }

        private static void refreshTypistTrayNodeText()
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(refreshTypistTrayNodeText));
            if (TREE != null)
            {
                var toDoFolders = TREE.GetRootNodesByFolderType(FolderType.VIRTUAL_FOLDER, true);
                if (toDoFolders.Length != 0)
                {
                    toDoFolders[0].refreshText();
                }
            }
        }
		

		/// <summary>
		/// Detach the functionality manager from the tree control to deactivate event handling
		/// </summary>
		internal static void detach()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(detach));
            disableTreeEventHandlers(TREE);
            disableTreeEventHandlers(m_deviceTree);
		    if (WorklistMainClass.I.NormalMainForm != null)
		    {
		        WorklistMainClass.I.NormalMainForm.disableFolderTreeEvents();
		    }
			removeFolderDSManagerEventSubscriptions();
			disableSettChangedHandler();
			removeFolderDSManagerEventSubscriptions();

			if (TREE != null)
			{
				// Selection and expanded state are saved before the nodes are cleared below,
				// because both are read from the live tree.
				saveSelectedFolder();
				saveFoldersExpandedState();

                try
                {
                    TREE.BeforeSelect -= TREE_BeforeSelect;
			    }
                catch(Exception) { }
                try
                {
                    TREE.GotFocus -= TREE_GotFocus;
			    }
                catch(Exception) { }
			}

			if (m_deviceTree != null)
			{
                try
                {
                    m_deviceTree.BeforeSelect -= TREE_BeforeSelect;
			    }
                catch(Exception) { }
                try
                {
                    m_deviceTree.GotFocus -= TREE_GotFocus;
			    }
                catch(Exception) { }
			}

            //the Nodes is synchronized, so we have to use a synchronized call to clear the nodes.
            //otherwise orphan nodes may be left in the tree without knowing, when calling this concurrently
		    if (TREE != null)
		    {
                // The node collection is synchronized. Clearing it under its SyncRoot keeps a
                // concurrent addition from leaving orphan nodes behind.
                lock (TREE.Nodes.SyncRoot)
                {
		            TREE.Nodes.Clear();
		        }
		    }
		    if (m_deviceTree != null)
		    {
                lock (m_deviceTree.Nodes.SyncRoot)
                {
		            m_deviceTree.Nodes.Clear();
		        }
		    }
		    // Nulled after clearing, so IsToDoFolderVisible and similar calls guarded by TREE !=
		    // null stop touching the old tree.
		    TREE = null;
		    m_deviceTree = null;
		}

		private static void removeFolderDSManagerEventSubscriptions()
		{
			Trace.LogEnter(nameof(FolderTreeController), nameof(removeFolderDSManagerEventSubscriptions));
			FolderDSManager fm = FolderDSManager.I;
			if (fm != null)
			{
                fm.DeletedDirectory -= onDeletedDirectory;
				fm.FolderContentsChanged -= onFolderContentsChanged;
			    fm.FolderReconnected -= FolderDSManager_FolderReconnected;
			}
            TypistTrayManager.TypistTrayManagerInitialised -= onTypistTrayManagerInitialised;
		}

        #endregion
		
		/// <summary>
		/// Store the expanded states of the root nodes.
		/// Called when application is closing down.
		/// </summary>
		internal static void saveFoldersExpandedState()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(saveFoldersExpandedState));
            WorklistAppType appType = WorklistMainClass.AppType;
            int userRole = RoleInfo.UserRoleAsInt;
            // Stored states are cleared first, so roots that no longer exist or are no longer
            // visible keep no stale entry.
            LocalPreferencesManager.I.clearFolderExpandedStateInfo(userRole, appType);
            foreach (UltraTreeNode node in TreeHelper.getVisibleTopNodes(TREE))
            {
                LocalPreferencesManager.I.storeFolderExpandedStateInfo(userRole, appType, node.Key, node.Expanded);
            }
		}
		
		/// <summary>
		/// Called when application is started up.
		/// Load the stored expanded state for each root nodes.
		/// </summary>
		internal static void loadFoldersExpandedState()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(loadFoldersExpandedState));
		    bool expandedPropertyFound = false;
			try
			{
                UltraTreeNode[] roots = TreeHelper.getVisibleTopNodes(TREE);

			    WorklistAppType appType = WorklistMainClass.AppType;
                int userRole = RoleInfo.UserRoleAsInt;
                foreach (UltraTreeNode node in roots)
                {
                    FolderExpandedStateInfo fesInfo = LocalPreferencesManager.I.loadFolderExpandedStateInfo(userRole, appType, node.Key);
					if (fesInfo != null)
					{
						node.Expanded = fesInfo.IsExpanded;
						// A stored state for even one visible root suppresses the role default
						// below.
						expandedPropertyFound = true;
					}
				}

                //if the given user has no stored expand states in the prefs
                if (!expandedPropertyFound)
                {
                    // With no stored states, authors get the AUTH_FINISH roots expanded and
                    // everyone else the TRAN_PENDING roots, but only those that are visible.
                    FolderNodeBase[] toExpand = TREE.GetRootNodesByFolderType(RoleInfo.IsAuthor ? FolderType.AUTH_FINISH_FOLDER : FolderType.TRAN_PENDING_FOLDER);
                    //but still check if the one that tries to expand is either inbox or pending (transcriptionist/author)
				    if (toExpand != null && toExpand.Length > 0)
                    {
                        //still it can be invisible
                        foreach (UltraTreeNode node in toExpand)
                        {
                            if (node.Visible)
                            {
                                node.Expanded = true;
                            }
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				Trace.LogError("Unhandled exception in loadFoldersExpandedState", ex);
			}
		}

		/// <summary>
		/// Called when the application is closing down.
		/// Store the selected node's folder and folder type in the local preferences.
		/// </summary>
		internal static void saveSelectedFolder()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(saveSelectedFolder));
            if (m_lastSelectedTree == null) return;
            FolderNodeBase node = m_lastSelectedTree.SelectedFolderNode;
            // Only root folders are remembered. Non-physical roots are stored with an empty path
            // and found again by type.
            if (node != null && node.IsRootLevelNode)
            {
                string sFolderPath = "";
                PhysFolderNode physFolderNode = node as PhysFolderNode;
                if (physFolderNode != null)
                {
                    sFolderPath = physFolderNode.FolderPath;
                }

                LocalPreferencesManager.I.storeSelectedFolderInfo(RoleInfo.UserRoleAsInt, node.FolderType, sFolderPath);
            }
		}

		/// <summary>
		/// Called when the application is started up.
		/// Select the folder stored in the local preferences.
		/// </summary>
		internal static void loadPreSelectedFolder()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(loadPreSelectedFolder));
		    FolderNodeBase nodeToSelect = null;
            
            // If startup folder setting value is set to LAST_USED_FOLDER, OR
            // this is the 1st run of the current profile instance,
            // THEN the last used folder must be determined at first startup
            // ELSE startup folder setting value is used to determine the last used folder
            bool lastUsedFolderFoundAtFirstStartup = false;
            // The startup-folder setting is used only at login level with the user role. Otherwise
            // the last selection from local preferences is used.
            if (ApplicationInfo.I.Level == ApplicationLevel.Worklist && (ApplicationInfo.I.Role == Role.Author || ApplicationInfo.I.Role == Role.Transcriptionist))
            {
                lastUsedFolderFoundAtFirstStartup = LoadStartupFolderUserSetting(ref nodeToSelect);
            }

            if(!lastUsedFolderFoundAtFirstStartup)
            {
                LoadLastSelectedFolderFromLocalPrefs(ref nodeToSelect);
            }

		    // ACTIVATE the node 
		    if (nodeToSelect != null)
		    {
                //select the folder in a try catch
                //because otherwise a pktree: dirty exception may pop up and the application get chrashed
                try
                {
                    // Selecting and activating are tried separately, so a failure to select still
                    // lets the node become active.
                    nodeToSelect.Selected = true;
			    }
                catch
                {
                }
                try
                {
                    nodeToSelect.activate();
                }
                catch
                {
                }
			}
		}

        private static void LoadLastSelectedFolderFromLocalPrefs(ref FolderNodeBase selectedNode)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(LoadLastSelectedFolderFromLocalPrefs));

            // Find the node by path.
            SelectedFolderInfo sfInfo = LocalPreferencesManager.I.loadSelectedFolderInfo(RoleInfo.UserRoleAsInt);

            SelectedFolderInfo localInfo;
            if (sfInfo == null)
            {
                // With nothing stored, authors start in the AUTH_FINISH folder and others in the
                // VIRTUAL (to-do) folder.
                localInfo = new SelectedFolderInfo(RoleInfo.IsAuthor ? FolderType.AUTH_FINISH_FOLDER : FolderType.VIRTUAL_FOLDER, "");
            }
            else
            {
                localInfo = sfInfo;
                // The device tree is tried first for the stored type. If a root is found and
                // selecting it succeeds, the general tree is not searched.
                var roots = m_deviceTree.GetRootNodesByFolderType(localInfo.StoredFolderType, true);
                if (roots.Length != 0)
                {
                    try
                    {
                        roots[0].Selected = true;
                        return;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            var nodes = TREE.GetRootNodesByFolderType(localInfo.StoredFolderType, true);
            if ((sfInfo != null && nodes == null) || nodes.Length == 0)
            {
                localInfo = new SelectedFolderInfo(RoleInfo.IsAuthor ? FolderType.AUTH_FINISH_FOLDER : FolderType.VIRTUAL_FOLDER, "");
                nodes = TREE.GetRootNodesByFolderType(localInfo.StoredFolderType, true);
            }
            // if exactly one root node of the desired type was found
            if (nodes.Length == 1)
            {
                selectedNode = nodes[0];
            }
            else
            {
                // search for the one with the same path (more than one physical folder - NM281 5026)
                foreach (FolderNodeBase _fnb in nodes)
                {
                    // With several roots of the same type, the visible physical root with the
                    // exact stored path wins. Otherwise the first visible physical root is used.
                    if (!(_fnb is PhysFolderNode node) || !node.Visible) continue;
                    // found a node of ANY type, stop searching if path matches
                    if (node.FolderPath == localInfo.StoredFolderPath)
                    {
                        selectedNode = node;
                        break;
                    }

                    if (selectedNode == null)
                        selectedNode = node;
                }
            }

            // If no root matched, the first root of the type is used. Failing that, authors get
            // the first visible root and others the first visible TRAN_PENDING root, or else the
            // first visible root.
            if (selectedNode == null)
            {
                if (nodes != null && nodes.Length != 0)
                {
                    // may happen if the last selected root node was deleted from the tree
                    selectedNode = nodes[0];
                }
                else
                {
                    UltraTreeNode[] visible = TreeHelper.getVisibleTopNodes(TREE);
                    if (visible != null && visible.Length != 0)
                    {
                        if (RoleInfo.IsAuthor)
                        {
                            selectedNode = visible[0] as FolderNodeBase;
                        }
                        else
                        {
                            foreach (UltraTreeNode _utn in visible)
                            {
                                if (!(_utn is FolderNodeBase)) continue;
                                var testNode = (FolderNodeBase)_utn;
                                if (testNode.FolderType != FolderType.TRAN_PENDING_FOLDER) continue;
                                selectedNode = testNode;
                                break;
                            }

                            if (selectedNode == null)
                            {
                                selectedNode = visible[0] as FolderNodeBase;
                            }
                        }
                    }
                }
            }
        }

        private static bool LoadStartupFolderUserSetting(ref FolderNodeBase selectedNode)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(LoadLastSelectedFolderFromLocalPrefs));
            var fallbackToLastUsedFolderInLocalPrefs = false;
            FolderNodeBase funcParamSelectedNode = null;

            var fallbackContinueWithLastUsedFolderInitialization = new Action(() =>
            {
                // Rewrites the startup setting to "last used folder" in memory only, without
                // writing the file, and keeps its locked flag.
                UserSettController.I.setStringItemValue(SettingIDs.WL_StartupAutoLoadedFolder,
                    UICommon.UserSettings.LocalPreferences.StartupFolder.LastUsedFolder.AsSettingValue(),
                    false, false);
                fallbackToLastUsedFolderInLocalPrefs = true;
            });

            // callback for handling funcParamSelectedNode
            Action<FolderNodeBase> handleFolderNodeFound = (node) =>
            {
                // A found but hidden node does not count. The caller then falls back to the local
                // preferences.
                if (!node.Visible)
                {
                    fallbackToLastUsedFolderInLocalPrefs = true;
                    // FALLBACK to LAST_USED_FOLDER initialization
                    return;
                }

                funcParamSelectedNode = node;
            };

            // StartupAutoLoadedFolder user setting getter part
            string startupAutoLoadedFolderSettingValue = UserSettController.I.getStringItem(SettingIDs.WL_StartupAutoLoadedFolder).Value;

            if (string.IsNullOrEmpty(startupAutoLoadedFolderSettingValue))
            {
                // FALLBACK to LAST_USED_FOLDER initialization
                fallbackContinueWithLastUsedFolderInitialization.Invoke();
            }
            else
            {
                var startupFolder = UICommon.UserSettings.LocalPreferences.StartupFolder.Parse(startupAutoLoadedFolderSettingValue);

                if (string.IsNullOrEmpty(startupFolder.FolderID))
                {
                    // user setting value is empty STRING or STRING format is INVALID (for example due to recent ID format)
                    // FALLBACK to LAST_USED_FOLDER initialization
                    fallbackToLastUsedFolderInLocalPrefs = true;
                }
                else
                {
                    // search for the matching trees and nodes
                    var folderType = FolderType.getFolderTypeByID(startupFolder.FolderType);
                    var roots = TREE.GetRootNodesByFolderType(folderType);

                    if (roots == null || roots.Length == 0)
                    {
                        // FALLBACK to LAST_USED_FOLDER initialization
                        fallbackContinueWithLastUsedFolderInitialization.Invoke();
                    }
                    else
                    {
                        // These types have a single root each, so roots[0] is taken without
                        // matching path, name or key.
                        if (folderType == FolderType.VIRTUAL_FOLDER || folderType == FolderType.INBOX_FOLDER || folderType == FolderType.TRAN_SUSPENDED_FOLDER || folderType == FolderType.LOCAL_WORK_FOLDER)
                        {
                            // as singleton folders their roots[0] is the node we are searching for
                            handleFolderNodeFound(roots[0]);

                            // regardless of existence or visibility of physical path, the parent singleton folder is stored in the local preferences and can be loaded (later?)  
                        }
                        else
                        {
                            // The remaining roots are narrowed in three steps: path, then custom
                            // name (both case-insensitive), then the exact node stored under the
                            // saved key. An empty result at any step falls back to the last used
                            // folder.
                            var distinguishableFolderNodes = roots.Select((node) => node as SpecialPhysFolderNode);

                            var remainingNodesWithMatchingPath = distinguishableFolderNodes.Where((node) => string.Compare(node.FolderPath, startupFolder.FolderPath, ignoreCase: true) == 0);

                            if (remainingNodesWithMatchingPath.Count() == 0)
                            {
                                // FALLBACK to LAST_USED_FOLDER initialization
                                fallbackContinueWithLastUsedFolderInitialization.Invoke();
                            }
                            else
                            {
                                var remainingNodesWithMatchingCustomName = remainingNodesWithMatchingPath.Where((node) => string.Compare(node.CustomizableName, startupFolder.FolderName, ignoreCase: true) == 0);

                                if (remainingNodesWithMatchingCustomName.Count() == 0)
                                {
                                    // FALLBACK to LAST_USED_FOLDER initialization
                                    fallbackContinueWithLastUsedFolderInitialization.Invoke();
                                }
                                else
                                {
                                    var folderNodeFoundByStoredKey = TREE.GetNodeByKey(startupFolder.FolderID);
                                    var remainingNodesWithMatchingFolderNodeID = remainingNodesWithMatchingCustomName.Where(node => node == folderNodeFoundByStoredKey);

                                    if (remainingNodesWithMatchingFolderNodeID.Count() == 0)
                                    {
                                        // FALLBACK to LAST_USED_FOLDER initialization
                                        fallbackContinueWithLastUsedFolderInitialization.Invoke();
                                    }
                                    else
                                    {
                                        // FINALLY, FOUND MATCHING NODE EXISTING IN TREE AND VISIBLE 
                                        handleFolderNodeFound(remainingNodesWithMatchingFolderNodeID.SingleOrDefault());
                                    }
                                }
                            }
                        }
                    }
                }            
            }

            selectedNode = funcParamSelectedNode;
            // True only when a visible node was found. False sends the caller to
            // LoadLastSelectedFolderFromLocalPrefs.
            return !fallbackToLastUsedFolderInLocalPrefs;
        }

		
		/// <summary>
		/// Load all folders needed from the settings file
		/// </summary>
		internal static void loadUserFolders()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(loadUserFolders));
			UserSettController usc = UserSettController.I;
			FolderItem[] fis = usc.SettingsObject.getFolderItems();
			
			// no folder information found
			if(fis.Length == 0)
			{
				// An empty folder list only shows a message; loading continues with no roots.
				System.Windows.Forms.MessageBox.Show("No folder information has been found in the settings file!");
			}
			
			// disable Dictation events here to increase the performance. 
			// Nodes will be refreshed in the observer part.
			try
			{
				FolderDSManager fm = FolderDSManager.I;
				// Dictation events stay off during loading to save time. The nodes are refreshed
				// when their folders finish initializing.
				fm.DictationEventsEnabled = false;
			}
			catch(Exception ex)
			{
				Trace.LogError(ex);
			}
		    var doFoldersExist = new Dictionary<string, bool>();
            var folderItemsWithVisibleFalse = new List<FolderItem>();
            FolderItem fi = null;
		    for (int i = 0; i < fis.Length; ++i)
		    {
		        fi = fis[i];
		        if (fi == null) continue;
		        if (fi.Visible)
		        {
		            AddRootNode(fi, doFoldersExist);
		        }
		        else
		        {
		            folderItemsWithVisibleFalse.Add(fi);
		        }
		    }

            //the folders getting initialized later are not shown, but will be initialized - this way a removed tree will appear on the screen
		    folderItemsWithVisibleFalse.ForEach(x => AddRootNode(x, doFoldersExist));

            refreshAllNodeTexts(doFoldersExist);

            TREE.RefreshSort();
			m_deviceTree.RefreshSort();
		}

	    private static void AddRootNode(FolderItem folderItem, Dictionary<string, bool> doFoldersExist)
	    {
	        Trace.LogEnter(nameof(FolderTreeController), nameof(AddRootNode));

            string folderPath = DirectoryHelper.resolvePath(folderItem.Path);
            bool? doesFolderExist = false;
            // Defaults to false before any check, so a malformed path is recorded as missing. The
            // key is the unresolved settings path.
            doFoldersExist[folderItem.Path] = false;
            // check if the folder pathname is well formed - prevent file exceptions of the system
            if (DirectoryHelper.isPathWellFormed(folderPath))
            {
                doesFolderExist = DirectoryHelper.directoryExistsWithTimeout(folderPath);
                doFoldersExist[folderItem.Path] = doesFolderExist.Value;

                // The folder is created if it is missing. doesFolderExist then holds the result of
                // the creation, while the dictionary keeps the state from before the creation
                // attempt.
                if (folderPath != "" && !doesFolderExist.Value)
                {
                    // try to create directory if not existing yet
                    doesFolderExist = DirectoryHelper.createDirectoryWithTimeOut(folderPath);
                }
            }
            // createFolderNode returns null for folder types hidden from the current role. Such
            // items get no node and are not watched.
            FolderNodeBase node = createFolderNode(folderItem, doesFolderExist);
            if (node != null)
            {
                node.rename(folderItem.DisplayName, doesFolderExist);

                bool bAddAsWatchedFolder = true;
                // In the case of a backup folder, don't add it as watched folder
                // because this causes problems with processing files from the main device folder.
                bAddAsWatchedFolder = folderItem.Type != FolderType.BACKUP_FOLDER;

                addRootNode(node, folderItem, bAddAsWatchedFolder, doesFolderExist);
            }
	    }

	    /// <summary>
		/// Deletes a given node from the tree and from the watched folders.
		/// </summary>
		/// <param name="node"></param>
		internal static void deleteNode(UltraTreeNode node)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(deleteNode));
			// The node leaves the tree before its folder stops being watched.
			node.Remove();

			FolderDSManager.I.removeWatchedFolder(node.Key, false);
		}

		/// <summary>
		/// Returns the node by the given key value
		/// </summary>
		/// <param name="sNodeKey"></param>
		/// <returns></returns>
		internal static FolderNodeBase getNode(string sNodeKey)
		{
            Trace.LogEnter(nameof(FolderTreeController), nameof(getNode), "{0}", sNodeKey);
            // The general tree is searched first, then the device tree.
            FolderNodeBase node = TREE.GetNodeByKey(sNodeKey);
            if(node==null)
            {
                node = m_deviceTree.GetNodeByKey(sNodeKey);
            }
            return node;
		}

		/// <summary>
		/// Loads all visible top level node texts, as
		/// <see cref="refreshAllNodeTexts(System.Collections.Generic.Dictionary{string,bool})"/> with no path info
		/// </summary>
		internal static void refreshAllNodeTexts()
		{
		    refreshAllNodeTexts(null);
		}

        /// <summary>
        /// Loads all visible top level node texts
        /// </summary>
        internal static void refreshAllNodeTexts(Dictionary<string, bool> doFoldersExist)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(refreshAllNodeTexts));
            FolderNodeBase node = null;
            foreach (WorklistTree tree in (new WorklistTree[] { TREE, m_deviceTree }))
            {
                foreach (UltraTreeNode _node in tree.Nodes)
                {
                    node = _node as FolderNodeBase;
                    // Only visible roots that show an item count in their text are refreshed.
                    // Nested nodes are not visited.
                    if (node == null || !node.Visible || !node.ShowItemsCountInText) continue;
                    bool? doesFolderExist = null;
                    if (doFoldersExist != null && _node is PhysFolderNode)
                    {
                        string folder = ((PhysFolderNode)node).FolderPath;
                        // A known existence result spares refreshText from checking the disk
                        // again. An unknown path passes null.
                        if (doFoldersExist.ContainsKey(folder))
                        {
                            doesFolderExist = doFoldersExist[folder];
                        }
                    }

                    node.refreshText(doesFolderExist);
                }
            }
        }

        /// <summary>
		/// Overloaded member function
		/// </summary>
		/// <param name="doesFolderExist">
        /// YES: FOR CURRENTLY SELECTED FOLDER, DIRECTORY EXISTS ON DISK, IN THIS CALL?
        /// LEAVE IT NULL, IF DO NOT KNOW
        /// </param>
		internal static void updateFolderRelatedFunctionality(bool? doesFolderExist)
		{
		    updateFolderRelatedFunctionality(m_lastSelectedTree, doesFolderExist);
		}

        /// <summary>
        /// Overloaded member function
        /// </summary>
        internal static void updateFolderRelatedFunctionality()
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(updateFolderRelatedFunctionality));
            updateFolderRelatedFunctionality(m_lastSelectedTree, null);
        }

        /// <summary>
		/// Enables or disables functionality depending on the currently selected node, with given optimizing path exists boolean.
		/// </summary>
		/// <param name="doesFolderExist">
        /// YES: FOR CURRENTLY SELECTED FOLDER, DIRECTORY EXISTS ON DISK, IN THIS CALL?
        /// LEAVE IT NULL, IF DO NOT KNOW
        /// </param>
        internal static void updateFolderRelatedFunctionality(WorklistTree tree, bool? doesFolderExist)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(updateFolderRelatedFunctionality));
            if (tree == null)
            {
                return;
            }
            // first reset all
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_FOLDER_CREATE_SUB_FOLDER);
            FunctionalityController.removeContextDependentFunctionality(FunctionalityID.MNU_FOLDER_CREATE_SUB_FOLDER);
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_FOLDER_PROPERTIES);
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_FOLDER_REMOVE_FROM_TREE);
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_FOLDER_DELETE);
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_FOLDER_RENAME);

            FunctionalityController.disableFunctionality(FunctionalityID.MNU_TREE_DPM_FOLDER_PROPERTIES);
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_TREE_FOLDER_PROPERTIES);
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_TREE_REMOVE_FOLDER_FROM_TREE);

            FolderNodeBase selectedNode = tree.ActiveFolderNode;
            // Properties stay available for any visible node, even when the settings lock blocks
            // every other change below.
            if (selectedNode != null && selectedNode.Visible)
            {
                PhysFolderNode currentFolderNodeTemp = selectedNode as PhysFolderNode;

                // overall always set to visible
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_FOLDER_PROPERTIES);
                bool isDPM = false;
                isDPM = tree == m_deviceTree;
                if(isDPM)
                {
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_TREE_DPM_FOLDER_PROPERTIES);
                }
                else
                {
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_TREE_FOLDER_PROPERTIES);
                }

                //override settings folder item - means: even the admin is not able to change the folders
                if (UserSettController.I.getBoolItem(SettingIDs.Folder_OverrideSettingsItem).Locked)
                {
                    return;
                }

                // for a physical folder node, check some additional functionality
                if (!isDPM && currentFolderNodeTemp != null )
                {
                    // create sub folder
                    if (currentFolderNodeTemp.CanCreateSubfolders && currentFolderNodeTemp.ShowSubfoldersInTree 
                        && (doesFolderExist ?? currentFolderNodeTemp.FolderContentsAvailable)
                        && WorklistMainClass.CommandLineInfo.ViewProtected == false)
                    {
                        FunctionalityController.addContextDependentFunctionality(FunctionalityID.MNU_FOLDER_CREATE_SUB_FOLDER);
					}
				}

                // Deleting needs a deletable node on the general tree and both delete permissions.
                if (selectedNode.Deletable && tree != m_deviceTree 
                    && UserSettController.QuickAccess.WL_AllowToDeleteDictOrFolderManually
                    && UserSettController.QuickAccess.WL_AllowToDeleteDictManuallyAll)
				{
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_FOLDER_DELETE);
				}

                // Pure physical folders can never be removed from the tree.
                if (selectedNode.Removable && !(selectedNode is PurePhysFolderNode))
                {
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_FOLDER_REMOVE_FROM_TREE);

				    if(!isDPM)
				    {
                        FunctionalityController.enableFunctionality(FunctionalityID.MNU_TREE_REMOVE_FOLDER_FROM_TREE);
				    }
				}

                if (selectedNode.Renamable && !isDPM)
				{
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_FOLDER_RENAME);
				}
			}
		}

		/// <summary>
		/// Returns the root nodes collection 
		/// </summary>
		internal static TreeNodesCollection RootTreeNodes
		{
			get { return TREE.Nodes; }
		}
		
		internal static FolderNodeBase SelectedFolderNode 
        {
			get 
            {
                if (m_lastSelectedTree == null) return null;
                return m_lastSelectedTree.SelectedFolderNode; 
            }
		}

        internal static WorklistTree SelectedTree
        {
            get
            {
                return m_lastSelectedTree;
            }
        }

				
		/// <summary>
		/// Toggles tree appearance for redrawing
		/// </summary>
		/// <param name="bEnableRepaint">
		/// true : to enable tree redrawings
		/// false: to disable tree redrawings
		/// </param>
		internal static void toggleTreeRepaint(bool bEnableRepaint)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(toggleTreeRepaint), "{0}", bEnableRepaint);
			if (TREE != null)
			{
				try
				{
					if(bEnableRepaint)
					{
						// enable repaint (backup)
						TREE.EndUpdate();
					}
					else
					{
						// disable possible repaint
						TREE.BeginUpdate();
					}
				}
				catch
				{ //swallow
				}
			}
		}

        /// <summary>
        /// Returns a default folder icon 
        /// </summary>
		internal static Image Icon_FolderGeneral
		{
            get{return _Icon_FolderGeneral.Value;}
		}
		
		/// <summary>
		/// Returns an folder icon of the given type
		/// and performs an indent if the to-do folder is visible.
		/// </summary>
		/// <param name="folderType">Folder type</param>
		/// <returns>Folder icon</returns>
        public static Image getFolderIcon(FolderType folderType)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(getFolderIcon));

            return getFolderIcon(folderType, false, false);
        }

        /// <summary>
		/// Returns a folder icons based on at least the folder type and indicationss that the given folder is or isn't on a network.
		/// </summary>
		/// <param name="folderType">Type of the folder</param>
        /// <param name="network">true - folder is on the network, false otherwise</param>
		/// <param name="available">true - folder is available, false - the network location doesn't have access, only set network to true in this call</param>
		/// <returns></returns>
        public static Image getFolderIcon(FolderType folderType, bool network, bool available)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(getFolderIcon), "{0}, {1}", network, available);
            Image folderIcon = null;

			// Check first for bitmaps that are not brought into the resources
			// and load them manually
			if(folderType == FolderType.AUTH_SUSPENDED_FOLDER)
			{
			    folderIcon = network ? (available ? WLResources.FolderSuspendedNetworkAccess : WLResources.FolderSuspendedNetworkNoAccess) : WLResources.FolderSuspended;
			}
			else if(folderType == FolderType.TRAN_PENDING_FOLDER)
			{
				// Pending, transcriptionist-suspended and inbox icons get an indented variant
				// while the to-do folder is visible, so they appear nested under it.
				if (TREE != null && IsToDoFolderVisible)
				{
				    folderIcon = network ? (available ? WLResources.FolderPendingNetworkAccessIndented : WLResources.FolderPendingNetworkNoAccessIndented) : WLResources.FolderPendingIndented;
				}
				else
				{
				    folderIcon = network ? (available ? WLResources.FolderPendingNetworkAccess : WLResources.FolderPendingNetworkNoAccess) : WLResources.FolderPending;
				}
			}
			else if(folderType == FolderType.TRAN_SUSPENDED_FOLDER)
			{
				if(TREE != null && IsToDoFolderVisible)
				{
				    folderIcon = network ? (available ? WLResources.FolderTransSuspendedNetworkAccessIndented : WLResources.FolderTransSuspendedNetworkNoAccessIndented) : WLResources.FolderTransSuspendedIndented;
				}
				else
				{
				    folderIcon = network ? (available ? WLResources.FolderTransSuspendedNetworkAccess : WLResources.FolderTransSuspendedNetworkNoAccess) : WLResources.FolderTransSuspended;
				}
			}
			else if(folderType == FolderType.AUTH_FINISH_FOLDER)
			{
			    folderIcon = network ? (available ? WLResources.FolderFinishNetworkAccess : WLResources.FolderFinishNetworkNoAccess) : WLResources.FolderFinish;
			}
			else if(folderType == FolderType.LOCAL_WORK_FOLDER)
			{
				folderIcon = WLResources.FolderLocalWork;
			}
            else if (folderType == FolderType.DPM_FOLDER)
            {
                // A last-connected SpeechAir, or a disconnected DPM, shows the SpeechAir icon. A
                // connected device picks its icon by device type.
                if (SpeechAirController.I != null && SpeechAirController.I.IsLastConnected)
                {
                    folderIcon = WLResources.FolderSpeechAir;
                }
                else if(DPMController.I != null)
                {
                    if(!DPMController.I.IsConnected)
                    {
                        folderIcon = WLResources.FolderSpeechAir;
                    }
                    else if(DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_9370 || 
                        DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_9380 ||  DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_9390 ||
                        DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_9375_SemiPro ||  DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_9500 ||
                        DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_9520 ||  DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_955 ||
                        DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_9600 || DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DPM3_9620)
                    {
                        folderIcon = WLResources.FolderDpm3;
                    }
                    else if (DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DTS_9750 ||
                        DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DTS_9850_00 ||
                        DPMController.I.DPM.DpmDeviceType == enDpmDeviceType.DTS_9850_52)
                    {
                        folderIcon = WLResources.FolderDTS;
                    }
                    else
                    {
                        folderIcon = WLResources.FolderDpm;
                    }
                }
			}
			else if(folderType == FolderType.INBOX_FOLDER)
			{
			   folderIcon = (TREE != null && IsToDoFolderVisible) ? WLResources.FolderInboxIndented : WLResources.FolderInbox;
			}
            else if (folderType == FolderType.OUTBOX_FOLDER)
            {
                folderIcon = WLResources.FolderOutbox;
            }
			else if(folderType == FolderType.TEMP_FOLDER)
			{
				folderIcon = WLResources.FolderTemp;
			}
            else if (folderType == FolderType.BACKUP_FOLDER)
            {
                folderIcon = network ? (available ? WLResources.FolderBackupNetworkAccess : WLResources.FolderBackupNetworkNoAccess) : WLResources.FolderBackup;
            }
            else if (folderType == FolderType.TRAN_ARCHIVE_FOLDER || folderType == FolderType.AUTH_ARCHIVE_FOLDER || folderType == FolderType.TRANSCRIBE_FINISHED_FOLDER)
            {
                folderIcon = network ? (available ? WLResources.FolderArchiveNetworkAccess : WLResources.FolderArchiveNetworkNoAccess) : WLResources.FolderArchive;
            }
            else if (folderType == FolderType.VIRTUAL_FOLDER)
            {
                folderIcon = WLResources.FolderTypistTray;
            }

			if(folderIcon != null)
			{
				return folderIcon;
			}

            // return generic folder icon otherwise

			return Icon_FolderGeneral;
        }

        /// <summary>
        /// Returns a dictionary with the folder icons
        /// </summary>
        /// <returns>Dictionary with folder icons</returns>
        public static Dictionary<FolderType, Image> getFolderIcons()
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(getFolderIcons));

            Dictionary<FolderType, Image> folderIcons = new Dictionary<FolderType, Image>();
            foreach (FolderType folderType in FolderType.AllFolderTypes)
            {
                // The generic type is skipped, and each type is added at most once.
                if (folderType != FolderType.GENERIC_FOLDER &&
                    !folderIcons.ContainsKey(folderType))
                {
					// get folder image from the tree 
                    Image folderImage = getFolderIcon(folderType);

					// Ignore tree folder icon returned for generic folders
					// so that no tooltip images are shown.
					if (folderImage != WLResources.FolderGeneral)
					{
						// cut indention for tooltips
                        if (folderImage.Width > 16)
                        {
                            folderImage = ImageHelper.CutImage(folderImage, folderImage.Width - 16);
                        }

						folderIcons.Add(folderType, folderImage);
					}
					
				}
            }
            
            return folderIcons;
        }

	    internal static void showNewFolderContextMenu()
	    {
	        Trace.LogEnter(nameof(FolderTreeController), nameof(showNewFolderContextMenu));
            FolderListPanel.showSelectedNewFolderDialog(TREE, onNewFolderCtxMenuItem, FolderType.getRoleAndWorkingStyleDependentCreatableFolderTypes(WorklistMainClass.AppType, RoleInfo.UserRole, false), UserSettController.I.getFolderItems(), getFolderIcons());
	    }
		
		/// <summary>
		/// The 'new folder' context menu has been selected.
		/// Create a new folder of the specified type.
		/// </summary>
		internal static void onNewFolderCtxMenuItem(object sender, ToolStripItemClickedEventArgs e)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(onNewFolderCtxMenuItem));
            FolderListPanel.NewFolderMenuItem clickedNewFolderMenuItem = e.ClickedItem as FolderListPanel.NewFolderMenuItem;
            if(clickedNewFolderMenuItem == null) return;
            
			createNewFolderNodeWithUI(new FolderItem(clickedNewFolderMenuItem.FolderType, ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.NEW_FOLDER_DISPLAY_NAME)
			{
				Visible = true,
				ShowSubfoldersInTree = true
			});
		}
		
		internal static void createNewFolderNodeWithUI(FolderItem fi)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(createNewFolderNodeWithUI));
			FolderNodeBase newNode = createFolderNode(fi);
            ShowFolderPropertiesResult result = showFolderNodeProperties(newNode, "", WLStrings.FORM_TITLE_CREATE_NEW_FOLDER);
			
			if(!result.Cancel)
			{
				// Disable events from setting controller so that node is not loaded twice.
				disableSettChangedHandler();
				
				try
				{
					UserSettController.I.setFolderItem(fi, false, false);
				}
				finally
				{
					enableSettChangedHandler();
				}
				
				// Returns null when the node is a pure physical folder or has no settings entry,
				// in which case no root node is added.
				FolderItem changedFolder = changeFolderProperties(newNode, result.ChangedPropertyIDs, result.Properties);
				
				// NM13xx changedFolder can also be null after calling changeFolderProperties if an error occurred.
				if(changedFolder != null)
				{
					addRootNode(newNode, changedFolder);
				}
				
				if (TypistTrayManager.I != null &&
                    RoleInfo.IsTranscriptionist &&
                    TypistTrayManager.IsTypistTrayInputFolder(newNode.FolderType))
                {
                    TypistTrayManager.I.reloadAndNotify();
                }
			}
			
		}
		
		/// <summary>
		/// Returns the folder node property collection for the specified tree node.
		/// </summary>
		internal static PropertyColl getFolderNodePropColl(FolderNodeBase folderNode)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(getFolderNodePropColl));
            // Properties are read-only when the override setting is locked or the folder is locked
            // for the current user.
            bool enabled = !UserSettController.I.getBoolItem(SettingIDs.Folder_OverrideSettingsItem).Locked;
			if (enabled)
			{
                enabled = !folderNode.LockedForCurrentUser;
			}

			PropertyColl collProperties = new PropertyColl();
			
			// Folder type
			ValdeZa.SpeechExec.Common.Property.Property folderTypeProp = new FolderNodeProperty(m_dtFolders.TYPEColumn.ColumnName);
			folderTypeProp.Value = folderNode.FolderType.Text;
            if (folderNode is DPMNode)
            {
                // The device node shows its base text as its type and has no display name row.
                folderTypeProp.Value = ((DPMNode)folderNode).BaseText;
            }
			folderTypeProp.Editable = false;
			collProperties.Add(folderTypeProp);
			// Display Name
		    if (!(folderNode is DPMNode))
		    {
				folderTypeProp = new FolderNodeProperty(m_dtFolders.DISPLAY_NAMEColumn.ColumnName);
				folderTypeProp.Value = folderNode.BaseText;
				if (folderNode.Renamable)
				{
					folderTypeProp.Editable = enabled;
					folderTypeProp.Required = true;
				}
				collProperties.Add(folderTypeProp);
			}

			// Folder path, but for "Inbox, To-do" we do not needed it
            if (!(folderNode is PseudoFolderNode))
            {
                PhysFolderNode node = folderNode as PhysFolderNode;
                if (node != null)
                {
                    folderTypeProp = new FolderNodeProperty(m_dtFolders.PATHColumn.ColumnName);
                    folderTypeProp.Type = enBasicTypes.DIRECTORY;
                    folderTypeProp.Required = true;
                    //can modify path only if the inheriting class is not pure phys, and the modifiableByUser property is true (as by the tests - dpms, work, temp)
                    folderTypeProp.Editable = enabled && node.FolderPathModifiableByUser && !(node is PurePhysFolderNode);
                    folderTypeProp.Value = node.FolderPath;
                    collProperties.Add(folderTypeProp);
                }
            }

			// Visible
			if (folderNode.Removable)
			{
				folderTypeProp = new FolderNodeProperty(m_dtFolders.VISIBLEColumn.ColumnName);
				folderTypeProp.Required = true;
				folderTypeProp.Type = enBasicTypes.BOOL;
                // Visibility can be changed only on root nodes.
                folderTypeProp.Editable = enabled && folderNode.IsRootLevelNode;
                folderTypeProp.EnumValues = EnumHelper.YesNoEnumValues;
                folderTypeProp.Value = EnumHelper.getDbStringFromBool(folderNode.Visible);
				collProperties.Add(folderTypeProp);
			}

			// Show subfolders in tree
            if (!(folderNode is PseudoFolderNode) && !(folderNode is PurePhysFolderNode))       //esp. on DPM, because some folders create all the time at reconnect (base folders)
            {
                folderTypeProp = new FolderNodeProperty(m_dtFolders.ALLOW_SUBDIRS_IN_TREEColumn.ColumnName);
                folderTypeProp.Required = true;
                folderTypeProp.Type = enBasicTypes.BOOL;
                // Mail folders show the subfolder option but cannot change it.
                folderTypeProp.Editable = enabled && !(folderNode is MailFolderNode);
                folderTypeProp.EnumValues = EnumHelper.YesNoEnumValues;
                folderTypeProp.Value = EnumHelper.getDbStringFromBool(folderNode.ShowSubfoldersInTree);
                collProperties.Add(folderTypeProp);
            }

			// Show subfolder contents
            if (folderNode.CanShowSubfolderContentsInFileList)
            {
                folderTypeProp = new FolderNodeProperty(m_dtFolders.ALLOW_SUBFILES_IN_LISTColumn.ColumnName);
                folderTypeProp.Required = true;
                folderTypeProp.Type = enBasicTypes.BOOL;
                folderTypeProp.Editable = enabled;
                folderTypeProp.EnumValues = EnumHelper.YesNoEnumValues;
                folderTypeProp.Value = EnumHelper.getDbStringFromBool(folderNode.ShowSubfolderContentsInFileList);
                collProperties.Add(folderTypeProp);
            }

			return collProperties;
		}

        /// <summary>
        /// Change the Dictation Folder according to the settings related information
        /// </summary>
        /// <param name="targetNode">Dictation Folder</param>
        /// <param name="sourceFolderItem">Settings related information</param>
        private static void changeFolderPropertiesBySettingsInfo(FolderNodeBase targetNode, FolderItem sourceFolderItem)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(changeFolderPropertiesBySettingsInfo));
            if (targetNode == null || sourceFolderItem == null)
                return;

            bool bInvalidate = false;
            bool bNetworkDrivePreviouslyUnavailable = false;
            targetNode.rename(sourceFolderItem.DisplayName);

            // Path
            PhysFolderNode pNode = targetNode as PhysFolderNode;
            string resolvedPath = DirectoryHelper.resolvePath(sourceFolderItem.Path);
            if (pNode != null)
            {
                // store previous state of the folder availability to the
                // local variable for further use to check if Folder contents
                // has to be reloaded in more than one place in this method.
                bNetworkDrivePreviouslyUnavailable = !Directory.Exists(pNode.FolderPath) && Directory.Exists(resolvedPath);

                if (DirectoryHelper.addMissingBackslash(pNode.FolderPath.ToLower())
                    != DirectoryHelper.addMissingBackslash(resolvedPath.ToLower())
                   )
                {
                    // relocate dictations if they are based on the changed folder path
                    if (!(pNode is DPMNode))
                    {
                        MoveDictationController.I.MoveDictationsToNewFolderIfNeeded(pNode.FolderPath, resolvedPath);
                    }
                }
                // The device node keeps its own path and lock flags. Only the display options come
                // from the settings.
                if (!(pNode is DPMNode))
                {
                    pNode.FolderPath = resolvedPath;
                    pNode.LockedByAdminForNewUser = sourceFolderItem.LockedByAdminForNewUser;
                    pNode.LockedByAdminForExistingUser = sourceFolderItem.LockedByAdminForExistingUser;
                    pNode.LockedForCurrentUser = sourceFolderItem.LockedForCurrentUser;
                }
                // Show subfolder contents
                pNode.ShowSubfolderContentsInFileList = sourceFolderItem.ShowSubfolderContents;

                // Show subfolders
                pNode.ShowSubfoldersInTree = sourceFolderItem.ShowSubfoldersInTree;

                bInvalidate = true;
            }

            // Visibility is applied before the watched folder is changed, so the data store sees
            // the new state.
            targetNode.Visible = sourceFolderItem.Visible;

            FolderDSManager.I.changeWatchedFolder(sourceFolderItem);

            // REFRESH the work folders in typist tray input folders...

            updateTypistTrayInputFoldersInfoIfNeeded(targetNode);

            if (bInvalidate && targetNode.Selected )
            {
                //sesitive code follows: if the network drive was unavailable but now is available, make it refresh dsmanager
                if(bNetworkDrivePreviouslyUnavailable)
                {
                    FunctionalityHandlers.refreshWithDSReload();
                }
                else
                {
                    FunctionalityHandlers.refreshWithoutDSReload();
                }
            }
            else
            {
                targetNode.refreshInfo();
            }

            if(targetNode.IsInitialized)
            {
                targetNode.refreshText();
            }
        }

	   
        /// <summary>
		/// Change the properties of the changedNode according to the 
		///		new property values given with the collNewProps parameter
		/// </summary>
		private static FolderItem changeFolderProperties(FolderNodeBase changedNode, StringCollection collChangedPropertyIDs, PropertyColl collNewProps)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(changeFolderProperties));
			string sNewVal;
			bool bTemp;
			bool bInvalidate = false;
            bool bNetworkDrivePreviouslyUnavailable = false;
            FolderItem fi = null;

			if(collChangedPropertyIDs == null)
				return null;

            // Only a PurePhysFolderNode gets a non-null physFolder here. Every other node loads
            // its settings item, and only that item is written back below.
            PhysFolderNode physFolder = changedNode as PurePhysFolderNode;
            if (physFolder == null)
            {
                fi = UserSettController.I.getFolderItem(changedNode.Key);
            }

			// Display Name
            if (changedNode.Renamable && collChangedPropertyIDs.Contains(m_dtFolders.DISPLAY_NAMEColumn.ColumnName))
			{
				sNewVal = collNewProps[m_dtFolders.DISPLAY_NAMEColumn.ColumnName].Value;
				// Only Display Name is changeable
                changedNode.rename(sNewVal);
			    if(fi != null)
			    {
			        fi.DisplayName = sNewVal;
			    }
			}

			// Path
            PhysFolderNode changedPhysNode = changedNode as PhysFolderNode;
		    bool? folderExists = null;
		    bool? pathExists = null;
            if (changedPhysNode != null && collChangedPropertyIDs.Contains(m_dtFolders.PATHColumn.ColumnName))
			{
				sNewVal = collNewProps[m_dtFolders.PATHColumn.ColumnName].Value;
				string newPath = DirectoryHelper.resolvePath(sNewVal);

                // Both existence checks run before anything moves, so the move and the refresh
                // below reuse them instead of querying the disk again.
                folderExists = DirectoryHelper.directoryExistsWithTimeout(changedPhysNode.FolderPath);
                pathExists = DirectoryHelper.directoryExistsWithTimeout(newPath);

                // store previous state of the folder availability to the
                // local variable for further use to check if Folder contents
                // has to be reloaded in more than one place in this method.
                bNetworkDrivePreviouslyUnavailable = !folderExists.Value && pathExists.Value;

                // Paths are compared case-insensitively with a trailing backslash added, so
                // "C:\Dict" and "c:\dict\" count as unchanged.
                if (DirectoryHelper.addMissingBackslash(changedPhysNode.FolderPath.ToLower()) != DirectoryHelper.addMissingBackslash(newPath.ToLower()))
                {
                    if (!(changedPhysNode is DPMNode))
                    {
                        //try to move the files around on the disk 
                        //by optimizing with the knowledge of gathered windows file existance info
                        MoveDictationController.I.MoveDictationsToNewFolderIfNeeded(changedPhysNode.FolderPath, newPath, folderExists, pathExists);
                    }
				    bInvalidate = true;
				}
				
				// add this folderItem to the settingsData if types are not equal
				// inbox and sent folder need no entry in the settings
				if(fi != null && DirectoryHelper.resolvePath(fi.Path).ToLower() != newPath.ToLower())
				{
					// The unresolved path is stored so that folder variables stay in the settings
					// instead of an absolute path.
					fi.Path = sNewVal; // use unresolved path so that no absolute path is generated inside.
				}
                // The node takes the resolved path even when the settings item is unchanged.
                changedPhysNode.SetFolderPath(newPath, pathExists);
			}

			// Show subfolder contents
            if (changedNode.CanShowSubfolderContentsInFileList && collChangedPropertyIDs.Contains(m_dtFolders.ALLOW_SUBFILES_IN_LISTColumn.ColumnName))
			{
                if (changedPhysNode is DPMNode) //force refresh for DPM
                {
                    // Toggling subfolder contents on the device node always forces a full
                    // data-store reload.
                    bNetworkDrivePreviouslyUnavailable = true;
                }
				bTemp = EnumHelper.getBoolFromDbString(collNewProps[m_dtFolders.ALLOW_SUBFILES_IN_LISTColumn.ColumnName].Value);
                if (changedNode.ShowSubfolderContentsInFileList != bTemp)
                {
                    bInvalidate = true;
                }
                changedNode.ShowSubfolderContentsInFileList = bTemp;
                if(fi != null)
                {
                    fi.ShowSubfolderContents = bTemp;
                }
			}

            // Show subfolders
            if (collChangedPropertyIDs.Contains(m_dtFolders.ALLOW_SUBDIRS_IN_TREEColumn.ColumnName))
			{
				bTemp = EnumHelper.getBoolFromDbString(collNewProps[m_dtFolders.ALLOW_SUBDIRS_IN_TREEColumn.ColumnName].Value);
                if (fi != null)
                {
                    fi.ShowSubfoldersInTree = bTemp;
                }
		        changedNode.ShowSubfoldersInTree = bTemp;
			}

			// Visible
            if (collChangedPropertyIDs.Contains(m_dtFolders.VISIBLEColumn.ColumnName))
			{
				bTemp = EnumHelper.getBoolFromDbString(collNewProps[m_dtFolders.VISIBLEColumn.ColumnName].Value);
                if (fi != null)
                {
                    fi.Visible = bTemp;
                }
                changedNode.Visible = bTemp;

                // we must hide the DPM tree if needed
                if (changedPhysNode is DPMNode)
                {
                    // Hiding or showing the device node also hides or shows the whole device tree.
                    FormManager.I.WLMain.showHideDpmTree(bTemp);
                }
                else
                {
                    // if visible status was changed, update typist tray
                    updateTypistTrayInputFoldersInfoIfNeeded(changedNode);
                }
			}
			
			//recreate filemanager watch on this folder
			//this is a temporal solution: watching doesn't take into account up-to-date visible, watch subfolder and scan subfolder flag of a potentially changed folder node
            if (physFolder != null)
            {
                // A pure physical folder is not stored in the settings. Instead it is unwatched
                // and rewatched only if it is still selected, with data taken from the node.
                FolderDSManager.I.removeWatchedFolder(physFolder.Key);
                FolderItem folderItem = new FolderItem(physFolder.Key, physFolder.FolderType,
                                                       physFolder.FolderPath, physFolder.Text, true,
                                                       false, true); //this was not changed by code below, so retrieve data from node
                //currently we watch all the watchable folders, since we later can show them, same for typist tray etc, just resync all dictations now
                if (physFolder.Selected)
                {
                     FolderDSManager.I.addWatchedFolder(folderItem);
                }
            }
            else
            {
                if (fi != null)
                {
                    // Disable events from setting controller so that node is not loaded twice.
                    disableSettChangedHandler();

                    try
                    {
                        UserSettController.I.setFolderItem(fi);
                    }
                    finally
                    {
                        enableSettChangedHandler();
                    }

                    FolderDSManager.I.changeWatchedFolder(fi);
                }
            }
			
			// The list refresh happens only when a path or subfolder-contents change affects the
			// folder being shown. Otherwise only the node's info is refreshed.
			if(bInvalidate && changedNode.Selected)
			{
                if (bNetworkDrivePreviouslyUnavailable)
                {
                    FunctionalityHandlers.refreshWithDSReload(pathExists);
                }
                else
                {
                    FunctionalityHandlers.refreshWithoutDSReload(pathExists);
                }

                if (FolderDSManager.I.UseFilters)
                {
                    changedNode.refreshText(pathExists);
                }
			}
            else
            {
                changedNode.refreshInfo(pathExists);
            }

            if (changedNode.IsInitialized)
            {
                changedNode.refreshText(pathExists);
            }

            if (changedNode.Selected)
            {
                // Menu states are recomputed with the fresh existence result so the disk is not
                // checked again.
                updateFolderRelatedFunctionality(pathExists);
            }
			
			return fi;
		}
		
		/// <summary>
		/// Called by menu Folder/Rename
		/// </summary>
		internal static void renameActiveFolderNode()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(renameActiveFolderNode));
			showActiveFolderNodeProperties(m_dtFolders.DISPLAY_NAMEColumn.ColumnName);
		}
		

		/// <summary>
		/// Called by menu Folder/Delete from Disk
		/// </summary>
		internal static void deleteActiveFolderNodeFromDisk()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(deleteActiveFolderNodeFromDisk));
            PhysFolderNode actNode = TREE.ActiveFolderNode as PhysFolderNode;
            // Only a physical folder on the general tree can be deleted from disk. Everything
            // else, including an active node on the device tree, gets the "cannot delete" message.
            if (actNode != null && m_lastSelectedTree != m_deviceTree)
            {
                if (!UserSettController.QuickAccess.WL_AllowToDeleteDictOrFolderManually)
                {
                    return;
                }

                if (MessageBox.Show(WorklistMainClass.I.MainForm, WLStrings.MESSAGE_CONFIRM_DELETE_FOLDER, WLStrings.MESSAGE_TITLE_DELETE_FOLDER_GENERIC,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    actNode.deleteFolder();

                    // The folder instance is TEMP folder instance. Its root node might be added to the tree view.
                    // So, its folder path (db file path) is equal to another folder instance's.
                    // Therefore, its db file is not deletable (physically, although logically). 
                    // All root nodes under the same location must be refreshed (actually deleted from UI) to execute delete via context menu unless application itself.
                    RefreshMainNodes(actNode);

                    actNode.refreshInfo();

                }
            }
            else
            {
                MessageBox.Show(WorklistMainClass.I.MainForm, WLStrings.MESSAGE_CANNOT_DELETE_FOLDER, WLStrings.MESSAGE_TITLE_DELETE_FOLDER_GENERIC,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
		}

        private static void RefreshMainNodes(PhysFolderNode actNode)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(RefreshMainNodes));

            PhysFolderNode rootNode = actNode.RootNode as PhysFolderNode;
            if (rootNode != null)
            {
                string path = rootNode.FolderPath;
                foreach (UltraTreeNode treeNode in TREE.Nodes)
                {
                    // If the found root node is different from original node
                    PhysFolderNode physFolderNode = treeNode as PhysFolderNode;
                    // Paths are compared exactly, case included, and the acting root itself is
                    // skipped.
                    if (physFolderNode != null && physFolderNode.FolderPath == path && physFolderNode != rootNode)
                    {
                        physFolderNode.refreshInfo();
                    }

                }
            }
        }


        /// <summary>
		/// create new subfolder
		/// </summary>
		internal static void createSubFolderUnderActiveFolderNode()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(createSubFolderUnderActiveFolderNode));
            if (m_lastSelectedTree == m_deviceTree) return;
            PhysFolderNode actNode = TREE.ActiveFolderNode as PhysFolderNode;
			if (actNode != null && actNode.ShowSubfoldersInTree)
			{
                string newSubFolderPath = actNode.createSubFolder();
                RefreshMainNodes(actNode);

                // createSubFolder returns null on failure. Success expands the parent so the new
                // subfolder is visible.
                if (newSubFolderPath != null)
				{
					actNode.refreshInfo();
					
					// open the node, because it is not existing
					actNode.Expanded = true; 
				}
				else
				{
                    MessageBox.Show(WorklistMainClass.I.MainForm, WLStrings.MESSAGE_ERROR_CANT_CREATE_SUBFOLDER, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

		}
		

		/// <summary>
		/// Called by 'Remove from tree' in folder's and folder tree's context menus.
		/// Sets node's visibility to false and removes it from view
		/// </summary>
		/// <param name="bUpdateUserSettings">true  - Also preform update on User Settings for the given folder.</param>
		internal static void removeNodeFromTree(FolderNodeBase node, bool bUpdateUserSettings)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(removeNodeFromTree), "{0}", bUpdateUserSettings);
		    if (node == null) return;
            // Read before hiding, because hiding the node changes its selected state.
            bool isSelected = node.Selected;
            node.Visible = false;
		    // query whether node is selected BEFORE it become invisible
            if (!isSelected)
            {
                updateFolderRelatedFunctionality();
            }
            else
            {
			    try
			    {
                    // After a selected node is hidden, the tree's active node is selected instead.
                    // Failures are ignored.
                    node.TreeControl.ActiveFolderNode.Selected = true;
			    }
			    catch
			    {
			    }
			}

            // Without a settings update, typist tray folders are not refreshed either.
            if (!bUpdateUserSettings) return;
            FolderItem fi = UserSettController.I.getFolderItem(node.Key);
            if (fi != null)
            {
                fi.Visible = false;
                UserSettController.I.setFolderItem(fi);
            }

            // if visible status was changed, update typist tray
            updateTypistTrayInputFoldersInfoIfNeeded(node);
        }
		
        /// <summary>
		/// Select first available node in the tree.
		/// </summary>
		internal static void ShowFirstVisibleNode(WorklistTree tree)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(ShowFirstVisibleNode));
			foreach(UltraTreeNode node in tree.Nodes)
			{
				if(node.Visible)
				{
					try
					{
						node.Selected = true;
						break;
					}
					catch(Exception)
					{
					}
				}
			}
		}
		
		/// <summary>
        /// Prefer an active node over a selected node
        /// if active node is not suitable (i.e not visible) prefer selected node
		/// </summary>
		/// <returns></returns>
        internal static FolderNodeBase getActiveOrSelectedNode(WorklistTree tree)
		{
            Trace.LogEnter(nameof(FolderTreeController), nameof(getActiveOrSelectedNode));
			//prefer active node
            FolderNodeBase node = tree.ActiveFolderNode;
            // The to-do (VIRTUAL) node is not accepted as the active node, so the selected node is
            // used instead.
            if (node == null || !node.Visible || node.FolderType == FolderType.VIRTUAL_FOLDER)
			{
				//on invisible active node, use the selected node instead
                node = tree.SelectedFolderNode;
			}
			return node;
		}

        /// <summary>
        /// Search for active node within both trees, and their selected nodes
        /// </summary>
        /// <returns></returns>
        internal static FolderNodeBase getActiveNode()
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(getActiveNode));
            // The focused tree is searched first, then the general tree, then the device tree,
            // then the last selected tree.
            WorklistTree tree = TREE.Focused ? TREE : (m_deviceTree.Focused ? m_deviceTree : null);

            // Rule: First the focused tree is used, if there is one.
            FolderNodeBase node = null;
            if (tree != null)
            {
                node = getActiveOrSelectedNode(tree);
            }

            // Only then, the GLOBAL TREE is used, if no selected node was found in the focused tree
            if(node == null)
            {
                node = getActiveOrSelectedNode(TREE);

	            // Only if still no active node or is found, then search in DPM tree as well
                if (node == null)
                {
                    node = getActiveOrSelectedNode(m_deviceTree);

		            // Finally try last selected tree
                    if (node == null && m_lastSelectedTree != null)
                    {
                        node = getActiveOrSelectedNode(m_lastSelectedTree);
                    }
                }
            }

			return node;
		}

		/// <summary>
		/// Called by 'remove from tree' item of the context menu of the main tree.
		/// Sets node's visibility to false and removes it from view.
		/// </summary>
		internal static void removeActiveFolderNodeFromTree()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(removeActiveFolderNodeFromTree));
			//prefer active node
		    FolderNodeBase node = getActiveNode();
            if (node == null) return;

            if (node is DPMNode)
            {
                // The device node is only hidden, never stored as hidden in the settings.
                // Selection then moves to the first visible general root.
                FormManager.I.WLMain.showHideDpmTree(false);
                node.Visible = false;
                // update properties would not needed currently

                try
                {
                    ShowFirstVisibleNode(TREE);
                }
                catch
                {
                }

                return;
            }

            // update user settings also.
           removeNodeFromTree(node, true);
		}

        /// <summary>
        /// Show node's properties related to folderExists information
        /// </summary>
        /// <param name="preSelectedPropertyID">for example DISPLAY_NAME, PATH or null</param>
        internal static void showActiveFolderNodeProperties(string preSelectedPropertyID)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(showActiveFolderNodeProperties), "{0}", preSelectedPropertyID);
            //prefer active node
            FolderNodeBase selectedNode = getActiveNode();
            if (selectedNode == null)
            {
                return;
            }

            //get folder existence information
            if (selectedNode is PhysFolderNode) // PhysFolderNode includes DPM nodes too.
            {
                bool? doesFolderExist = null;
                string path = ((PhysFolderNode) selectedNode).FolderPath;
                doesFolderExist = DirectoryHelper.directoryExistsWithTimeout(path);

                // Properties are not shown when the refresh does not return true.
                if (selectedNode.refreshInfo(doesFolderExist) != true)
                    return;
            }
            else //check other nodes also by the same function
            {
                if (selectedNode.refreshInfo() != true)
                    return;
            }

            ShowFolderPropertiesResult result = showFolderNodeProperties(selectedNode, preSelectedPropertyID, WLStrings.FORM_TITLE_EDIT_FOLDER_PROPERTIES);
	        if (!result.Cancel)
	        {
                changeFolderProperties(selectedNode, result.ChangedPropertyIDs, result.Properties);

                if (selectedNode.Selected)
                {
                    FormManager.I.WLMain.refreshFolderNameGridLabel(selectedNode);
	                
                    if (result.ChangedPropertyIDs != null
                        && result.ChangedPropertyIDs.Contains(m_dtFolders.DISPLAY_NAMEColumn.ColumnName))
                    {
                        // A renamed selected folder reloads the grid view from the node's
                        // dictation list.
                        MainGridController.changeView(selectedNode.DictationList);
                    }
                }
            }
		}

	    /// <summary>
		/// Show the properties of the given FolderNode
		/// </summary>
		internal static ShowFolderPropertiesResult showFolderNodeProperties(FolderNodeBase node, string preSelectedPropertyID, string caption)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(showFolderNodeProperties), "{0}, {1}", preSelectedPropertyID, caption);
			PropertyColl collPropColl = getFolderNodePropColl(node);
            using (FrmPropertyList frmPropertyList = new FrmPropertyList())
	        {
	            ShowFolderPropertiesResult result = new ShowFolderPropertiesResult();
                try
		        {
                    frmPropertyList.getUserSettingsEvent += _frm_getUserSettingsEvent;

                    frmPropertyList.Text = caption;
                    frmPropertyList.HelpID = (int)eSynWinHelpProg.WorklistPropertyList;
                    frmPropertyList.ViewStyle = AdvPropCtlViewStyleEnum.NoTabs;
                    frmPropertyList.OKButtonClick += onShowFolderPropertiesOKButtonClick;

                    frmPropertyList.Properties = collPropColl;

                    if (preSelectedPropertyID != null && preSelectedPropertyID != "")
                        frmPropertyList.editProperty(preSelectedPropertyID);

                    // Changed properties are copied only when the dialog was not cancelled.
                    // Otherwise they stay null, and changeFolderProperties returns early on a null
                    // collection.
                    result.Cancel = DialogResult.Cancel == frmPropertyList.ShowDialog(WorklistMainClass.I.MainForm);

                    if (!result.Cancel)
                    {
                        result.ChangedPropertyIDs = frmPropertyList.ChangedPropertyIDs;
                        result.Properties = frmPropertyList.Properties;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    return result;
                }
                finally
                {
                    //make sure we don't keep the event handler subscribed anytime; to prevent us from calling it anywhere else with invalid menu item id only
                    try
                    {
                        frmPropertyList.getUserSettingsEvent -= _frm_getUserSettingsEvent;
                    }
                    catch
                    {
                    }
                }
	        }
		}

        private static void _frm_getUserSettingsEvent(object sender, CommonBrowseDialogEventArgs eventArgs)
        {
            eventArgs.UserSettings = UserSettController.I.SettingsObject;
        }

        /// <summary>
        /// Add a new root node to the tree
        /// </summary>
        /// <param name="newRootNode">New folder node to be added to the tree</param>
        private static void addRootNode(FolderNodeBase newRootNode, FolderItem folderItem)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(addRootNode));
            // Folders added at run time are always watched, with existence unknown.
            addRootNode(newRootNode, folderItem, true, null);
        }

        /// <summary>
        /// addRootNode overload
        /// </summary>
        /// <param name="newRootNode">newly constructed node</param>
        /// <param name="folderItem">setting data</param>
        /// <param name="bAddAsWatchedFolder">whether to add files to the database, with the folder used in dictation handlers, can be set to false for already running and operating folders</param>
        /// <param name="doesFolderExist">this folder really exists?</param>
        private static void addRootNode(FolderNodeBase newRootNode, FolderItem folderItem, bool bAddAsWatchedFolder, bool? doesFolderExist)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(addRootNode), "{0}", bAddAsWatchedFolder);

            // Device folders go into the device tree. The tree's visibility follows the node,
            // because editing the node's properties can change it.
            if (newRootNode.FolderType == FolderType.DPM_FOLDER)
            {
                // When a tree rejects the node, it is neither watched nor refreshed.
                if (!m_deviceTree.addRootNode(newRootNode, doesFolderExist))
                    return;

                // we must ensure that DPM tree is visible if DPM is connected. That visible state can change if the properties of the DPM node changed.
                FormManager.I.WLMain.showHideDpmTree(newRootNode.Visible);
            }
            else
            {
                if (!TREE.addRootNode(newRootNode, doesFolderExist))
                    return;
            }
            

            //add this folder to the watched folder list in the DataStore
            if (bAddAsWatchedFolder && folderItem != null && folderItem.Type != FolderType.DPM_FOLDER && folderItem.Type != FolderType.VIRTUAL_FOLDER)
            {
                // Marked uninitialized before queuing. IsFolderInitializing reports such a root as
                // still loading until the worker sets the flag back to true.
                newRootNode.IsInitialized = false;
                newRootNode.refreshText(doesFolderExist);
                //add folders with threads meaning, to not to block ui thread
                //initialize it, after folder settings file was scanned, so that refreshInfo() on a future selected window works
                FormManager.I.WLMain.AddLoadingFolder(folderItem);
                // Watched-folder registration runs on the limited pool of two threads so that
                // scanning folders does not block the UI thread. The item is queued with
                // folderItem.ID as its state and a priority of 1 for visible nodes and 0 for
                // hidden ones, so visible folders are favoured.
                FolderInitThreadPool.QueueUserWorkItem((folderID) =>
                {
                    try
                    {
                        Trace.Log("Add watched folder in thread pool STARTED : " + folderItem.DisplayName + " " + folderItem.Path);
                        FolderDSManager.I.addWatchedFolder(folderItem, doesFolderExist);
                        Trace.Log("Add watched folder in thread pool FINISHED : " + folderItem.DisplayName + " " + folderItem.Path);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(string.Format("Error while adding watched folder ({0}) in thread.", folderItem.Path), ex);
                    }
                    try
                    {
                        // This code runs on a pool thread. Exceptions here are swallowed so that a
                        // failed UI refresh cannot end the worker.
                        FormManager.I.WLMain.RemoveLoadingFolder(folderItem);
                        newRootNode.IsInitialized = true;
                        PhysFolderNode newRootPhysNode = newRootNode as PhysFolderNode;
                        // The node is refreshed only while its resolved path still equals the path
                        // that was registered, so a path changed while the item waited in the
                        // queue is not refreshed with stale data.
                        if (newRootNode == null || folderItem.Type == FolderType.DPM_FOLDER || DirectoryHelper.dirCompareByPath(DirectoryHelper.resolvePath(newRootPhysNode.FolderPath),
                            DirectoryHelper.resolvePath(folderItem.Path)))
                        {
                            if (newRootPhysNode.Selected)
                            {
                                // The main form is updated through Invoke because this call comes
                                // from the pool thread.
                                UpdateMainFormBasedOnSelectedTreeNodeInvoked(newRootPhysNode.Control);
                            }
                            else
                            {
                                newRootPhysNode.refreshText(doesFolderExist);
                            }
                            if (TypistTrayManager.I != null && TypistTrayManager.IsTypistTrayInputFolder(newRootPhysNode.FolderType))
                            {
                                refreshTypistTrayNodeText();
                            }
                            
                            Trace.Log("Node associated to Watched folder is refreshed : " + folderItem.DisplayName + " " + folderItem.Path); 
                        }

                    }
                    catch { }
                }, folderItem.ID, newRootNode.Visible ? 1 : 0);
            }
            else //refresh The text here, since we are not loading and we are not processing this folder from file manager
            {
                // Unwatched roots get their text right away because no background initialization
                // will refresh them.
                newRootNode.refreshText(doesFolderExist);
                updateTypistTrayInputFoldersInfoIfNeeded(newRootNode);
            }
        }

        private static void UpdateMainFormBasedOnSelectedTreeNodeInvoked(Control control)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(UpdateMainFormBasedOnSelectedTreeNodeInvoked));
            // Re-enters itself on the UI thread when called from a worker. Only the UI thread
            // reaches UpdateBasedOnSelectedTreeNode.
            if (FormManager.I.WLMain.InvokeRequired)
            {
                FormManager.I.WLMain.Invoke(new Action<Control>(UpdateMainFormBasedOnSelectedTreeNodeInvoked), control);
            }
            else
            {
                FormManager.I.WLMain.UpdateBasedOnSelectedTreeNode(control);
            }
        }

        /// <summary>
        /// ensures, that the thread processing this folder is pushed with new highest priority
        /// </summary>
        /// <param name="node"></param>
        internal static void SetFolderInitToHighPriority(FolderNodeBase node)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(SetFolderInitToHighPriority));
            try
            {
                FolderInitThreadPool.SetUserWorkItemToTop(node);
            }
            catch
            { 
            }
        }

        /// <summary>
        /// folder init thread pool doesn't support undo yet, this function decides which nodes are queued and not yet fully initialized
        /// </summary>
        /// <param name="folderItemID"></param>
        /// <returns></returns>
        internal static bool IsFolderInitializing(string folderItemID)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(IsFolderInitializing), "{0}", folderItemID);
            try
            {
                // Only general-tree roots are checked. An unknown ID reports false, as does any
                // error while enumerating.
                foreach (FolderNodeBase node in TREE.Nodes)
                {
                    //check folder id
                    if (node.Key == folderItemID)
                    {
                        return !node.IsInitialized;
                    }
                }
            }
            catch { }
            return false;
        }

		private static FolderNodeBase createFolderNode(FolderItem folderItem)
	    {
            return createFolderNode(folderItem, null);
        }

        private static FolderNodeBase createFolderNode(FolderItem folderItem, bool? doesFolderExist)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(createFolderNode));
			// Transcriptionist do not get pending, suspended and archive folders
            if (RoleInfo.UserRole == enWorklistUserRoleEnum.Transcriptionist)
            {
                if (folderItem.Type == FolderType.TRAN_PENDING_FOLDER ||
                    folderItem.Type == FolderType.TRAN_SUSPENDED_FOLDER ||
                    folderItem.Type == FolderType.TRAN_ARCHIVE_FOLDER ||
                    // Typist tray
                    folderItem.Type == FolderType.VIRTUAL_FOLDER)
                    return null;
            }
            // Author do not get finish, suspended and archive folders
            if (RoleInfo.UserRole == enWorklistUserRoleEnum.Author)
            {
                if (folderItem.Type == FolderType.AUTH_SUSPENDED_FOLDER ||
                    folderItem.Type == FolderType.AUTH_FINISH_FOLDER ||
                    folderItem.Type == FolderType.AUTH_ARCHIVE_FOLDER)
                    return null;
            }

            // which root node is created
            FolderNodeBase nbTemp = null;
			if(folderItem.Type == FolderType.AUTH_FINISH_FOLDER
				|| folderItem.Type == FolderType.AUTH_SUSPENDED_FOLDER
				|| folderItem.Type == FolderType.AUTH_ARCHIVE_FOLDER
				|| folderItem.Type == FolderType.TRAN_PENDING_FOLDER
				|| folderItem.Type == FolderType.TRAN_ARCHIVE_FOLDER
				|| folderItem.Type == FolderType.TRAN_SUSPENDED_FOLDER
				|| folderItem.Type == FolderType.GENERIC_FOLDER
				|| folderItem.Type == FolderType.LOCAL_WORK_FOLDER
                || folderItem.Type == FolderType.BACKUP_FOLDER
                || folderItem.Type == FolderType.INBOX_FOLDER)
			{
                // Existence is checked at most once per call. The result is reused for
                // SetFolderPath below.
                if (doesFolderExist == null)
                {
                    doesFolderExist = DirectoryHelper.directoryExistsWithTimeout(DirectoryHelper.resolvePath(folderItem.Path));
                }
                SpecialPhysFolderNode tempNode = new SpecialPhysFolderNode(folderItem.ID, DirectoryHelper.resolvePath(folderItem.Path), folderItem.Type, doesFolderExist);
                tempNode.SetCustomizableName(folderItem.DisplayName, doesFolderExist);
                nbTemp = tempNode;
			}
			else if(folderItem.Type == FolderType.SENT_FOLDER)
			{
				nbTemp = new SentItemsFolderNode(folderItem.ID);
			}
			else if(folderItem.Type == FolderType.OUTBOX_FOLDER)
			{
				nbTemp = new OutboxFolderNode(folderItem.ID);
			}
			else if(folderItem.Type == FolderType.VIRTUAL_FOLDER)
			{
                nbTemp = new VirtualFolderNode(folderItem.ID){Text = folderItem.DisplayName};
			}
			else if(folderItem.Type == FolderType.TEMP_FOLDER)
			{
					nbTemp = new TempFolderNode(folderItem.ID, DirectoryHelper.resolvePath(folderItem.Path));
			}
			else if(folderItem.Type == FolderType.DPM_FOLDER)
			{
			    // The device node is a single shared instance. It takes the key from the settings,
			    // replacing any earlier key.
			    DPMNode.I.Key = folderItem.ID; //use same key as in the DB, overwrite the permanent folder
                nbTemp = DPMNode.I;
			}

			PhysFolderNode physFolder = nbTemp as PhysFolderNode;
            if (physFolder != null)
            {
				string sTemp = DirectoryHelper.resolvePath(folderItem.Path);
                if (doesFolderExist == null)
                {
                    doesFolderExist = DirectoryHelper.directoryExistsWithTimeout(sTemp);
                }
                physFolder.SetFolderPath(sTemp, doesFolderExist);
            }
			
            if(nbTemp != null) 
            {
                // Visibility, display options and lock flags are copied from the settings for
                // every created node type.
                nbTemp.Visible = folderItem.Visible;
			    nbTemp.ShowSubfolderContentsInFileList = folderItem.ShowSubfolderContents;
			    nbTemp.ShowSubfoldersInTree = folderItem.ShowSubfoldersInTree;
                nbTemp.LockedByAdminForNewUser = folderItem.LockedByAdminForNewUser;
                nbTemp.LockedByAdminForExistingUser = folderItem.LockedByAdminForExistingUser;
                nbTemp.LockedForCurrentUser = folderItem.LockedForCurrentUser;
            }

			return nbTemp;
		}
		
		/// <summary>
		/// Performs whatever needed if the visible status of _changedNode has changed.
		/// </summary>
		/// <param name="_changedNode">
		/// Node whose visible setting has just changed.
		/// </param>
		private static void updateTypistTrayInputFoldersInfoIfNeeded(FolderNodeBase _changedNode)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(updateTypistTrayInputFoldersInfoIfNeeded));
			// If the changed node is the Typist Tray node,
			// refresh all the Typist Tray input folders.
			if (_changedNode.FolderType == FolderType.VIRTUAL_FOLDER)
			{
				foreach (FolderNodeBase treeNode in TREE.Nodes)
				{
					if (TypistTrayManager.IsTypistTrayInputFolder(treeNode.FolderType))
					{
						treeNode.refreshInfo();
					}
				}
			}
		}
		
		#region Tree UI item appearances
		
		/// <summary>
		/// Resets the appearances of the tree and nodes
		/// </summary>
		private static void resetTreeAppearances()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(resetTreeAppearances));
            resetTreeAppearance(TREE);
            resetTreeAppearance(m_deviceTree);
		}

        private static void resetTreeAppearance(WorklistTree tree)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(resetTreeAppearance));
            lock (tree.Nodes.SyncRoot)
            {
                tree.Nodes.Clear();
            }

            //let the tree know that the user wants to have the lines drawn on the left side of the folders (value from the resources could be pulled here)
            tree.ShowRootLines = true;

            // The tree does not sort by header clicks. Order comes only from the comparer set in
            // attach.
            tree.FullRowSelect = false;

            // disable manual sort by clicking the headers
            tree.Override.Sort = SortType.None;
        }
		#endregion 

		#region Settings change handlers

		/// <summary>
		/// Disable processing of UserSettings change event
		/// </summary>
		private static void disableSettChangedHandler()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(disableSettChangedHandler));
			try
			{
		        // Removing a handler that was never added does not throw. The catch exists for a
		        // detach without a prior attach.
		        UserSettController.UserSettingsChanged -= onUserSettingsChanged;
			}
			catch
			{ //on purpose, if the folder tree detach is called, without being attached
			}
		}

		/// <summary>
		/// Enable processing of UserSettings change event
		/// </summary>
		private static void enableSettChangedHandler()
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(enableSettChangedHandler));
		    UserSettController.UserSettingsChanged += onUserSettingsChanged;
		}

        /// <summary>
        /// called when some user setting has been changed
        /// </summary>
        /// <param name="e">details about what was been changed</param>
        private static void onUserSettingsChanged(UserSettingsChangedEventArgs e)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(onUserSettingsChanged));
			// A change to the manual DPM path setting is handled even when no folder setting
			// changed.
			if (e.DpmManualPathSettingsChanged)
			{
                DPMController.I.updateDPMNodeFolder();
			}

            // Quit here if folders haven't been changed.
            if (!e.FolderSettingsChanged)
            {
                return;
            }

            // folders setting modified at runtime; reflect the changes

            FolderItem[] fis = UserSettController.I.getFolderItems();

            // Collects every ID present in the settings. Root nodes whose key is not listed are
            // removed further below.
            StringCollection folderIDs = new StringCollection();
            bool TypistTrayAffectingFolderSettingsChanged = false;
            FolderNodeBase node;

            // iterate over all folders in settings
            if (fis != null)
            {
                for (int i = 0; i < fis.Length; ++i)
                {
                    FolderItem fi = fis[i];
                    if (fi == null) continue;

                    folderIDs.Add(fi.ID);

                    // update the appropriate node
                    node = TREE.GetNodeByKey(fi.ID);

                    if (node == null)
                    {
                        node = m_deviceTree.GetNodeByKey(fi.ID);
                    }

                    // if no node with the given ID exists, we have to add it
                    if (node == null)
                    {
                        // An ID that has no node in either tree is new and is added.
                        // createFolderNode may return null because of the role filter, and then
                        // nothing is added.
                        FolderNodeBase newNode = createFolderNode(fi);
                        if (newNode != null)
                        {
                            addRootNode(newNode, fi);
                            if (TypistTrayManager.IsTypistTrayInputFolder(newNode.FolderType))
                            {
                                TypistTrayAffectingFolderSettingsChanged = true;
                            }
                        }
                    }
                    else
                    {
                        changeFolderPropertiesBySettingsInfo(node, fi);

                        if (node is DPMNode)
                        {
                            FormManager.I.WLMain.showHideDpmTree(node.Visible);
                        }
                    }
                }
            }

            // remove all nodes that are no longer present in the settings, remove it from the tree and the watch list
            StringCollection nodeKeys = TREE.RootNodeKeys;
            for (int i = 0; i < nodeKeys.Count; ++i)
            {
                if (!folderIDs.Contains(nodeKeys[i]))
                {
                    UltraTreeNode item = TREE.Nodes[nodeKeys[i]];
                    // Outbox, sent items and the device node are never removed, even without a
                    // settings entry.
                    if (!(item is OutboxFolderNode) && !(item is SentItemsFolderNode) && !(item is DPMNode))
                    {
                        FolderNodeBase itemAsFolderBase = item as FolderNodeBase;
                        if (itemAsFolderBase != null 
                            && RoleInfo.IsTranscriptionist 
                            && TypistTrayManager.IsTypistTrayInputFolder(itemAsFolderBase.FolderType))
                        {
                            TypistTrayAffectingFolderSettingsChanged = true;
                        }
                        deleteNode(item);
                    }
                }
            }

            // adapt the same for the device tree
            nodeKeys = m_deviceTree.RootNodeKeys;
            for (int i = 0; i < nodeKeys.Count; ++i)
            {
                if (!folderIDs.Contains(nodeKeys[i]))
                {
                    UltraTreeNode item = m_deviceTree.Nodes[nodeKeys[i]];
                    if (!(item is OutboxFolderNode) && !(item is SentItemsFolderNode) && !(item is DPMNode))
                    {
                        deleteNode(item);
                    }
                    // The device tree is hidden as soon as any device-tree key is missing from the
                    // settings, including keys whose node is kept.
                    FormManager.I.WLMain.showHideDpmTree( false);
                }
            }
            // Reloaded once after all adds and removals, and only if some typist tray input folder
            // was affected.
            if (TypistTrayAffectingFolderSettingsChanged && TypistTrayManager.I != null)
            {
                TypistTrayManager.I.reloadAndNotify();

                refreshTypistTrayNodeText(); 
                //gatherAndSortDictations() called from FileMan at notification - no need to do here again
            }
        }
		
		/// <summary>
		/// In order to make form invoke to return with dialog result, we need to return Ok for any button that is
		/// currently available on the form!
		/// </summary>
		private static void onShowFolderPropertiesOKButtonClick(PropertyListCancelEventArgs e)
		{
		    Trace.LogEnter(nameof(FolderTreeController), nameof(onShowFolderPropertiesOKButtonClick));
		    bool nameIsEmptyOrSpace=false;
		    
		    try
		    {        nameIsEmptyOrSpace = string.IsNullOrWhiteSpace(e.Properties[m_dtFolders.DISPLAY_NAMEColumn.ColumnName].Value);
		    }
		    catch { }   //there's no such property - let's check with at least one other property ,the path

		    if (nameIsEmptyOrSpace || !PropertyControlHelperFunctions.validateAllRequiredAttributes(e.Properties))
		    {
		        e.Cancel = true;
				PropertyHelper.showMissingRequiredPropertiesDialog(FormManager.I.TopMostForm);
				return;
			}

			if (!PropertyControlHelperFunctions.validateDirectoryAndFileAttributes(e.Properties, false, DirectoryHelper.FolderVariables))
			{
			    e.Cancel = true;
				PropertyHelper.showProblematicDirectoryAndFilePropertiesDialog(FormManager.I.TopMostForm);
				return;
			}

		    string path = "";
		    string name = "";
			foreach (ValdeZa.SpeechExec.Common.Property.Property property in e.Properties)
			{
				if (property.UniqueID == m_dtFolders.TYPEColumn.ColumnName)
				{
				    if (property.Value != FolderType.PUREPHYS_FOLDER.Text)
				    {
				        // The parent-and-name check below applies only to pure physical folders.
				        // Returning here leaves Cancel false, which accepts the dialog.
				        return;
				    }
				}
				else if (property.UniqueID == m_dtFolders.PATHColumn.ColumnName)
				{
					path = DirectoryHelper.addMissingBackslash(property.Value);
				}
				else if(property.UniqueID == m_dtFolders.DISPLAY_NAMEColumn.ColumnName)
				{
					name = property.Value;
				}
			}

		    try
		    {
				// The new name is validated as a sibling in the same parent. For example, path
				// "C:\Dict\Old\" with name "New" checks "C:\Dict\New\..." as "C:\Dict\" + "New".
				// Any failure, including a path without a parent, cancels the dialog.
				PropertyControlHelperFunctions.validateDirectoryAndFile( DirectoryHelper.addMissingBackslash(new DirectoryInfo(path).Parent.FullName) + name, true, true, DirectoryHelper.FolderVariables);
			}
			catch (SpeechExecLocalizedException ex)
			{
				// The localized exception message is shown when there is one. Any other exception
				// falls back to the generic dialog.
				e.Cancel = true;
				PropertyHelper.showProblematicDirectoryAndFilePropertiesDialog(FormManager.I.TopMostForm, ex.LocalizedMessage);
			}
			catch
			{
				e.Cancel = true;
				PropertyHelper.showProblematicDirectoryAndFilePropertiesDialog(FormManager.I.TopMostForm);
			}
		}
		#endregion

        private static void SetLastSelectedTree(WorklistTree tree)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(SetLastSelectedTree));
            // The old tree's selection is cleared only when the user switches to the other tree
            // and the previous tree still has a selected node. That keeps at most one selected
            // folder across the general and device trees.
            if (tree != m_lastSelectedTree
                && m_lastSelectedTree != null && m_lastSelectedTree.SelectedNode != null)
            {
                try
                {
                    try
                    {
                        TREE.BeforeSelect -= TREE_BeforeSelect;
                    }
                    catch{}
                    try
                    {
                        m_deviceTree.BeforeSelect -= TREE_BeforeSelect;
                    }
                    catch { }

                    // Up to five attempts to clear the old tree's selection, stopping at the first
                    // one that does not throw. BeforeSelect is unsubscribed on both trees above,
                    // so this deselect does not re-enter SetLastSelectedTree.
                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            m_lastSelectedTree.SelectedNode.Selected = false;
                            break;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Resubscribes in finally, so both trees get BeforeSelect back even if
                    // clearing the selection failed on every attempt.
                    TREE.BeforeSelect += TREE_BeforeSelect;
                    m_deviceTree.BeforeSelect += TREE_BeforeSelect;
                }
            }
            // Set after the old selection has been cleared, so SelectedFolderNode now reads from
            // the tree that is about to receive the selection.
            m_lastSelectedTree = tree;
        }

        private static void TREE_BeforeSelect(object sender, BeforeSelectEventArgs e)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(TREE_BeforeSelect));
            SetLastSelectedTree(sender as WorklistTree);
        }
        
        private static void TREE_GotFocus(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FolderTreeController), nameof(TREE_GotFocus));
            //sometimes, when the user alt tabs and comes back to the app, the active node 
            //tries to set SelectedTree, which causes glitches in multi-devices app
            WorklistTree other = sender == TREE ? m_deviceTree : TREE;
            // Clears the active node of the other tree so that only the focused tree keeps an
            // active node after focus changes.
            other.ActiveNode = null;
        }

        private static void onTypistTrayManagerInitialised(object sender, EventArgs e) {
            Trace.LogEnter(nameof(FolderTreeController), nameof(onTypistTrayManagerInitialised));
            if (TypistTrayManager.I != null) {
                // The pending-folder event can be subscribed only once the manager exists. The
                // node text is refreshed right away because changes before this point were missed.
                TypistTrayManager.I.TranPendingFolderContentsChanged += onTranPendingFolderContentsChanged;
            }
            // Refresh the text here, since it was affected when tran pending folder contents changed
            // but typist tray manager event handler wasn't registered yet at that point.
            refreshTypistTrayNodeText();
        }
    }
}

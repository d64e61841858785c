/*
 * Keeps one in-memory dictation data set per watched directory, updates it from directory-watch
 * events, and republishes those changes to the rest of the worklist as folder-level events. A
 * single instance, created by initialize and read through I, registers with the directory
 * controller, mirrors polling settings into it, and holds every watch in three maps: by folder ID,
 * by watch handle and by lower-cased path. Several folder IDs may share one physical watch, so add
 * and remove keep those maps in step and only start or stop the watch on the first or last ID.
 * Watch callbacks (new, edited, locked, unlocked, deleted dictation, deleted or reconnected
 * directory) find the affected wrappers by handle or path prefix, merge or remove rows, then fire
 * content events for every ID that points at a touched path. The manager also holds the current
 * file-list filter and sort strings and pushes them to the active grid and the typist tray.
 */
using System;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using global::System.Collections.Specialized;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Core.Extensions;

namespace ValdeZa.SpeechExec.Worklist.FolderManagement
{
	
	internal sealed class FolderDSManager
	{
		private const int MinPollingInterval = 200; // ms // Has to be the same as within DictPropController. External Polling logic depends on the internal default being as high as the internal minimum
		private const int MaxPollingInterval = 600000; // ms // Has to be the same as within DictPropController

		/// <summary>
		/// Lookup maps over the same wrapper objects: the ID map may hold several IDs pointing to
		/// one wrapper, while the handle and path maps hold one entry per physical directory watch.
		/// </summary>
		private SafeDictionary<string,WatchedFolderWrapper> m_hshDSByID = null;
		private SafeDictionary<int,WatchedFolderWrapper> m_hshDSByHandle = null;
		private SafeDictionary<string,WatchedFolderWrapper> m_hshDSByPath = null;

		/// <summary>
		/// Current filtered-view state; the filter object and its string are always replaced
		/// together in setFileListFilter, and m_bUseFilters decides whether the grid shows that
		/// filter or no filter at all.
		/// </summary>
		private GridFilter m_fileListFilter = null;
		private string m_sFileListFilterString = "";
		private string m_sFileListSortString = "";
		private bool m_bUseFilters = false;

		/// <summary>
		/// Last polling values pushed to the directory controller; setPollingConfiguration compares
		/// fresh user settings against these so the controller is only touched when something
		/// actually changed.
		/// </summary>
		private bool _windowsNetworkFolderPollingEnabled = false;
		private bool m_bPollingEnabled = false;
		private int m_iPollingInterval = 0; // in [ms]

		/// <summary>
		/// When true, the new, edited and deleted dictation callbacks return at once without
		/// touching any data set; directory deletion and reconnection are still handled.
		/// </summary>
		private bool m_dictationEventsDisabled = false;

		private IDirectoryController m_dirController = null;

		/// <summary>
		/// Singleton slot, replaced by initialize and cleared by deinitialize; the new- and
		/// deleted-dictation handlers also lock on this instance to serialise their data-set
		/// updates.
		/// </summary>
		private static FolderDSManager m_Inst = null;

		internal event Action<string, FolderType> FolderPropertiesChanged;
		internal event DeletedDirectoryDelegate DeletedDirectory;
		/// <summary>
		/// Raised asynchronously with a row just before it is removed or marked deleted, so
		/// listeners can react while the row still carries its values.
		/// </summary>
		internal event Action<DataRow> DeletingGridDSRow;
		internal event Action<String, FolderType> FolderContentsChanged;
		internal event EventHandler TranPendingFolderContentsChanged;
		internal event Action<String, ModifiedDictationFolderType> DictationDeleted;  // 5.4.0 TT 26433: Async event -> potential problems when processing the deleted - DictationGridController.unregisterGridDataEvents() calls unregisters the events when new folder is selected
		internal event Action<String, ModifiedDictationFolderType, String> DictationDeletedSynchron;
		/// <summary>
		/// Arguments are a one-row data set holding the incoming dictation, its properties, the
		/// negated MergeNewData result, the folder kind and the watched folder path.
		/// </summary>
		internal event Action<DSFILELIST, IDictationProperty, bool, ModifiedDictationFolderType, string> DictationCreatedOrModified;
		internal event Action<String, FolderType> FolderReconnected; // 5.7.2
		// 6.1 Additional Events:
		internal event Action<String, enDirectoryEventType, String> SpeechExecLinkFileChangedEvent;

		/// <summary>
		/// The directory controller must be obtained before registering events and applying polling
		/// settings, because setPollingConfiguration writes straight into m_dirController.
		/// </summary>
		private FolderDSManager()
		{
			Trace.LogEnter("FolderDSManager","FolderDSManager");
            DictContWrapper.DictPropController.GetDirectoryController(ref m_dirController);
			m_hshDSByID = new SafeDictionary<string,WatchedFolderWrapper>(5);
			m_hshDSByHandle = new SafeDictionary<int,WatchedFolderWrapper>(5);
			m_hshDSByPath = new SafeDictionary<String,WatchedFolderWrapper>(5);

			registerDirControllerEvents();
			setPollingConfiguration();
			UserSettController.UserSettingsChanged += onUserSettingsChanged;
		}

		/// <summary>
		/// Any previous instance is torn down first so its watches and event subscriptions are
		/// released before the new instance subscribes again.
		/// </summary>
		internal static void initialize()
		{
			Trace.LogEnter("FolderDSManager","initialize");
			deinitialize();
			m_Inst = new FolderDSManager();
		}

		internal static void deinitialize()
		{
			Trace.LogEnter("FolderDSManager","deinitialize");
			if (m_Inst!=null)
			{
				m_Inst.deinitInstance();
				m_Inst = null;
			}
		}

		/// <summary>
		/// Exposes the inverse of m_dictationEventsDisabled, so setting false suppresses new,
		/// edited and deleted dictation callbacks.
		/// </summary>
		internal bool DictationEventsEnabled
		{
			get { return !m_dictationEventsDisabled; }
			set { m_dictationEventsDisabled = !value; }
		}

		internal static FolderDSManager I
		{
			get	{	return m_Inst; }
		}

		internal bool UseFilters
		{
			get { return m_bUseFilters; }
			// Setting the flag re-applies the user's default filter together with the current
			// filter string, so the grid switches between filtered and unfiltered at once, and
			// then updates the main window's filter indicator.
			set 
			{
				m_bUseFilters = value;
					setFileListFilter(UserSettController.I.getDefaultFilter(), m_sFileListFilterString);
				FormManager.I.WLMain.SetFilterActive(value);
			}
		}

		internal GridFilter FileListFilter
		{
			get { return m_fileListFilter; }
		}

		internal string FileListFilterString
		{
			get { return m_sFileListFilterString; }
		}

		internal string FileListSortString
		{
			get { return m_sFileListSortString; }
		}

		/// <summary>
		/// Convenience overload that assumes the folder exists and uses the default polling
		/// interval; it skips the existence probe done when doesFolderExist is null.
		/// </summary>
		internal void addWatchedFolder(FolderItem folderItem)
		{
			Trace.LogEnter("FolderDSManager","addWatchedFolder");
			addWatchedFolder(folderItem,(bool?)true,null,null);
		}
	
		/// <summary>
		/// Public overload that always fires FolderPropertiesChanged once the folder has been added
		/// or linked to an existing watch.
		/// </summary>
		internal void addWatchedFolder(FolderItem folderItem, bool? doesFolderExist = null, long? customPollingIntervalMilliseconds = null, GetDictationPropertiesOfAllFilesResult alreadyLoadedDictFileInfos = null)
		{
			Trace.LogEnter("FolderDSManager","addWatchedFolder");
			addWatchedFolder(folderItem,true,doesFolderExist,customPollingIntervalMilliseconds,alreadyLoadedDictFileInfos);
		}
		
		/// <summary>
		/// Either creates a new physical watch for the folder's path or attaches the folder ID to
		/// an existing watch on the same path. The path is resolved, trimmed and lower-cased, so
		/// two IDs whose paths differ only in case share one watch.
		/// </summary>
		private void addWatchedFolder(FolderItem folderItem, bool bFireEvent, bool? doesFolderExist, long? customPollingIntervalMilliseconds, GetDictationPropertiesOfAllFilesResult alreadyLoadedDictFileInfos = null)
		{
			Trace.LogEnter("FolderDSManager","addWatchedFolder","{0}",new object[]{bFireEvent});
			if (folderItem==null) 
			{ 
				return;
			}
			int iHandle=-1;
			// An empty resolved path leaves all maps untouched and fires no event.
			string sPath = DirectoryHelper.resolvePath(folderItem.Path).Trim().ToLower();
			if (sPath=="") 
			{
				return;
			}
			WatchedFolderWrapper wrapper = getWrapperByPath(sPath);
			// not - watched => add
			if (wrapper==null)     
			{
				// A null doesFolderExist means the directory is probed with a timeout; a folder
				// that does not exist gets no watch and no map entries, yet the properties event
				// below is still fired.
				if( doesFolderExist ?? DirectoryHelper.directoryExistsWithTimeout(sPath) )
				{
					SimpleFileInfo[] fileInfos = null;
					DSFILELIST folderDS = null;
					// Preloaded dictation properties avoid a second scan of the folder; otherwise
					// the folder is scanned here and the resulting file infos are handed to the
					// controller as its starting snapshot.
					if (alreadyLoadedDictFileInfos != null)
					{
						folderDS = FileListController.Instance.getFolderDS(alreadyLoadedDictFileInfos.DictationProperties);
						fileInfos =  alreadyLoadedDictFileInfos.FileInfos;
					}
					else
					{
						folderDS = getFolderDS(DirectoryHelper.resolvePath(folderItem.Path),folderItem.ShowSubfolderContents, true, ref fileInfos);
					}
					// A custom interval is honoured only inside 200..600000 ms inclusive; for
					// example 100 or 700000 ms fall through to the overload without an interval,
					// so the controller's own default applies.
					if (customPollingIntervalMilliseconds != null && customPollingIntervalMilliseconds >= MinPollingInterval && customPollingIntervalMilliseconds <= MaxPollingInterval)
					{
						m_dirController.AddDirectory(ref iHandle,sPath,folderItem.ShowSubfolderContents,fileInfos ,customPollingIntervalMilliseconds.Value);
					}
					else
					{
						m_dirController.AddDirectory(ref iHandle,sPath,folderItem.ShowSubfolderContents,fileInfos );
					}
					// The handle filled in by AddDirectory becomes the key that later watch
					// callbacks use to find this wrapper.
					wrapper = new WatchedFolderWrapper(folderItem,iHandle,folderDS);
					m_hshDSByHandle[wrapper.DirWatchHandle] = wrapper;
					m_hshDSByID[wrapper.ID] = wrapper;
					m_hshDSByPath[sPath] = wrapper;
				}
			}
			// already - watched; maybe other id and other watching mode
			else
			{
				// An existing watch keeps its handle and data set; only the polling interval may
				// change for it.
				if(customPollingIntervalMilliseconds != null && customPollingIntervalMilliseconds >= MinPollingInterval && customPollingIntervalMilliseconds <= MaxPollingInterval)
				{
					m_dirController.SetDirectoryPollingInterval(wrapper.DirWatchHandle, customPollingIntervalMilliseconds.Value);
				}

				// A second ID for an already watched path is added to the ID map only, so the
				// wrapper then serves both IDs.
				if (!isFolderWatched(folderItem.ID))
				{
					m_hshDSByID.Add(folderItem.ID,wrapper);
				}
			}
			if (bFireEvent)
			{
				fireFolderPropertiesChanged(folderItem.ID,folderItem.Type);
			}
		}

		/// <summary>
		/// A re-add is needed only when the path or the recursive mode differs; the watch is
		/// removed without an event, and the re-add fires the properties event.
		/// </summary>
		internal void changeWatchedFolder(FolderItem newItem)
		{
			Trace.LogEnter("FolderDSManager","changeWatchedFolder");
			WatchedFolderWrapper wrapper = getWrapperByID(newItem.ID);
			if (wrapper==null) {  return; }
			if(wrapper.Path.ToLower()!=DirectoryHelper.resolvePath(newItem.Path.ToLower().ToLower()) || wrapper.Recursive!=newItem.ShowSubfolderContents)
			{
				removeWatchedFolder(wrapper.ID,false);
				addWatchedFolder(newItem,(bool?)true,null,null);
			}
		}

		internal void removeWatchedFolder(string sFolderID)
		{
			Trace.LogEnter("FolderDSManager","removeWatchedFolder","{0}",new object[]{sFolderID});
			removeWatchedFolder(sFolderID,true);
		}

		/// <summary>
		/// Removes one folder ID. The physical watch, its handle and path entries and its data set
		/// are dropped only when no other ID in the ID map still refers to the same path.
		/// </summary>
		internal void removeWatchedFolder(string sFolderID, bool bFireEvent)
		{
			Trace.LogEnter("FolderDSManager","removeWatchedFolder","{0}, {1}",new object[]{sFolderID,bFireEvent});			
			WatchedFolderWrapper wrapper = getWrapperByID(sFolderID);
			if (wrapper!=null)
			{
				// Remove from ID
				m_hshDSByID.Remove(sFolderID);				
				// If not other id remove other as well
				if (getWrapperByPathFromIDHashtable(wrapper.Path) == null)
				{
					m_dirController.RemoveDirectory(wrapper.DirWatchHandle);
					m_hshDSByHandle.Remove(wrapper.DirWatchHandle);
					m_hshDSByPath.Remove(wrapper.Path.ToLower());
					wrapper.clearDataObjects();
				}
				if (bFireEvent)
				{
					fireFolderPropertiesChanged(sFolderID,wrapper.Type);
				}
			}
		}

		/// <summary>
		/// Walks the path map so each physical watch is counted once, even when several IDs point
		/// to it; the lock keeps watch callbacks from changing the map mid-loop.
		/// </summary>
		internal DataSet[] getTypistTrayInputDSs()
		{
			Trace.LogEnter("FolderDSManager","getTypistTrayInputDSs");
			List<DataSet> listDS = new List<DataSet>(); 
			lock(m_hshDSByPath.SyncRoot)
			{
				foreach(WatchedFolderWrapper wrapper in m_hshDSByPath.Values)
				{
					if (wrapper.IsTypistTrayInputFolder)
					{
						listDS.Add(wrapper.FolderDataSet);
					}
				}
			}
			return listDS.ToArray();
		}

		internal DataSet getWatchedFolderDS(string sFolderID)
		{			
			Trace.LogEnter("FolderDSManager","getWatchedFolderDS","{0}",new object[]{sFolderID});
			WatchedFolderWrapper wrapp = getWrapperByID(sFolderID);
			if (wrapp==null) { return null; }
			return wrapp.FolderDataSet;
		}

		/// <summary>
		/// Iterates the handle map, so each physical watch contributes one data set even if several
		/// IDs share it.
		/// </summary>
		internal DataSet[] getWatchedFolderDS(FolderType folderType)
		{
			Trace.LogEnter("FolderDSManager","getWatchedFolderDS");
			List<DataSet> listDS = new List<DataSet>(5);
			lock(m_hshDSByHandle.SyncRoot)
			{
				foreach(WatchedFolderWrapper wrapper in m_hshDSByHandle.Values)
				{
					if (wrapper.Type == folderType)
					{
						listDS.Add(wrapper.FolderDataSet);
					}
				}
			}
			return listDS.ToArray();
		}

		/// <summary>
		/// Stores the filter, then pushes it to the active grid only when that grid is a
		/// FileListGrid; if the active grid is something else the method returns before the typist
		/// tray sorting is updated.
		/// </summary>
		internal void setFileListFilter(GridFilter filterObject, string sFilterString)
		{
			Trace.LogEnter("FolderDSManager","setFileListFilter","{0}",new object[]{sFilterString});
			m_fileListFilter = filterObject;
			m_sFileListFilterString = sFilterString;
			if (MainGridController.ActiveGrid!=null)
			{
				FileListGrid grid = MainGridController.ActiveGrid as FileListGrid;
				if (grid == null) { return; }
				if(!m_bUseFilters)
				{
					grid.ClearFilter();
				}
				else
				{
					grid.SetFilter(m_fileListFilter);
				}
			}
			if (TypistTrayManager.I!=null)
			{
				TypistTrayManager.I.updateSorting();
			}
		}

		/// <summary>
		/// Re-runs setFileListFilter with the stored filter so the grid and typist tray pick up the
		/// new sort string.
		/// </summary>
		internal void setFileListSort(string sSortString)
		{
			Trace.LogEnter("FolderDSManager","setFileListSort","{0}",new object[]{sSortString});
			m_sFileListSortString = sSortString;
			setFileListFilter(m_fileListFilter,m_sFileListFilterString);
		}
		
		/// <summary>
		/// Loads the notification filter for the typist tray and the default filtered-view filter
		/// from user settings. Each part has its own try block, so a failure in the first still
		/// lets the second run.
		/// </summary>
		internal void loadSavedFilter()
		{
			Trace.LogEnter("FolderDSManager","loadSavedFilter");

			// Notification Filter

			try
			{
				if (TypistTrayManager.I!=null)
				{
					GridFilter notificationFilter = UserSettController.I.getNotificationFilterIfEnabled();
					if (notificationFilter!=null)
					{
						// Columns that could not be converted are collected in errorCols but not
						// used further here.
						StringCollection errorCols = new StringCollection();
						string notifFilterString = GridFilterStringFactory.createGridFilterString(notificationFilter,FileListController.Instance.FilterableGridColumns,ref errorCols);
						string notifFilterLocalizedString = GridFilterStringFactory.createGridFilterLocalizedDisplayedString(notificationFilter,FileListController.Instance.FilterableGridColumns);
						TypistTrayManager.I.setNotificationFilter(notifFilterString,notifFilterLocalizedString);
					}
					else
					{
						TypistTrayManager.I.setNotificationFilter("","");
					}
				}
			}
			catch(Exception exc)
			{
				Trace.LogError("loading saved notification filter failed: "+exc.ToString());
			}

			// Filtered View Filter

			try
			{
				GridFilter defaultFilter = UserSettController.I.getDefaultFilter();
				// Without a default filter the stored filter is cleared and the filtered-view menu
				// item is disabled with empty extra text.
				if (defaultFilter==null)
				{
					m_fileListFilter = null;
					m_sFileListFilterString = "";
					FunctionalityController.disableFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
					MainToolbarController.setStateToolAdditionalText(FunctionalityID.MNU_VIEW_FILTERED_VIEW,"",false);
					return;
				}
				MainToolbarController.setStateToolAdditionalText(FunctionalityID.MNU_VIEW_FILTERED_VIEW,defaultFilter.Name,true);
				StringCollection errorCols = new StringCollection();
				string defaultFilterString = GridFilterStringFactory.createGridFilterString(defaultFilter,FileListController.Instance.FilterableGridColumns,ref errorCols);
				I.setFileListFilter(defaultFilter,defaultFilterString);
				// Any lock type other than Unlocked forces filtering on and locks the menu item so
				// the user cannot switch it off; when unlocked, the last on/off state saved for
				// the current user role is restored instead.
				if (UserSettController.I.GetFilterLockType() != FilterLockType.Unlocked)
				{
					FunctionalityHandlers.changeFilteringOfDictationList(true);
					FunctionalityController.lockFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
				}
				else
				{
					ValdeZa.SpeechExec.UICommon.UserSettings.FilteringInfo filterInfo = ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.loadFilteringInfo(RoleInfo.UserRoleAsInt);
                    if (filterInfo == null || filterInfo.Filter == null)
                    {
                        return; // SPEX-1520 - Avoids NullReferenceException
                    }
					FunctionalityHandlers.changeFilteringOfDictationList(filterInfo.FilterActive);
					FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
				}
			}
			catch(Exception exc)
			{
				Trace.LogError("loading saved filter failed: "+exc.ToString());
			}
		}

		internal bool isFolderWatched(string sFolderID)
		{
			Trace.LogEnter("FolderDSManager","isFolderWatched","{0}",new object[]{sFolderID});
			return m_hshDSByID.ContainsKey(sFolderID);
		}

		/// <summary>
		/// Works on a snapshot of the wrappers so changes to the path map during the loop do not
		/// break it. Folders still initializing are skipped, and every error is swallowed so one
		/// failing folder does not stop the others.
		/// </summary>
		internal void reapplyLockedByStateValues()
		{
			WatchedFolderWrapper[] wrappers = getFileListWrappers();
			WatchedFolderWrapper wrapper = null;
			for(int index=0;index<wrappers.Length;++index)
			{
				wrapper = wrappers[index];
				if (wrapper != null && !FolderTreeController.IsFolderInitializing(wrapper.ID))
				{
					try
					{
						// Same lock checkFolderDS takes while assigning a new data set, so the
						// data set cannot be swapped while its rows are being updated.
						lock (wrapper.DataSetResettingLockObject)
						{
							// if any errors occur when reapplying lockedbystatevalues just go on (once it was applied and then the files were deleted and reapplymethode is stopped by file not exist exception)
							if (wrapper.FolderDataSet != null && wrapper.FolderDataSet.DICTATION != null)
							{
								wrapper.FolderDataSet.DICTATION.reapplyLockedByStateValues();			
							}
						}
					}
					catch {}
				}
			}
		}

		private WatchedFolderWrapper[] getFileListWrappers()
		{
			Trace.LogEnter("FolderDSManager","getFileListWrappers");
			List<WatchedFolderWrapper> foundWrappers = new List<WatchedFolderWrapper>(5);
			lock(m_hshDSByPath.SyncRoot)
			{
				foreach(WatchedFolderWrapper wrapper in m_hshDSByPath.Values)
				{
					foundWrappers.Add(wrapper);
				}
			}
			return foundWrappers.ToArray();
		}


		// PRIVATE INSTANCE METHODS
		
		private void deinitInstance()
		{
			// unregister from user-settings
            if (m_dirController != null)
            {
                try
                {
                    UserSettController.UserSettingsChanged -= onUserSettingsChanged;
                }
                catch { }

                try
                {
                    unregisterDirControllerEvents();
                }
                catch { }
                try
                {
                    removeAllWatchedFolders();
                }
                catch { }
                try
                {
                    m_dirController.DeInitialize();
                }
                catch { }
                m_dirController = null;
            }
		}

		/// <summary>
		/// Keys are copied first because removeWatchedFolder removes entries from the ID map, which
		/// would break an enumeration of the live key collection. Each removal fires
		/// FolderPropertiesChanged.
		/// </summary>
		private void removeAllWatchedFolders()
		{
			Trace.LogEnter("FolderDSManager","removeAllWatchedFolders");	
			if (m_hshDSByID==null) {return;}
			ICollection<string> keys = m_hshDSByID.Keys;
			StringCollection copyKeys = new StringCollection();
			foreach(string key in keys)
			{
				copyKeys.Add(key);
			}
			for (int i=0;i<copyKeys.Count;i++)
			{
				removeWatchedFolder(copyKeys[i]);
			}
		}

		/// <summary>
		/// Locked and unlocked notifications go to the same handler as edits, and that handler
		/// forwards to the new-dictation path, so all four end as a merge of the file's current
		/// properties.
		/// </summary>
		private void registerDirControllerEvents()
		{
			Trace.LogEnter("FolderDSManager","registerDirControllerEvents");

			DictationPropertyControl dc = DictContWrapper.DictPropController;
			
			// register event handling
			dc.DeletedDictationEvent += new DeletedDictationDelegate(DictPropController_DeletedDictationEvent);
			dc.EditedDictationEvent += new EditedDictationDelegate(DictPropController_EditedDictationEvent);
			dc.LockedDictationEvent += new LockedDictationDelegate(DictPropController_EditedDictationEvent);
			dc.UnlockedDictationEvent += new UnlockedDictationDelegate(DictPropController_EditedDictationEvent);
			dc.NewDictationEvent += new NewDictationDelegate(DictPropController_NewDictationEvent);
			dc.DeletedDirectoryEvent += new DeletedDirectoryDelegate(DictPropController_DeletedDirectoryEvent);
			dc.ChangedStateDirectoryEvent += new ChangedStateDirectoryDelegate(DictPropController_ChangedStateDirectoryEvent);
			dc.SpeechExecLinkFileChangedEvent += new Action<int, enDirectoryEventType, string >(DictPropController_SpeechExecLinkFileChangedEvent);
		}

		/// <summary>
		/// Fresh delegate instances still unsubscribe the originals, because .NET compares
		/// delegates by target and method; each removal is wrapped so one failure does not skip the
		/// rest.
		/// </summary>
		internal void unregisterDirControllerEvents()
		{
			Trace.LogEnter("FolderDSManager","unregisterDirControllerEvents");
			DictationPropertyControl dc = DictContWrapper.DictPropController;
			if (dc!=null)
			{
				try
				{
					dc.DeletedDictationEvent -= new DeletedDictationDelegate(DictPropController_DeletedDictationEvent);
				}
				catch {}
				try
				{
					dc.EditedDictationEvent -= new EditedDictationDelegate(DictPropController_EditedDictationEvent);
				}
				catch{}
				try
				{
					dc.LockedDictationEvent -= new LockedDictationDelegate(DictPropController_EditedDictationEvent);
				}
				catch {}
				try
				{
					dc.UnlockedDictationEvent -= new UnlockedDictationDelegate(DictPropController_EditedDictationEvent);
				}
				catch {}
				try
				{
					dc.NewDictationEvent -= new NewDictationDelegate(DictPropController_NewDictationEvent);
				}
				catch {}
				try
				{
					dc.DeletedDirectoryEvent -= new DeletedDirectoryDelegate(DictPropController_DeletedDirectoryEvent);
				}
				catch {}
				try
				{
					dc.ChangedStateDirectoryEvent -= new ChangedStateDirectoryDelegate(DictPropController_ChangedStateDirectoryEvent);
				}
				catch {}
				try
				{
					dc.SpeechExecLinkFileChangedEvent -= new Action<int, enDirectoryEventType, string >(DictPropController_SpeechExecLinkFileChangedEvent);
				}
				catch {}
			}

		}

		/// <summary>
		/// Null and empty entries are dropped, and the remaining paths are grouped per folder
		/// before the grouped overload removes the rows.
		/// </summary>
		internal void deleteDictationEntries(StringCollection filesCollection)
		{
			if(filesCollection == null || filesCollection.Count == 0)
			{
				return;
			}
			FilesByFolderCollection fileCol = new FilesByFolderCollection();
			foreach(String file in filesCollection)
			{
				if(file != null && file != "")
				{
					fileCol.Add(file);
				}
			}
			deleteDictationEntries(fileCol);
		}

		/// <summary>
		/// Rows are removed folder by folder with per-wrapper events suppressed; the affected
		/// wrappers are gathered into a dictionary used as a set, so each watched folder gets one
		/// content notification at the end.
		/// </summary>
		internal void deleteDictationEntries(FilesByFolderCollection filesCollection)
		{
			Trace.LogEnter("FolderDSManager","deleteDictationEntries");
			if(filesCollection == null || filesCollection.Values == null)
			{
				return;
			}
			if (filesCollection.Count == 0 || filesCollection.Values.Count == 0)
			{
				return;
			}
			Dictionary<WatchedFolderWrapper, WatchedFolderWrapper> affectedWrappers = new Dictionary<WatchedFolderWrapper, WatchedFolderWrapper>(2);
			WatchedFolderWrapper[] resWrappers = null;
			lock(filesCollection.SyncObject)
			{
				foreach(FilesByFolder fileObject in filesCollection.Values)
				{
					resWrappers = innerDeletedDictationEvent(fileObject.FolderSpec,fileObject.FilesAsArray, false);
					addNewWrappersToHashtable(ref affectedWrappers, ref resWrappers);
				}
			}
			fireFolderContentsChanged(affectedWrappers);
		}

		internal void deleteDictationEntry(string sSoundFileSpec)
		{
			Trace.LogEnter("FolderDSManager","deleteDictationEntry","{0}",new object[]{sSoundFileSpec});
			innerDeleteDictationEntry(sSoundFileSpec, true);
			return;
		}

		/// <summary>
		/// Splits a full file spec into directory and file name and delegates, returning the
		/// affected wrappers so callers can batch notifications.
		/// </summary>
		private WatchedFolderWrapper[] innerDeleteDictationEntry(string sSoundFileSpec, bool bRequestFireFolderContentsChangedEvent)
		{
			Trace.LogEnter("FolderDSManager","deleteDictationEntry","{0}",new object[]{sSoundFileSpec});
			return innerDeletedDictationEvent(DirectoryHelper.getDirectory(sSoundFileSpec),new string[]{Path.GetFileName(sSoundFileSpec)}, bRequestFireFolderContentsChangedEvent);
		}

		/// <summary>
		/// Removes the given files from every watched folder that covers sDirectory: folders whose
		/// path is a prefix of it, for recursive watches, plus the folder itself. It returns all
		/// those wrappers, changed or not, or null when none match.
		/// </summary>
		private WatchedFolderWrapper[] innerDeletedDictationEvent(string sDirectory, string[] arrSoundFileNames, bool bRequestFireFolderContentsChangedEvent)
		{
			Trace.LogEnter("FolderDSManager","innerDeletedDictationEvent","{0}",new object[]{sDirectory});
			Trace.Log(string.Format("innerDeletedDictationEvent: Dir:<{0}> File:<{1}>", sDirectory, arrSoundFileNames.Length > 0 ? arrSoundFileNames[0] : ""));
			sDirectory = DirectoryHelper.addMissingBackslash(sDirectory);

			// Example from the summary below: for x:\a\b\c\ this yields wrappers for x:\a\b,
			// x:\a\b\c and x:\a\.
			List<WatchedFolderWrapper> listWrappers = getParentWrappersByPath(sDirectory);

			WatchedFolderWrapper self = getWrapperByPath(sDirectory);
			if (self != null)
			{
				if (!listWrappers.Contains(self)) 
				{
					listWrappers.Add(self);
				}
			}
			Trace.Log("AffectedWrappers:" + listWrappers.Count.ToString());
			if (listWrappers.Count == 0) { return null; }
			WatchedFolderWrapper wrapper = null;
			for (int iIndex = 0; iIndex < listWrappers.Count; iIndex++)
			{
				wrapper = listWrappers[iIndex];
				if (wrapper != null)
				{
					// A data set loaded for the first time by checkFolderDS counts as a change
					// even when no row is removed, because listeners have not seen its contents
					// yet.
					bool bWasNullBeforeCheck = true;
					try
					{
						bWasNullBeforeCheck = (wrapper.FolderDataSet == null);
					}
					catch { }
					checkFolderDS(wrapper);
					bool bChanged = false;
					if (wrapper.FolderDataSet != null)
					{
						if (bWasNullBeforeCheck)
						{
							bChanged = true;
						}
						DSFILELIST ds = wrapper.FolderDataSet;
						foreach (String sSoundFileName in arrSoundFileNames)
						{
							DataRow row = ds.DICTATION.FindByFilePathFileName(sDirectory,sSoundFileName);
							// Rows already marked Deleted are skipped so the same file is not
							// reported twice.
							if (row != null && row.RowState != DataRowState.Deleted)
							{
								bChanged = true;
								OnDeletingGridDSRow(row);
								try
								{
									ds.DICTATION.Rows.Remove(row);
								}
								catch { Trace.Log("error"); }

								// Folder kind is chosen by priority: typist-tray input first, then
								// waiting list, otherwise Other.
								ModifiedDictationFolderType folderType = ModifiedDictationFolderType.Other;
								if (wrapper.IsTypistTrayInputFolder) { folderType = ModifiedDictationFolderType.TypistTrayInputFolder; }
								else if (wrapper.IsWaitingListFolder) { folderType = ModifiedDictationFolderType.WaitingList; }
								fireDictationDeleted(Path.Combine(sDirectory, sSoundFileName), folderType, wrapper.Path);
							}
						}
						// Commits the removals so the rows leave the table and RowState no longer
						// reports them as changes.
						ds.AcceptChanges();
					}
					if (bRequestFireFolderContentsChangedEvent && bChanged )
					{
						try
						{
							fireFolderContentsChangedSingle(wrapper);
							if (wrapper.IsTypistTrayInputFolder)
							{
								fireTranPendingFolderContentsChanged();
							}
						}
						catch(Exception exc)
						{
							Trace.LogError("innerDeletedDictationEvent: Error when firing FolderContentsChanged"+exc.ToString());
						}
					}
				}
			}
			return listWrappers.ToArray();
		}

		/// <summary>
		/// Each subscriber of the asynchronous event is started on its own through BeginInvoke,
		/// since BeginInvoke needs a single-target delegate; failures to start are ignored. The
		/// synchronous event runs afterwards on the calling thread and also receives the watched
		/// folder's path.
		/// </summary>
		private void fireDictationDeleted(string sPath, ModifiedDictationFolderType folderType, string folderPath)
		{
			if (DictationDeleted != null)
			{
				DictationDeleted.GetInvocationList().ForEach(d =>
				{
					try
					{
						((Action<string, ModifiedDictationFolderType>)d).BeginInvoke(sPath, folderType, null, null);
					}
					catch
					{
					}
				});
			}

			if (DictationDeletedSynchron != null)
            {
				DictationDeletedSynchron(sPath, folderType, folderPath);
			}
		}

		// SpeechExec link file change on directory has been detected
		private void DictPropController_SpeechExecLinkFileChangedEvent(int directoryHandle, enDirectoryEventType eventType, string soundFileSpec)
		{
			// Forwards a link-file change once per watched folder covering the file's directory,
			// passing that folder's path; the handle from the controller is not used for the
			// lookup.
			Trace.LogEnter("FolderDSManager","DictPropController_SpeechExecLinkFileChangedEvent","{0}, {1}, {2}",new object[]{directoryHandle, eventType, soundFileSpec});
			string sDirectory = DirectoryHelper.getDirectory(soundFileSpec);
			List<WatchedFolderWrapper> listWrappers = getParentWrappersByPath(sDirectory);
			WatchedFolderWrapper wrapper = getWrapperByPath(sDirectory);
			if (wrapper != null )
			{
				if (!listWrappers.Contains(wrapper)) 
				{
					listWrappers.Add(wrapper);
				}
			}
			if (listWrappers.Count == 0) { return; }
			WatchedFolderWrapper watchedWrapper = null;
			for (int iIndex = 0; iIndex < listWrappers.Count; iIndex++)
			{
				watchedWrapper = listWrappers[iIndex];
				if (watchedWrapper!=null && SpeechExecLinkFileChangedEvent != null)
				{
					SpeechExecLinkFileChangedEvent.GetInvocationList().ForEach(d =>
					{
						try
						{
							((Action<string, enDirectoryEventType, string>)d).BeginInvoke(watchedWrapper.Path, eventType, soundFileSpec, null, null);
						}
						catch
						{
						}
					});
				}
			}
			return;
		}


		/// <summary>
		/// Empty file specs are ignored, and so is the file the file list controller is currently
		/// processing, compared case-insensitively, so its own activity does not remove that row.
		/// </summary>
		private void DictPropController_DeletedDictationEvent(int iDirectoryHandle, string sSoundFileSpec)
		{
			Trace.LogEnter("FolderDSManager","DictPropController_DeletedDictationEvent","{0}, {1}",new object[]{iDirectoryHandle,sSoundFileSpec});
			if (m_dictationEventsDisabled) {return;}
			Trace.Log("FolderDSManager.DictPropController_DeletedDictationEvent. Filename:< " + sSoundFileSpec + ">");

			//just to make sure we dont display file not found exceptions for the dictation playerservice which currently processes that file
			if (sSoundFileSpec == null || sSoundFileSpec == "")
			{
				Trace.Log("FolderDSManager.DictPropController_DeletedDictationEvent: EMPTY Filename!");
				return;
			}
			if (FileListController.Instance.CurrentProcessingFileName.ToLower() == sSoundFileSpec.ToLower())
			{
				return;
			}

			// Locks on the singleton, as the new-dictation handler does, so a delete and a merge
			// for the same folder do not interleave.
			lock (m_Inst)
			{
				Trace.Log("lock start");
				innerDeletedDictationEvent(DirectoryHelper.getDirectory(sSoundFileSpec),new string[]{Path.GetFileName(sSoundFileSpec)}, true);
				Trace.Log("lock end");
			}

		}

		/// <summary>
		/// List and collection overloads always treat the refresh as an encrypt/decrypt change and
		/// read properties fresh, without the cache.
		/// </summary>
		internal void refreshDictationEntries(List<string> lstSoundFileSpecs)
		{
			Trace.LogEnter("FolderDSManager","refreshDictationEntries");
			refreshDictationEntries(lstSoundFileSpecs,true, false);
		}

		internal void refreshDictationEntries(StringCollection collSoundFileSpecs)
		{
			Trace.LogEnter("FolderDSManager","refreshDictationEntries");
			refreshDictationEntries(collSoundFileSpecs,true, false);
		}

		internal void refreshDictationEntries(string[] arrSoundFileSpecs, bool bUseCache)
		{
			Trace.LogEnter("FolderDSManager","refreshDictationEntries");
			refreshDictationEntries(arrSoundFileSpecs,true, bUseCache);
		}

		/// <summary>
		/// Adds each non-null wrapper once, keyed by itself, so the dictionary acts as a set of
		/// affected folders.
		/// </summary>
		private void addNewWrappersToHashtable(ref Dictionary<WatchedFolderWrapper, WatchedFolderWrapper> hsh, ref WatchedFolderWrapper[] arrWrappers)
		{
			if (hsh == null || arrWrappers == null || arrWrappers.Length == 0) 
			{ 
				return; 
			}
			foreach (WatchedFolderWrapper wrapper in arrWrappers)
			{
				if(wrapper != null && !hsh.ContainsKey(wrapper))
				{
					hsh[wrapper] = wrapper;
				}
			}
		}

		/// <summary>
		/// Refreshes each file without firing per-file events, then raises content events once for
		/// the union of affected folders.
		/// </summary>
		private void refreshDictationEntries(global::System.Collections.IEnumerable objSoundFileSpecs, bool isEncryptRecrypt,bool bUseCache)
		{
			WatchedFolderWrapper[] resWrappers = null;
			Dictionary<WatchedFolderWrapper,WatchedFolderWrapper> affectedWrappers = new Dictionary<WatchedFolderWrapper,WatchedFolderWrapper>(2);
			foreach(string sSoundFileSpec in objSoundFileSpecs)
			{
				resWrappers = null;
				resWrappers = innerRefreshDictationEntry(sSoundFileSpec,isEncryptRecrypt,bUseCache);
				if (resWrappers != null)
				{
					addNewWrappersToHashtable(ref affectedWrappers, ref resWrappers);
				}
			}
			fireFolderContentsChanged(affectedWrappers);
		}

		internal void refreshDictationEntry(string sSoundFileSpec)
		{
			string[] files = new string[] { sSoundFileSpec };
			refreshDictationEntries(files, true, false);
		}

		internal void refreshDictationEntry(string soundFileSpec, bool isEncryptDecrypt)
		{
			string[] files = new string[] { soundFileSpec };
			refreshDictationEntries(files, isEncryptDecrypt, false);
		}

		/// <summary>
		/// Only the folder that directly contains the file is refreshed; if it is not watched the
		/// file is ignored. Readable properties mean the row is merged, and null properties mean
		/// the file is treated as deleted.
		/// </summary>
		private WatchedFolderWrapper[] innerRefreshDictationEntry(string sSoundFileSpec, bool isEncryptDecrypt,bool bUseCache)
		{
			Trace.LogEnter("FolderDSManager","refreshDictationEntry","{0}",new object[]{sSoundFileSpec});
			string sDirectory = DirectoryHelper.getDirectory(sSoundFileSpec);
			WatchedFolderWrapper wrapper = getWrapperByPath(sDirectory);
			if (wrapper==null) { return null; }
		
			// get new dictationproperties
			IDictationProperty oProp = DictContWrapper.getDictationPropertyObject(sSoundFileSpec,bUseCache);
			if (oProp!=null)
			{
				// was modified
				return new WatchedFolderWrapper[]{innerNewDictationEvent(wrapper.DirWatchHandle,oProp, false,isEncryptDecrypt)};
			}
			else
			{
				// was deleted
				return innerDeleteDictationEntry(sSoundFileSpec, false);
			}
		}

		/// <summary>
		/// Drops the folder's data set and loads it again, from preloaded properties when given; no
		/// content event is fired here.
		/// </summary>
		internal void reloadWatchedFolder(string sFolderPath, bool useCache, GetDictationPropertiesOfAllFilesResult alreadyLoadedDictFileInfos)
		{
			Trace.LogEnter("FolderDSManager","reloadWatchedFolder","{0}", new object[]{sFolderPath});
			WatchedFolderWrapper wrapper = getWrapperByPath(sFolderPath);
			if (wrapper!=null) 
			{
				wrapper.clearDataObjects();
				checkFolderDS(wrapper, useCache, alreadyLoadedDictFileInfos);
			}
			return;
		}

		/// <summary>
		/// The file name is logged inside a try so a failing property read does not stop the merge
		/// that follows.
		/// </summary>
		private void DictPropController_EditedDictationEvent(int iDirectoryHandle, IDictationProperty oProperties)
		{
			Trace.LogEnter("FolderDSManager","DictPropController_EditedDictationEvent","{0}",new object[]{iDirectoryHandle});
			if (m_dictationEventsDisabled) {return;}

			try
			{
				Trace.Log("FolderDSManager.DictPropController_EditedDictationEvent: " + oProperties.DictationFileName);
			}
			catch{}
			DictPropController_NewDictationEvent(iDirectoryHandle,oProperties);
			return;
		}

		/// <summary>
		/// Handles a deleted or disconnected directory. Rows under it are removed from every
		/// watched folder whose path contains it or is contained by it; content events fire;
		/// folders matching by path reload or clear their data sets; and DeletedDirectory is raised
		/// last.
		/// </summary>
		private void DictPropController_DeletedDirectoryEvent(int iDirectoryHandle, String sDirectoryName)
		{
			Trace.LogEnter("FolderDSManager","DictPropController_DeletedDirectoryEvent","{0}, {1}",new object[]{iDirectoryHandle,sDirectoryName});
			// 5.4.3.2 SR-2 - Errors during listening => Wrong Folder got error sign
			// The Wrapper.Path is like x:\A\B and the sDirectoryName if x:\A\B\whatever is supported => fix: lower(), dirCompareByPath
			sDirectoryName = DirectoryHelper.addMissingBackslash(sDirectoryName.ToLower());

			lock(m_hshDSByPath.SyncRoot)
			{
				DSFILELIST.DICTATIONRow row = null;
				foreach(WatchedFolderWrapper wrapper in m_hshDSByPath.Values)
				{
					// The Wrapper.Path is like x:\A\B and the sDirectoryName if x:\A\B\whatever is supported => fix: lower(), dirCompareByPath
					if (wrapper.Path.ToLower().IndexOf(sDirectoryName) > -1 || sDirectoryName.IndexOf(wrapper.Path.ToLower()) > -1)
					{
						DSFILELIST wrapperDS = wrapper.FolderDataSet;
						if (wrapperDS==null)
						{
							continue;
						}
						bool isTypistTrayFolder = wrapper.IsTypistTrayInputFolder;
						bool isWaitingListFolder = wrapper.IsWaitingListFolder;
						// Select returns a separate array, so rows can be marked deleted while
						// looping over it.
						DataRow[] rows = wrapperDS.DICTATION.Select();
						foreach(DataRow any in rows)
						{
							row = any as DSFILELIST.DICTATIONRow;
							if (row!= null && row.FILESPEC.StartsWith(sDirectoryName))
							{
								// Only typist-tray and waiting-list folders report removed rows
								// through DictationDeleted here; other folders lose the rows
								// silently apart from the grid row event.
								if (isTypistTrayFolder)
								{ 
									fireDictationDeleted(row.FILESPEC,ModifiedDictationFolderType.TypistTrayInputFolder,wrapper.Path); 
								}
								else if (isWaitingListFolder)
								{
									fireDictationDeleted(row.FILESPEC,ModifiedDictationFolderType.WaitingList,wrapper.Path); 
								}
								OnDeletingGridDSRow(row);
								row.Delete();
							}
						}
						wrapperDS.AcceptChanges();
					}
					// Runs for each wrapper in the path map, whether or not its path matched the
					// deleted directory.
					try
					{
						fireFolderContentsChangedSingle(wrapper);
						if (wrapper.IsTypistTrayInputFolder)
						{
							fireTranPendingFolderContentsChanged();
						}
					}
					catch(Exception exc)
					{
						Trace.LogError("DictPropController_DeletedDirectoryEvent: Error when firing FolderContentsChanged"+exc.ToString());
					}
				}
			}
			// Keys are copied because checkFolderDS and event handlers may change the ID map;
			// TryGetValue then skips keys removed in the meantime.
			string[] keys = new string[m_hshDSByID.Count];
			m_hshDSByID.CopyKeys(keys,0);
			WatchedFolderWrapper wrap;
			string keyValue;
			for (int i=0;i<keys.Length;++i)
			{
				// Be Careful - Hashtable May Be Changed Within Forloop
				// Copy To Array For Safety Reasons
				keyValue=keys[i];
				if (keyValue != null && m_hshDSByID.TryGetValue(keyValue, out wrap))
				{
					if (DirectoryHelper.dirCompareByPath(wrap.Path, sDirectoryName))
					{
						// For a directory that no longer exists this clears the wrapper's data
						// set, so later events for it find nothing to update.
						checkFolderDS(wrap);
					}
				}
			}				
			OnDeletedDirectory(iDirectoryHandle,sDirectoryName);
		}

		private void OnDeletedDirectory(int iDirHandle, string sDirName)
		{
			Trace.LogEnter("FolderDSManager","OnDeletedDirectory","{0}, {1}",new object[]{iDirHandle,sDirName});
			if (DeletedDirectory!=null)
			{
				DeletedDirectory(iDirHandle,sDirName);
			}
		}

		/// <summary>
		/// Raised through BeginInvoke, so listeners run on another thread while the caller goes on
		/// to remove the row; errors starting the call are swallowed.
		/// </summary>
		private void OnDeletingGridDSRow(DataRow row)
		{
			Trace.LogEnter("FolderDSManager","OnDeletingGridDSRow");
			if (DeletingGridDSRow != null)
			{
				try
				{
					DeletingGridDSRow.BeginInvoke(row, null, null);
				}
				catch {}
			}
		}

		/// <summary>
		/// A disconnect is handled exactly like a deletion. A reconnect reloads the data set of
		/// every folder ID whose path matches the directory and raises FolderReconnected for each
		/// of those IDs.
		/// </summary>
		private void DictPropController_ChangedStateDirectoryEvent(int iDirectoryHandle, string sDirectoryName, bool bConnected)
		{
			Trace.LogEnter("FolderDSManager","DictPropController_ChangedStateDirectoryEvent","{0}, {1}, "+"{2}",new object[]{iDirectoryHandle,sDirectoryName,bConnected});
			Trace.Log("DictPropController_ChangedStateDirectoryEvent:"+sDirectoryName+" Connected:"+bConnected.ToString());
			
			if (!bConnected)
			{
				DictPropController_DeletedDirectoryEvent(iDirectoryHandle,sDirectoryName);
				return;
			}
			
			// folder was reconnected
			// fire collection changed because folder existance state is changed
			string[] keys = new string[m_hshDSByID.Count];
			m_hshDSByID.CopyKeys(keys,0);
			WatchedFolderWrapper value;
			string keyValue;
			for (int i=0;i<keys.Length;++i)
			{
				// Be Careful - Hashtable May Be Changed Within Forloop
				// Copy To Array For Safety Reasons
				keyValue=keys[i];
				if (keyValue != null && m_hshDSByID.TryGetValue(keyValue, out value))
				{
					if (DirectoryHelper.dirCompareByPath(value.Path, sDirectoryName))
					{
						checkFolderDS(value);
						OnFolderReconnected(keyValue, value.Type);
					}
				}
			}
		}

		/// <summary>
		/// Raised synchronously; an exception from a listener is logged and does not stop the
		/// caller's loop over the remaining IDs.
		/// </summary>
		private void OnFolderReconnected(string id, FolderType type)
		{
			Trace.LogDebug("OnFolderReconnected");
			if (FolderReconnected != null)
			{
				try
				{
					FolderReconnected(id, type);
				}
				catch (Exception ex)
				{
					Trace.LogError(ex);
				}
			}
		}

		/// <summary>
		/// Null properties and disabled dictation events are ignored; the merge runs under the
		/// singleton lock, with content events requested and the currently processed file filtered
		/// out.
		/// </summary>
		private void DictPropController_NewDictationEvent(int iDirectoryHandle, IDictationProperty oProperties)
		{
			if (m_dictationEventsDisabled) { return; }
			if (oProperties == null) { return; }
            string filename = oProperties.DictationFileName;

			lock(m_Inst)
			{
				innerNewDictationEvent(iDirectoryHandle,oProperties,true,true);
			}
			return;
		}

		/// <summary>
		/// Merges one dictation's properties into the data set of the folder watched under
		/// iDirectoryHandle. It returns that wrapper whether or not anything changed, or null if
		/// the file is skipped, the handle is unknown, no data set can be loaded or no row can be
		/// built.
		/// </summary>
		private WatchedFolderWrapper innerNewDictationEvent(int iDirectoryHandle, IDictationProperty oProperties,
			bool bRequestFireFolderContentsChangedEvent, bool isEncryptDecrypt)
		{
			Trace.LogEnter("FolderDSManager","DictPropController_NewDictationEvent","{0}",new object[]{iDirectoryHandle});

			if (oProperties==null) { return null; }

			// sometimes PlayerService changes the EncryptionState, DecryptionState 
			// => we have to ignore that because it is done by PS not us
			if (isEncryptDecrypt && FileListController.Instance.CurrentProcessingFileName.ToLower() == oProperties.DictationFileName.ToLower())
			{
				return null;
			}

			WatchedFolderWrapper wrapper = getWrapperByHandle(iDirectoryHandle);
			if (wrapper==null) { return null; }

			bool wasNullBeforeCheck = true;
			try
			{
				wasNullBeforeCheck = (wrapper.FolderDataSet == null);
			}
			catch { }
			checkFolderDS(wrapper);

			bool somethingChanged = false;

			if (wrapper.FolderDataSet == null) { return null; }

			if (wasNullBeforeCheck)
			{
				somethingChanged = true;
			}

			// The incoming dictation is first placed in a separate one-row data set and then
			// merged, so an existing row with the same key is updated rather than duplicated.
			DSFILELIST newDictTempDS = null;
			using (DSFILELIST dsWithNewDictation = newDictTempDS = FileListController.Instance.getEmptyDS())
			{
				DSFILELIST.DICTATIONRow drow = FileListController.Instance.createDictationRow(oProperties,ref newDictTempDS);
				if (drow==null) { return null; }
				newDictTempDS.DICTATION.AddDICTATIONRow(drow);
				newDictTempDS.AcceptChanges();

				if (wrapper == null)
				{
					return null;
				}

				if (wrapper.FolderDataSet == null)
				{
					return null;
				}

				try
				{
					// existingDictation holds the negation of MergeNewData's result: a true return
					// gives false here.
					var existingDictation = !wrapper.FolderDataSet.MergeNewData(newDictTempDS);
					somethingChanged = true;

					ModifiedDictationFolderType folderType = ModifiedDictationFolderType.Other;
					if (wrapper.IsTypistTrayInputFolder) { folderType = ModifiedDictationFolderType.TypistTrayInputFolder; }
					else if (wrapper.IsWaitingListFolder) { folderType = ModifiedDictationFolderType.WaitingList; }

					fireDictationCreatedOrModified(newDictTempDS, oProperties, existingDictation, folderType, wrapper.Path);

					// Typist-tray input folders also raise the tray's own change event, but only
					// when the caller asked for events.
					if (folderType == ModifiedDictationFolderType.TypistTrayInputFolder && somethingChanged && bRequestFireFolderContentsChangedEvent)
					{
						fireTranPendingFolderContentsChanged();
					}
				}
				catch (Exception ex)
				{
					Trace.LogError(ex);
				}
			}

			// Commits the merge so the grid sees a settled state before content events are raised.
			if (wrapper.FolderDataSet != null)
			{
				wrapper.FolderDataSet.AcceptChanges();
			}
			if (somethingChanged && bRequestFireFolderContentsChangedEvent)
			{
				fireFolderContentsChangedSingle(wrapper);
			}
			return wrapper;
		}

		/// <summary>
		/// Each subscriber gets its own asynchronous call, so a slow or failing handler does not
		/// block the watch thread or the other subscribers.
		/// </summary>
		private void fireDictationCreatedOrModified(DSFILELIST newDictTempDS, IDictationProperty dictProperties, bool existingDictation, ModifiedDictationFolderType folderType, string folderPath)
		{
			Trace.LogEnter("FolderDSManager", "fireDictationCreatedOrModified");
			if (DictationCreatedOrModified != null)
			{
				DictationCreatedOrModified.GetInvocationList().ForEach(d =>
				{
					try
					{
						((Action<DSFILELIST, IDictationProperty, bool, ModifiedDictationFolderType, string>)d).BeginInvoke(newDictTempDS, dictProperties, existingDictation, folderType, folderPath, null, null);
					}
					catch
					{
					}
				});
			}
		}

		/// <summary>
		/// Raised asynchronously with an empty argument; listeners reread the tray folders
		/// themselves.
		/// </summary>
		private void fireTranPendingFolderContentsChanged()
		{
			if (TranPendingFolderContentsChanged != null)
			{
				TranPendingFolderContentsChanged.BeginInvoke(this, EventArgs.Empty, null, null);
			}
		}

		/// <summary>
		/// For each affected wrapper, notifies every folder ID whose wrapper has the same path, so
		/// IDs sharing one watch all refresh. The typist-tray event is raised once at the end if
		/// any affected wrapper is a tray input folder, and only when FolderContentsChanged has
		/// subscribers, since the flag is computed inside that check.
		/// </summary>
		private void fireFolderContentsChanged(Dictionary<WatchedFolderWrapper, WatchedFolderWrapper> hshWatchedFolderWrappers)
		{
			bool bFolderTrayChanged = false;
			if (FolderContentsChanged != null)
			{
				if (hshWatchedFolderWrappers.Count == 0) { return; }
				foreach (WatchedFolderWrapper wrapper in hshWatchedFolderWrappers.Values)
				{
					if (wrapper != null)
					{
						if (!bFolderTrayChanged)
						{
							bFolderTrayChanged = wrapper.IsTypistTrayInputFolder;
						}
						try
						{
							foreach (KeyValuePair<string, WatchedFolderWrapper> pair in m_hshDSByID)
							{
								WatchedFolderWrapper currentWrapper = pair.Value;
								string key = pair.Key;
								if (currentWrapper.Path == wrapper.Path)
								{
									FolderContentsChanged(key, currentWrapper.Type);
								}
							}
						}
						catch {}
					}
				}
			}
			if (bFolderTrayChanged)
			{
				fireTranPendingFolderContentsChanged();
			}
		}

		/// <summary>
		/// Notifies every ID whose map entry is this exact wrapper object, matched by reference;
		/// keys are copied first so listeners may change the ID map.
		/// </summary>
		private void fireFolderContentsChangedSingle(WatchedFolderWrapper w)
		{
			if (FolderContentsChanged != null)
			{
				string[] keys = new string[m_hshDSByID.Count];
				m_hshDSByID.CopyKeys(keys,0);
				keys.ForEach(k =>
				{
					WatchedFolderWrapper x;
					if (k != null && m_hshDSByID.TryGetValue(k, out x) && x == w)
					{
						FolderContentsChanged(k, x.Type);
					}
				});
			}
		}

		private void fireFolderPropertiesChanged(string sFolderID, FolderType folderType)
		{
			Trace.LogEnter("FolderDSManager","fireFolderPropertiesChanged","{0}",new object[]{sFolderID});
			if (FolderPropertiesChanged!=null)
			{
				FolderPropertiesChanged(sFolderID,folderType);
			}
		}

		private void checkFolderDS(WatchedFolderWrapper wrapper)
		{
			checkFolderDS(wrapper, true, null);
		}

		/// <summary>
		/// Loads the folder's data set on demand. Double-checked locking under
		/// DataSetResettingLockObject keeps two threads from both scanning the folder; if the
		/// directory is gone the data set is cleared instead.
		/// </summary>
		private void checkFolderDS(WatchedFolderWrapper wrapper, bool bUseCache, GetDictationPropertiesOfAllFilesResult alreadyLoadedDictFileInfos = null)
		{
			Trace.LogEnter("FolderDSManager","checkFolderDS");
			if(DirectoryHelper.directoryExistsWithTimeout(wrapper.Path))
			{
				if (wrapper.FolderDataSet==null) 
				{
					lock (wrapper.DataSetResettingLockObject)
					{
						if (wrapper.FolderDataSet==null) 
						{
							if (alreadyLoadedDictFileInfos != null)
							{
								wrapper.FolderDataSet = FileListController.Instance.getFolderDS(alreadyLoadedDictFileInfos.DictationProperties);
							}
							else
							{
								SimpleFileInfo[] fileInfos = null;
								wrapper.FolderDataSet = getFolderDS(wrapper.Path,wrapper.Recursive, bUseCache, ref fileInfos);								
							}
						}
					}
				}
			}
			else
			{
				//call clearDataObjects to avoid events after a directory delete
				wrapper.clearDataObjects();
			}

			return;
		}

		private DSFILELIST getFolderDS(string path,bool recursive, bool useCache, ref SimpleFileInfo[] fileInfos)
		{
			return FileListController.Instance.getFolderDS(path,recursive, useCache , ref fileInfos);
		}

		private void onUserSettingsChanged(UserSettingsChangedEventArgs e)
		{
			Trace.LogEnter("FolderDSManager","onUserSettingsChanged");
			setPollingConfiguration();
		}

		/// <summary>
		/// Pushes polling settings to the directory controller only when one of them changed. The
		/// setting is in seconds and converted to milliseconds; for example 30 becomes 30000. When
		/// polling is off the stored interval becomes 0 and the controller's interval is left as it
		/// was.
		/// </summary>
		internal void setPollingConfiguration()
		{
			Trace.LogEnter("FolderDSManager", "setPollingConfiguration");
			bool enabled = UserSettController.QuickAccess.List_PollingEnabled;
			int interval = UserSettController.QuickAccess.List_PollingInterval * 1000; // in [s]
			bool enabledWindowsNetworkFolderPolling = UserSettController.QuickAccess.List_PollingWindowsNetworkFoldersEnabled;
			if (enabled != m_bPollingEnabled || interval != m_iPollingInterval || enabledWindowsNetworkFolderPolling != _windowsNetworkFolderPollingEnabled)
			{
				m_bPollingEnabled = enabled;
				_windowsNetworkFolderPollingEnabled = enabledWindowsNetworkFolderPolling;

				m_dirController.PollingEnabled = m_bPollingEnabled;
				m_dirController.PollingWindowsNetworkFoldersEnabled = _windowsNetworkFolderPollingEnabled;

				if (!m_bPollingEnabled) { interval = 0; }

				if (m_bPollingEnabled && interval != m_dirController.PollingIntervall)
				{					
					m_dirController.PollingIntervall = interval;
				}
				m_iPollingInterval = interval;
			}
		}

		/// <summary>
		/// Returns null for unknown IDs; several IDs may return the same wrapper.
		/// </summary>
		private WatchedFolderWrapper getWrapperByID(string sID)
		{
			Trace.LogEnter("FolderDSManager","getWrapperByID","{0}",new object[]{sID});
			if (!isFolderWatched(sID)) {return null;}
			return m_hshDSByID[sID];
		}

		private WatchedFolderWrapper getWrapperByHandle(int iHandle)
		{
			Trace.LogEnter("FolderDSManager","getWrapperByHandle","{0}",new object[]{iHandle});
			if (!m_hshDSByHandle.ContainsKey(iHandle)) {return null;}
			return m_hshDSByHandle[iHandle];
		}

		/// <summary>
		/// Lookups are normalised to lower case with a trailing backslash, so x:\A\B and x:\a\b\
		/// find the same entry.
		/// </summary>
		private WatchedFolderWrapper getWrapperByPath(string sPath)
		{
			Trace.LogEnter("FolderDSManager","getWrapperByPath","{0}",new object[]{sPath});
			sPath = DirectoryHelper.addMissingBackslash(sPath.ToLower());
			lock(m_hshDSByPath.SyncRoot)
			{
				if (!m_hshDSByPath.ContainsKey(sPath)) {return null;}
				return m_hshDSByPath[sPath];
			}
		}

		/// <summary>
		/// Folders may be watched more than once with different id's. We only monitor those folders once. So in this method we return all those wrappers
		/// which have to be notified in case of a change in the provided path.
		/// For example: the method parameter sPath is set to X:\A\B\C\ and this sPath is  watched by the following wrappers sharing that path: 
		/// X:\A\B, X:\A\B\C, X:\D (path is X:\A\B\C\ again), X:\A\ so X:\A\B, X:\A\B\C and X:\A\ would be returned.
		/// Related issues: TT5.1.3-15838-2 and NSTFL00002691
		/// </summary>
		private List<WatchedFolderWrapper> getParentWrappersByPath(string sPath)
		{
			// A null path is treated as an empty string before normalising, so the prefix test
			// below does not throw.
			Trace.LogEnter("FolderDSManager","getParentWrappersByPath","{0}",new object[] {sPath});
			if (sPath == null)
			{
				sPath = "";
			}
			sPath = DirectoryHelper.addMissingBackslash(sPath.ToLower());
			List<WatchedFolderWrapper> parentWrappers = new List<WatchedFolderWrapper>(5);
			WatchedFolderWrapper wrapper = null;
			string wrapperPath = "";
			lock(m_hshDSByPath.SyncRoot)
			{
				// iterate through all watched folders
				foreach(KeyValuePair<string, WatchedFolderWrapper> pair in m_hshDSByPath)
				{
					wrapper = pair.Value;
					if (wrapper != null)
					{
						wrapperPath = wrapper.Path == null ? "" : wrapper.Path.ToLower();
						// Plain prefix comparison on lower-cased paths; every wrapper whose path
						// starts sPath is returned.
						if (sPath.StartsWith(wrapperPath))
						{
							parentWrappers.Add(wrapper);
						}
					}
				}
			}
			return parentWrappers;
		}

		/// <summary>
		/// Linear scan of the ID map used by removeWatchedFolder to learn whether any remaining ID
		/// still refers to a path; the first match is enough.
		/// </summary>
		private WatchedFolderWrapper getWrapperByPathFromIDHashtable(string sPath)
		{
			Trace.LogEnter("FolderDSManager","getWrapperByPathFromIDHashtable","{0}",new object[]{sPath});
			lock(m_hshDSByID.SyncRoot)
			{
				sPath = DirectoryHelper.addMissingBackslash(sPath.ToLower());
				foreach(WatchedFolderWrapper wrapper in m_hshDSByID.Values)
				{					
					if ( wrapper!=null && wrapper.Path.ToLower()==sPath )
					{
						return wrapper;
					}
				}
			}
			return null;
		}

	}
}

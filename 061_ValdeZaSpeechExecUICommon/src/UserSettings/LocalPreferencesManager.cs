/*
 * Keeps one user's local UI preferences in a typed DataSet that is read from an XML file on
 * construction and written back by save. Those preferences are window bounds and state, grid
 * column layouts, UI item visibility and width, filters, the last file, updater runs and folder
 * selection and expansion. A single static instance is built by create() and reached through I.
 * The helper managers are constructed over tables of that same DataSet, so whatever they change is
 * written whenever safeUpdatePreferences saves. Some store methods save at once, while others only
 * change rows and rely on a later save or Dispose. The startup counter and the teaser switch reuse
 * window-state rows, with the value kept in the stored left coordinate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Win.UltraWinGrid;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class LocalPreferencesManager : IDisposable
	{
		/// <summary>
		/// Defaults for newly created grid-column and window-state rows. The visible position of
		/// 1000 is also given to every hidden column, so hidden columns order after visible ones on
		/// load and on store.
		/// </summary>
		private const int DEFAULT_COLUMN_WIDTH = 150;
		private const bool DEFAULT_COLUMN_VISIBLE = false;
		private const int DEFAULT_COLUMN_VISIBLEPOSITION = 1000;
		private const int DEFAULT_COLUMN_SORT_TYPE = 0;
		private const int DEFAULT_FORM_WIDTH = 640;
		private const int DEFAULT_FORM_HEIGHT = 400;
		private const string UNDERSCORE = "_";

		/// <summary>
		/// Base file name inside the preference folder; getUserFileName may append a user-name
		/// suffix to it.
		/// </summary>
		private const string LOCAL_PREFS_FILENAME = "local_preferences";
		/// <summary>
		/// Suffix of the startup-count and teaser keys. Changing it makes lookups miss the old
		/// rows, so both values read as 0 or false again.
		/// </summary>
		public const string CURRENT_TEASER_VERSION = "9.1";

		/// <summary>
		/// The singleton; null until create() runs, and replaced by each later create() call.
		/// </summary>
		static private LocalPreferencesManager m_Instance;

		/// <summary>
		/// True only while loadGridColumnSettings applies stored settings. storeGridColumnSettings
		/// returns without writing while it is set, so a store made during a load cannot overwrite
		/// rows with a half-applied layout.
		/// </summary>
		private bool m_bInLoadGridColumnAttributes = false;

		private string m_sFilePath;
		// SHN1.5FTS_WKLST [s]
		private SelectedFolderManager m_selectedFoldersManager;
		private AutoSelectFormManager m_autoSelectFormManager;
		private LastFileManager m_lastFileManager;
		private UpdaterInfoManager m_updaterManager;
		private HiddenDictPropertiesInfoManager m_hiddenDictPropsManager;
		private FilteringInfoManager m_filteringInfoManager;
		private UIItemInfoManager m_uiItemInfoManager;
		private FolderExpandedStateManager m_folderExpandedStateManager;
		// SHN1.5FTS_WKLST [e]

		DSLOCALPREFS m_clientDataSet = new DSLOCALPREFS();

		/// <summary>
		/// Set by loadDataset. It is false only when reading an existing file failed with a non-XML
		/// exception. While false, the grid and form methods do nothing, and storeDataset deletes
		/// the old file before writing.
		/// </summary>
		bool m_bClientInitialisedSuccessfully = true;

		/// <summary>
		/// Full path of the XML file that this instance reads and writes.
		/// </summary>
		string m_sActualClientFileName = String.Empty;

		/// <summary>
		/// Works out the file name, makes sure the folder exists and loads the file into
		/// m_clientDataSet. It then builds each helper manager over one table of that DataSet, so
		/// their edits end up in the XML that save writes.
		/// </summary>
		private LocalPreferencesManager(string file_path)
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"LocalPreferencesManager",
							"{0}",
							file_path );

			m_sFilePath = file_path;

			// The file name is appended to file_path without a separator, so the folder path must
			// already end with one.
			m_sActualClientFileName = getUserFileName(file_path);
			DirectoryHelper.createDirectory(file_path);

			//client settings
			loadDataset(m_sActualClientFileName, m_clientDataSet, ref m_bClientInitialisedSuccessfully);

			// SHN1.5FTS_WKLST [s]
			m_selectedFoldersManager = new SelectedFolderManager(m_clientDataSet.SELECTED_FOLDERS);
			m_autoSelectFormManager = new AutoSelectFormManager(m_clientDataSet.AUTO_SELECT_FORM);
			m_lastFileManager = new LastFileManager(m_clientDataSet.LAST_FILE);
			m_updaterManager = new UpdaterInfoManager(m_clientDataSet.UPDATER);
			m_hiddenDictPropsManager = new HiddenDictPropertiesInfoManager(m_clientDataSet.HIDDEN_DICTPROPS);
			m_filteringInfoManager = new FilteringInfoManager(m_clientDataSet.FILTERING);
			m_uiItemInfoManager = new UIItemInfoManager(m_clientDataSet.UIITEMINFO);
			m_folderExpandedStateManager = new FolderExpandedStateManager(m_clientDataSet.FOLDEREXPSTATE);
			// SHN1.5FTS_WKLST [e]
		}

		private SelectedFolderManager SelectedFolders
		{
			get
			{
				return m_selectedFoldersManager;
			}
		}

		private FolderExpandedStateManager FoldersExpandedState
		{
			get
			{
				return m_folderExpandedStateManager;
			}
		}

		public string LocalPreferencesFilePath
		{
			get
			{
				return m_sFilePath;
			}
		}

		/// <summary>
		/// Saves the current instance before replacing it so that pending in-memory changes are not
		/// lost. The new instance then re-reads the file that was just written. The old instance is
		/// saved but not disposed.
		/// </summary>
		public static void create()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"create" );

			if (m_Instance != null)
			{
				safeUpdatePreferences();
			}

			createNewInstance();
		}

		private static void createNewInstance()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"createNewInstance" );

			// The constructor reads the file, so the new instance reflects what is on disk at this
			// moment.
			m_Instance = new LocalPreferencesManager(DirectoryHelper.LOCAL_USER_PREF_FOLDER);
		}

		private void save()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"save" );

			// The success flag is passed as storeDataset's third argument. When loading failed,
			// the existing file is removed before the DataSet is written.
			storeDataset(m_sActualClientFileName, m_clientDataSet, m_bClientInitialisedSuccessfully);
		}

		/// <summary>
		/// Returns null before create() has been called, so callers must create first.
		/// </summary>
		static public LocalPreferencesManager I
		{
			get
			{
				return m_Instance;
			}
		}

		/// <summary>
		/// Saves whichever instance is current in m_Instance, not necessarily the receiver of the
		/// call that triggered it. It does nothing when no instance exists, and any exception from
		/// writing is swallowed.
		/// </summary>
		public static void safeUpdatePreferences()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"safeUpdatePreferences" );

			if (m_Instance != null)
			{
				try
				{
					m_Instance.save();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Any exception from the manager is logged and not rethrown. The change stays in memory
		/// until the next save.
		/// </summary>
		public void clearFolderExpandedStateInfo( int iRoleID, WorklistAppType appType )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"clearFolderExpandedStateInfo",
							"{0}",
							iRoleID );

			try
			{
				FoldersExpandedState.clearFolderExpandedStateInfo( iRoleID, (int)appType );
			}
			catch (System.Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		/// <summary>
		/// Returns null when the manager throws. What it returns for a folder with no stored state
		/// is decided by FolderExpandedStateManager.
		/// </summary>
		public FolderExpandedStateInfo loadFolderExpandedStateInfo( int iRoleID,
																	WorklistAppType appType,
																	string sFolderID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadFolderExpandedStateInfo",
							"{0}, {1}",
							iRoleID,
							sFolderID );

			try
			{
				return FoldersExpandedState.getInfoForFolder( iRoleID, (int)appType, sFolderID );
			}
			catch (System.Exception ex)
			{
				Trace.LogError(ex);
			}

			return null;
		}

		/// <summary>
		/// Only updates the in-memory table; the state reaches disk on the next
		/// safeUpdatePreferences or Dispose.
		/// </summary>
		public void storeFolderExpandedStateInfo( int iRoleID,
												  WorklistAppType appType,
												  string sFolderID,
												  bool bExpanded )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeFolderExpandedStateInfo",
							"{0}, {1}, {2}",
							iRoleID,
							sFolderID,
							bExpanded );

			try
			{
				FoldersExpandedState.setInfoForFolder( iRoleID, (int)appType, sFolderID, bExpanded );
			}
			catch (System.Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		public UIItemInfoWithWidth loadUIItemInfoWithWidth( int iRoleID, string uiItemID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadUIItemInfoWithWidth",
							"{0}, {1}",
							iRoleID,
							uiItemID );

			return m_uiItemInfoManager.getInfoWithWidthForID( iRoleID, uiItemID );
		}

		public UIItemInfo loadUIItemInfo( int iRoleID, string uiItemID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadUIItemInfo",
							"{0}, {1}",
							iRoleID,
							uiItemID );

			return m_uiItemInfoManager.getInfoForID( iRoleID, uiItemID );
		}

		/// <summary>
		/// Saves to disk immediately after the change. storeUIItemInfoWithoutSave is the variant
		/// for callers that change many items and save once.
		/// </summary>
		public void storeUIItemInfo( int iRoleID, string uiItemID, bool bVisible )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeUIItemInfo",
							"{0}, {1}, {2}",
							iRoleID,
							uiItemID,
							bVisible );

			m_uiItemInfoManager.setInfo( iRoleID, uiItemID, bVisible );
			safeUpdatePreferences();
		}

		/// <summary>
		/// No save here; the caller should call safeUpdatePreferences after the batch, or rely on
		/// Dispose.
		/// </summary>
		public void storeUIItemInfoWithoutSave( int iRoleID, string uiItemID, bool bVisible )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeUIItemInfoWithoutSave",
							"{0}, {1}, {2}",
							iRoleID,
							uiItemID,
							bVisible );

			m_uiItemInfoManager.setInfo( iRoleID, uiItemID, bVisible );
		}

		/// <summary>
		/// Uses the width overload of setInfo and saves immediately.
		/// </summary>
		public void storeUIItemInfoWithWidth( int iRoleID, string uiItemID, int iNewWidth )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeUIItemInfoWithWidth",
							"{0}, {1}, {2}",
							iRoleID,
							uiItemID,
							iNewWidth );

			m_uiItemInfoManager.setInfo( iRoleID, uiItemID, iNewWidth );
			safeUpdatePreferences();
		}

		public FilteringInfo loadFilteringInfo( int iRoleID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadFilteringInfo",
							"{0}",
							iRoleID );

			return m_filteringInfoManager.getInfoForRole( iRoleID );
		}

		/// <summary>
		/// Records whether filtering is active together with the filter definition, then saves.
		/// </summary>
		public void storeFilteringInfo( int iRoleID,
										bool bFilterActive,
										GridFilter gridFilter )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeFilteringInfo",
							"{0}, {1}",
							iRoleID,
							bFilterActive );

			m_filteringInfoManager.setInfo( iRoleID, bFilterActive, gridFilter );
			safeUpdatePreferences();
		}

		public HiddenDictPropertiesInfo loadHiddenDictationPropertiesInfo( int iRoleID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadHiddenDictationPropertiesInfo",
							"{0}",
							iRoleID );

			return m_hiddenDictPropsManager.getInfoForRole( iRoleID );
		}

		public void storeHiddenDictationPropertiesInfo( int iRoleID,
														StringCollection collHiddenDictPropIDs )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeHiddenDictationPropertiesInfo",
							"{0}",
							iRoleID );

			m_hiddenDictPropsManager.setInfoForRole( iRoleID, collHiddenDictPropIDs );
			safeUpdatePreferences();
		}

		public UpdaterInfo loadUpdaterInfo( int iRoleID, string sUpdateMethod )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadUpdaterInfo",
							"{0}, {1}",
							iRoleID,
							sUpdateMethod );

			return m_updaterManager.getInfoForRole( iRoleID, sUpdateMethod );
		}

		public void storeUpdaterInfo( int iRoleID, string sUpdateMethod, DateTime datLastRun )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeUpdaterInfo",
							"{0}, {1}, {2}",
							iRoleID,
							sUpdateMethod,
							datLastRun );

			m_updaterManager.setInfoForRole( iRoleID, sUpdateMethod, datLastRun );
			safeUpdatePreferences();
		}

		public LastFileInfo loadLastFile( int iRoleID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadLastFile",
							"{0}",
							iRoleID );

			return m_lastFileManager.getInfoForRole( iRoleID );
		}

		public void storeLastFile( int iRoleID,
								   string sWorkFileSpec,
								   string sOrigFileSpec )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeLastFile",
							"{0}, {1}, {2}",
							iRoleID,
							sWorkFileSpec,
							sOrigFileSpec );

			m_lastFileManager.setInfoForRole( iRoleID, sWorkFileSpec, sOrigFileSpec );
			safeUpdatePreferences();
		}

		/// <summary>
		/// Clears by storing empty work and original file specs rather than removing the role's
		/// entry, then saves.
		/// </summary>
		public void clearLastFile( int iRoleID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"clearLastFile",
							"{0}",
							iRoleID );

			m_lastFileManager.setInfoForRole( iRoleID, "", "" );
			safeUpdatePreferences();
		}

		public SelectedFolderInfo loadSelectedFolderInfo( int iRoleID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadSelectedFolderInfo",
							"{0}",
							iRoleID );

			return SelectedFolders.getInfoForRole( iRoleID );
		}

		/// <summary>
		/// Not saved immediately, unlike storeLastFile.
		/// </summary>
		public void storeSelectedFolderInfo( int iRoleID, FolderType folderType, string sPath )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeSelectedFolderInfo",
							"{0}, {1}",
							iRoleID,
							sPath );

			SelectedFolders.setInfoForRole( iRoleID, folderType, sPath );
		}

		/// <summary>
		/// The role is fixed at 0, so auto-select settings are shared by all roles.
		/// </summary>
		public AutoSelectFormInfo loadAutoSelectFormInfo( string formID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadAutoSelectFormInfo",
							"{0}",
							formID );

			return m_autoSelectFormManager.getInfoForForm( 0, formID );
		}

		public void storeAutoSelectFormInfo( string formID, bool bDisplayed, int iStoredValue )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeAutoSelectFormInfo",
							"{0}, {1}, {2}",
							formID,
							bDisplayed,
							iStoredValue );

			m_autoSelectFormManager.setInfo( 0/*iRoleID only for compatibility reason was left here, but not used any more*/,
											 formID,
											 bDisplayed,
											 iStoredValue );
		}

		/// <summary>
		/// Finds or creates the row keyed by executable, form, grid, band and column. Visibility
		/// and visible position are always written. Sort type, sort position and width are written
		/// only when moveSettingsFromServer is false, and every caller here passes false. Rows
		/// change only in memory.
		/// </summary>
		void storeColumnSettingsClient( bool moveSettingsFromServer,
										string sFormName,
										string sGridName,
										int iBandIndex,
										string sColumnName,
										int iColumnWidth,
										bool bColumnVisible,
										int iColumnVisiblePosition,
										SortIndicator sortType,
										int iColumnSortedPos )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeColumnSettingsClient",
							"{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}",
							moveSettingsFromServer,
							sFormName,
							sGridName,
							iBandIndex,
							sColumnName,
							iColumnWidth,
							bColumnVisible,
							iColumnVisiblePosition,
							iColumnSortedPos );

			if (m_bClientInitialisedSuccessfully == false)
			{
				return;
			}

			DSLOCALPREFS.GRIDCOLUMNSRow row =
				getGridColumnRowClient(sFormName, sGridName, iBandIndex, sColumnName);

			if (row == null)
			{
				row = createGridColumnRowClient(sFormName, sGridName, iBandIndex, sColumnName);
			}

			if (row != null)
			{
				row.GRID_COLUMN_VISIBLE = bColumnVisible;
				row.GRID_COLUMN_VISIBLEPOSITION = iColumnVisiblePosition;

                // don't store sorting and width information if user doesn't want it.
                // this is the case when lpm file is restored from server.
                if (moveSettingsFromServer == false)
                {
                    // Example: a column sorted Descending at sort index 1 stores its sort type and
                    // position 1. An unsorted column stores DEFAULT_COLUMN_SORT_TYPE and position
                    // -1, so loading never adds it to the band's sorted columns.
                    bool isColumnSorted = isGridColumnSorted(sortType);

                    row.GRID_COLUMN_SORT_TYPE = isColumnSorted ? (int)sortType : DEFAULT_COLUMN_SORT_TYPE;
                    row.GRID_COLUMN_SORT_POS = isColumnSorted ? iColumnSortedPos : -1;
                    row.GRID_COLUMN_WIDTH = iColumnWidth;
                }
			}
		}

		/// <summary>
		/// Only Ascending and Descending count as sorted; None and any other value do not.
		/// </summary>
		private bool isGridColumnSorted( SortIndicator sortIndicator )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"isGridColumnSorted" );

			return ( sortIndicator == SortIndicator.Ascending ||
					 sortIndicator == SortIndicator.Descending );
		}

		/// <summary>
		/// Delegates with moveSettingsFromServer set to false, so width and sort data are always
		/// stored.
		/// </summary>
		private void storeColumnSettings( string sFormName,
										  string sGridName,
										  int iBandIndex,
										  string sColumnName,
										  int iColumnWidth,
										  bool bColumnVisible,
										  int iColumnVisiblePosition,
										  SortIndicator sortType,
										  int iColumnSortedPos )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeColumnSettings",
							"{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}",
							sFormName,
							sGridName,
							iBandIndex,
							sColumnName,
							iColumnWidth,
							bColumnVisible,
							iColumnVisiblePosition,
							iColumnSortedPos );

			storeColumnSettingsClient( false,
									   sFormName,
									   sGridName,
									   iBandIndex,
									   sColumnName,
									   iColumnWidth,
									   bColumnVisible,
									   iColumnVisiblePosition,
									   sortType,
									   iColumnSortedPos );
		}

		/// <summary>
		/// load all grid column attributes
		/// </summary>
		public bool loadGridColumnSettings( UltraGrid g, string sGridAdditionalID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadGridColumnSettings",
							"{0}",
							sGridAdditionalID );

			return ( loadGridColumnSettings( g, sGridAdditionalID, null, null ) );
		}

		/// <summary>
		/// columnsOrder and columnsHidden are comma-separated column keys. When columnsOrder is
		/// non-empty, they replace the stored visibility and positions, while stored width and sort
		/// still apply.
		/// </summary>
		public bool loadGridColumnSettings( UltraGrid g,
											string sGridAdditionalID,
											string columnsOrder,
											string columnsHidden )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadGridColumnSettings",
							"{0}, {1}, {2}",
							sGridAdditionalID,
							columnsOrder,
							columnsHidden );

			return ( loadGridColumnSettings( g, sGridAdditionalID, columnsOrder, columnsHidden, g.Name ) );
		}

		/// <summary>
		/// gridName replaces g.Name in the lookup key, so one grid can load a layout that was
		/// stored under another name.
		/// </summary>
		public bool loadGridColumnSettings( UltraGrid g,
											string sGridAdditionalID,
											string columnsOrder,
											string columnsHidden,
											string gridName )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadGridColumnSettings",
							"{0}, {1}, {2}, {3}",
							sGridAdditionalID,
							columnsOrder,
							columnsHidden,
							gridName );

			return ( loadGridColumnSettings( g, sGridAdditionalID, columnsOrder, columnsHidden, gridName, true ) );
		}

		/// <summary>
		/// Loads each band's rows for this executable and band. A main grid matches on form and
		/// grid name; otherwise only the grid name is matched, so the layout is found whatever form
		/// hosts the grid. The method applies hidden state and position, width for band 0,
		/// re-applies positions in order and then rebuilds the sort. It returns true once any
		/// stored row matched an existing column.
		/// </summary>
		public bool loadGridColumnSettings( UltraGrid g,
											string sGridAdditionalID,
											string columnsOrder,
											string columnsHidden,
											string gridName,
											bool isItMainGrid )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadGridColumnSettings",
							"{0}, {1}, {2}, {3}, {4}",
							sGridAdditionalID,
							columnsOrder,
							columnsHidden,
							gridName,
							isItMainGrid );


			// Apply the grid column layout stored in via LocalPreferencesManager
			if (m_bClientInitialisedSuccessfully == false ||
				g == null ||
				g.DisplayLayout == null ||
				g.DisplayLayout.Bands.Count == 0)
			{
				return false;
			}

			bool bResult = false;

			// The form name is part of the row key, so the grid must already be placed on a form.
			string sFormName = g.FindForm().Name;
			string sGridName = gridName + sGridAdditionalID;
			// Every query is limited to rows stored by this executable; the band index is added
			// per band.
			string sSQLFilterBase = EXENameSQLFilter + " AND GRID_BAND_INDEX={0}";
			string sSQLFilter;
			string sAdditionalFilter;
			SortedList colsOrder = new SortedList();
			StringCollection strHiddenCols = new StringCollection();


			// Example: "Name,Date,Size" maps Name to 0, Date to 1 and Size to 2. Keys must be
			// distinct, because SortedList.Add throws on a repeat, and that happens before the try
			// block.
			if (columnsOrder != null && columnsOrder.Length > 0)
			{
				string[] colsOrderLst = new string[]{};
				int counter = 0;
				colsOrderLst = columnsOrder.Split(new char[]{','});
				foreach (string actCol in colsOrderLst)
				{
					colsOrder.Add(actCol, counter++);
				}
			}

			if (columnsHidden != null &&
				columnsHidden.Length > 0)
			{
					// Matching against this list is case-sensitive and exact, so key spelling must
					// agree with the grid's column keys.
					strHiddenCols.AddRange(columnsHidden.Split(new char[]{','}));
			}

			// Set before the try and reset in finally, so early returns and swallowed exceptions
			// still re-enable storing.
			m_bInLoadGridColumnAttributes = true;
			try
			{
				int iBandCount = g.DisplayLayout.Bands.Count;
                int iControlPos = 0;
				UltraGridBand band;
                // Maps position to the key of each visible column, so the second pass can walk
                // positions in ascending order. If two columns share a position, the later one
                // replaces the earlier.
                SortedList<int, string> listSortedByPos = new SortedList<int, string>();

				for (int iBand = 0; iBand < iBandCount; iBand++)
				{
					band = g.DisplayLayout.Bands[iBand];

					sSQLFilter = string.Format(sSQLFilterBase, NumberHelper.intToInnerString(band.Index));

					ColumnsCollection cols = band.Columns;
                    // An empty band ends the whole load with false. Earlier bands keep what was
                    // already applied, and the finally block still clears the load flag.
                    if (cols.Count == 0)
                    {
                        return false;
                    }
					// Existing sorting is dropped even when no stored rows are found, so a band
					// with no saved layout ends up unsorted.
					band.SortedColumns.Clear();

                    sAdditionalFilter = string.Empty;

                    if (isItMainGrid)
                    {
                         // Single quotes are doubled because they delimit string literals in
                         // DataTable.Select expressions.
                         sAdditionalFilter = " AND FORM_NAME='" + sFormName.Replace("'", "''") + "' AND GRID_NAME='" + sGridName.Replace("'", "''") + "'";
                    }
                    else
                    {
                        sAdditionalFilter = " AND GRID_NAME='" + sGridName.Replace("'", "''") + "'";
                    }

					// Visible rows come first, in ascending stored position, so they are handled
					// before hidden ones.
					string cmd_row_sort = "GRID_COLUMN_VISIBLE DESC, GRID_COLUMN_VISIBLEPOSITION ASC";

                    DataRow[] rows = null;

					try
					{
						// If the filter expression fails, the band is treated as having no stored
						// rows.
						rows = m_clientDataSet.GRIDCOLUMNS.Select( sSQLFilter + sAdditionalFilter, cmd_row_sort );
					}
					catch (System.Exception /*ex*/)
					{
						rows = null;
					}


                    // Stored sort position mapped to row; the SortedList keeps ascending key order
                    // for the later sort rebuild. A repeated sort position makes Add throw, and
                    // the outer catch absorbs it, which stops the load for all remaining columns
                    // and bands.
                    SortedList cmd_by_pos = new SortedList();

					if (rows != null && rows.Length > 0)
					{
						UltraGridColumn col;
                        string innerColumnName = null;

                        listSortedByPos.Clear();

						foreach (DSLOCALPREFS.GRIDCOLUMNSRow row in rows)
						{
							col = null;
                            innerColumnName = null;
							try
							{
                                innerColumnName = row == null ? null : row.GRID_COLUMN_NAME;
								// Rows whose column no longer exists in the grid are skipped, and
								// they do not count toward bResult.
								if (string.IsNullOrEmpty(innerColumnName) == false &&
                                    cols.Exists(innerColumnName))
								{
									col = cols[row.GRID_COLUMN_NAME];
								}

							}
							catch (System.Exception /*ex*/)
							{
								col = null;
							}

							if (col != null)
							{
								// SortedColoumns throws Exception: GOT _Band as a parent rather than Nothing.
								try
								{
                                    // Override case. Example: order "A,B" with hidden "C" gives A
                                    // position 0 and B position 1, C becomes hidden at 1000, and
                                    // an unlisted visible column D goes to 1000.
                                    if (colsOrder.Count != 0)
                                    {
                                        col.Hidden = strHiddenCols.Contains ( innerColumnName );
                                        if (col.Hidden == true)
                                        {
                                            iControlPos = DEFAULT_COLUMN_VISIBLEPOSITION;
                                        }
                                        else
                                        {
                                            iControlPos = colsOrder.ContainsKey (innerColumnName) == true ? (int) colsOrder [innerColumnName ] : DEFAULT_COLUMN_VISIBLEPOSITION;
                                        }

                                        col.Header.VisiblePosition = iControlPos;
                                    }
                                    else
                                    {
                                        // Stored case: hidden columns get 1000, and visible ones
                                        // get their stored position.
                                        col.Hidden = !row.GRID_COLUMN_VISIBLE;
                                        iControlPos = (col.Hidden == true) ? DEFAULT_COLUMN_VISIBLEPOSITION : row.GRID_COLUMN_VISIBLEPOSITION;
                                        col.Header.VisiblePosition = iControlPos;
                                    }

                                    // Only visible columns with a non-negative position take part
                                    // in the ordered re-application.
                                    if ( col.Hidden == false &&
                                         iControlPos >= 0 )
                                    {
                                        listSortedByPos [iControlPos] = innerColumnName;
                                    }
								}
								catch
								{
								}

                                // Widths are restored only for the top band and only for columns
                                // whose width is not locked.
                                if ( band.Index == 0 &&
                                     col.LockedWidth == false )
                                {
                                    // LoadWidth
                                    col.Width = row.GRID_COLUMN_WIDTH;
                                }

								SortIndicator getSort = getGridColumnSortType(row);
								if (isGridColumnSorted(getSort))
								{
                                    cmd_by_pos.Add ( row.GRID_COLUMN_SORT_POS, row );
								}

								// Set once a stored row matched a column, even if setting its
								// hidden state or position failed.
								bResult = true;
							}
						}

                        // Assigns positions again after all columns have been handled. Because
                        // this runs in ascending position order, the final assignment for each
                        // column follows the stored order instead of the row order used above.
                        foreach ( KeyValuePair<int, string> actPair in listSortedByPos )
                        {
                            try
                            {
                                cols [actPair.Value].Header.VisiblePosition = actPair.Key;
                            }
                            catch
                            {
                            }
                        }


                        if ( cmd_by_pos.Count > 0 )
                        {
                            // GetByIndex walks keys in ascending order, so the stored sort
                            // position becomes the priority in SortedColumns. The second argument
                            // is true for descending.
                            for ( int iCommand = 0; iCommand < cmd_by_pos.Count; iCommand++ )
                            {
                                DSLOCALPREFS.GRIDCOLUMNSRow row = cmd_by_pos.GetByIndex( iCommand ) as DSLOCALPREFS.GRIDCOLUMNSRow;

                                band.SortedColumns.Add( row.GRID_COLUMN_NAME,
                                                        getGridColumnSortType( row ) == SortIndicator.Descending );
                            }
                        }
					}
				}
			}
			catch
			{
			}
			finally
			{
				m_bInLoadGridColumnAttributes = false;
			}


			return bResult;
		}

		/// <summary>
		/// Uses no suffix, so the key is the grid's own name.
		/// </summary>
		public bool loadGridColumnSettings( UltraGrid g )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadGridColumnSettings" );

			return loadGridColumnSettings( g, "" );
		}

		public void storeGridColumnSettings( UltraGrid g )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeGridColumnSettings" );

			storeGridColumnSettings( g, "" );
		}

		public void storeGridColumnSettings( UltraGrid g, string sGridAdditionalID )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeGridColumnSettings",
							"{0}",
							sGridAdditionalID );

			storeGridColumnSettings( g, sGridAdditionalID, g.Name );
		}

		/// <summary>
		/// Skipped during a load or when the grid has no form. For each band, columns are split
		/// into visible and hidden, each group is ordered by its current VisiblePosition, and
		/// visible columns are stored before hidden ones, which get 1000. Only in-memory rows
		/// change here. The key always includes the form name.
		/// </summary>
		private void storeGridColumnSettings( UltraGrid g, string sGridAdditionalID, string gridName )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeGridColumnSettings",
							"{0}, {1}",
							sGridAdditionalID,
							gridName );

			if (m_bClientInitialisedSuccessfully == false ||
				m_bInLoadGridColumnAttributes ||
				g == null ||
				g.DisplayLayout == null ||
				g.DisplayLayout.Bands.Count == 0)
			{
				return;
			}

			Form frm = g.FindForm();

			if (frm == null)
			{
				return;
			}

			string sFormName = frm.Name;
			string sGridName = gridName + sGridAdditionalID;

			ColumnsCollection cols;
			UltraGridColumn col;

			foreach (UltraGridBand band in g.DisplayLayout.Bands)
			{
				cols = band.Columns;

				if (cols.Count > 0)
				{
					// 20 is only the initial capacity; the lists grow as needed.
					System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, UltraGridColumn>> visible_cols = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, UltraGridColumn>>( 20 );
					System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, UltraGridColumn>> hidden_cols = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, UltraGridColumn>>( 20 );

					for ( int iCol = 0; iCol < cols.Count; iCol++ )
					{
						col = cols [iCol];

						int iVisiblePos = col.Header.VisiblePosition;

						if ( col.Hidden == true )
						{
							hidden_cols.Add( new KeyValuePair<int, UltraGridColumn>( iVisiblePos, col ) );
						}
						else
						{
							visible_cols.Add( new KeyValuePair<int, UltraGridColumn>( iVisiblePos, col ) );
						}
					}

					// List.Sort is not stable, so columns that share a VisiblePosition may be
					// stored in any order.
					hidden_cols.Sort( MyCompareKey );
					visible_cols.Sort( MyCompareKey );

					System.Collections.Generic.List<KeyValuePair<int, UltraGridColumn>> [] all_cols = new System.Collections.Generic.List<KeyValuePair<int, UltraGridColumn>> [] { visible_cols, hidden_cols };

					foreach ( System.Collections.Generic.List<KeyValuePair<int, UltraGridColumn>> actList in all_cols )
					{
						for ( int iCol = 0; iCol < actList.Count; iCol++ )
						{
							col = actList [iCol].Value;

							storeColumnSettings( sFormName, sGridName,
											 band.Index, col.Key,
											 col.Width, !col.Hidden,
											 col.Hidden ? DEFAULT_COLUMN_VISIBLEPOSITION : col.Header.VisiblePosition,
											 col.SortIndicator,
											 getColumnSortedPosition( col, band.SortedColumns ) );

						}
					}
				}
			}
		}

		/// <summary>
		/// Orders pairs by visible position alone; the column is ignored.
		/// </summary>
		static private int MyCompareKey( System.Collections.Generic.KeyValuePair<int, UltraGridColumn> x,
										 System.Collections.Generic.KeyValuePair<int, UltraGridColumn> y )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"MyCompareKey" );

			return x.Key.CompareTo( y.Key );
		}


		/// <summary>
		/// Example: a band sorted by Date and then Name gives Name the index 1. Columns that are
		/// not sorted return -1.
		/// </summary>
		private int getColumnSortedPosition( UltraGridColumn col, SortedColumnsCollection sortedColsColl )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"getColumnSortedPosition" );

			if (sortedColsColl.Exists(col.Key))
			{
				return sortedColsColl.IndexOf(col);
			}

			return -1;
		}

		public void storeFormSettings( Form frm )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeFormSettings" );

			storeFormSettings( frm, null );
		}

		/// <summary>
		/// A minimized form is skipped, so its last normal bounds remain stored. The size is
		/// divided by the scale factor so that the stored value is unscaled; for example, a width
		/// of 960 at scale 1.5 is stored as 640. A missing row is created first, and the change is
		/// saved to disk at once.
		/// </summary>
		public void storeFormSettings( Form frm, string sFormIdentifier )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeFormSettings",
							"{0}",
							sFormIdentifier );

			if (m_bClientInitialisedSuccessfully == false ||
				frm == null)
			{
				return;
			}

			if (frm.WindowState == FormWindowState.Minimized)
			{
				return;
			}

			string sFormName = sFormIdentifier == null ? frm.Name : sFormIdentifier;

			DSLOCALPREFS.WINDOWSTATESRow row
				= getWindowStateRow(sFormName);

			if (row == null)
			{
				row = createWindowStateRow(sFormName);
			}

			try
			{
				int iWidth = frm.Width;
				int iHeight = frm.Height;

				FrmBase frmBase = frm as FrmBase;

				if (frmBase != null &&
					frmBase.ScaleFactor != SizeF.Empty)
				{
					iWidth = (int)(frm.Width / frmBase.ScaleFactor.Width);
					iHeight = (int)(frm.Height / frmBase.ScaleFactor.Height);
				}

				row.FORM_LEFT = frm.Left;
				row.FORM_TOP = frm.Top;
				row.FORM_WIDTH = iWidth;
				row.FORM_HEIGHT = iHeight;
				row.FORM_WINDOWSTATE = frm.WindowState == FormWindowState.Minimized ? (int)FormWindowState.Normal : (int)frm.WindowState;
			}
			catch
			{
			}

			safeUpdatePreferences();
		}


		/// <summary>
		/// For FrmBase forms, their RestoreSizeInFirstPaint and RestorePositionInFirstPaint flags
		/// decide what is restored; other forms restore both size and position.
		/// </summary>
		public void loadFormAttributes( Form frm )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadFormAttributes" );

			if (m_bClientInitialisedSuccessfully == false)
			{
				return;
			}

			bool bRestoreSize = true;
			bool bRestorePosition = true;

			FrmBase frmBase = frm as FrmBase;

			if (frmBase != null)
			{
				bRestoreSize = frmBase.RestoreSizeInFirstPaint;
				bRestorePosition = frmBase.RestorePositionInFirstPaint;
			}

			loadFormAttributes( frm, null, bRestoreSize, bRestorePosition );
		}

		/// <summary>
		/// Size is restored only for sizable border styles. MinimumSize is cleared while bounds are
		/// applied, so a stored size below the minimum can still be set, and it is put back at the
		/// end. Nothing is changed when no row exists. A stored Maximized state sets only the
		/// window state and leaves the bounds untouched.
		/// </summary>
		public void loadFormAttributes( Form frm, string sFormIdentifier, bool bRestoreSize, bool bRestorePosition )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadFormAttributes",
							"{0}, {1}, {2}",
							sFormIdentifier,
							bRestoreSize,
							bRestorePosition );

			if (!bRestoreSize && !bRestorePosition)
			{
				return;
			}

			if (m_bClientInitialisedSuccessfully == false ||
				frm == null)
			{
				return;
			}

			if (frm.FormBorderStyle != FormBorderStyle.Sizable &&
				frm.FormBorderStyle != FormBorderStyle.SizableToolWindow)
			{
				bRestoreSize = false;
			}

			string sFormName = sFormIdentifier == null ? frm.Name : sFormIdentifier;

			DSLOCALPREFS.WINDOWSTATESRow row
				= getWindowStateRow(sFormName);

			Size sizeMin = frm.MinimumSize;

			if (bRestoreSize)
			{
				frm.MinimumSize = Size.Empty;
			}

			bool bVisibleOnTheScreen = false;

			if (row != null)
			{
				try
				{
					// Manual start position makes the form keep the location set here instead of
					// one chosen by Windows.
					frm.StartPosition = FormStartPosition.Manual;
					frm.WindowState = (FormWindowState)row.FORM_WINDOWSTATE;

					if (frm.WindowState != FormWindowState.Maximized)
					{
						// The state is captured so it can be re-applied after bounds and size have
						// been changed.
						FormWindowState savedState = frm.WindowState;
						int left = bRestorePosition ? row.FORM_LEFT : frm.Left;
						int top = bRestorePosition ? row.FORM_TOP : frm.Top;
						int width = bRestoreSize ? row.FORM_WIDTH : frm.Width;
						int height = bRestoreSize ? row.FORM_HEIGHT : frm.Height;

						Rectangle newBounds = new Rectangle(left, top, width, height);

                        // Multimonitor support: Allow storage of form dimensions even if secondary monitor is not connected
                        //
                        // check if form is accessible on one of the screens (multi-screen/multi-display case)
                        try
                        {
                            foreach (Screen screen in Screen.AllScreens)
                            {
                                // Contains requires the whole rectangle to lie inside one screen's
                                // working area. A form that straddles two monitors, or that sits
                                // on a monitor that is now disconnected, counts as not visible.
                                if (screen.WorkingArea.Contains(newBounds))
                                {
                                    bVisibleOnTheScreen = true;
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }

                        frm.Bounds = newBounds;

                        if (!bVisibleOnTheScreen)
                        {
                            // Centers on the primary screen and clamps at 0. Example: on a
                            // 1920x1080 screen, an 800x600 form gets left 560 and top 240.
                            int newLeft = (Screen.PrimaryScreen.Bounds.Width - newBounds.Width) / 2;
                            frm.Left = (newLeft < 0 ? 0 : newLeft);

                            int newTop =(Screen.PrimaryScreen.Bounds.Height - newBounds.Height) / 2;
                            frm.Top = (newTop < 0 ? 0 : newTop);
                        }

                        if (bRestoreSize)
                        {
						    // ensure it
						    frm.Width = row.FORM_WIDTH;
                            // The stored size is applied again. The height is reduced by the
                            // caption height when the form has a Menu.
                            frm.Height = row.FORM_HEIGHT - (frm.Menu != null ? SystemInformation.CaptionHeight : 0);
					    }

						// restore WindowState
						frm.WindowState = savedState;
					}
				}
				catch
				{
				}
			}

			// Runs whether or not a row existed or an exception was swallowed, so the form always
			// gets its minimum size back.
			if (bRestoreSize)
			{
				frm.MinimumSize = new Size( sizeMin.Width, sizeMin.Height );
			}
		}

		/// <summary>
		/// Returns Normal when loading failed or when no row exists for the form.
		/// </summary>
		public FormWindowState getStoredFormState( Form frm )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"getStoredFormState" );

			if ( m_bClientInitialisedSuccessfully == false )
			{
				return FormWindowState.Normal;
			}

			return getStoredFormState( frm, null );
		}

		public FormWindowState getStoredFormState( Form frm, string sFormIdentifier )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"getStoredFormState",
							"{0}",
							sFormIdentifier );

			if (m_bClientInitialisedSuccessfully == false ||
				(frm == null && sFormIdentifier == null))
			{
				return FormWindowState.Normal;
			}

			// An empty identifier falls back to the form's name, just as null does.
			string sFormName = string.IsNullOrEmpty(sFormIdentifier) ? frm.Name : sFormIdentifier;

			DSLOCALPREFS.WINDOWSTATESRow row = getWindowStateRow(sFormName);

			if (row != null)
			{
				try
				{
					return (FormWindowState)row.FORM_WINDOWSTATE;
				}
				catch
				{
				}
			}

			return FormWindowState.Normal;
		}


		/// <summary>
		/// The app domain's friendly name, which is usually the executable file name. It keys every
		/// row, so several executables can share one preferences file.
		/// </summary>
		private string EXEName
		{
			get
			{
				return System.Threading.Thread.GetDomain().FriendlyName;
			}
		}

		private string EXENameSQLFilter
		{
			get
			{
				// Quotes are doubled for the DataTable.Select syntax.
				return "EXECUTABLE_NAME='" + EXEName.Replace("'", "''") + "' ";
			}
		}

		private string StartupCountID
		{
			get
			{
				return "WL_STARTUP_COUNT_" + CURRENT_TEASER_VERSION;
			}
		}

		private string DoNotShowTeasersID
		{
			get
			{
				return "WL_DO_NOT_SHOW_TEASERS_" + CURRENT_TEASER_VERSION;
			}
		}

		/// <summary>
		/// Enterprise non-admin installs get a per-user file with the user name appended after a
		/// dot. All other installs use the shared base name.
		/// </summary>
		private string getUserFileName( string sDirectory )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"getUserFileName",
							"{0}",
							sDirectory );

			if (AppType.I.IsEnterprise == true
				&& AppType.I.IsAdmin == false
				)
			{
				return sDirectory + LOCAL_PREFS_FILENAME + "." + ValdeZa.SpeechExec.Common.SystemSettings.SpeechExecEnvironment.I.UserName;
			}
			else
			{
				return sDirectory + LOCAL_PREFS_FILENAME;
			}
		}

		/// <summary>
		/// Resets the flag to true first. A missing file leaves the DataSet empty and the flag
		/// true. An XmlException marks the file as corrupt and deletes it while the flag stays
		/// true, so later saves write a new file. Any other exception sets the flag to false, which
		/// disables the grid and form methods.
		/// </summary>
		private void loadDataset(
			string sFileName,
			DataSet dataSet,
			ref bool bSuccessfulFlag )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"loadDataset",
							"{0}, {1}",
							sFileName,
							bSuccessfulFlag );

			bSuccessfulFlag = true;

			if (DirectoryHelper.CommonFastFileExists(sFileName) == true)
			{
				System.IO.FileStream fileStream = null;
				bool bDeleteFile = false;

				try
				{
					fileStream = new System.IO.FileStream( sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read );
					dataSet.BeginInit();
					dataSet.Clear();
					dataSet.ReadXml(fileStream);
					// Marks the loaded rows as unchanged, so only edits made after loading count
					// as changes.
					dataSet.AcceptChanges();
					dataSet.EndInit();

				}
				catch (XmlException /*ex*/)
				{
					//either you get exception here storing it
					//or NOTHING is stored later!
					bDeleteFile = true;
				}
				catch /*( System.Exception )*/
				{
					bSuccessfulFlag = false;
				}
				finally
				{
					if (fileStream != null)
					{
						try
						{
							fileStream.Close();
						}
						catch
						{
						}
					}
				}

				if (bDeleteFile)
				{
					try
					{
						//file is corrupted, delete it
						DirectoryHelper.deleteFile(sFileName);
					}
					catch
					{
					}
				}

			}
		}

		/// <summary>
		/// The third argument is the load-success flag. When it is false, an existing file is
		/// deleted first, and if that deletion throws, nothing is written. The read-only attribute
		/// is cleared, and FileMode.Create truncates the file. Write failures are swallowed;
		/// missing folders and access denials are not even logged.
		/// </summary>
		private void storeDataset(
			string sFileName,
			DataSet dataSet,
			bool bDeleteOldFile )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"storeDataset",
							"{0}, {1}",
							sFileName,
							bDeleteOldFile );

			if (!bDeleteOldFile)
			{
				if (DirectoryHelper.CommonFastFileExists(sFileName) == true)
				{
					try
					{
						//delete it
						DirectoryHelper.deleteFile(sFileName);
					}
					catch
					{
						return;
					}
				}
			}

			System.IO.FileStream fileStream = null;

			DirectoryHelper.clearReadOnlyFileAttribute( sFileName );

			try
			{
				fileStream = new System.IO.FileStream( sFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write );
				dataSet.WriteXml(fileStream);
				fileStream.Flush();
			}
				// Can not separate them because System.IO.* and System.UnauthorizedAccessException are derived from SystemException, ...
				// ... and Log cannt be executed on client side
			catch (System.Exception fe)
			{
				if (!(fe is System.IO.DirectoryNotFoundException) && !(fe is System.UnauthorizedAccessException))
				{
					Trace.Log("LocalPreferencesManager.storeDataset: " + fe.Message );
				}
			}
			finally
			{
				if (fileStream != null)
				{
					try
					{
						fileStream.Close();
					}
					catch {}
				}
			}
		}

		/// <summary>
		/// True when any grid column row exists, for any executable, form or grid.
		/// </summary>
		public bool areGridColumnsStored()
		{
			return ( m_clientDataSet.GRIDCOLUMNS.Count > 0 );
		}

		/// <summary>
		/// Uses a throwaway form as a carrier. Left starts at 0, and position-only restore from the
		/// row keyed by StartupCountID copies the stored left value into it. Without a row, it
		/// stays 0.
		/// </summary>
		private Form LoadNumberOfStartupsForm()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"LoadNumberOfStartupsForm" );

			Form frmTmpNumOfStarts = new Form();

			frmTmpNumOfStarts.Left = 0;

			loadFormAttributes( frmTmpNumOfStarts, StartupCountID, false, true );

			return frmTmpNumOfStarts;
		}

		public int LoadNumberOfStartups()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"LoadNumberOfStartups" );

			return ( LoadNumberOfStartupsForm().Left );
		}

		/// <summary>
		/// Increments the loaded count and stores it through storeFormSettings, which creates the
		/// row if needed and saves to disk.
		/// </summary>
		public void StoreIncrementedNumberOfStartups()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"StoreIncrementedNumberOfStartups" );

			try
			{
				Form frmTmpNumOfStarts = LoadNumberOfStartupsForm();

				// increment
				frmTmpNumOfStarts.Left++;
				storeFormSettings( frmTmpNumOfStarts, StartupCountID );
			}
			catch (System.Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		private Form LoadDoNotShowTeasersForm()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"LoadDoNotShowTeasersForm" );

			Form frmTmpSetTeaserValue = new Form();

			frmTmpSetTeaserValue.Left = 0;

			loadFormAttributes( frmTmpSetTeaserValue, DoNotShowTeasersID, false, true );

			return frmTmpSetTeaserValue;
		}

		public bool LoadDoNotShowTeasers()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"LoadDoNotShowTeasers" );

			// True only when the stored value is exactly 1; a missing row reads as 0, which gives
			// false.
			return ( LoadDoNotShowTeasersForm().Left == 1 );
		}

		public void StoredDoNotShowTeasersSwitchedOn()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"StoredDoNotShowTeasersSwitchedOn" );

			try
			{
				Form frmDoNotShowTeasers = LoadDoNotShowTeasersForm();

				// Switched on -> Value=1
				frmDoNotShowTeasers.Left = 1;
				// Stores the value 1 in the left coordinate under the versioned teaser key and
				// saves at once.
				storeFormSettings( frmDoNotShowTeasers, DoNotShowTeasersID );
			}
			catch (System.Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		DSLOCALPREFS.WINDOWSTATESRow getWindowStateRow( string sFormName )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"getWindowStateRow",
							"{0}",
							sFormName );
			// Looks up the row by its key of executable name and form name; returns null when no
			// such row exists.
			return m_clientDataSet.WINDOWSTATES.FindByEXECUTABLE_NAMEFORM_NAME(EXEName, sFormName);
		}

		DSLOCALPREFS.WINDOWSTATESRow createWindowStateRow( string sFormName )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"createWindowStateRow",
							"{0}",
							sFormName );
			// The new row has default width and height of 640x400 and zeros for the other values.
			// Callers look up the row first, because adding a second row with the same key would
			// violate the table's key.
			return m_clientDataSet.WINDOWSTATES.AddWINDOWSTATESRow(EXEName, sFormName, 0, 0, 0, DEFAULT_FORM_WIDTH, DEFAULT_FORM_HEIGHT);
		}

		DSLOCALPREFS.GRIDCOLUMNSRow getGridColumnRowClient( string sFormName,
															string sGridName,
															int iBandIndex,
															string sColumnName )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"getGridColumnRowClient",
							"{0}, {1}, {2}, {3}",
							sFormName,
							sGridName,
							iBandIndex,
							sColumnName );

			// Lookup by the full five-part key; returns null when the column was never stored.
			return m_clientDataSet.GRIDCOLUMNS.FindByEXECUTABLE_NAMEFORM_NAMEGRID_NAMEGRID_BAND_INDEXGRID_COLUMN_NAME(EXEName, sFormName, sGridName, iBandIndex, sColumnName);
		}

		SortIndicator getGridColumnSortType( DSLOCALPREFS.GRIDCOLUMNSRow row )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"getGridColumnSortType" );

			try
			{
				// Reading an unset column through the typed accessor throws, and that case is
				// reported as None.
				return (SortIndicator)row.GRID_COLUMN_SORT_TYPE;
			}
			catch (System.Exception /*ex*/)
			{
			}
			return SortIndicator.None;
		}

		DSLOCALPREFS.GRIDCOLUMNSRow createGridColumnRow( string sFormName,
														 string sGridName,
														 int iBandIndex,
														 string sColumnName )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"createGridColumnRow",
							"{0}, {1}, {2}, {3}",
							sFormName,
							sGridName,
							iBandIndex,
							sColumnName );

			return createGridColumnRowClient(sFormName, sGridName, iBandIndex, sColumnName);
		}

		/// <summary>
		/// Returns null when loading failed. New rows start hidden, at position 1000, with width
		/// 150 and the default sort type, until the caller overwrites them.
		/// </summary>
		DSLOCALPREFS.GRIDCOLUMNSRow createGridColumnRowClient( string sFormName,
															   string sGridName,
															   int iBandIndex,
															   string sColumnName )
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"createGridColumnRowClient",
							"{0}, {1}, {2}, {3}",
							sFormName,
							sGridName,
							iBandIndex,
							sColumnName );

			if (m_bClientInitialisedSuccessfully == false)
			{
				return null;
			}

			DSLOCALPREFS.GRIDCOLUMNSRow row =
				m_clientDataSet.GRIDCOLUMNS.NewGRIDCOLUMNSRow();

			row.EXECUTABLE_NAME = EXEName;
			row.FORM_NAME = sFormName;
			row.GRID_NAME = sGridName;
			row.GRID_BAND_INDEX = iBandIndex;
			row.GRID_COLUMN_NAME = sColumnName;
			row.GRID_COLUMN_VISIBLE = DEFAULT_COLUMN_VISIBLE;
			row.GRID_COLUMN_VISIBLEPOSITION = DEFAULT_COLUMN_VISIBLEPOSITION;
			row.GRID_COLUMN_WIDTH = DEFAULT_COLUMN_WIDTH;
			row.GRID_COLUMN_SORT_TYPE = DEFAULT_COLUMN_SORT_TYPE;

			m_clientDataSet.GRIDCOLUMNS.AddGRIDCOLUMNSRow(row);

			return row;
		}

		/*
		 * Dispose()  - backup local settings
		*/
		public void Dispose()
		{
			Trace.LogEnter( "LocalPreferencesManager",
							"Dispose" );

			safeUpdatePreferences();
		}
	}

}

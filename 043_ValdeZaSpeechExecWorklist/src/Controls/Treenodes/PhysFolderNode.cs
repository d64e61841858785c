/*
 * Tree node for a folder on disk. It keeps the folder path and name, picks local or network icons,
 * gets its dictations from the watched-folder manager, and fills its children with a
 * PurePhysFolderNode for each subdirectory. refreshInfo is the main path: it moves to the UI
 * thread, guards against re-entry, chooses icons again, rebuilds the children while keeping the
 * previously selected child selected, and then refreshes the caption. reload either registers the
 * folder with FolderDSManager or asks it to reload a folder it already watches. A nullable
 * doesFolderExist means: null probes the disk, and true or false skips the probe.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.DirNameCaching;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
	/// <summary>
	/// Normal folder node for dictation media files.
	/// </summary>
	internal class PhysFolderNode: FolderNodeBase
	{
		private const string CLASS_NAME = "PhysFolderNode";

		protected string m_sFolderPath = null;
		protected string m_sFolderName = null;
		readonly protected string NEW_SUBFOLDER_NAME_TEMPLATE = UICommonStrings.NEW_FOLDER_DISPLAY_NAME;
		/// <summary>
		/// Re-entry guard for refreshInfo. While it is set, nested calls only refresh the caption.
		/// </summary>
		private bool m_bRefreshInfoRunning = false;

		/// <summary>
		/// The constructor sets this to false for folder types outside its list.
		/// </summary>
		internal bool CanCreateSubfolders = true;
		internal bool FolderPathModifiableByUser = true;

		protected PhysFolderNode( string sKey ): base( sKey )
		{
			Trace.LogEnter( CLASS_NAME, CLASS_NAME, "{0}", sKey );
		}

		public PhysFolderNode( string sKey, string sPath, FolderType folderType ): this( sKey, sPath, folderType, null )
		{
		}
		
		public PhysFolderNode( string sKey, string sPath, FolderType folderType, bool? doesFolderExist ): base( sKey, folderType )
		{
			Trace.LogEnter( CLASS_NAME, CLASS_NAME, "{0}, {1}", sKey, sPath );
			m_bShowSubfolderContentsInFileList = false;
			m_bRenamable = true;
			// SetFolderPath already sets icons and text; the next line sets the text again from
			// the FolderName now known.
			SetFolderPath( sPath, doesFolderExist );
			setNodeText( FolderName, doesFolderExist );
			// Only temp, authoring, transcription, generic and pure physical folder types keep
			// subfolder creation.
			if (folderType != FolderType.TEMP_FOLDER &&
					folderType != FolderType.AUTH_SUSPENDED_FOLDER &&
					folderType != FolderType.AUTH_FINISH_FOLDER &&
					folderType != FolderType.TRAN_PENDING_FOLDER &&
					folderType != FolderType.TRAN_SUSPENDED_FOLDER &&
					folderType != FolderType.GENERIC_FOLDER &&
					folderType != FolderType.PUREPHYS_FOLDER)
			{
				CanCreateSubfolders = false;
			}  
		}
		
		internal virtual string FolderPath
		{
			get { return m_sFolderPath; }

			// Assigning through the property passes null, so the icons are chosen again by probing
			// the path.
			set { SetFolderPath( value, null ); }
		}

		internal string FolderName
		{
			get { return m_sFolderName; }
		}

		internal override bool FolderContentsAvailable
		{
			get { return PathAccessible; }
		}

		internal bool PathAccessible
		{
			get
			{
				// An empty or unset path counts as inaccessible without touching the disk, and a
				// probe that throws also counts as inaccessible.
				if( FolderPath == null || FolderPath =="" ) return false;
				try
				{
					return DirectoryHelper.directoryExistsWithTimeout( FolderPath );
				}
				catch
				{
					return false;
				}
			}
		}

		internal override DataSet GetDictationList( bool? doesFolderExist )
		{
			DataSet ds = null;
			// A known existence value skips the disk probe; otherwise FolderContentsAvailable
			// checks the path. When no data set comes back, the empty one from FileListController
			// is used instead.
			if( doesFolderExist ?? FolderContentsAvailable )
				ds = FolderDSManager.I.getWatchedFolderDS( Key );
			if( ds == null )
				ds = FileListController.Instance.getEmptyDS();
			return ds;
		}

		internal override bool refreshInfo()
		{
			// Null makes this override probe accessibility itself.
			return refreshInfo( null );
		}

		internal override bool refreshInfo( bool? doesFolderExist )
		{
			Trace.LogEnterC(String.Format("{0}", doesFolderExist), CLASS_NAME, "refreshInfo");
			// A disposed node, or one not in a tree, returns false and does nothing.
			if (Disposed || Control == null)
			{
				return false;
			}
			if( Control != null && Control.InvokeRequired )
			{
				// Invoke waits for the UI thread, so the caller gets the real result of the call
				// made there.
				return (bool)Control.Invoke( new Func<bool?, bool>( this.refreshInfo ), doesFolderExist );
			}

			// 1. Unload the folder?
			base.refreshInfo( m_bRefreshInfoRunning, doesFolderExist );
			if( m_bRefreshInfoRunning ) return true;

			// A true or false from the caller is trusted. Null probes the disk once, and the
			// result is reused for icons, children and caption.
			bool bAccessible = doesFolderExist ?? PathAccessible;

			try
			{
				m_bRefreshInfoRunning = true;

				// 2. Update the icon
				FolderTreeController.toggleTreeRepaint( false );
				bool isParentNetworkFolder;

				Trace.Log( "PhysFolderNode.refreshInfo BEGIN isParentNetworkFolder)" );
				// The network check runs once, and its result is handed to every child below so
				// the children need not query volume info.
				isParentNetworkFolder = IsNetworkFolder( bAccessible );
				Trace.Log( "PhysFolderNode.refreshInfo END isParentNetworkFolder)" );

				Trace.Log( "PhysFolderNode.refreshInfo BEGIN determineImagesNew)" );
				determineImagesNew( bAccessible, isParentNetworkFolder );
				Trace.Log( "PhysFolderNode.refreshInfo END determineImagesNew)" );

				Image = getFolderImage( bAccessible );

				// There is no expansion arrow unless subfolders are shown further down.
				Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;

				// Clear all Nodes before adding new
				string PrevSelectedNodePath = "";
				// If the current selection is a PurePhysFolderNode, its path is kept so the
				// matching new child can be selected again after the rebuild.
				if (Nodes.Count > 0)
				{
					// remember path of the last active node to reselect it again when nodes are refilled
					SelectedNodesCollection selNodes = Control.SelectedNodes;
					if (selNodes.Count > 0)
					{
						PurePhysFolderNode lastPurePhysFolderNode = selNodes[0] as PurePhysFolderNode;
						if (lastPurePhysFolderNode != null)
						{
							PrevSelectedNodePath = lastPurePhysFolderNode.FolderPath;
						}
					}
					Nodes.Clear();
				}


				// 3. see if folder is accessible
				if( bAccessible == false )
				{
					// Inaccessible folders are greyed and keep no children. The finally block
					// still updates the caption.
					ForeColor = SystemColors.GrayText;
					return true;
				}
				
				// 4. subfolders
				if( ShowSubfoldersInTree )
				{
					Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
					String[] subDirs = new String[0];

					// sometime IO.Directory throw UnauthorizedAccessException exception
					if( bAccessible )
					{
						Trace.Log( "PhysFolderNode.refreshInfo BEGIN _nodePathVolumeInfo = getVolumeInfoSafe)" );
						// This may be null when volume info cannot be read; it is passed to the
						// directory cache as is.
						VolumeInfo _nodePathVolumeInfo = getVolumeInfoSafe( FolderPath );
						Trace.Log( "PhysFolderNode.refreshInfo END _nodePathVolumeInfo = getVolumeInfoSafe)");

						Trace.Log(String.Format("**** Node:{0} ({1}) getSubDirs start", FolderName, FolderPath));
						try
						{
							// A listing error leaves the empty array, so the node simply gets no
							// children.
							subDirs = DirNameCacheManager.I.getDirectories( FolderPath, _nodePathVolumeInfo );
						}
						catch
						{
						}
						Trace.Log(String.Format("**** Node:{0} ({1}) getSubDirs end", FolderName, FolderPath));

						if( subDirs != null && subDirs.Length != 0 )
						{
							// When DictContWrapper.isDPMFile accepts the path,
							// ExcludeDpmVoicePromptDirectories filters the list. If filtering
							// fails, the unfiltered list is kept.
							if( DictContWrapper.isDPMFile( FolderPath ) )
							{
								try
								{
									subDirs = DictContWrapper.ExcludeDpmVoicePromptDirectories( subDirs );
								}
								catch
								{
								}
							}
						}
					}

					if( subDirs != null && subDirs.Length != 0 )
					{
						string[] s;
						Trace.Log(String.Format("**** **** Node:{0} ({1}) SubDirs processing start", FolderName, FolderPath));
						PurePhysFolderNode[] nodes = new PurePhysFolderNode[subDirs.Length];
						UltraTreeNode nodeToSelect = null;
						for(int i=0; i<subDirs.Length;i++)
						{
							string subDir = subDirs[i];
							s = null;
							PurePhysFolderNode node = new PurePhysFolderNode();
							// Children are told they exist and inherit the parent's network flag,
							// which avoids a probe per subdirectory.
							node.SetFolderPathNew( subDir, doesFolderExist: true, isNetworkFolder: isParentNetworkFolder );
							if( s == null || s.Length != 0 )
							{
								node.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnDisplay;
							}
							nodes[i] = node;
							// Only the first subdirectory whose path matches the remembered one is
							// selected again.
							if( PrevSelectedNodePath != "" && nodeToSelect == null && DirectoryHelper.dirCompareByPath( subDir, PrevSelectedNodePath ) )
								nodeToSelect = node;
						}
						// All children are added in one AddRange call while repaint is paused.
						Nodes.AddRange( nodes );
						if( nodeToSelect != null )
						{
							try {
								nodeToSelect.Selected = true;
								// Selection errors are only logged, so a failed reselect never
								// stops the refresh.
								Nodes.Control.SelectedNodes.AddRange( new UltraTreeNode[]{nodeToSelect}, false );
							}
							catch (System.Exception e)
							{
								Trace.LogError( "PhysFolderNode.refreshInfo: Nodes.Control.SelectedNodes.AddRange", e);
							}
						}
						Trace.Log(String.Format("**** **** Node:{0} ({1})  SubDirs processing end", FolderName, FolderPath));
					}
				}

				Override.NodeAppearance.ResetForeColor();
			}
			finally
			{
				FolderTreeController.toggleTreeRepaint( true );
				// The caption is refreshed with the same accessibility value. The guard is cleared
				// last, so nested calls during this caption update still only refresh text.
				this.refreshText( bAccessible );
				m_bRefreshInfoRunning = false;
			}

			return true;
		}

		internal override void reload( bool useCache )
		{
			Trace.LogEnter( CLASS_NAME, "reload" );
			reload( useCache, null );
		}

		internal void reload( bool useCache, GetDictationPropertiesOfAllFilesResult alreadyLoadedDictFileInfos )
		{
			Trace.LogEnter( CLASS_NAME, "reload" );
			base.reload( useCache );
			// A folder that is already watched is reloaded in place and this node is not refreshed
			// here. Otherwise the folder is registered and refreshInfo rebuilds the icons,
			// children and caption.
			if( FolderDSManager.I.isFolderWatched( this.Key ) )
			{
				FolderDSManager.I.reloadWatchedFolder( this.FolderPath, useCache: useCache, alreadyLoadedDictFileInfos:alreadyLoadedDictFileInfos );
				return;
			}
			FolderItem folder = new FolderItem( Key, FolderType, FolderPath, FolderName, true, ShowSubfolderContentsInFileList, true );
			FolderDSManager.I.addWatchedFolder( folder, alreadyLoadedDictFileInfos: alreadyLoadedDictFileInfos );
			refreshInfo();
		}

		internal virtual void deleteFolder()
		{
			Trace.LogEnter( CLASS_NAME, "deleteFolder" );
			// Nodes that cannot be deleted ignore the call.
			if( !Deletable ) return;
			try
			{				
				// Watching stops before the contents are removed. The user setting chooses between
				// the recycle bin and a permanent recursive delete.
				FolderDSManager.I.removeWatchedFolder( Key );
				if (UserSettController.QuickAccess.WL_DeleteToRecycleBin)
				{
					DictContWrapper.DictFileMan.MoveFolderContentToRecycleBin( FolderPath );
				}
				else
				{
					DirectoryHelper.deleteAllFromDirectoryRecursive(FolderPath);
				}
			}
			catch( Exception exc )
			{
				// Errors are logged and shown to the user, and the directory delete below is still
				// attempted.
				Trace.LogError( exc );
				Helpers.ErrorHelper.ShowErrorMessage( exc );
			}
			DirectoryHelper.deleteDirectory( FolderPath );
		}

		internal virtual string createSubFolder()
		{
			Trace.LogEnter( CLASS_NAME, "createSubFolder" );

			// Returns null without creating anything when the folder is not accessible.
			if( !FolderContentsAvailable ) return null;

			// 1. find unused folder
			string path;
			int i = 0;
			do
			{
				// The name is appended straight after FolderPath, which SetFolderPath passed
				// through addMissingBackslash. If the template name and the template name with 1
				// both exist, the loop tries i = 0, 1 and 2, and creates the name with 2.
				path = FolderPath + ( i > 0 ? NEW_SUBFOLDER_NAME_TEMPLATE + i.ToString() : NEW_SUBFOLDER_NAME_TEMPLATE );
				i++;
			}
			while( Directory.Exists( path ) );

			// 2. create it
			Directory.CreateDirectory( path );
			return path;
		}

		public void SetFolderPath( string path, bool? doesFolderExist )
		{
			// Null becomes empty. An empty path leaves the name empty and skips
			// addMissingBackslash.
			if (path == null) path = "";
			path = path.Trim();

			m_sFolderPath =  path;
			m_sFolderName = "";
			if( m_sFolderPath != "" )
			{
				// The name is taken before addMissingBackslash runs. C:\Dict\Work gives Work,
				// while an input already ending in a backslash gives an empty name.
				m_sFolderName = Path.GetFileName( m_sFolderPath );
				m_sFolderPath = DirectoryHelper.addMissingBackslash( m_sFolderPath.Trim() );
			}
			// Icons and caption follow the new path at once.
			determineImages( doesFolderExist );
			setNodeText( FolderName, doesFolderExist );
		}

		/// <summary>
		/// Set folder path with (new) network folder state information.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="doesFolderExist">If null. Determine automatically</param>
		/// <param name="isNetworkFolder">If nulls, determine by the path (only local/network image).</param>
		public void SetFolderPathNew( string path, bool? doesFolderExist, bool? isNetworkFolder )
		{
			// Path handling matches SetFolderPath; only the icon step differs, since it takes a
			// network hint.
			if( path == null ) path = "";
			path = path.Trim();

			m_sFolderPath = path;
			m_sFolderName = "";
			if( m_sFolderPath != "" )
			{
				m_sFolderName = Path.GetFileName( m_sFolderPath );
				m_sFolderPath = DirectoryHelper.addMissingBackslash( m_sFolderPath.Trim() );
			}

			// incorporate extra isNetworkFolder info, since it might be quite difficult to get it at calling site
			determineImagesNew( doesFolderExist, isNetworkFolder );
			setNodeText( FolderName, doesFolderExist );
		}

		protected virtual Image  getFolderImage( bool bAccessible )
		{
			Trace.LogEnter( CLASS_NAME, "getFolderImage", "{0}", bAccessible );
			// An inaccessible folder shows the unavailable icon, which is the same as the
			// available one for local folders.
			if( !bAccessible ) return m_imgUnAvailable;
			return m_imgAvailable;
		}

		protected override void determineImages()
		{
			determineImages( null );
		}

		/// <summary>
		/// Determine local/network folder icon.
		/// </summary>
		/// <param name="doesFolderExist"></param>
		/// <param name="isNetworkFolder">Network or Local.</param>
		protected virtual void determineImagesNew( bool? doesFolderExist, bool? isNetworkFolder  )
		{
			// Without a folder type, the current icons are kept.
			if( FolderType == null )
			{
				return;
			}

			// An explicit network flag wins, and null falls back to IsNetworkFolder. Network
			// folders get separate icons for reachable and unreachable, while local folders use
			// one icon for both.
			if( isNetworkFolder ?? IsNetworkFolder( doesFolderExist ) )
			{
				m_imgAvailable = FolderTreeController.getFolderIcon( FolderType, true, true );
				m_imgUnAvailable = FolderTreeController.getFolderIcon( FolderType, true, false );
			}
			else
			{
				m_imgAvailable = m_imgUnAvailable = FolderTreeController.getFolderIcon( FolderType );
			}
		}

		protected virtual void determineImages( bool? doesFolderExist )
		{
			Trace.LogEnter( CLASS_NAME, "determineImages" );
			// Returns early while no folder type is set, as on the first call from the
			// FolderNodeBase constructor.
			if( FolderType == null )
			{
				return;
			}

			if( IsNetworkFolder( doesFolderExist ) )
			{
				m_imgAvailable = FolderTreeController.getFolderIcon( FolderType, true, true );
				m_imgUnAvailable = FolderTreeController.getFolderIcon( FolderType, true, false );
			}
			else
			{
				m_imgAvailable = m_imgUnAvailable = FolderTreeController.getFolderIcon( FolderType );
			}
		}

		private bool IsNetworkFolder( bool? doesFolderExist )
		{
			bool isNetworkFolder = false;

			try
			{
				if (!string.IsNullOrEmpty(FolderPath))
				{
					// UNC paths count as network folders without a volume query.
					if (FolderPath.StartsWith(@"\\"))
					{
						return true;
					}

					isNetworkFolder = IsNetworkFolderByVolumeInfo( FolderPath );
				}
			}
			catch( Exception ex )
			{
				// Any error makes the folder count as local.
				Trace.LogError( ex );
				//probable Directory in the tree View that is not available anymore Bugzilla 93304
			}

			return isNetworkFolder;
		}

		VolumeInfo getVolumeInfoSafe( string folderPath )
		{
			VolumeInfo volumeInfo = null; 
			try
			{
				// Returns null when volume info cannot be built, and the error is logged at debug
				// level only.
				volumeInfo = new VolumeInfo( folderPath );
			}
			catch( Exception ex ) // HF 3.21 unauthorized exceptions are possible -> debug log only, not error
			{
				Trace.LogDebug( ex.Message + " " + folderPath );
			}
			return volumeInfo;
		}

		private bool IsNetworkFolderByVolumeInfo( string folderPath )
		{
			bool isNetworkFolder = false;

			VolumeInfo volumeInfo = getVolumeInfoSafe( FolderPath );

			if( volumeInfo != null )
				isNetworkFolder = ( volumeInfo.VolumeType == VolumeTypes.Remote );

			return isNetworkFolder;
		}

		#region "Cloning"
		protected override void copyOwnMembers( ref object clone )
		{
			Trace.LogEnter( CLASS_NAME, "copyOwnMembers" );
			base.copyOwnMembers( ref clone );
			PhysFolderNode clonedNode = (PhysFolderNode)clone;
			// SetFolderPath derives the name, icons and caption again on the clone. The source's
			// icons are copied afterwards, so they override the derived ones. CanCreateSubfolders
			// is not copied.
			clonedNode.SetFolderPath( FolderPath, null );
			clonedNode.FolderPathModifiableByUser = this.FolderPathModifiableByUser;
			clonedNode.m_imgAvailable = m_imgAvailable;
			clonedNode.m_imgUnAvailable = m_imgUnAvailable;
		}
		#endregion
	}
}

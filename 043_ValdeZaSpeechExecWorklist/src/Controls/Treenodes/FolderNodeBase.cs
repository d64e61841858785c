/*
 * Base tree node for worklist folders. It holds per-folder flags (rename, delete, remove, admin
 * locks, subfolder display), the folder type, the available and unavailable icons, and it builds
 * the node caption. Caption updates run from rename or refreshInfo to setNodeText, which stores
 * the plain name and calls refreshText. refreshText adds a dictation count and a loading marker,
 * then passes the text to setTextInvoked, which moves it onto the control's UI thread. Subclasses
 * supply the dictation list, icons and reload behaviour through the virtual members; the defaults
 * here return null, do nothing or return true.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.UICommon.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Resources;
namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
	/// Folder tree node.
	/// </summary>
	internal abstract class FolderNodeBase:TreeNodeBase
	{
		// ============================================================
		#region "Instance - Members"
		private FolderType m_folderType = null;

		/// <summary>
		/// Capability flags read through the virtual properties below. Subclass constructors set
		/// them, and copyOwnMembers carries most of them over to clones.
		/// </summary>
		protected bool m_bRemovable = false;
		protected bool m_bRenamable = false;
		protected bool m_bDeletable = false;
		protected bool m_bCanShowSubfolderContentsInFileList = false;
		protected bool m_bShowSubfolderContentsInFileList = false;
		protected bool m_bShowItemsCountInText = false;

		/// <summary>
		/// Admin lock state. Only m_bLockedForCurrentUser affects behaviour in this class, through
		/// Removable.
		/// </summary>
		protected bool m_bLockedByAdminForNewUser = false;
		protected bool m_bLockedByAdminForExistingUser = false;
		protected bool m_bLockedForCurrentUser = false;

		/// <summary>
		/// Both icons start as the general folder icon and keep it whenever determineImages leaves
		/// them alone, as the base version does.
		/// </summary>
		protected Image m_imgAvailable = FolderTreeController.Icon_FolderGeneral;
		protected Image m_imgUnAvailable = FolderTreeController.Icon_FolderGeneral;
		protected bool m_bShowSubfoldersInTree = true;
		#endregion
		// ============================================================ 
		#region "Constructor & Destructor"
		protected FolderNodeBase( string sKey ): base( sKey )
		{
			// determineImages is virtual, so a subclass override runs here before the subclass
			// constructor body, and no folder type has been set yet.
			Trace.LogEnter( "FolderNodeBase", "FolderNodeBase", "{0}", sKey );
			determineImages();
			Image = m_imgAvailable;
			IsInitialized = true;
		}

		public FolderNodeBase( string sKey, FolderType folderType ): this( sKey )
		{
			Trace.LogEnter( "FolderNodeBase", "FolderNodeBase", "{0}", sKey );
			// The type is set first and the images are then determined again, because the call in
			// the chained constructor ran without a folder type.
			setFolderType( folderType );
			// Image is not reassigned here, so it keeps the icon chosen in the chained constructor
			// until a subclass or a refresh sets it.
			determineImages();
		}

		public bool IsInitialized {get; set;}
		#endregion
		// ============================================================
		#region "Abstract interface"
		internal virtual DataSet GetDictationList( bool? doesFolderExist )
		{
			// The default has no dictations, and refreshText skips the count when this is null.
			return null;
		}

		internal virtual DataSet DictationList
		{
			// Passing null lets an override decide for itself whether the folder exists.
			get { return GetDictationList( null ); }
		}

		internal virtual bool FolderContentsAvailable
		{
			get { return true; }
		}

		internal virtual bool Removable
		{
			// Each read recomputes m_bRemovable from the lock flag, so a value a constructor
			// stores in m_bRemovable only lasts until the first read.
			get { return m_bRemovable = !m_bLockedForCurrentUser; }
		}

		internal virtual bool Renamable
		{
			get { return m_bRenamable; }
		}

		internal virtual bool Deletable
		{
			get { return m_bDeletable; }
			set { m_bDeletable = value; }
		}

		internal virtual bool ShowSubfoldersInTree
		{
			get { return m_bShowSubfoldersInTree; }
			set { m_bShowSubfoldersInTree = value; }
		}

		internal virtual bool ShowSubfolderContentsInFileList
		{
			get { return CanShowSubfolderContentsInFileList && m_bShowSubfolderContentsInFileList; }
			// The setter combines value with the capability flag. Setting true while
			// CanShowSubfolderContentsInFileList is false stores false.
			set { m_bShowSubfolderContentsInFileList = CanShowSubfolderContentsInFileList & value; }
		}

		internal virtual bool CanShowSubfolderContentsInFileList
		{
			get { return m_bCanShowSubfolderContentsInFileList; }
		}

		internal bool ShowItemsCountInText
		{
			get { return m_bShowItemsCountInText; }
		}

		protected void setCanShowSubfolderContentsInFileList( bool bShow )
		{
			Trace.LogEnter( "FolderNodeBase", "setCanShowSubfolderContentsInFileList", "{0}", bShow );
			m_bCanShowSubfolderContentsInFileList = bShow;
		}
		#endregion
		// ============================================================
		#region "Node handling"
		public override bool Visible
		{
			get { return base.Visible; }
			set
			{
				base.Visible = value;
				// A hidden node is deselected so it cannot remain the current selection while
				// invisible.
				if( !value ) Selected = false;
			}
		}
		
		public virtual bool LockedByAdminForNewUser
		{
			get { return m_bLockedByAdminForNewUser; }
			set { m_bLockedByAdminForNewUser = value; }
		}
		
		public virtual bool LockedByAdminForExistingUser
		{
			get { return m_bLockedByAdminForExistingUser; }
			set { m_bLockedByAdminForExistingUser = value; }
		}
		
		public virtual bool LockedForCurrentUser
		{
			get { return m_bLockedForCurrentUser; }
			set { m_bLockedForCurrentUser = value; }
		}

		internal virtual WorklistTree TreeControl
		{
			// This is null when the node is not in a tree or the tree is not a WorklistTree.
			get { return Control as WorklistTree; }
		}
				
		internal virtual FolderType FolderType
		{
			get { return m_folderType; }
		}

		internal Image ImageFolderAvailable
		{
			get { return m_imgAvailable;}
		}

		internal virtual void addSubFolder( FolderNodeBase newFolderNode )
		{
			Trace.LogEnter( "FolderNodeBase", "addSubFolder" );
			Nodes.Add( newFolderNode );
		}

		internal virtual bool refreshInfo()
		{
			Trace.LogEnter( "FolderNodeBase", "refreshInfo" );
			// All refreshInfo overloads end in refreshInfo(bool, bool?). Text refresh defaults to
			// true and folder existence defaults to unknown (null).
			return refreshInfo( true );
		}

		internal virtual bool refreshInfo( bool bRefreshText )
		{
			Trace.LogEnter( "FolderNodeBase", "refreshInfo", "{0}", bRefreshText );
			return refreshInfo( bRefreshText, null );
		}
		
		internal virtual bool refreshInfo( bool? doesFolderExist )
		{
			Trace.LogEnter( "FolderNodeBase", "doesFolderExist", "{0}", doesFolderExist );
			return refreshInfo( true, doesFolderExist );
		}

		internal virtual bool refreshInfo( bool bRefreshText, bool? doesFolderExist )
		{
			Trace.LogEnter( "FolderNodeBase", "refreshInfo", "{0}", bRefreshText );
			// Re-applying the stored base text rebuilds the caption, with current counts, through
			// setNodeText and refreshText.
			if( bRefreshText ) setNodeText( this.m_sBaseText, doesFolderExist );
			return true;
		}

		internal virtual void rename( string sNewName )
		{
			Trace.LogEnter( "FolderNodeBase", "rename", "{0}", sNewName );
			rename( sNewName, null );
		}


		internal virtual void rename( string sNewName, bool? doesFolderExist )
		{
			Trace.LogEnter( "FolderNodeBase", "rename", "{0}", sNewName );
			// Nodes that cannot be renamed ignore the call without reporting anything.
			if( !Renamable ) return;
			setNodeText( sNewName, doesFolderExist );
		}

		internal virtual void reload( bool useCache )
		{
			// The base version does nothing beyond tracing; subclasses load the folder contents.
			Trace.LogEnter( "FolderNodeBase", "reload", "{0}", useCache );
		}

		internal virtual void refreshText()
		{
			refreshText( null );
		}

		internal virtual void refreshText( bool? doesFolderExist )
		{
			Trace.LogEnter( "FolderNodeBase", "refreshText" );

			// Show number of files.
			string sBaseText = BaseText;
			// Only nodes that set this flag, such as PseudoFolderNode, get a count suffix.
			if( m_bShowItemsCountInText )
			{
				// A failure while reading the list or the grid drops only the count suffix. The
				// loading marker and the text update below still run.
				try
				{
					DataSet ds = GetDictationList( doesFolderExist );
					if( ds != null )
					{
						// 1. v3.20. Bug 109538:
						// Backup check: the initialization process might be interrupted by some exception, e.g; a Dispatcher exception with the pattern:
						// [Dispatcher.Invoke] idThread{157}, SynchronizationContext{SpeechExec.Core.UI.Wpf.SERibbon}, Caller[WinForms]
						// This results in never setting an IsInitialized = true deeper in the code base, so the custom folders will remain "unintialized"
						// with the "(loading...)" text loop. 
						// In reality, we get dictation list successfully for WatchedFolder case, and all we need is to set the IsInitialized = true.
						int dictationCount = ds.Tables[0] == null ? 0 : ds.Tables[0].Rows.Count;
						if (dictationCount != 0) // if at least 1 dictation (not empty string)
						{
							if (IsInitialized == false)
							{
								IsInitialized = true;
							}
						}

						// 2. Show the count of the Dictations - base logics.
						GridControllerBase gridControllerBase = MainGridController.ActiveController;
						// The filtered form appears only for the selected node, whose rows are in
						// the active grid, and only when filters are on. Example: 10 dictations
						// with 3 passing the filter give " (3/10)"; if all 10 pass, the result is
						// " (10)".
						if (Selected == true && gridControllerBase != null && gridControllerBase.Grid != null && FolderDSManager.I.UseFilters == true)
						{
							int dictationCountWithFiltersApplied = gridControllerBase.Grid.Rows.FilteredInRowCount;
							if (dictationCountWithFiltersApplied < dictationCount)
							{
								sBaseText += " (" + dictationCountWithFiltersApplied + "/" + dictationCount + ")";
							}
							else
							{
								sBaseText += " (" + dictationCount + ")";
							}
						}
						else
						{
							sBaseText += " (" + dictationCount + ")";
						}
					}
				}
				catch
				{
				}
			}

			// 3. Some "(loading...)" text rendering back.
			if (IsInitialized == false)
			{
				// A node that is not initialized shows the lowercased loading text in parentheses
				// after any count.
				sBaseText += " (" + WLStrings.TEXT_LOADING.ToLower() + "...)";
			}
			// The text goes through setTextInvoked so the caption is written on the control's
			// thread even when this runs on another thread.
			setTextInvoked(sBaseText);
		}

		protected void setFolderType( FolderType folderType )
		{
			Trace.LogEnter( "FolderNodeBase", "setFolderType"  );
			m_folderType = folderType;
		}

		protected virtual void determineImages()
		{
			Trace.LogEnter( "FolderNodeBase", "determineImages" );
			// Delegates with folder existence unknown. The base overload does nothing, which
			// leaves the icons set at construction.
			determineImages( null );
		}

		protected virtual void determineImages( bool? doesFolderExist )
		{
			Trace.LogEnter( "FolderNodeBase", "determineImages" );
		}

		protected virtual void setNodeText( string sText )
		{
			Trace.LogEnter( "FolderNodeBase", "setNodeText", "{0}", sText );
			setNodeText( sText, null );
		}

		protected virtual void setNodeText( string sText, bool? doesFolderExist )
		{
			Trace.LogEnter( "FolderNodeBase", "setNodeText", "{0}", sText );
			// Only the plain name is stored. The count and loading suffixes are rebuilt on every
			// refreshText.
			m_sBaseText = sText;
			refreshText( doesFolderExist );
		}
		#endregion
		// ============================================================
		#region "Cloning"
		protected override void copyOwnMembers( ref object clone )
		{
			Trace.LogEnter( "FolderNodeBase", "copyOwnMembers" );
			base.copyOwnMembers( ref clone );
			// The cast throws if clone is not a FolderNodeBase.
			FolderNodeBase clonedNode = (FolderNodeBase)clone;
			// The lock flags and the item-count flag are not copied here, so a clone keeps
			// whatever its own constructor set.
			clonedNode.Image = this.Image;
			clonedNode.m_folderType = m_folderType;
			clonedNode.m_imgAvailable = m_imgAvailable;
			clonedNode.m_imgUnAvailable = m_imgUnAvailable;
			clonedNode.m_bRemovable = m_bRemovable;
			clonedNode.m_bRenamable = m_bRenamable;
			clonedNode.m_bDeletable = m_bDeletable;
			clonedNode.m_bCanShowSubfolderContentsInFileList = m_bCanShowSubfolderContentsInFileList;
			clonedNode.m_bShowSubfolderContentsInFileList = m_bShowSubfolderContentsInFileList;
			clonedNode.m_bShowSubfoldersInTree = m_bShowSubfoldersInTree;
		}
		#endregion
		// ============================================================

		#region "Utility methods"
		protected Image getNodeIconImage( string iconID )
		{
			Trace.LogEnter( "FolderNodeBase", "getNodeIconImage", "{0}", iconID );

			// Returns null when the resource is missing or is not an Image.
			object obj = WLResources.ResourceManager.GetObject( iconID );
			return obj as Image;
		}
		#endregion

		private void setTextInvoked( string sText )
		{
			Trace.LogEnter( "FolderNodeBase", "setTextInvoked", "{0}", sText );
			// Off the UI thread, BeginInvoke queues this same method on the control's thread
			// without waiting, and the text is set there.
			if (Control != null && Control.InvokeRequired)
			{
				// Delay this operation until the UI thread is free.
				Control.BeginInvoke(new Action<string>(this.setTextInvoked), new object[] { sText });
			}
			else
			{
				try
				{
					// Failures are only logged, so the caller never learns that the caption was
					// not applied.
					Text = sText;
				}
				catch (System.Exception ex) //to avoid unhandled Disposed exceptions
				{
					Trace.LogError(ex);
				}
			}
		}
	}
}

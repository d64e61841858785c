/*
 * Abstract special folder node with an empty path that takes its display name from the folder type
 * and turns off subfolder display, subfolder creation, path editing and deletion.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
	/// <summary>
	/// Mail folder node.
	/// </summary>
	internal abstract class MailFolderNode: SpecialPhysFolderNode
	{
		/// <summary>
		/// Without an explicit type, the node is an outbox folder.
		/// </summary>
		public MailFolderNode( string sKey ): this( sKey, FolderType.OUTBOX_FOLDER )
		{
			Trace.LogEnter( "MailFolderNode", "MailFolderNode", "{0}", sKey );
		}
		
		public MailFolderNode( string sKey, FolderType folderType ): base( sKey, "", folderType )
		{
			Trace.LogEnter( "MailFolderNode", "MailFolderNode", "{0}", sKey );
			CustomizableName = folderType.Text;
			ShowSubfoldersInTree = false;
			// Removable recomputes m_bRemovable from the lock flag on each read, so this true does
			// not decide removability.
			m_bRemovable = true;
			m_bRenamable = true;
			m_bDeletable = false;
			FolderPathModifiableByUser = false;
			CanCreateSubfolders = false;
		}
	}
}

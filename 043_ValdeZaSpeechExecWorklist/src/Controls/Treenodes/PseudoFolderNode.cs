/*
 * Abstract folder node built directly on FolderNodeBase, not on PhysFolderNode, whose constructors
 * both turn on the dictation count in the caption; subclasses supply the list through
 * GetDictationList.
 */
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
	/// <summary>
	/// Pseudo folder node.
	/// </summary>
	internal abstract class PseudoFolderNode: FolderNodeBase
	{
		protected PseudoFolderNode( string sKey ): base( sKey )
		{
			Trace.LogEnter( "PseudoFolderNode", "PseudoFolderNode", "{0}", sKey );
			// The flag is set in both constructors, so either construction path enables the count.
			m_bShowItemsCountInText = true;
		}

		public PseudoFolderNode( string sKey, FolderType folderType ): base( sKey, folderType )
		{
			Trace.LogEnter( "PseudoFolderNode", "PseudoFolderNode", "{0}", sKey );
			m_bShowItemsCountInText = true;
		}
	}
}

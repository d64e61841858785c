/*
 * Outbox node that always uses the fixed outbox icon, whatever the folder's network state or
 * existence.
 */
using System.Drawing;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
	/// <summary>
	/// Outbox folder node.
	/// </summary>
	internal class OutboxFolderNode :MailFolderNode
	{
		public OutboxFolderNode( string sKey ): base( sKey, FolderType.OUTBOX_FOLDER )
		{
			Trace.LogEnter( "OutboxFolderNode", "OutboxFolderNode", "{0}", sKey );
			// Image is assigned again after all base constructors have run, so the node shows the
			// outbox icon whatever those constructors left in Image.
			Image = m_imgAvailable;
		}
		
		protected override void determineImages()
		{
			determineImages( null );
		}

		protected override void determineImages( bool? doesFolderExist )
		{
			Trace.LogEnter( "OutboxFolderNode", "determineImages" );
			// The same icon is used for both states, so accessibility never changes how the outbox
			// looks.
			m_imgAvailable = m_imgUnAvailable = WLResources.FolderOutbox;
		}
	}
}

using System;

using ValdeZa.SpeechExec.Internal;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// A utility class to simplify access to the FOLDER_EXPANDED_STATE table in the user side
	/// preferences database.
	/// </summary>
	/// <history revision="2.3">
	/// Created.
	/// </history>
	[System.Runtime.InteropServices.ComVisible( false )]
	internal class FolderExpandedStateManager
	{
		#region Member variables

		/// <summary>
		/// Holds the FolderExpandedStateManager table object.
		/// </summary>
		private DSLOCALPREFS.FOLDEREXPSTATEDataTable m_Table;

		#endregion Member variables

		#region Construction

		/// <summary>
		/// Initializes an instance of FolderExpandedStateManager.
		/// </summary>
		/// <history revision="2.3">
		/// Created.
		/// </history>
		internal FolderExpandedStateManager( DSLOCALPREFS.FOLDEREXPSTATEDataTable table )
		{
			Trace.LogEnter( "SelectedFolderManager", "SelectedFolderManager" );
			// Save the table as member
			m_Table = table;
		}

		#endregion Construction

		#region Methods


		/// <summary>
		/// Rows are keyed by (app type, role, folder id). Returns null when nothing is stored, so
		/// callers must pick the default expanded state themselves.
		/// </summary>
		internal FolderExpandedStateInfo getInfoForFolder( int iRoleID, int iAppType, string sFolderID )
		{
			if( m_Table == null || m_Table.Rows.Count == 0 )
			{
				return null;
			}
			DSLOCALPREFS.FOLDEREXPSTATERow row = getRowForFolder( iRoleID, iAppType, sFolderID );
			FolderExpandedStateInfo info = null;
			if( row != null )
			{
				try
				{
					// Found the row. Convert it to a new 'FolderExpandedStateInfo'
					info = new FolderExpandedStateInfo( row.FES_EXPANDED );
				}
				catch( Exception exc )
				{
					Trace.LogError( exc );
				}
			}

			return info;

		}

		internal void setInfoForFolder( int iRoleID, int iAppType, string sFolderID, bool bExpanded )
		{
			// Upsert; the change stays pending until the table is accepted or saved elsewhere.
			getRowForFolderOrCreateNew( iRoleID, iAppType, sFolderID ).FES_EXPANDED = bExpanded;
		}

		private DSLOCALPREFS.FOLDEREXPSTATERow getRowForFolder( int iRoleID, int iAppType, string sFolderID )
		{
			// The generated finder takes app type first, then role. This is a different order from
			// this method's parameters, so swapping them finds the wrong row.
			return m_Table.FindByFES_APPTYPEFES_USERRROLEFES_FOLDER_ID( iAppType, iRoleID, sFolderID );
		}

		private DSLOCALPREFS.FOLDEREXPSTATERow getRowForFolderOrCreateNew( int iRoleID, int iAppType, string sFolderID )
		{
			DSLOCALPREFS.FOLDEREXPSTATERow row =
				getRowForFolder( iRoleID, iAppType, sFolderID );
			if( row == null )
			{
				// not found, create a new row
				row = m_Table.AddFOLDEREXPSTATERow( iAppType, iRoleID, sFolderID, false );
			}
			return row;
		}

		/// <summary>
		/// Removes every row for this role and app type, plus any row flagged with errors whatever
		/// its role. Then it commits the deletions.
		/// </summary>
		internal void clearFolderExpandedStateInfo( int iRoleID, int iAppType )
		{
			if( m_Table == null || m_Table.Rows.Count == 0 )
			{
				return;
			}
			DSLOCALPREFS.FOLDEREXPSTATERow row = null;
			bool bSomethingChanged = false;
			// Walk backward while deleting. Delete() on an added row removes it at once, so the
			// rows after it shift down; walking backward visits every row regardless.
			for( int iCount = m_Table.Rows.Count - 1; iCount >= 0; iCount-- )
			{
				row = m_Table.Rows[iCount] as DSLOCALPREFS.FOLDEREXPSTATERow;
				if( row != null )
				{
					// HasErrors is tested first, so damaged rows are purged even when their key
					// columns belong to another role.
					if( row.HasErrors || ( row.FES_USERRROLE == iRoleID && row.FES_APPTYPE == iAppType ) )
					{
						bSomethingChanged = true;
						try
						{
							row.Delete();
						}
						catch( Exception exc )
						{
							Trace.LogError( exc );
						}
					}
				}
			}

			if( bSomethingChanged )
			{
				// AcceptChanges commits every pending change in the table, not just these
				// deletions. Any unsaved edits to other rows are also marked unchanged.
				m_Table.AcceptChanges();
			}
		}

		#endregion Methods
	}

	/// <summary>
	/// Description of the folder user settings information.
	/// </summary>
	/// <history revision="2.3">
	/// Created.
	/// </history>
	[System.Runtime.InteropServices.ComVisible( false )]
	public class FolderExpandedStateInfo
	{
		#region Member variables

		/// <summary>
		/// Snapshot of one folder's last expanded state; it is read-only after construction.
		/// </summary>
		private bool m_bExpanded;

		#endregion Member variables

		#region Construction

		/// <summary>
		/// Creates an instance of FolderExpandedStateInfo.
		/// </summary>
		/// <param name="bExpanded">True if the folder was expanded.</param>
		/// <history revision="2.3">
		/// Created.
		/// </history>
		internal FolderExpandedStateInfo( bool bExpanded )
		{
			m_bExpanded = bExpanded;
		}

		#endregion Construction

		#region Properties

		/// <summary>
		/// Indicates whether the folder with the specified app type, role ID and folder
		/// ID was expanded the last time.
		/// </summary>
		/// <history revision="2.3">
		/// Created.
		/// </history>
		public bool IsExpanded
		{
			get
			{
				return m_bExpanded;
			}
		}

		#endregion Properties
	}
}

using System;

using ValdeZa.SpeechExec.Internal;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// A utility class to simplify access to the HIDDEN_DICTPROPS table in the user side
	/// preferences database.
	/// </summary>
	/// <history revision="3.3.0">
	/// Created.
	/// </history>
	[System.Runtime.InteropServices.ComVisible( false )]
	internal class HiddenDictPropertiesInfoManager
	{
		#region Member variables

		/// <summary>
		/// Holds the HiddenDictPropertiesInfoManager table object.
		/// </summary>
		private DSLOCALPREFS.HIDDEN_DICTPROPSDataTable m_Table;

		#endregion Member variables

		#region Construction

		/// <summary>
		/// Initializes an instance of HiddenDictPropertiesInfoManager.
		/// </summary>
		/// <history revision="3.3.0">
		/// Created.
		/// </history>
		internal HiddenDictPropertiesInfoManager( DSLOCALPREFS.HIDDEN_DICTPROPSDataTable table )
		{
			Trace.LogEnter( "HiddenDictPropertiesInfoManager", "HiddenDictPropertiesInfoManager" );
			// Save the table as member
			m_Table = table;
		}

		#endregion Construction

		#region Methods


		/// <summary>
		/// Returns null when the table is missing or empty, no row exists for the role, or building
		/// the info throws. The stored column is a comma-separated list of property IDs.
		/// </summary>
		internal HiddenDictPropertiesInfo getInfoForRole( int iRole )
		{
			Trace.LogEnter( "HiddenDictPropertiesInfoManager", "getInfoForRole", "{0}", iRole );
			if( m_Table == null || m_Table.Rows.Count == 0 )
			{
				return null;
			}
			DSLOCALPREFS.HIDDEN_DICTPROPSRow row = getRowForRole( iRole );
			HiddenDictPropertiesInfo info = null;
			if( row != null )
			{
				try
				{
					// Found the row. Convert it to a new 'HiddenDictPropertiesInfo'
					info = new HiddenDictPropertiesInfo( row.HDP_DICTPROP_IDS );
				}
				catch( Exception exc )
				{
					// A failure while parsing the stored string is logged and yields null, the
					// same as having no hidden properties saved.
					Trace.LogError( exc );
				}
			}

			return info;

		}

		/// <summary>
		/// Upserts the role's row. The collection is turned into one comma-separated string through
		/// HiddenDictPropertiesInfo, so reading and writing use the same format.
		/// </summary>
		internal void setInfoForRole( int iRole, System.Collections.Specialized.StringCollection collHiddenPropertyIDs )
		{
			Trace.LogEnter( "HiddenDictPropertiesInfoManager", "setInfoForRole", "{0}", iRole );
			DSLOCALPREFS.HIDDEN_DICTPROPSRow row = getRowForRoleOrCreateNew( iRole );
			HiddenDictPropertiesInfo info = new HiddenDictPropertiesInfo( collHiddenPropertyIDs );
			row.HDP_DICTPROP_IDS = info.HiddenPropertyIDsAsCommaSeparatedString;
		}

		private DSLOCALPREFS.HIDDEN_DICTPROPSRow getRowForRole( int iRole )
		{
			Trace.LogEnter( "HiddenDictPropertiesInfoManager", "getRowForRole", "{0}", iRole );
			return m_Table.FindByHDP_USERROLE( iRole );
		}

		private DSLOCALPREFS.HIDDEN_DICTPROPSRow getRowForRoleOrCreateNew( int iRole )
		{
			Trace.LogEnter( "HiddenDictPropertiesInfoManager", "getRowForRoleOrCreateNew", "{0}", iRole );
			DSLOCALPREFS.HIDDEN_DICTPROPSRow row = getRowForRole( iRole );
			if( row == null )
			{
				// not found, create a new row
				row = m_Table.AddHIDDEN_DICTPROPSRow( iRole, "" );
			}
			return row;
		}

		#endregion Methods
	}
}

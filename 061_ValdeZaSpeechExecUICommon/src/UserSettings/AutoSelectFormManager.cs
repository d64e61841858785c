using System;

using ValdeZa.SpeechExec.Internal;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// A utility class to simplify access to the AUTO_SELECT_FORM table in the user side
	/// preferences database.
	/// </summary>
	/// <history revision="2.1.0">
	/// Created.
	/// </history>
	[System.Runtime.InteropServices.ComVisible( false )]
	internal class AutoSelectFormManager
	{
		#region Member variables

		/// <summary>
		/// Holds the AutoSelectFormManager table object.
		/// </summary>
		private DSLOCALPREFS.AUTO_SELECT_FORMDataTable m_Table;

		#endregion Member variables

		#region Construction

		/// <summary>
		/// Initializes an instance of AutoSelectFormManager.
		/// </summary>
		/// <history revision="2.1.0">
		/// Created.
		/// </history>
		internal AutoSelectFormManager( DSLOCALPREFS.AUTO_SELECT_FORMDataTable table )
		{
			Trace.LogEnter( "AutoSelectFormManager", "AutoSelectFormManager" );
			// Save the table as member
			m_Table = table;
		}

		#endregion Construction

		#region Methods

		/// <summary>
		/// Returns null when the table is missing or empty, when no row matches the role and form,
		/// or when reading the row throws. Callers must treat null as "no stored preference".
		/// </summary>
		internal AutoSelectFormInfo getInfoForForm( int iRole, string formID )
		{
			Trace.LogEnter( "AutoSelectFormManager", "getInfoForForm", "{0}, {1}", iRole, formID );
			// The empty check is a shortcut; FindBy would also return null on an empty table.
			if( m_Table == null || m_Table.Rows.Count == 0 )
			{
				return null;
			}
			DSLOCALPREFS.AUTO_SELECT_FORMRow row = getRow( iRole, formID );
			AutoSelectFormInfo info = null;
			if( row != null )
			{
				try
				{
					// Found the row. Convert it to a new 'AutoSelectFormInfo'
					info = new AutoSelectFormInfo( row.ASF_FORM_NAME, row.ASF_DISPLAY, row.ASF_VALUE );
				}
				catch( Exception exc )
				{
					// A failing row read is logged and swallowed, so the caller gets null rather
					// than an exception.
					Trace.LogError( "AutoSelectFormManager.getInfoForForm: " + exc.Message );
				}
			}

			return info;
		}

		/// <summary>
		/// Upserts by the (role, form) key. The row is changed in memory only; nothing here accepts
		/// or saves the changes.
		/// </summary>
		internal void setInfo( int iRole, string formID, bool bDisplayed, int iStoredValue )
		{
			Trace.LogEnter( "AutoSelectFormManager", "setInfo", "{0}, {1}, {2}, {3}", iRole, formID, bDisplayed, iStoredValue );
			DSLOCALPREFS.AUTO_SELECT_FORMRow row = getRowOrCreateNew( iRole, formID );
			row.ASF_DISPLAY = bDisplayed;
			row.ASF_VALUE = iStoredValue;
		}

		private DSLOCALPREFS.AUTO_SELECT_FORMRow getRow( int iRole, string formID )
		{
			Trace.LogEnter( "AutoSelectFormManager", "getRow", "{0}, {1}", iRole, formID );
			return m_Table.FindByASF_USERROLEASF_FORM_NAME( iRole, formID );
		}

		/// <summary>
		/// New rows start as not displayed with -1 as the stored value. setInfo overwrites both
		/// straight away.
		/// </summary>
		private DSLOCALPREFS.AUTO_SELECT_FORMRow getRowOrCreateNew( int iRole, string formID )
		{
			Trace.LogEnter( "AutoSelectFormManager", "getRowOrCreateNew", "{0}, {1}", iRole, formID );
			DSLOCALPREFS.AUTO_SELECT_FORMRow row = getRow( iRole, formID );
			if( row == null )
			{
				// Safe from duplicate keys only because getRow returned null for this (role, form)
				// pair just before.
				row = m_Table.AddAUTO_SELECT_FORMRow( iRole, formID, false, -1);
			}
			return row;
		}

		#endregion Methods
	}
}

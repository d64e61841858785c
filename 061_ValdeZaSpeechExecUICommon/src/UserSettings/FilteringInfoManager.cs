using System;

using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon.Filtering;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// A utility class to simplify access to the FILTERING table in the user side
	/// preferences database.
	/// </summary>
	/// <history revision="2.1.0">
	/// Created.
	/// </history>
	[System.Runtime.InteropServices.ComVisible( false )]
	internal class FilteringInfoManager
	{
		#region Member variables

		/// <summary>
		/// Holds the FilteringInfoManager table object.
		/// </summary>
		private DSLOCALPREFS.FILTERINGDataTable m_Table;

		#endregion Member variables

		#region Construction

		/// <summary>
		/// Initializes an instance of FilteringInfoManager.
		/// </summary>
		/// <history revision="2.1.0">
		/// Created.
		/// </history>
		internal FilteringInfoManager( DSLOCALPREFS.FILTERINGDataTable table )
		{
			Trace.LogEnter( "FilteringInfoManager", "FilteringInfoManager" );
			// Save the table as member
			m_Table = table;
		}

		#endregion Construction

		#region Methods

		/// <summary>
		/// Returns null for a missing or empty table, a missing row, or a failure reading the row.
		/// A filter string that does not deserialize still yields an info, with a null Filter and
		/// the stored active flag.
		/// </summary>
		internal FilteringInfo getInfoForRole( int iRole )
		{
			Trace.LogEnter( "FilteringInfoManager", "getInfoForRole", "{0}", iRole );
			if( m_Table == null || m_Table.Rows.Count == 0 )
			{
				return null;
			}
			DSLOCALPREFS.FILTERINGRow row = getRow( iRole );
			FilteringInfo info = null;
			if( row != null )
			{
				try
				{
					GridFilter gridFilter = null;
					// Whitespace-only text is treated like empty text, and no deserialization is
					// attempted for it.
					string serializedFilter = row.FLT_FILTER_B64.Trim();
					if( serializedFilter != "" )
					{
						// The inner catch keeps a corrupt filter from discarding the FilterActive
						// flag. Only the filter itself is lost.
						try
						{
							gridFilter = GridFilterManager.deserializeGridFilterFromBase64String( serializedFilter );
						}
						catch( Exception exc )
						{
							Trace.LogError( "FilteringInfoManager.getInfoForRole: " + exc.Message );
						}
					}
					// Found the row. Convert it to a new 'FilteringInfo'
					info = new FilteringInfo( row.FLT_FILTER_ACTIVE, gridFilter );
				}
				catch( Exception exc )
				{
					// The outer catch covers errors reading the row's columns, such as a null
					// column value. In that case info stays null.
					Trace.LogError( "FilteringInfoManager.getInfoForRole: " + exc.Message );
				}
			}

			return info;
		}

		/// <summary>
		/// Upserts by role and replaces the stored filter text with the serialization of
		/// gridFilter. The row is changed in memory only.
		/// </summary>
		internal void setInfo( int iRole, bool bFilterActive, GridFilter gridFilter )
		{
			Trace.LogEnter( "FilteringInfoManager", "setInfo", "{0}, {1}", iRole, bFilterActive );
			DSLOCALPREFS.FILTERINGRow row = getRowOrCreateNew( iRole );
			row.FLT_FILTER_ACTIVE = bFilterActive;
			row.FLT_FILTER_B64 = GridFilterManager.serializeGridFilterToBase64String( gridFilter );
		}

		private DSLOCALPREFS.FILTERINGRow getRow( int iRole )
		{
			Trace.LogEnter( "FilteringInfoManager", "getRow", "{0}", iRole );
			return m_Table.FindByFLT_USERROLE( iRole );
		}

		private DSLOCALPREFS.FILTERINGRow getRowOrCreateNew( int iRole )
		{
			Trace.LogEnter( "FilteringInfoManager", "getRowOrCreateNew", "{0}", iRole );
			DSLOCALPREFS.FILTERINGRow row = getRow( iRole );
			if( row == null )
			{
				// Placeholder row with empty filter text and filtering off. setInfo overwrites
				// both columns straight away.
				row = m_Table.AddFILTERINGRow( iRole, "", false );
			}
			return row;
		}

		#endregion Methods
	}

	/// <summary>
	/// Description of the filtering user settings information.
	/// </summary>
	/// <history revision="2.1.0">
	/// Created.
	/// </history>
	[System.Runtime.InteropServices.ComVisible( false )]
	public class FilteringInfo
	{
		#region Member variables

		/// <summary>
		/// Read-only pair loaded at startup. Filter may be null when nothing was stored or the
		/// stored text could not be read.
		/// </summary>
		protected bool m_bFilterActive;
		protected GridFilter m_Filter;

		#endregion Member variables

		#region Construction

		/// <summary>
		/// Creates an instance of FilteringInfo.
		/// </summary>
		/// <param name="bFilterActive">True if the filter should be activated at startup.</param>
		/// <param name="filter">The filter to apply at startup.</param>
		/// <history revision="2.1.0">
		/// Created.
		/// </history>
		internal FilteringInfo( bool bFilterActive, GridFilter filter )
		{
			Trace.LogEnter( "FilteringInfo", "FilteringInfo", "{0}", bFilterActive );
			m_bFilterActive = bFilterActive;
			m_Filter = filter;
		}

		#endregion Construction

		#region Properties

		/// <summary>
		/// Tells whether the filtering mechanism should be activated at startup.
		/// </summary>
		/// <history revision="4.0.0">
		/// Created.
		/// </history>
		public virtual bool FilterActive
		{
			get
			{
				return m_bFilterActive;
			}
		}

		/// <summary>
		/// The filter that we should apply at startup.
		/// </summary>
		/// <history revision="4.0.0">
		/// Created.
		/// </history>
		public virtual GridFilter Filter
		{
			get
			{
				return m_Filter;
			}
		}

		#endregion Properties
	}
}

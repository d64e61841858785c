using ValdeZa.SpeechExec.Common.Constants;
using System;
using System.Data;
using ValdeZa.SpeechExec.Common.IDs;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// object to pass information for selected folders
	/// </summary>
	[ComVisible(false)]
	public class SelectedFolderInfo
	{
		#region Member Variables
		private FolderType m_StoredFolderType;
		private string m_StoredFolderPath;
		#endregion Member Variables
		#region ctor
		/// <summary>
		/// Constructor
		/// </summary>
		public SelectedFolderInfo(FolderType folderType, string sFolderPath)
		{
			Trace.LogEnter("SelectedFolderInfo", nameof(SelectedFolderInfo), "{0}", sFolderPath);
			m_StoredFolderType = folderType;
			m_StoredFolderPath = sFolderPath;
		}
		#endregion ctor
		#region Properties
		/// <summary>
		/// for folder type
		/// </summary>
		public FolderType StoredFolderType
		{
			get
			{
				return m_StoredFolderType;
			}
		}
		/// <summary>
		/// for folder path
		/// </summary>
		public string StoredFolderPath => m_StoredFolderPath;
        #endregion Properties
    }

	/// <summary>
	/// object to manager information for selected folder, used 
	/// instead Local Preference Settings since these info could
	/// come from other places as well.
	/// </summary>
	[ComVisible(false)]
	internal class SelectedFolderManager
	{
		/// <summary>
		/// DataTable
		/// </summary>
		private DSLOCALPREFS.SELECTED_FOLDERSDataTable m_Table = null;
		/// <summary>
		/// Constructor
		/// </summary>
		internal SelectedFolderManager(DSLOCALPREFS.SELECTED_FOLDERSDataTable table)
		{
			Trace.LogEnter("SelectedFolderManager", nameof(SelectedFolderManager));
			m_Table = table;
		}
		#region GetInfo/SetInfo
		/// <summary>
		/// get information with for a role
		/// </summary>
		internal SelectedFolderInfo getInfoForRole(int iRole)
		{
			Trace.LogEnter("SelectedFolderManager", nameof(getInfoForRole), "{0}", iRole);
			// An absent or empty table yields null, the same as a role with no stored row.
			if(null == m_Table || m_Table.Rows.Count == 0)
				return null;

			DSLOCALPREFS.SELECTED_FOLDERSRow row = 
				(DSLOCALPREFS.SELECTED_FOLDERSRow) getRowForRole(iRole);

			SelectedFolderInfo info = null;
			// returan null row, if the stored folder type is invalid
			if (null != row && FolderType.isSupportedFolderType(row.FLD_TYPE))
			{
				try 
				{
					info = new SelectedFolderInfo(FolderType.getFolderTypeByID(row.FLD_TYPE), row.FLD_PATH);;
				} 
				catch (Exception exc)
				{
					Trace.LogError(exc);
				}
			}

			return info;
		}
		/// <summary>
		/// set a selected folder information with role
		/// </summary>
		internal void setInfoForRole(int iRole, FolderType folderType, string sPath)
		{
			Trace.LogEnter("SelectedFolderManager", nameof(setInfoForRole), "{0}, {1}", iRole, sPath);
			// Setting a role that has no row yet adds one, so this never fails for an unknown
			// role.
			DSLOCALPREFS.SELECTED_FOLDERSRow row = getRowForRoleOrCreateNew(iRole);
			row.FLD_TYPE = folderType.ID;
			row.FLD_PATH = sPath;
		}
		#endregion GetInfo/SetInfo
		#region private methods
		/// <summary>
		/// get a row with role
		/// </summary>
		/// <param name="iRole"></param>
		/// <returns></returns>
		private DSLOCALPREFS.SELECTED_FOLDERSRow getRowForRole(int iRole)
		{
			Trace.LogEnter("SelectedFolderManager", nameof(getRowForRole), "{0}", iRole);
			return m_Table.FindByFLD_USERROLE(iRole);
		}
		/// <summary>
		/// get row with user role
		/// if not exist, a new row will be created for the role
		/// </summary>
		/// <param name="iRole"></param>
		/// <returns></returns>
		private DSLOCALPREFS.SELECTED_FOLDERSRow getRowForRoleOrCreateNew(int iRole)
		{
			Trace.LogEnter("SelectedFolderManager", nameof(getRowForRoleOrCreateNew), "{0}", iRole);
			DSLOCALPREFS.SELECTED_FOLDERSRow row = getRowForRole (iRole);

			if (null == row) 
			{
				// The new row starts with empty type and path and is filled in right after by the
				// caller; the role is the lookup key, so each role has at most one row.
				row = m_Table.AddSELECTED_FOLDERSRow(iRole, "", "");
			}
			return row;
		}
		#endregion private methods
	}
}

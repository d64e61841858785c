using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// UpdaterInfoManager
	/// </summary>
	[ComVisible(false)]
	internal class UpdaterInfoManager
	{
		#region Member Variables
		/// <summary>
		/// DataTable
		/// </summary>
		private DSLOCALPREFS.UPDATERDataTable m_Table = null;
		#endregion Member Variables
		#region ctor
		/// <summary>
		/// Constructor
		/// </summary>
		internal UpdaterInfoManager(DSLOCALPREFS.UPDATERDataTable table)
		{
			Trace.LogEnter("UpdaterInfoManager", nameof(UpdaterInfoManager));
			m_Table = table;
		}
		#endregion ctor
		#region internal methods
		/// <summary>
		/// get information with role
		/// </summary>
		internal UpdaterInfo getInfoForRole(int iRole, string sUpdateMethod)
		{
			Trace.LogEnter("UpdaterInfoManager", nameof(getInfoForRole), "{0}, {1}", iRole, sUpdateMethod);
			// An absent or empty table yields null, the same as a role and method pair that has
			// never run.
			if(null == m_Table || m_Table.Rows.Count == 0)
				return null;

			DSLOCALPREFS.UPDATERRow row = getRowForRole(iRole, sUpdateMethod);

			UpdaterInfo info = null;
			if (null != row) 
			{
				try 
				{
					info = new UpdaterInfo();
					// A stored string that cannot be converted is logged and null is returned, not
					// a half-filled info.
					info.LastRunDateTime = ValdeZa.SpeechExec.Common.Utility.DateHelper.innerDateStringToDate(row.UPD_LAST_RUN);
				} 
				catch (Exception exc)
				{
					Trace.LogError(exc);
				}
			}

			return info;
		}
		/// <summary>
		/// set last updater run time to db
		/// </summary>
		internal void setInfoForRole(int iRole, string sUpdateMethod, DateTime datLastRun)
		{
			Trace.LogEnter("UpdaterInfoManager", nameof(setInfoForRole), "{0}, {1}, {2}", iRole, sUpdateMethod, datLastRun);
			DSLOCALPREFS.UPDATERRow row = getRowForRoleOrCreateNew(iRole, sUpdateMethod);
			// Stored as the inner date string so getInfoForRole can convert it back with the
			// matching helper.
			row.UPD_LAST_RUN = ValdeZa.SpeechExec.Common.Utility.DateHelper.dateTimeToInnerString(datLastRun);
		}
		#endregion
		#region private methods
		/// <summary>
		/// get a row with role
		/// </summary>
		/// <param name="iRole"></param>
		/// <param name="sUpdateMethod"></param>
		/// <returns></returns>
		private DSLOCALPREFS.UPDATERRow getRowForRole(int iRole, string sUpdateMethod)
		{
			Trace.LogEnter("UpdaterInfoManager", nameof(getRowForRole), "{0}, {1}", iRole, sUpdateMethod);
			return m_Table.FindByUPD_USERROLEUPD_UPDATE_METHOD_ID(iRole, sUpdateMethod);
		}
		/// <summary>
		/// get row with user role and with update method
		/// if not exist, a new row will be created for the role with the update method
		/// </summary>
		/// <param name="iRole"></param>
		/// <param name="sUpdateMethod"></param>
		/// <returns></returns>
		private DSLOCALPREFS.UPDATERRow getRowForRoleOrCreateNew(int iRole, string sUpdateMethod)
		{
			Trace.LogEnter("UpdaterInfoManager", nameof(getRowForRoleOrCreateNew), "{0}, {1}", iRole, sUpdateMethod);
			DSLOCALPREFS.UPDATERRow row = getRowForRole (iRole, sUpdateMethod);

			if (null == row) 
			{
				// A new row starts at DateTime.MinValue, so a freshly created entry reads as never
				// run.
				row = m_Table.AddUPDATERRow(iRole, sUpdateMethod, ValdeZa.SpeechExec.Common.Utility.DateHelper.dateToInnerString(System.DateTime.MinValue));
			}
			return row;
		}
		#endregion private methods
	}
	/// <summary>
	/// object to pass updater information
	/// </summary>
	[ComVisible(false)]
	public class UpdaterInfo
	{
		#region Member Variables
		/// <summary>
		/// last run time of the updater
		/// </summary>
		protected DateTime m_datLastRunDateTime;
		#endregion Member Variables
		#region ctor
		internal UpdaterInfo()
		{
			Trace.LogEnter("UpdaterInfo", nameof(UpdaterInfo));
		}
		#endregion ctor
		#region Properties
		/// <summary>
		/// to get or set last run time
		/// </summary>
		public DateTime LastRunDateTime
		{
			get
			{
				return m_datLastRunDateTime;
			}
			set
			{
				m_datLastRunDateTime = value;
			}
		}
		#endregion Properties
	}
}

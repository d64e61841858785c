using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// object to manage ui item settings in local preferences
	/// </summary>
	[ComVisible(false)]
	internal class UIItemInfoManager
	{
		/// <summary>
		/// DataTable
		/// </summary>
		private DSLOCALPREFS.UIITEMINFODataTable m_Table = null;
		/// <summary>
		/// Constructor
		/// </summary>
		internal UIItemInfoManager(DSLOCALPREFS.UIITEMINFODataTable table)
		{
			Trace.LogEnter("UIItemInfoManager", nameof(UIItemInfoManager));
			m_Table = table;
		}
		#region GetInfo/SetInfo
		/// <summary>
		/// get information with role and item id
		/// </summary>
		internal UIItemInfo getInfoForID(int iRole, string uiItemID)
		{
			Trace.LogEnter("UIItemInfoManager", nameof(getInfoForID), "{0}, {1}", iRole, uiItemID);
			// An absent or empty table yields null; the width lookup below has no such check and
			// needs the table to be set.
			if(null == m_Table || m_Table.Rows.Count == 0)
				return null;

			DSLOCALPREFS.UIITEMINFORow row = getRow(iRole, uiItemID);

			UIItemInfo info = null;
			if (null != row)
			{
				try 
				{
					// Only id and visibility are carried over; width is read through
					// getInfoWithWidthForID.
					info = new UIItemInfo(row.UII_ITEM_ID, row.UII_VISIBLE);
				} 
				catch (Exception exc)
				{
					Trace.LogError("UIItemInfoManager.getInfoForID: " + exc.Message);
				}
			}

			return info;
		}
		/// <summary>
		/// get information with role and item id
		/// </summary>
		internal UIItemInfoWithWidth getInfoWithWidthForID(int iRole, string uiItemID)
		{
			Trace.LogEnter("UIItemInfoManager", nameof(getInfoWithWidthForID), "{0}, {1}", iRole, uiItemID);
			DSLOCALPREFS.UIITEMINFORow row = getRow(iRole, uiItemID);

			UIItemInfoWithWidth info = null;
			if (null != row)
			{
				try 
				{
					// Visibility is always true on this object, whatever the row holds; only the
					// width comes from the row.
					info = new UIItemInfoWithWidth(row.UII_ITEM_ID);

					info.setWidth(row.UII_WIDTH);
				} 
				catch (Exception exc)
				{
					Trace.LogError("UIItemInfoManager.getInfoWithWidthForID: " + exc.Message);
				}
			}

			return info;
		}
		/// <summary>
		/// set item info
		/// </summary>
		internal void setInfo(int iRole, string uiItemID, int iWidth)
		{
			Trace.LogEnter("UIItemInfoManager", nameof(setInfo), "{0}, {1}, {2}", iRole, uiItemID, iWidth);
			// Width and visibility share one row per role and item, so setting one keeps the
			// other's stored value.
			DSLOCALPREFS.UIITEMINFORow row = getRowOrCreateNew(iRole, uiItemID);
			row.UII_WIDTH = iWidth;
		}
		/// <summary>
		/// set item info
		/// </summary>
		internal void setInfo(int iRole, string uiItemID, bool bVisible)
		{
			Trace.LogEnter("UIItemInfoManager", nameof(setInfo), "{0}, {1}, {2}", iRole, uiItemID, bVisible);
			DSLOCALPREFS.UIITEMINFORow row = getRowOrCreateNew(iRole, uiItemID);
			row.UII_VISIBLE = bVisible;
		}
		#endregion GetInfo/SetInfo
		#region private methods
		/// <summary>
		/// get row with user role and with item id
		/// </summary>
		/// <param name="iRole"></param>
		/// <param name="uiItemID"></param>
		/// <returns></returns>
		private DSLOCALPREFS.UIITEMINFORow getRow(int iRole, string uiItemID)
		{
			Trace.LogEnter("UIItemInfoManager", nameof(getRow), "{0}, {1}", iRole, uiItemID);
			return m_Table.FindByUII_USERROLEUII_ITEM_ID(iRole, uiItemID);
		}
		/// <summary>
		/// get row with user role and with item id
		/// if not exist, a new row will be created for the role with the item id
		/// </summary>
		/// <param name="iRole"></param>
		/// <param name="uiItemID"></param>
		/// <returns></returns>
		private DSLOCALPREFS.UIITEMINFORow getRowOrCreateNew(int iRole, string uiItemID)
		{
			Trace.LogEnter("UIItemInfoManager", nameof(getRowOrCreateNew), "{0}, {1}", iRole, uiItemID);
			DSLOCALPREFS.UIITEMINFORow row = getRow (iRole, uiItemID);

			if (null == row) 
			{
				// New rows default to visible, so setting only a width never hides the item.
				row = m_Table.NewUIITEMINFORow();
				row.UII_USERROLE = iRole;
				row.UII_ITEM_ID = uiItemID;
				row.UII_VISIBLE = true;
				m_Table.AddUIITEMINFORow (row);
			}
			return row;
		}
		#endregion private methods
	}
	/// <summary>
	/// information class for items with width
	/// Visibility will be put in the local preference automatically, 
	/// Width support will be needed to provide an adjusted value
	/// </summary>
	[ComVisible(false)]
	public class UIItemInfoWithWidth : UIItemInfo
	{
		#region Member Variables
		/// <summary>
		/// width for fields
		/// </summary>
		protected int m_iWidth = 0;
		#endregion Member Variables
		#region Constructor
		/// <summary>
		/// Visibility is fixed at true; callers of the width variant should read visibility from
		/// getInfoForID.
		/// </summary>
		internal UIItemInfoWithWidth(string sItemID) : 
			base(sItemID, true)
		{
			Trace.LogEnter("UIItemInfoWithWidth", nameof(UIItemInfoWithWidth), "{0}", sItemID);
		}
		#endregion Constructor
		#region properties
		/// <summary>
		/// to get width
		/// </summary>
		public int Width
		{
			get
			{
				return m_iWidth;
			}
		}
		#endregion properties
		#region internal Methods "setter"
		/// <summary>
		/// to set width
		/// </summary>
		internal void setWidth(int iNewWidth)
		{
			Trace.LogEnter("UIItemInfoWithWidth", nameof(setWidth), "{0}", iNewWidth);
			m_iWidth = iNewWidth;
		}
		#endregion
	}
	/// <summary>
	/// object to pass information for generic control in the main form
	/// </summary>
	[ComVisible(false)]
	public class UIItemInfo
	{
		#region Member Variables
		/// <summary>
		/// ID for the item
		/// </summary>
		protected string m_sItemID = null;
		/// <summary>
		/// visibility of the item
		/// </summary>
		protected bool m_bVisible = true;
		#endregion Member Variables
		#region Constructor
		internal UIItemInfo(string sItemID, bool bDisplayed)
		{
			Trace.LogEnter("UIItemInfo", nameof(UIItemInfo), "{0}, {1}", sItemID, bDisplayed);
			m_sItemID = sItemID;
			m_bVisible = bDisplayed;
		}
		#endregion Constructor
		#region properties
		/// <summary>
		/// to get item ID
		/// </summary>
		public string ItemID
		{
			get
			{
				return m_sItemID;
			}
		}
		/// <summary>
		/// to get Visibility
		/// </summary>
		public bool Visible
		{
			get
			{
				return m_bVisible;
			}
		}
		#endregion properties
	}
}

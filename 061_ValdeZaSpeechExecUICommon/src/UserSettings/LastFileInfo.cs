using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// Access to the LAST_FILE table: per role, the working copy and the original of the dictation that was open last,
	/// so that an interrupted session can be recovered.
	/// </summary>
	[ComVisible(false)]
	internal class LastFileManager
	{
		private DSLOCALPREFS.LAST_FILEDataTable m_Table = null;

		internal LastFileManager(DSLOCALPREFS.LAST_FILEDataTable table)
		{
			Trace.LogEnter("LastFileManager", nameof(LastFileManager));
			m_Table = table;
		}

		/// <summary>
		/// The stored pair of the role, or null when none is stored.
		/// </summary>
		internal LastFileInfo getInfoForRole(int iRole)
		{
			Trace.LogEnter("LastFileManager", nameof(getInfoForRole), "{0}", iRole);
			if (null == m_Table || m_Table.Rows.Count == 0)
				return null;

			DSLOCALPREFS.LAST_FILERow row = m_Table.FindByLF_USERROLE(iRole);
			if (null == row)
				return null;

			try
			{
				return new LastFileInfo(row.LF_WORK_FILESPEC, row.LF_ORIG_FILESPEC);
			}
			catch (Exception exc)
			{
				Trace.LogError(exc);
			}
			return null;
		}

		internal void setInfoForRole(int iRole, string sWorkFileSpec, string sOrigFileSpec)
		{
			Trace.LogEnter("LastFileManager", nameof(setInfoForRole), "{0}, {1}, {2}", iRole, sWorkFileSpec, sOrigFileSpec);
			DSLOCALPREFS.LAST_FILERow row = m_Table.FindByLF_USERROLE(iRole);
			if (null == row)
			{
				m_Table.AddLAST_FILERow(iRole, sWorkFileSpec, sOrigFileSpec);
				return;
			}
			row.LF_WORK_FILESPEC = sWorkFileSpec;
			row.LF_ORIG_FILESPEC = sOrigFileSpec;
		}
	}

	/// <summary>
	/// object to pass the last opened file: its working copy and its original
	/// </summary>
	[ComVisible(false)]
	public class LastFileInfo
	{
		internal LastFileInfo(string sWorkFileSpec, string sOrigFileSpec)
		{
			WorkFileSpec = sWorkFileSpec;
			OrigFileSpec = sOrigFileSpec;
		}

		public string WorkFileSpec { get; private set; }

		public string OrigFileSpec { get; private set; }
	}
}

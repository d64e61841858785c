using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// A list of dictation property IDs (hidden ones, or an order), kept as a comma-separated string in settings and
	/// in the HIDDEN_DICTPROPS table.
	/// </summary>
	[ComVisible(false)]
	public class HiddenDictPropertiesInfo
	{
		private StringCollection m_collHiddenPropertyIDs;

		/// <summary>
		/// From the stored comma-separated string; null gives a null list (nothing stored).
		/// </summary>
		public HiddenDictPropertiesInfo(string sCommaSeparatedIDs)
		{
			if (sCommaSeparatedIDs == null)
				return;

			m_collHiddenPropertyIDs = new StringCollection();
			foreach (string sID in sCommaSeparatedIDs.Split(','))
			{
				string sTrimmed = sID.Trim();
				if (sTrimmed.Length > 0)
					m_collHiddenPropertyIDs.Add(sTrimmed);
			}
		}

		public HiddenDictPropertiesInfo(StringCollection collHiddenPropertyIDs)
		{
			m_collHiddenPropertyIDs = collHiddenPropertyIDs;
		}

		public StringCollection HiddenPropertyIDs
		{
			get { return m_collHiddenPropertyIDs; }
		}

		public string HiddenPropertyIDsAsCommaSeparatedString
		{
			get
			{
				if (m_collHiddenPropertyIDs == null)
					return string.Empty;

				string[] arrIDs = new string[m_collHiddenPropertyIDs.Count];
				m_collHiddenPropertyIDs.CopyTo(arrIDs, 0);
				return string.Join(",", arrIDs);
			}
		}
	}
}

/*
 * Holds a boolean setting and keeps the parsed bool and its string form in step. The constructor
 * parses the stored string, and setting BoolValue writes "true" or "false" back.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
	/// <summary>
	/// this class keeps track of a bool setting
	/// </summary>
	public class BoolSettingItem : SettingItemBase
	{
		public BoolSettingItem(DSSYSSETT.SETTINGRow row)
			: base(row)
		{
			m_bValue = convertValueFromString(m_sValueAsString);
		}

		public bool BoolValue
		{
			get { return m_bValue; }
			set
			{
				m_bValue = value;
				m_sValueAsString = convertValueToString(value);
			}
		}

		protected override SettingDataType AcceptedDataType
		{
			get { return SettingDataType.BOOL; }
		}

		protected string convertValueToString(bool bValue)
		{
			return bValue ? "true" : "false";
		}

		protected bool convertValueFromString(string sValue)
		{
			// The comparison ignores case, so "TRUE" gives true. Any other text, such as "1" or
			// "", falls back to parsing DefaultValueAsString.
			string sTemp = sValue.ToLower();
			if (sTemp == "true")
			{
				return true;
			}
			else if (sTemp == "false")
			{
				return false;
			}
			return convertValueFromString(DefaultValueAsString);
		}

		protected bool m_bValue;
	}
}

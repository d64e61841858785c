/*
 * Holds a floating-point setting as a double together with its string form. It converts through
 * NumberHelper's inner string format both when reading the stored string and when FloatValue is
 * set.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
	/// <summary>
	/// this class keeps track of a float setting
	/// </summary>
	public class FloatSettingItem : SettingItemBase
	{
		public FloatSettingItem(DSSYSSETT.SETTINGRow row)
			: base(row)
		{
			m_fValue = convertValueFromString(m_sValueAsString);
		}

		public double FloatValue
		{
			get { return m_fValue; }
			set
			{
				m_fValue = value;
				m_sValueAsString = convertValueToString(value);
			}
		}

		protected override SettingDataType AcceptedDataType
		{
			get { return SettingDataType.FLOAT; }
		}

		protected string convertValueToString(double fValue)
		{
			return NumberHelper.floatToInnerString(fValue);
		}

		protected double convertValueFromString(string sValue)
		{
			// If the stored text cannot be parsed, the default string is parsed instead. A failure
			// there is not caught and propagates out of the constructor.
			try
			{
				return NumberHelper.innerStringToFloat(sValue);
			}
			catch
			{
				return NumberHelper.innerStringToFloat(DefaultValueAsString);
			}
		}

		protected double m_fValue;
	}
}

/*
 * Plain data holder pairing an enum item's identifier with its integer value, implementing
 * DictController.IEnumDescription through two read-write properties.
 */
namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Types
{
	public class EnumItem : DictController.IEnumDescription
	{
		private string m_sIdentifier;
		private int m_iValue;

		public string Identifier 
		{
			set { m_sIdentifier = value; }
			get { return m_sIdentifier; }
		}

		public int Value 
		{
			set { m_iValue = value; }
			get { return m_iValue; }
		}

	}
}

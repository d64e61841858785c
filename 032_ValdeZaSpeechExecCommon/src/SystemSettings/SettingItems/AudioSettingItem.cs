/*
 * Holds an audio-format setting whose stored string is the Base64 form of an XMLAudioFormat
 * serialized to XML. The format can be changed only through WaveFormatEX, never by assigning
 * Value.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
	/// <summary>
	/// this class keeps track of an audio format setting
	/// </summary>
	public class AudioSettingItem : SettingItemBase
	{
		public AudioSettingItem(DSSYSSETT.SETTINGRow row)
			: base(row)
		{
			// An empty stored string keeps the default-constructed XMLAudioFormat from the field
			// initializer.
			if (m_sValueAsString != "")
			{
				m_xmlAudioFormat = XMLAudioFormatHelper.fromBase64(m_sValueAsString);
			}
		}

		protected override SettingDataType AcceptedDataType
		{
			get { return SettingDataType.AUDIO; }
		}

		public override string Value
		{
			get
			{
				// Value is re-encoded on every read, so changes made through WaveFormatEX show up
				// with no extra sync step.
				return XMLAudioFormatHelper.toBase64(m_xmlAudioFormat);
			}

			set
			{
				throw new System.ArgumentException("Value property can not be set directly!");
			}
		}

		public virtual WAVEFORMATEX WaveFormatEX
		{
			get { return m_xmlAudioFormat.m_wfx; }
			set { m_xmlAudioFormat.m_wfx = value; }
		}

		public virtual string Extension
		{
			get { return m_xmlAudioFormat.m_sExtension; }
		}

		private XMLAudioFormat m_xmlAudioFormat = new XMLAudioFormat();
	}
}

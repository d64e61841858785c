using System;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Common.Audio
{
	/// <summary>
	/// Class holds the sub-format description and the corresponding <see cref="WAVEFORMATEX"/> structure.
	/// It is used in the <see cref="AudioFormatClass.SubFormats"/> list.
	/// </summary>
	[CLSCompliant(false)]
	public class AudioSubFormat
	{
		#region Members
		/// <summary>
		/// Text description of format.
		/// </summary>
		protected string m_sText;
		/// <summary>
		/// <see cref="WAVEFORMATEX"/> structure for format.
		/// </summary>
		protected WAVEFORMATEX m_wfx;
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="AudioSubFormat"/> class.
		/// </summary>
		/// <param name="acmDetails">The ACMFORMATDETAILS object to create the AudioSubFormat.</param>
		public AudioSubFormat(ACMFORMATDETAILS acmDetails)
		{
			Trace.LogEnter("AudioSubFormat", "AudioSubFormat");
			// The structure is built from the ACM details rather than taken from them, so this
			// sub-format keeps its own WAVEFORMATEX.
			m_wfx = acmDetails.getWAVEFORMATEX().CreateWAVEFORMATEX();
			m_sText = acmDetails.FormatText;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AudioSubFormat"/> class.
		/// </summary>
		/// <param name="supportedFormat">audio format</param>
		internal AudioSubFormat(SupportedAudioFormat supportedFormat)
		{
			Trace.LogEnter("AudioSubFormat", "AudioSubFormat");
			// The format's WAVEFORMATEX and Description are both read here, so the text always
			// belongs to the same known format as the structure.
			m_wfx = supportedFormat.WaveFormatEx;
			m_sText = supportedFormat.Description;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets text description of sub-format.
		/// </summary>
		/// <value>The text description of sub-format.</value>
		public string Text
		{
			get
			{
				return m_sText;
			}
		}
		/// <summary>
		/// Gets WAVEFORMATEX structure of sub-format.
		/// </summary>
		/// <value>WAVEFORMATEX of sub-format.</value>
		public WAVEFORMATEX WaveFormatEx
		{
			get
			{
				return m_wfx;
			}
		}
		#endregion
		/// <summary>
		/// Returns the description, so list controls holding sub-formats show the format text.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}
}

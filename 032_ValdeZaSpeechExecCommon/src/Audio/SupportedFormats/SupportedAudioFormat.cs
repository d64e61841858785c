/*
 * Describes one audio format as an extension, a description and a WAVEFORMATEX held in m_wavEX.
 * The typed properties read and write single fields of that one value, and ToString builds a
 * multi-line label from it. Instances are either built in code or created by XmlSerializer through
 * the public parameterless constructor and then filled from XML.
 */
using ValdeZa.SpeechExec.Shared;
using System;
using System.Xml.Serialization;

namespace ValdeZa.SpeechExec.Common.Audio.SupportedFormats
{
	/// <summary>
	/// Summary description for SupportedAudioFormat.
	/// </summary>
	[Serializable]
	public class SupportedAudioFormat
	{
		#region Fields

		private string m_sExtension = "WAV";
		protected WAVEFORMATEX m_wavEX = WAVEFORMATEX.Empty;
		protected string m_sDescription = "";

		#endregion

		#region Ctor

		public SupportedAudioFormat()
		{
			// New formats start as mono; every other field keeps its value from
			// WAVEFORMATEX.Empty.
			m_wavEX.nChannels = 1;
		}

		#endregion

		#region Properties
		public string Description
		{
			get{ return m_sDescription; }
			set { m_sDescription = value; }
		}

		public string Extension
		{
			get{ return m_sExtension; }
			set{ m_sExtension = value; }
		}

		public WAVEFORMATEX WaveFormatEx
		{
			get { return m_wavEX; }
			set { m_wavEX = value; }
		}

		/// <summary>
		/// These properties are views onto m_wavEX; XmlSerializer skips them, so only Extension,
		/// Description and WaveFormatEx reach the XML.
		/// </summary>
		[XmlIgnore()]
		public short FormatTag
		{
			get { return m_wavEX.wFormatTag; }
			set { m_wavEX.wFormatTag = value; }
		}

		[XmlIgnore()]
		public int SamplesPerSec
		{
			get { return m_wavEX.nSamplesPerSec; }
			set { m_wavEX.nSamplesPerSec = value; }
		}

		[XmlIgnore()]
		public int AvgBytesPerSec
		{
			get { return m_wavEX.nAvgBytesPerSec; }
			set { m_wavEX.nAvgBytesPerSec = value; }
		}

		public void setExtraInfo(short extraInfoSize, byte[] extraInfo)
		{
            Trace.LogEnter("SupportedAudioFormat", "setExtraInfo");
			
            // extraInfoSize is stored as given and not compared with extraInfo.Length; the bytes
            // are copied into arExtra from index 0, so setExtraInfo(0, new byte[0]) only sets the
            // size to zero.
            m_wavEX.extraInfoSize = extraInfoSize;
			for(int Index = 0; Index < extraInfo.Length; Index++)
				m_wavEX.arExtra[Index] = extraInfo[Index];
		}

		public void setExtraInfo(int extraBytePos, byte extraByte)
		{
            Trace.LogEnter("SupportedAudioFormat", "setExtraInfo", "{0}", extraBytePos);
			
            // Overwrites one extra byte and leaves extraInfoSize unchanged.
            m_wavEX.arExtra[extraBytePos] = extraByte;
		}

		[XmlIgnore()]
		public short BlockAlign
		{
			get { return m_wavEX.nBlockAlign; }
			set { m_wavEX.nBlockAlign = value; }
		}

		[XmlIgnore()]
		public short Channels
		{
			get { return m_wavEX.nChannels; }
			set { m_wavEX.nChannels = value; }
		}

		[XmlIgnore()]
		public short BitsPerSample
		{
			get { return m_wavEX.wBitsPerSample; }
			set { m_wavEX.wBitsPerSample = value; }
		}

		#endregion

		#region Helpers

		public override string ToString()
		{
			string sReturn = this.Description;
			// For Description "PCM 8kHz" and Extension "WAV" the result starts "PCM 8kHz - WAV
			// (ID: 1"; with an empty Description the " - " separator is left out.
			return sReturn + ((sReturn != "") ? " - " : "") + this.TechnicalDescription;
		}

		protected virtual string TechnicalDescription
		{
			get
			{
                // Every semicolon becomes a line break, so each "; Name: value" part starts its
                // own line with a leading space.
                return String.Concat(m_sExtension, " (ID: ", m_wavEX.wFormatTag, "; Channels: ", m_wavEX.nChannels, "; Samples/s: ", m_wavEX.nSamplesPerSec, "; b/sample: ", m_wavEX.wBitsPerSample, "; Block align: ", m_wavEX.nBlockAlign, ")").Replace(";", Environment.NewLine);
			}
		}
		#endregion
	}
}

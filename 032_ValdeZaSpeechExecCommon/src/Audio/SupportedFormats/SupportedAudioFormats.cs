/*
 * Keeps the list of audio formats the program accepts and answers whether a given WAVEFORMATEX is
 * one of them. A static constructor builds seventeen built-in SupportedAudioFormat objects,
 * exposes each as a public readonly field and collects them into a default array. initialize
 * replaces that list with one read from an XML file, and SupportedFormatsArray returns the loaded
 * list when there is one and the defaults otherwise, so each search sees whichever is current.
 * isQualityPlay checks tag and sample rate against QUALITYPLAY alone, and readFromFile and
 * writeToFile convert between format arrays and XML.
 */
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Audio.Constants;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Common.Audio.SupportedFormats
{
	/// <summary>
	/// Summary description for SupportedAudioFormats.
	/// </summary>
	public sealed class SupportedAudioFormats
	{
		#region Fields

		// List of supported audio formats read from file
		private static SupportedAudioFormat[] m_arrSupportedFormats = null;

		#endregion


		#region Ctor

		/// <summary>
		/// Private so no instances are created; every member is static.
		/// </summary>
		private SupportedAudioFormats()
		{	
            Trace.LogEnter("SupportedAudioFormats", "SupportedAudioFormats");
		}
		#endregion

		#region Properties

		/// <summary>
		/// Returns the array of SupportedAudioFormat read from file,
		/// or the default array if it is not initialized.
		/// </summary>
		private static SupportedAudioFormat[] SupportedFormatsArray
		{
			get
			{
				// Null means no list has been loaded, so the built-in defaults apply; a loaded
				// empty array is not null and is returned as is, so then nothing matches.
				if (m_arrSupportedFormats == null)
					return m_arrDefaultSupportedFormats;
				else
					return m_arrSupportedFormats;
			}
		}

		#endregion


		#region Default Supported Audio Formats
		/// <summary>
		/// This null initializer runs before the static constructor body, so the array that body
		/// assigns is the value that stays.
		/// </summary>
		private static readonly SupportedAudioFormat[] m_arrDefaultSupportedFormats = null;
		/// <summary>
		/// Runs once, before the first use of any static member, and builds each format before
		/// placing it in the default array. The array holds the same objects as the public fields,
		/// so changing one of them through its setters also changes the default list and what
		/// lookups match.
		/// </summary>
		static SupportedAudioFormats()
		{
            LPC_BB = new SupportedAudioFormat();
            LPC_BB.FormatTag = 152;
            LPC_BB.Channels = 1;
            LPC_BB.SamplesPerSec = 16000;
            // With 243-byte blocks, 12150 bytes per second is 50 blocks per second.
            LPC_BB.AvgBytesPerSec = 12150;
            LPC_BB.BlockAlign = 243;
            LPC_BB.BitsPerSample = 0;
            LPC_BB.setExtraInfo(2, new byte[2] { 0, 0 }); // Extra info size is 2 bytes
            LPC_BB.Description = "Zentevik LPC-BB";

            STANDARDPLAY = new SupportedAudioFormat();
            // STANDARDPLAY, QUALITYPLAY and LONGPLAYmobile share format tag 289 and differ in
            // sample rate (12000, 16000, 8000) and byte rate; isQualityPlay relies on the 16000 to
            // tell QUALITYPLAY apart.
            STANDARDPLAY.FormatTag = 289;
            STANDARDPLAY.Channels = 1;
            STANDARDPLAY.SamplesPerSec = 12000;
            STANDARDPLAY.AvgBytesPerSec = 1750;
            STANDARDPLAY.BlockAlign = 42;
            STANDARDPLAY.BitsPerSample = 0;
            STANDARDPLAY.setExtraInfo(0, new byte[0]);
            STANDARDPLAY.Description = "STANDARDPLAY";

            QUALITYPLAY = new SupportedAudioFormat();
            QUALITYPLAY.FormatTag = 289;
            QUALITYPLAY.Channels = 1;
            QUALITYPLAY.SamplesPerSec = 16000;
            QUALITYPLAY.AvgBytesPerSec = 3563;
            QUALITYPLAY.BlockAlign = 57;
            QUALITYPLAY.BitsPerSample = 0;
            QUALITYPLAY.setExtraInfo(0, new byte[0]);
            QUALITYPLAY.Description = "QUALITYPLAY";

            LONGPLAYmobile = new SupportedAudioFormat();
            LONGPLAYmobile.FormatTag = 289;
            LONGPLAYmobile.Channels = 1;
            LONGPLAYmobile.SamplesPerSec = 8000;
            LONGPLAYmobile.AvgBytesPerSec = 1167;
            LONGPLAYmobile.BlockAlign = 42;
            LONGPLAYmobile.BitsPerSample = 0;
            LONGPLAYmobile.setExtraInfo(0, new byte[0]);
            LONGPLAYmobile.Description = "LONGPLAYmobile";

            GSM610_8kHzMono = new SupportedAudioFormat();
            GSM610_8kHzMono.FormatTag = 49;
            GSM610_8kHzMono.Channels = 1;
            GSM610_8kHzMono.SamplesPerSec = 8000;
            // With 65-byte blocks, 1625 bytes per second is 25 blocks per second at 8000 samples
            // per second; the 11025 Hz entry keeps the block size and the extra bytes.
            GSM610_8kHzMono.AvgBytesPerSec = 1625;
            GSM610_8kHzMono.BlockAlign = 65;
            GSM610_8kHzMono.BitsPerSample = 0;
            GSM610_8kHzMono.setExtraInfo(2, new byte[] { 0x40, 0x01 }); // Extra info size is 2 bytes
            GSM610_8kHzMono.Description = "GSM 6.10 8kHz";

            GSM610_11025HzMono = new SupportedAudioFormat();
            GSM610_11025HzMono.FormatTag = 49;
            GSM610_11025HzMono.Channels = 1;
            GSM610_11025HzMono.SamplesPerSec = 11025;
            GSM610_11025HzMono.AvgBytesPerSec = 2239;
            GSM610_11025HzMono.BlockAlign = 65;
            GSM610_11025HzMono.BitsPerSample = 0;
            GSM610_11025HzMono.setExtraInfo(2, new byte[] { 0x40, 0x01 }); // Extra info size is 2 bytes
            GSM610_11025HzMono.Description = "GSM 6.10 11kHz";

            IMAADPCM4Bit8kHzMono = new SupportedAudioFormat();
            IMAADPCM4Bit8kHzMono.FormatTag = 17;
            IMAADPCM4Bit8kHzMono.Channels = 1;
            IMAADPCM4Bit8kHzMono.SamplesPerSec = 8000;
            IMAADPCM4Bit8kHzMono.AvgBytesPerSec = 4055;
            IMAADPCM4Bit8kHzMono.BlockAlign = 256;
            IMAADPCM4Bit8kHzMono.BitsPerSample = 4;
            IMAADPCM4Bit8kHzMono.setExtraInfo(2, new byte[] { 0xF9, 0x01 }); // Extra info size is 2 bytes
            IMAADPCM4Bit8kHzMono.Description = "IMA ADPCM 8kHz";

            // Both CELP entries use 2400 bytes per second in 24-byte blocks, 100 blocks per
            // second, and differ only in sample rate.
            CELP16kHzMono = new SupportedAudioFormat();
            CELP16kHzMono.FormatTag = 288;
            CELP16kHzMono.Channels = 1;
            CELP16kHzMono.SamplesPerSec = 16000;
            CELP16kHzMono.AvgBytesPerSec = 2400;
            CELP16kHzMono.BlockAlign = 24;
            CELP16kHzMono.BitsPerSample = 0;
            CELP16kHzMono.setExtraInfo(2, new byte[2] { 0x0, 0x0 }); // Extra info size is 2 bytes
            CELP16kHzMono.Description = "Zentevik CELP 16 kHz";

            CELP8kHzMono = new SupportedAudioFormat();
            CELP8kHzMono.FormatTag = 288;
            CELP8kHzMono.Channels = 1;
            CELP8kHzMono.SamplesPerSec = 8000;
            CELP8kHzMono.AvgBytesPerSec = 2400;
            CELP8kHzMono.BlockAlign = 24;
            CELP8kHzMono.BitsPerSample = 0;
            CELP8kHzMono.setExtraInfo(2, new byte[2] { 0x0, 0x0 }); // Extra info size is 2 bytes
            CELP8kHzMono.Description = "Zentevik CELP 8 kHz";

            CCITTALaw8Bit8kHzMono = new SupportedAudioFormat();
            CCITTALaw8Bit8kHzMono.FormatTag = 6;
            CCITTALaw8Bit8kHzMono.Channels = 1;
            CCITTALaw8Bit8kHzMono.SamplesPerSec = 8000;
            // A-law and u-law store 8 bits per sample, so 8000 samples per second give 8000 bytes
            // per second with 1-byte blocks.
            CCITTALaw8Bit8kHzMono.AvgBytesPerSec = 8000;
            CCITTALaw8Bit8kHzMono.BlockAlign = 1;
            CCITTALaw8Bit8kHzMono.BitsPerSample = 8;
            CCITTALaw8Bit8kHzMono.setExtraInfo(0, new byte[0]);
            CCITTALaw8Bit8kHzMono.Description = "CCITT A-law 8kHz";

            CCITTuLaw8Bit8kHzMono = new SupportedAudioFormat();
            CCITTuLaw8Bit8kHzMono.FormatTag = 7;
            CCITTuLaw8Bit8kHzMono.Channels = 1;
            CCITTuLaw8Bit8kHzMono.SamplesPerSec = 8000;
            CCITTuLaw8Bit8kHzMono.AvgBytesPerSec = 8000;
            CCITTuLaw8Bit8kHzMono.BlockAlign = 1;
            CCITTuLaw8Bit8kHzMono.BitsPerSample = 8;
            CCITTuLaw8Bit8kHzMono.setExtraInfo(0, new byte[0]);
            CCITTuLaw8Bit8kHzMono.Description = "CCITT u-law 8kHz";

            PCM16Bit16kHzMono = new SupportedAudioFormat();
            PCM16Bit16kHzMono.FormatTag = 1;
            PCM16Bit16kHzMono.Channels = 1;
            PCM16Bit16kHzMono.SamplesPerSec = 16000;
            // For 16-bit mono PCM, BlockAlign is 1 channel × 16 bits / 8 = 2 bytes and
            // AvgBytesPerSec is 16000 × 2 = 32000; the other PCM entries follow the same rule,
            // such as 22050 × 2 = 44100.
            PCM16Bit16kHzMono.AvgBytesPerSec = 32000;
            PCM16Bit16kHzMono.BlockAlign = 2;
            PCM16Bit16kHzMono.BitsPerSample = 16;
            PCM16Bit16kHzMono.setExtraInfo(0, new byte[0]);
            PCM16Bit16kHzMono.Description = "PCM 16kHz";

            PCM16Bit11025HzMono = new SupportedAudioFormat();
            PCM16Bit11025HzMono.FormatTag = 1;
            PCM16Bit11025HzMono.Channels = 1;
            PCM16Bit11025HzMono.SamplesPerSec = 11025;
            PCM16Bit11025HzMono.AvgBytesPerSec = 22050;
            PCM16Bit11025HzMono.BlockAlign = 2;
            PCM16Bit11025HzMono.BitsPerSample = 16;
            PCM16Bit11025HzMono.setExtraInfo(0, new byte[0]);
            PCM16Bit11025HzMono.Description = "PCM 11kHz";

            PCM16Bit8kHzMono = new SupportedAudioFormat();
            PCM16Bit8kHzMono.FormatTag = 1;
            PCM16Bit8kHzMono.Channels = 1;
            PCM16Bit8kHzMono.SamplesPerSec = 8000;
            PCM16Bit8kHzMono.AvgBytesPerSec = 16000;
            PCM16Bit8kHzMono.BlockAlign = 2;
            PCM16Bit8kHzMono.BitsPerSample = 16;
            PCM16Bit8kHzMono.setExtraInfo(0, new byte[0]);
            PCM16Bit8kHzMono.Description = "PCM 8kHz";

            PCM16Bit22050HzMono = new SupportedAudioFormat();
            PCM16Bit22050HzMono.FormatTag = 1;
            PCM16Bit22050HzMono.Channels = 1;
            PCM16Bit22050HzMono.SamplesPerSec = 22050;
            PCM16Bit22050HzMono.AvgBytesPerSec = 44100;
            PCM16Bit22050HzMono.BlockAlign = 2;
            PCM16Bit22050HzMono.BitsPerSample = 16;
            PCM16Bit22050HzMono.setExtraInfo(0, new byte[0]);
            PCM16Bit22050HzMono.Description = "PCM 22kHz";

            ZentevikSpeexHQ16Bit2575Bps16kHzMono = new SupportedAudioFormat();
            ZentevikSpeexHQ16Bit2575Bps16kHzMono.FormatTag = 29272;
            ZentevikSpeexHQ16Bit2575Bps16kHzMono.Channels = 1;
            ZentevikSpeexHQ16Bit2575Bps16kHzMono.SamplesPerSec = 16000;
            // Both Speex entries run at 25 blocks per second, 2575 / 103 here and 1225 / 49 below;
            // their descriptions come from FormatConverter.
            ZentevikSpeexHQ16Bit2575Bps16kHzMono.AvgBytesPerSec = 2575;
            ZentevikSpeexHQ16Bit2575Bps16kHzMono.BlockAlign = 103;
            ZentevikSpeexHQ16Bit2575Bps16kHzMono.BitsPerSample = 16;
            ZentevikSpeexHQ16Bit2575Bps16kHzMono.setExtraInfo(0, new byte[0]);
            ZentevikSpeexHQ16Bit2575Bps16kHzMono.Description = FormatConverter.AudioFormatString(enAudioFormat.ZentevikSpeexHQ);

            ZentevikSpeexLQ16Bit1225Bps16kHzMono = new SupportedAudioFormat();
            ZentevikSpeexLQ16Bit1225Bps16kHzMono.FormatTag = 29272;
            ZentevikSpeexLQ16Bit1225Bps16kHzMono.Channels = 1;
            ZentevikSpeexLQ16Bit1225Bps16kHzMono.SamplesPerSec = 16000;
            ZentevikSpeexLQ16Bit1225Bps16kHzMono.AvgBytesPerSec = 1225;
            ZentevikSpeexLQ16Bit1225Bps16kHzMono.BlockAlign = 49;
            ZentevikSpeexLQ16Bit1225Bps16kHzMono.BitsPerSample = 16;
            ZentevikSpeexLQ16Bit1225Bps16kHzMono.setExtraInfo(0, new byte[0]);
            ZentevikSpeexLQ16Bit1225Bps16kHzMono.Description = FormatConverter.AudioFormatString(enAudioFormat.ZentevikSpeexLQ);
            
            // Order matters: getMatchingSupportedFormat returns the first equal entry, so an
            // earlier entry wins when two compare equal.
            m_arrDefaultSupportedFormats = new SupportedAudioFormat[] 
			{
                LPC_BB,			
                STANDARDPLAY,
                QUALITYPLAY,
				LONGPLAYmobile, 
				GSM610_8kHzMono,
				GSM610_11025HzMono, 
                IMAADPCM4Bit8kHzMono, 
				CELP16kHzMono, 
				CELP8kHzMono, 
				CCITTALaw8Bit8kHzMono, 
				CCITTuLaw8Bit8kHzMono, 
				PCM16Bit16kHzMono, 
                PCM16Bit11025HzMono, 
				PCM16Bit8kHzMono, 
				PCM16Bit22050HzMono, 
				ZentevikSpeexHQ16Bit2575Bps16kHzMono,
                ZentevikSpeexLQ16Bit1225Bps16kHzMono
			};
        }

		/// <summary>
		/// Set only in the static constructor; readonly fixes the reference, but the object's
		/// properties can still be changed.
		/// </summary>
		public static readonly SupportedAudioFormat LPC_BB;

        public static readonly SupportedAudioFormat STANDARDPLAY;

        public static readonly SupportedAudioFormat QUALITYPLAY;

        public static readonly SupportedAudioFormat LONGPLAYmobile;

        public static readonly SupportedAudioFormat GSM610_8kHzMono;

        public static readonly SupportedAudioFormat GSM610_11025HzMono;

        public static readonly SupportedAudioFormat IMAADPCM4Bit8kHzMono;

        public static readonly SupportedAudioFormat CELP16kHzMono;

        public static readonly SupportedAudioFormat CELP8kHzMono;

        public static readonly SupportedAudioFormat CCITTALaw8Bit8kHzMono;

        public static readonly SupportedAudioFormat CCITTuLaw8Bit8kHzMono;

        public static readonly SupportedAudioFormat PCM16Bit16kHzMono;

        public static readonly SupportedAudioFormat PCM16Bit11025HzMono;

        public static readonly SupportedAudioFormat PCM16Bit8kHzMono;

        public static readonly SupportedAudioFormat PCM16Bit22050HzMono;

        public static readonly SupportedAudioFormat ZentevikSpeexHQ16Bit2575Bps16kHzMono;

        public static readonly SupportedAudioFormat ZentevikSpeexLQ16Bit1225Bps16kHzMono;
		
		#endregion

		#region Supported Audio File Formats and Wave Formats Methods

		public static void initialize(string sFile)
		{
            Trace.LogEnter("SupportedAudioFormats", "initialize", "{0}", sFile);
			
			// Clearing first means that when the file check or reading throws, lookups use the
			// defaults rather than a list loaded before.
			m_arrSupportedFormats = null;  // Reset

			// The check uses the GetAttributes method; a missing file raises ExFileNotFound
			// carrying the path.
			if (!DirectoryHelper.CommonFastFileExists(sFile, FileExistsCheckMethod.GetAttributes))
				throw new ExFileNotFound("File containing supported audio format specifications is not found!", sFile);

			// Whatever readFromFile returns is stored, including null, which again selects the
			// defaults.
			m_arrSupportedFormats = readFromFile(sFile);
		}

		/// <summary>
		/// Returns true if the WAVEFORMATEX specified is a QualityPlay
		/// </summary>
		/// <param name="wavEX"></param>
		/// <returns></returns>
		public static bool isQualityPlay(WAVEFORMATEX wavEX)
		{
			Trace.LogEnter("SupportedAudioFormats", "isQualityPlay");
			
			// Example: tag 289 at 16000 samples per second is true; STANDARDPLAY at 12000, and
			// LPC_BB at 16000 but with tag 152, are false. The rate is read from QUALITYPLAY on
			// each call, and no other field is compared.
			return (wavEX.wFormatTag == GalneniaWaveFormats.WAVE_FORMAT_GALNENIA_GRUNDIG && wavEX.nSamplesPerSec == SupportedAudioFormats.QUALITYPLAY.SamplesPerSec);
		}

		/// <summary>
		/// Returns true if the WaveFormatEx is supported
		/// </summary>
		/// <param name="wavEX"></param>
		/// <returns></returns>
		public static bool isSupportedFormat(WAVEFORMATEX wavEX)
		{
            Trace.LogEnter("SupportedAudioFormats", "isSupportedFormat");
			// Same search as getMatchingSupportedFormat, reduced to whether it found an entry.
			return (getMatchingSupportedFormat(wavEX) != null);
		}

		/// <summary>
		/// Returns the SupportedAudioFormat if there is a match with the specified wavEX.
		/// Otherwise it returns null
		/// </summary>
		/// <param name="wavEX"></param>
		/// <returns></returns>
		public static SupportedAudioFormat getMatchingSupportedFormat(WAVEFORMATEX wavEX)
		{
            Trace.LogEnter("SupportedAudioFormats", "getMatchingSupportedFormat");

			// first ready the number of formats
			int iNoOfFormats = SupportedFormatsArray.Length;
			// The list searched is either the loaded one or the defaults, never both, so a loaded
			// file fully replaces the built-in formats.
			if (iNoOfFormats == 0) return null;

			// iterate through the array of formats and compare the WaveFormatEx
			for (int iIndex = 0; iIndex < iNoOfFormats; iIndex ++)
			{
				// The == comparison of WAVEFORMATEX decides what counts as a match; the first
				// equal entry in array order is returned.
				if (SupportedFormatsArray[iIndex].WaveFormatEx == wavEX) return SupportedFormatsArray[iIndex];
			}
			
			// We have not found any match
			return null;
		}

		#endregion

		#region XML Methods

		/// <summary>
		/// Reads the array of SupportedAudioFormat from the specified XML file.
		/// </summary>
		public static SupportedAudioFormat[] readFromFile(string sFile)
		{
            // Does not check that the file exists; initialize does that before calling it.
            Trace.LogEnter("SupportedAudioFormats", "readFromFile", "{0}", sFile);
			
            //Parse the XML
			XmlSerializer xmiSer = new XmlSerializer(typeof(SupportedAudioFormat[]));
			XmlTextReader xmlRead = new XmlTextReader(sFile);
			// With XmlResolver set to null, the reader does not fetch external DTDs or entities
			// that the file refers to.
			xmlRead.XmlResolver = null;
			// The as cast gives null instead of throwing when the result is not a
			// SupportedAudioFormat array. Each element is created with the parameterless
			// constructor, so the mono default is overwritten when the file supplies WaveFormatEx.
			SupportedAudioFormat[] arrForms = (xmiSer.Deserialize(xmlRead) as SupportedAudioFormat[]);
			xmlRead.Close();
			
			return arrForms;
		}
		/// <summary>
		/// Uses the same serializer type as readFromFile, so the output can be loaded back through
		/// initialize.
		/// </summary>
		public static void writeToFile(string sFile, SupportedAudioFormat[] arrFormats)
		{
            Trace.LogEnter("SupportedAudioFormats", "writeToFile", "{0}", sFile);
			
            XmlSerializer xmiSer = new XmlSerializer(typeof(SupportedAudioFormat[]));
			// Creates or overwrites sFile and encodes it with Encoding.Default, whose code page
			// depends on the platform and runtime.
			XmlTextWriter xmlSave = new XmlTextWriter(sFile, System.Text.Encoding.Default);
			xmlSave.Formatting = System.Xml.Formatting.Indented;
			xmlSave.Indentation = 2;

			xmiSer.Serialize(xmlSave, arrFormats);
			// Close flushes the buffered output; until then the file may be incomplete.
			xmlSave.Close();
		}		
		#endregion
	}
}

/*
 * Translates between WAVEFORMATEX structures and the enAudioFormat enum, and builds readable text
 * for both. WaveFormatExToEnum and EnumToWaveFormatEx both rely on the SupportedAudioFormats
 * table, and neither direction is a full inverse of the other. The struct-to-enum direction first
 * switches on the format tag, then tells formats apart by sample rate and, for some, average bytes
 * per second; anything unmatched becomes CustomAudioFormat. The enum-to-struct direction copies a
 * preset from the table or falls back to an empty structure. The Dragon helpers derive a PCM
 * structure from a preset and raise its sample depth and sample rate to set minimums.
 */
using System;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;

namespace ValdeZa.SpeechExec.Common.Audio
{
	/// <summary>
	/// Utility class to convert between <see cref="WAVEFORMATEX"/> and <see cref="enAudioFormat"/> enum and its string representation.
	/// </summary>	
	[CLSCompliant(false)]
	public static class FormatConverter
	{
		/// <summary>
		/// Checks if waveformatex is filled (has good fields).
		/// </summary>
		/// <param name="waveformatexDst">The waveformatex.</param>
		/// <returns></returns>
		public static bool IsValid(WAVEFORMATEX waveformatexDst)
		{
			// Only the format tag, channel count and block alignment are checked; a structure with
			// a zero sample rate or zero bytes per second still passes as long as those three are
			// non-zero.
			Trace.LogEnter("FormatConverter", "IsValid");
			if (waveformatexDst.wFormatTag == 0)
				return false;
			if (waveformatexDst.nChannels == 0)
				return false;
			if (waveformatexDst.nBlockAlign == 0)
				return false;
			return true;
		}
		/// <summary>
		/// Gets the format text from <paramref name="waveformatexDst"/>.
		/// </summary>
		/// <param name="waveformatexDst">The waveformatex.</param>
		/// <returns></returns>		
		public static string AudioFormatString(WAVEFORMATEX waveformatexDst)
		{
			// The structure is mapped to the enum first, so any unrecognised format is labelled
			// CustomAudioFormat before its raw field values are appended. A 16 kHz PCM mono
			// structure, for example, yields "PCM16Bit16kHzMono (Channels: 1, ...)" with the
			// remaining fields following.
			Trace.LogEnter("FormatConverter", "AudioFormatString");
			// first find corresponding audio format
			enAudioFormat enFormat = WaveFormatExToEnum(waveformatexDst);
			// create summary with format information
			return AudioFormatString(enFormat) +
				" (Channels: " + waveformatexDst.nChannels.ToString() +
				", BitsPerSample: " + waveformatexDst.wBitsPerSample.ToString() +
				", SamplesPerSec: " + waveformatexDst.nSamplesPerSec.ToString() +
				", BlockAlign: " + waveformatexDst.nBlockAlign.ToString() +
				", AvgBytesPerSec: " + waveformatexDst.nAvgBytesPerSec.ToString() +
				", extraInfoSize: " + waveformatexDst.extraInfoSize.ToString() +  ")";
		}
		/// <summary>
		/// Gets the format text from <paramref name="audioFormat"/>.
		/// </summary>
		/// <param name="audioFormat">The audio format.</param>
		/// <returns>format text or "Unknown" if format is not recognized.</returns>		
		public static string AudioFormatString(enAudioFormat audioFormat)
		{
			Trace.LogEnter("FormatConverter", "AudioFormatString");
			// Any enum value without its own case falls through to the default and returns
			// "Unknown".
			switch (audioFormat)
			{
				case enAudioFormat.Unspecified:	return "Unspecified";
				case enAudioFormat.CustomAudioFormat: return "CustomAudioFormat";
				case enAudioFormat.CELP: return "CELP";
				case enAudioFormat.LPCBB: return "LPCBB";
				case enAudioFormat.PCM16Bit16kHzMono: return "PCM16Bit16kHzMono";
				case enAudioFormat.PCM16Bit11025HzMono: return "PCM16Bit11025HzMono";
				case enAudioFormat.PCM16Bit8kHzMono: return "PCM16Bit8kHzMono";
				case enAudioFormat.PCM16Bit22050HzMono: return "PCM16Bit22050HzMono";
				case enAudioFormat.CELP8kHzMono: return "CELP8kHzMono";
				case enAudioFormat.STANDARDPLAY: return "STANDARDPLAY";
				case enAudioFormat.LONGPLAYmobile: return "LONGPLAYmobile";
				case enAudioFormat.GSM610_11025HzMono: return "GSM610_11025HzMono";
				case enAudioFormat.GSM610_8kHzMono: return "GSM610_8kHzMono";
				case enAudioFormat.IMAADPCM4Bit8kHzMono: return "IMAADPCM4Bit8kHzMono";
				case enAudioFormat.CCITTALaw8Bit8kHzMono: return "CCITTALaw8Bit8kHzMono";
				case enAudioFormat.CCITTuLaw8Bit8kHzMono: return "CCITTuLaw8Bit8kHzMono";
				// The two Speex cases return text with spaces, so for them the returned string
				// does not match the enum identifier.
				case enAudioFormat.ZentevikSpeexHQ: return "Zentevik Speex HQ";
				case enAudioFormat.ZentevikSpeexLQ: return "Zentevik Speex LQ";
				default: return "Unknown";
			}
		}
		/// <summary>
		/// Converts <see cref="WAVEFORMATEX"/> to <see cref="enAudioFormat"/>.
		/// </summary>
		/// <param name="waveformatexDst">The waveformatex.</param>		
		/// <returns><see cref="enAudioFormat"/> or <see cref="enAudioFormat.CustomAudioFormat"/> if format is not recognized.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public static enAudioFormat WaveFormatExToEnum(WAVEFORMATEX waveformatexDst)
		{
			Trace.LogEnter("FormatConverter", "WaveFormatExToEnum");
			// Each case either returns directly or hits break. Every break leads to the
			// CustomAudioFormat return at the end, so a known tag with unmatched rates still
			// counts as custom.
			switch (waveformatexDst.wFormatTag)
			{
				// Tag 0 maps to CELP regardless of any other field, even though IsValid rejects a
				// tag of 0.
				case 0:
					return enAudioFormat.CELP;
				// The 16 kHz CELP check needs both the sample rate and the bytes per second to
				// match. If the rate matches but the byte rate does not, the code moves on to the
				// 8 kHz check, which compares only the sample rate.
				case 0x0120:
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.CELP16kHzMono.SamplesPerSec)
						if (waveformatexDst.nAvgBytesPerSec == SupportedAudioFormats.CELP16kHzMono.AvgBytesPerSec)
							return enAudioFormat.CELP;
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.CELP8kHzMono.SamplesPerSec)
						return enAudioFormat.CELP8kHzMono;
					break;
				case 0x0098:
					return enAudioFormat.LPCBB;
				case 0x0001:
					// Only 16-bit mono PCM is recognised, identified by a byte rate of twice the
					// sample rate, e.g. 16000 Hz × 2 bytes = 32000. A 16 kHz 16-bit stereo
					// structure has 64000 bytes per second, matches no test, and ends as
					// CustomAudioFormat.
					if (waveformatexDst.nSamplesPerSec == 16000 && waveformatexDst.nAvgBytesPerSec == 32000) // 16kHz 2 bytes per sample
						return enAudioFormat.PCM16Bit16kHzMono;
					if (waveformatexDst.nSamplesPerSec == 8000 && waveformatexDst.nAvgBytesPerSec == 16000) // 8kHz 2 bytes per sample
						return enAudioFormat.PCM16Bit8kHzMono;
					if (waveformatexDst.nSamplesPerSec == 11025 && waveformatexDst.nAvgBytesPerSec == 22050) // 11kHz 2 bytes per sample
						return enAudioFormat.PCM16Bit11025HzMono;
					if (waveformatexDst.nSamplesPerSec == 22050 && waveformatexDst.nAvgBytesPerSec == 44100) // 22kHz 2 bytes per sample
						return enAudioFormat.PCM16Bit22050HzMono;
					break;
				// These three formats are told apart by sample rate alone. If two table entries
				// shared a rate, the first test listed would win.
				case 0x0121:
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.STANDARDPLAY.SamplesPerSec)
						return enAudioFormat.STANDARDPLAY;
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.LONGPLAYmobile.SamplesPerSec)
						return enAudioFormat.LONGPLAYmobile;
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.QUALITYPLAY.SamplesPerSec)
						return enAudioFormat.QUALITYPLAY;
					break;
				// The two GSM variants are distinguished only by sample rate; the byte rate is not
				// compared.
				case 0x0031:
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.GSM610_11025HzMono.SamplesPerSec)
						return enAudioFormat.GSM610_11025HzMono;
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.GSM610_8kHzMono.SamplesPerSec)
						return enAudioFormat.GSM610_8kHzMono;
					break;
				// For IMA ADPCM and the two CCITT formats below, both the sample rate and the byte
				// rate must equal the table entry.
				case 0x0011:
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.IMAADPCM4Bit8kHzMono.SamplesPerSec)
						if (waveformatexDst.nAvgBytesPerSec == SupportedAudioFormats.IMAADPCM4Bit8kHzMono.AvgBytesPerSec)
							return enAudioFormat.IMAADPCM4Bit8kHzMono;
					break;
				case 0x0006:
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.CCITTALaw8Bit8kHzMono.SamplesPerSec)
						if (waveformatexDst.nAvgBytesPerSec == SupportedAudioFormats.CCITTALaw8Bit8kHzMono.AvgBytesPerSec)
							return enAudioFormat.CCITTALaw8Bit8kHzMono;
					break;
				case 0x0007:
					if (waveformatexDst.nSamplesPerSec == SupportedAudioFormats.CCITTuLaw8Bit8kHzMono.SamplesPerSec)
						if (waveformatexDst.nAvgBytesPerSec == SupportedAudioFormats.CCITTuLaw8Bit8kHzMono.AvgBytesPerSec)
							return enAudioFormat.CCITTuLaw8Bit8kHzMono;
					break;
				// The Speex variants are distinguished only by average bytes per second; the
				// sample rate is not examined.
				case 0x7258:
					if (waveformatexDst.nAvgBytesPerSec == SupportedAudioFormats.ZentevikSpeexHQ16Bit2575Bps16kHzMono.AvgBytesPerSec)
						return enAudioFormat.ZentevikSpeexHQ;
					if (waveformatexDst.nAvgBytesPerSec == SupportedAudioFormats.ZentevikSpeexLQ16Bit1225Bps16kHzMono.AvgBytesPerSec)
						return enAudioFormat.ZentevikSpeexLQ;
					break;
			}
			return enAudioFormat.CustomAudioFormat;
		}
		/// <summary>
		/// Converts <see cref="enAudioFormat"/> to <see cref="WAVEFORMATEX"/>.
		/// </summary>
		/// <param name="AudioFormat">The audio format.</param>		
		/// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public static WAVEFORMATEX EnumToWaveFormatEx(enAudioFormat AudioFormat)
		{
			Trace.LogEnter("FormatConverter", "EnumToWaveFormatEx");
			// This empty structure, with a two-byte extra array, is what the method returns for
			// Unspecified, CustomAudioFormat and any value without a case. A matched preset
			// replaces the whole structure, including the extra array.
			WAVEFORMATEX waveformatex = WAVEFORMATEX.Empty;
			waveformatex.arExtra = new byte[2];
			// Stays null unless a case below assigns a table entry; the null check after the
			// switch relies on this.
			SupportedAudioFormat associatedAudioFormat = null;
			switch (AudioFormat)
			{
				case enAudioFormat.CELP:
					associatedAudioFormat = SupportedAudioFormats.CELP16kHzMono;
					break;
				case enAudioFormat.LPCBB:
					associatedAudioFormat = SupportedAudioFormats.LPC_BB;
					break;
				case enAudioFormat.PCM16Bit16kHzMono:
					associatedAudioFormat = SupportedAudioFormats.PCM16Bit16kHzMono;
					break;
				case enAudioFormat.PCM16Bit11025HzMono:
					associatedAudioFormat = SupportedAudioFormats.PCM16Bit11025HzMono;
					break;
				case enAudioFormat.PCM16Bit8kHzMono:
					associatedAudioFormat = SupportedAudioFormats.PCM16Bit8kHzMono;
					break;
				case enAudioFormat.PCM16Bit22050HzMono:
					associatedAudioFormat = SupportedAudioFormats.PCM16Bit22050HzMono;
					break;
				case enAudioFormat.CELP8kHzMono:
					associatedAudioFormat = SupportedAudioFormats.CELP8kHzMono;
					break;
				case enAudioFormat.STANDARDPLAY:
					associatedAudioFormat = SupportedAudioFormats.STANDARDPLAY;
					break;
				case enAudioFormat.LONGPLAYmobile:
					associatedAudioFormat = SupportedAudioFormats.LONGPLAYmobile;
					break;
				case enAudioFormat.QUALITYPLAY:
					associatedAudioFormat = SupportedAudioFormats.QUALITYPLAY;
					break;
				case enAudioFormat.GSM610_11025HzMono:
					associatedAudioFormat = SupportedAudioFormats.GSM610_11025HzMono;
					break;
				case enAudioFormat.GSM610_8kHzMono:
					associatedAudioFormat = SupportedAudioFormats.GSM610_8kHzMono;
					break;
				case enAudioFormat.IMAADPCM4Bit8kHzMono:
					associatedAudioFormat = SupportedAudioFormats.IMAADPCM4Bit8kHzMono;
					break;
				case enAudioFormat.CCITTALaw8Bit8kHzMono:
					associatedAudioFormat = SupportedAudioFormats.CCITTALaw8Bit8kHzMono;
					break;
				case enAudioFormat.CCITTuLaw8Bit8kHzMono:
					associatedAudioFormat = SupportedAudioFormats.CCITTuLaw8Bit8kHzMono;
					break;
				case enAudioFormat.ZentevikSpeexHQ:
					associatedAudioFormat = SupportedAudioFormats.ZentevikSpeexHQ16Bit2575Bps16kHzMono;
					break;
				case enAudioFormat.ZentevikSpeexLQ:
					associatedAudioFormat = SupportedAudioFormats.ZentevikSpeexLQ16Bit1225Bps16kHzMono;
					break;
				// Listed so that these two values are handled explicitly; both leave the empty
				// fallback in place.
				case enAudioFormat.Unspecified:
				case enAudioFormat.CustomAudioFormat:
					break;
			}

			// The preset's structure is assigned as a whole, so none of the fields set before the
			// switch survive a match.
			if (associatedAudioFormat != null)
				waveformatex = associatedAudioFormat.WaveFormatEx;

			return waveformatex;
		}
		/// <summary>
		/// Gets the suitable <see cref="WAVEFORMATEX"/> for Dragon.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="ArgumentException"/>
		public static WAVEFORMATEX GetSuitablePCMWavFormatForDragonFromDs2()
		{
			Trace.LogEnter("FormatConverter", "GetSuitablePCMWavFormatForDragonFromDs2");
			// Feeds the QUALITYPLAY preset's bit depth and sample rate into the general Dragon
			// conversion, so the minimums applied there also apply here.
			return GetSuitablePCMWavFormatForDragon(SupportedAudioFormats.QUALITYPLAY.BitsPerSample, SupportedAudioFormats.QUALITYPLAY.SamplesPerSec);
		}
		/// <summary>
		/// Gets the suitable <see cref="WAVEFORMATEX"/> for Dragon.
		/// </summary>
		/// <param name="bitsPerSample">The bits per sample.</param>
		/// <param name="samplesPerSec">The samples per sec.</param>
		/// <returns>a suitable format</returns>
		/// <exception cref="ArgumentException"/>
		///<remarks>Note that because of a bug in Dragon, the samplesPerSec will sometimes be rounded down to 22050</remarks>
		public static WAVEFORMATEX GetSuitablePCMWavFormatForDragon(short bitsPerSample, int samplesPerSec)
		{
			// Only the sample rate is written to the trace; the bit depth is not logged.
			Trace.LogEnter("FormatConverter", "GetSuitablePCMWavFormatForDragon", "{0}", new object[]{samplesPerSec});
			// The 16 kHz PCM mono preset is the template, so the format tag, channel count and
			// other fields come from it. Only bits per sample, sample rate and bytes per second
			// are replaced below.
			WAVEFORMATEX wfx = SupportedAudioFormats.PCM16Bit16kHzMono.WaveFormatEx;
			// Clamps the depth to at least 16 bits: an 8-bit input becomes 16, while 24 is kept
			// unchanged.
			wfx.wBitsPerSample = bitsPerSample < 16 ? (short) 16 : bitsPerSample;
			// Raises the rate to at least the 22050 Hz PCM preset's rate. An input of 16000 is
			// raised to that rate, while 44100 passes through unchanged.
			wfx.nSamplesPerSec = samplesPerSec < SupportedAudioFormats.PCM16Bit22050HzMono.SamplesPerSec ? SupportedAudioFormats.PCM16Bit22050HzMono.SamplesPerSec : samplesPerSec;
			// Evaluated left to right in integer arithmetic. For example, 22050 × 16 = 352800,
			// divided by 8 gives 44100, and times one channel gives 44100 bytes per second.
			wfx.nAvgBytesPerSec = wfx.nSamplesPerSec * wfx.wBitsPerSample / 8 * wfx.nChannels;
			return wfx;
		}
	}

}

/*
 * Holds an input channel as four enum parts and maps it to and from one underscore-joined setting
 * text, which alone drives equality, hashing and ToString.
 */
using System;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// A user's audio input channel: language, channel type, bandwidth and resolution. Its setting
	/// text is "Language_Type_Bandwidth_Resolution", e.g. "US_Microphone_Broad_High"; an empty text
	/// is the channel the server chooses by default (LanguageId.LNG_00).
	/// </summary>
	[Serializable]
	public class InputChannel
	{
		private const char Separator = '_';

		public InputChannel()
		{
		}

		public InputChannel(LanguageId language, InputChannelType type, InputChannelBandwidth bandwidth, InputChannelResolution resolution)
		{
			this.Language = language;
			this.Type = type;
			this.Bandwidth = bandwidth;
			this.Resolution = resolution;
		}

		/// <summary>
		/// Null or empty text returns early and leaves all parts at their defaults. Otherwise the
		/// text must split into exactly four parts, else FormatException; each part is parsed
		/// ignoring case, so "us_microphone_broad_high" is accepted, and an unknown name throws
		/// from Enum.Parse.
		/// </summary>
		public InputChannel(string settingStringValue)
		{
			if (string.IsNullOrEmpty(settingStringValue))
			{
				return;
			}

			string[] values = settingStringValue.Split(Separator);
			if (values.Length != 4)
			{
				throw new FormatException("Invalid input channel: " + settingStringValue);
			}

			this.Language = (LanguageId)Enum.Parse(typeof(LanguageId), values[0], true);
			this.Type = (InputChannelType)Enum.Parse(typeof(InputChannelType), values[1], true);
			this.Bandwidth = (InputChannelBandwidth)Enum.Parse(typeof(InputChannelBandwidth), values[2], true);
			this.Resolution = (InputChannelResolution)Enum.Parse(typeof(InputChannelResolution), values[3], true);
		}

		public LanguageId Language { get; set; }

		public InputChannelType Type { get; set; }

		public InputChannelBandwidth Bandwidth { get; set; }

		public InputChannelResolution Resolution { get; set; }

		public string SettingStringValue
		{
			get
			{
				// Whenever Language is LNG_00 the text is empty whatever the other parts hold,
				// matching the empty-text constructor; otherwise the four enum names are joined
				// with '_'.
				return this.Language == LanguageId.LNG_00
					? string.Empty
					: string.Join(Separator.ToString(), this.Language, this.Type, this.Bandwidth, this.Resolution);
			}
		}

		public override bool Equals(object obj)
		{
			InputChannel other = obj as InputChannel;
			// Compares only the setting text, so two LNG_00 channels with different types are
			// equal; GetHashCode hashes the same text, so equal channels also hash alike.
			return other != null && other.SettingStringValue == this.SettingStringValue;
		}

		public override int GetHashCode()
		{
			return this.SettingStringValue.GetHashCode();
		}

		public override string ToString()
		{
			return this.SettingStringValue;
		}
	}
}

using System;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// An autotext as a recorder session offers it: its name (the display name), level, text and
	/// usage count (the weight it is ranked by).
	/// </summary>
	[Serializable]
	public class AutotextWithoutContext : WeightedItem
	{
		public AutotextWithoutContext()
		{
			this.Id = Guid.NewGuid();
			this.Level = AutotextLevel.User;
		}

		public Guid Id { get; set; }

		public string Name
		{
			get { return this.DisplayName; }
			set { this.DisplayName = value; }
		}

		public string PhoneticTranscription { get; set; }

		public AutotextLevel Level { get; set; }

		public uint UsageCount
		{
			get { return this.Weight; }
			set { this.Weight = value; }
		}

		/// <summary>
		/// The autotext's RTF text and the editor's metadata, as saved by the autotext editor.
		/// </summary>
		public byte[] Content { get; set; }

		public byte[] Metadata { get; set; }

		public override string ToString()
		{
			return this.Name;
		}
	}
}

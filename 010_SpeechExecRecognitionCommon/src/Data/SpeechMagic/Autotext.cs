using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// An autotext of one ConText. Autotexts are equal when they have the same Id.
	/// </summary>
	[Serializable]
	public class Autotext : AutotextWithoutContext
	{
		public string Context { get; set; }

		[XmlIgnore]
		public AutotextConflict Conflict { get; set; }

		/// <summary>
		/// Compares this autotext with those of the other level in the same ConText: the same name
		/// is a Name conflict, else the same phonetic transcription a PhoneticTranscription
		/// conflict. Sets Conflict and returns the autotext it conflicts with, or null.
		/// </summary>
		public Autotext UpdateConflictedState(IEnumerable<Autotext> autotexts)
		{
			var others = autotexts.Where(x => !ReferenceEquals(x, this) && x.Level != this.Level && x.Context == this.Context).ToList();

			Autotext conflicting = others.FirstOrDefault(x => string.Equals(x.Name, this.Name, StringComparison.OrdinalIgnoreCase));
			if (conflicting != null)
			{
				this.Conflict = AutotextConflict.Name;
				return conflicting;
			}

			conflicting = string.IsNullOrEmpty(this.PhoneticTranscription)
				? null
				: others.FirstOrDefault(x => string.Equals(x.PhoneticTranscription, this.PhoneticTranscription, StringComparison.OrdinalIgnoreCase));
			this.Conflict = conflicting == null ? AutotextConflict.None : AutotextConflict.PhoneticTranscription;
			return conflicting;
		}

		/// <summary>
		/// A copy with a new Id, as a new autotext.
		/// </summary>
		public Autotext Clone()
		{
			Autotext copy = (Autotext)this.MemberwiseClone();
			copy.Id = Guid.NewGuid();
			return copy;
		}

		public override bool Equals(object obj)
		{
			Autotext other = obj as Autotext;
			return other != null && other.Id == this.Id;
		}

		public override int GetHashCode()
		{
			return this.Id.GetHashCode();
		}
	}
}

using System;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// A SpeechMagic ConText (the recognition vocabulary of a speciality) and its language.
	/// </summary>
	[Serializable]
	public class Context
	{
		public Context()
		{
		}

		public Context(string name, LanguageId language)
		{
			this.Name = name;
			this.Language = language;
		}

		public string Name { get; set; }

		public LanguageId Language { get; set; }

		public override string ToString()
		{
			return this.Name;
		}
	}
}

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// Phonetic transcriptions generated for a text, and whether they are good enough to be
	/// recognized.
	/// </summary>
	public class GeneratedPhoneticTranscriptions
	{
		public GeneratedPhoneticTranscriptions(string text, string[] transcriptions, Enums.SpeechMagic.PhonTransQuality quality)
		{
			this.Text = text;
			this.Transcriptions = transcriptions;
			this.Quality = quality;
		}

		public string Text { get; private set; }

		public string[] Transcriptions { get; private set; }

		public Enums.SpeechMagic.PhonTransQuality Quality { get; private set; }
	}
}

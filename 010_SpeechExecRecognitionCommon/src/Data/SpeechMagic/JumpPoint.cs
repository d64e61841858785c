namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// A jump point of an autotext; a named one can be reached by voice.
	/// </summary>
	public class JumpPoint
	{
		public JumpPoint()
		{
		}

		public JumpPoint(string name, string phoneticTranscription)
		{
			this.Name = name;
			this.PhoneticTranscription = phoneticTranscription;
		}

		public string Name { get; private set; }

		public string PhoneticTranscription { get; private set; }

		public bool IsNamed
		{
			get { return !string.IsNullOrEmpty(this.Name); }
		}

		public override string ToString()
		{
			return this.IsNamed ? this.Name : "(unnamed)";
		}
	}
}

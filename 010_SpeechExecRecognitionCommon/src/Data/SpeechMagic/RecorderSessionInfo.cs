using System.Drawing;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// What a dictation session is opened with: the user profile, the folder for its temporary
	/// files, the autotexts and vocal command ranking, the autotext colour and the audio settings.
	/// </summary>
	public class RecorderSessionInfo
	{
		public RecorderSessionInfo()
		{
			this.AudioSettings = new SessionAudioSettings();
			this.Autotexts = new AutotextWithoutContext[0];
			this.VocalCommandsOrder = new VocalCommand[0];
		}

		public UserProfile UserProfile { get; set; }

		public string TemporaryPath { get; set; }

		public Color AutotextHighlightColor { get; set; }

		public SessionAudioSettings AudioSettings { get; set; }

		public AutotextWithoutContext[] Autotexts { get; set; }

		public VocalCommand[] VocalCommandsOrder { get; set; }
	}

	/// <summary>
	/// Beeps at record start and stop, the auto-backspace on record in seconds, and the winding
	/// speed.
	/// </summary>
	public class SessionAudioSettings
	{
		public bool AcousticFeedback { get; set; }

		public int AutoBackspaceInterval { get; set; }

		public int WindingSpeed { get; set; }
	}
}

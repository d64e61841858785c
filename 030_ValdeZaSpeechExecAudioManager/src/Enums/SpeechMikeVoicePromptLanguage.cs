using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of SpeechMikeVoicePrompt languages.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeVoicePromptLanguage
	{
		/// <summary>
		/// English
		/// </summary>
		English = 0,
		/// <summary>
		/// German
		/// </summary>
		German = 1,
		/// <summary>
		/// French
		/// </summary>
		French = 2,
		/// <summary>
		/// Danish
		/// </summary>
		Danish = 3,
		/// <summary>
		/// Japanese
		/// </summary>
		Japanese = 4,
		/// <summary>
		/// Finnish
		/// </summary>
		Finnish = 5,
		/// <summary>
		/// Dutch
		/// </summary>
		Dutch = 6,
		/// <summary>
		/// Spanish
		/// </summary>
		Spanish = 7,
		/// <summary>
		/// Italian
		/// </summary>
		Italian = 8,
		/// <summary>
		/// Chinese
		/// </summary>
		Chinese = 9
	}
}

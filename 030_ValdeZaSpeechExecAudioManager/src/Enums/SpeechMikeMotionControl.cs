using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of SpeechMike Motion Control function types.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeMotionControl
	{
		/// <summary>
		/// Motion Control off
		/// </summary>
		Off = 0,
		/// <summary>
		/// Microphone input level adjust
		/// </summary>
		ReduceInputLevel = 1,
		/// <summary>
		/// Microphone mute
		/// </summary>
		MuteMicrophone = 2
	}
}

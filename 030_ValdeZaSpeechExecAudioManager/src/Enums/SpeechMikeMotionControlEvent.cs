using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of SpeechMike Motion Control events.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeMotionControlEvent
	{
		/// <summary>
		/// Picked up.
		/// </summary>
		PickedUp = 0,
		/// <summary>
		/// Laid down.
		/// </summary>
		LaidDown = 1
	}
}

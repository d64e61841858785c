using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of wireless connection states.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeWirelessStatus
	{
		/// <summary>
		/// In range
		/// </summary>
		InRange = 0,
		/// <summary>
		/// Out of range
		/// </summary>
		OutOfRange = 1
	}
}

using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of SpeechMike Air remote control status.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeRemoteControlStatus
	{
		/// <summary>
		/// Disconnected
		/// </summary>
		Disconnected = 0,
		/// <summary>
		/// Connected
		/// </summary>
		Connected = 1
	}
}

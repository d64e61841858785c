using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of SpeechMike trackball speeds.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeTrackballSpeed
	{
		/// <summary>
		/// Speed 3
		/// </summary>
		Slow3 = 0,
		/// <summary>
		/// Speed 2
		/// </summary>
		Slow2 = 1,
		/// <summary>
		/// Speed 1
		/// </summary>
		Slow1 = 2,
		/// <summary>
		/// Normal
		/// </summary>
		Normal = 3
	}
}

using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of SpeechMike Gap detection.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeGapDetection
	{
		/// <summary>
		/// Gap detection disabled.
		/// </summary>
        Disabled = 0,
		/// <summary>
		/// Gap set to 2 ms.
		/// </summary>
        Twoms = 1,
		/// <summary>
		/// Gap set to 100 ms.
		/// </summary>
        OneHundredms = 2
    }
}

using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Recognition.Enums
{
	/// <summary>
	/// Hidden from COM; COMPACT gets the implicit value 1.
	/// </summary>
	[ComVisible(false)]
	public enum PlayerRecorderUIMode 
	{
		/// <summary>
		/// Default mode for the PlayerRecorderUI.
		/// </summary>
		STANDARD = 0,

		/// <summary>
		/// Compact mode for PlayerRecorderUI. In this mode some features are disabled/hidden.
		/// </summary>
		COMPACT
	}
}

using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of SpeechMike Display states.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeDisplayState
	{
		/// <summary>
		/// Display stop
		/// </summary>
		Stop = 1,
		/// <summary>
		/// Display play
		/// </summary>
		Play = 2,
		/// <summary>
		/// Display fast forward
		/// </summary>
		FastForward = 3,
		/// <summary>
		/// Display fast rewind
		/// </summary>
		FastRewind = 4,
		/// <summary>
		/// Display VOR stop
		/// </summary>
		VorStop = 5,
		/// <summary>
		/// Display record insert
		/// </summary>
		RecordInsert = 6,
		/// <summary>
		/// Display record overwrite
		/// </summary>
		RecordOverwrite = 7,
		/// <summary>
		/// Display record standby insert mode
		/// </summary>
		RecordStandbyInsert = 8,
		/// <summary>
		/// Display record standby overwrite mode
		/// </summary>
		RecordStandbyOverwrite = 9,
		/// <summary>
		/// Display command
		/// </summary>
		Command = 10,
		/// <summary>
		/// Display record standby command
		/// </summary>
		RecordStandbyCommand = 11,
		/// <summary>
		/// Display instruction
		/// </summary>
		Instruction = 12
	}
}

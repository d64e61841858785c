using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Shared
{
	/// <summary>
	/// Level of the indication that acoustic recording has started
	/// </summary>
	[Guid("DE6347C8-6B0B-4AA1-BF71-5AE0B452FEDC")]
	public enum enAcousticRecordingStartedIndicationLevel
	{
		/// <summary>
		/// These values are explicit and ordered; higher means a stronger indication.
		/// </summary>
		Low = 0,
		Mid = 1,
		High = 2
	} // enAcousticRecordingStartedIndicationLevel
}

/*
 * Recognition engines. The Description attributes give display texts; ASE and Automatching have
 * none.
 */
using System.ComponentModel;

namespace SpeechExec.Recognition.Common.Enums
{
	public enum RecognizerType
	{
		None = 0,

		[Description("Dragon Naturally Speaking")]
		Dragon = 1,

		[Description("SpeechMagic")]
		SpeechMagic = 2,

		[Description("SpeechKit")]
		SpeechKit = 3,

		ASE = 4,

		Automatching = 5,
	}
}

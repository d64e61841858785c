/*
 * Quality of a phonetic transcription: Any = -1 and Invalid = 0, besides Supervised and Automated.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum PhonTransQuality
	{
		Any = -1,
		Invalid = 0,
		Supervised = 1,
		Automated = 2,
	}
}

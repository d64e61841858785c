/*
 * Where recognition runs: online, external or offline. Online is the default 0.
 */
namespace SpeechExec.Recognition.Common.Enums
{
	public enum RecognitionType
	{
		Online = 0,
		External = 1,
		Offline = 2,
	}
}

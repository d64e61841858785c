/*
 * Four recorder states; Stop is the default 0.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechKit
{
	public enum SpeechKitRecognitionState
	{
		Stop = 0,
		Recording = 1,
		Waiting = 2,
		Paused = 3,
	}
}

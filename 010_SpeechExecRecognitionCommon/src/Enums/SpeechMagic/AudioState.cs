/*
 * Audio transport states. RecordingInCommand is a second name for CommandMode (7).
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum AudioState
	{
		None = 0,
		Stop = 1,
		Playback = 2,
		Recording = 3,
		WaitingForRecordingStop = 4,
		FastForward = 5,
		FastRewind = 6,
		CommandMode = 7,
		RecordingInCommand = CommandMode,
	}
}

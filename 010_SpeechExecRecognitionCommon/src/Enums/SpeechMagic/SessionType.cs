/*
 * Two session kinds. Default and AutotextOrSample are aliases for them.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum SessionType
	{
		Recorder = 0,
		AutotextEditor = 1,
		Default = Recorder,
		AutotextOrSample = AutotextEditor,
	}
}

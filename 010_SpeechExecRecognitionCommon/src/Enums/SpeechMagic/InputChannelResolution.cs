/*
 * Three resolution levels numbered 1 to 3; 0 has no name.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum InputChannelResolution
	{
		Low = 1,
		High = 2,
		Advanced = 3,
	}
}

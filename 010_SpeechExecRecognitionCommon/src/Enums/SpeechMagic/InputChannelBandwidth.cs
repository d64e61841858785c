/*
 * Narrow or broad channel bandwidth; no member has the value 0.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum InputChannelBandwidth
	{
		Narrow = 1,
		Broad = 2,
	}
}

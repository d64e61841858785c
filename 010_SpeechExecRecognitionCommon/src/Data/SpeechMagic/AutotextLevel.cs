/*
 * Scope of an autotext, user or group. No member has the value 0, so default(AutotextLevel) has no
 * name.
 */
namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	public enum AutotextLevel
	{
		User = 1,
		Group = 2,
	}
}

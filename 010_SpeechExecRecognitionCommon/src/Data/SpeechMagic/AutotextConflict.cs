/*
 * Kinds of autotext conflict, where None = 0 means there is no conflict.
 */
namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	public enum AutotextConflict
	{
		None = 0,
		Name = 1,
		PhoneticTranscription = 2,
	}
}

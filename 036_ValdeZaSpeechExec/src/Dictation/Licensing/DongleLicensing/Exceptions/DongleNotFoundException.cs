/*
 * Thrown by the dongle manager for status NDL_NOT_CONNECTED, pairing a fixed English message with
 * the localized ErrorStrings.DongleNotFound text.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
    [Guid("A5505A29-53E4-4c52-9BEC-38AF5109C249")]
    public sealed class DongleNotFoundException : DongleBaseException
	{
		internal DongleNotFoundException()
			: base(
			"The USB Smart Key needs to be connected to complete this operation.",
			ErrorStrings.DongleNotFound )
		{
		}
	}
}

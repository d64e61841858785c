/*
 * Raised when the native library returns NDL_REMOTE_SESSION; both the English message and the
 * localized ErrorStrings.RemoteSessionUsed text come from this constructor.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
    [Guid("B70CC515-0D0A-4396-98EF-9173F886C0F1")]
	internal sealed class RemoteSessionUsedException : DongleBaseException
	{
		internal RemoteSessionUsedException()
			: base(
			"USB Smart Keys cannot be handled in a Citrix/WTS environment.",
			ErrorStrings.RemoteSessionUsed )
		{
		}
	}
}

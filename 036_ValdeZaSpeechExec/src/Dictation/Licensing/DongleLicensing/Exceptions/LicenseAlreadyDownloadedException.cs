/*
 * Raised for status NDL_LICENSE_ALREADY_DOWNLOADED; carries a fixed English message and the
 * localized ErrorStrings.LicenseAlreadyDownloaded text for display.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
	[Guid("B5B02EB3-0C3A-4d9d-AC76-16480669CE72")]
	internal sealed class LicenseAlreadyDownloadedException : DongleBaseException
	{
		internal LicenseAlreadyDownloadedException()
			: base( 
			"The license has been already downloaded from the USB Smart Key.",
			ErrorStrings.LicenseAlreadyDownloaded )
		{
		}
	}
}

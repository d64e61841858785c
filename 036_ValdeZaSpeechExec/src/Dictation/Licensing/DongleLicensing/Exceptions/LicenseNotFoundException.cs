/*
 * Thrown by RequestLicense when the native call succeeds but reports DongleLicenseState.None;
 * LicenseInformation then falls back to an Enterprise entry with an empty serial number.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
	[Guid("909A07FC-222F-4539-B0ED-90C11D557D38")]
    public sealed class LicenseNotFoundException : DongleBaseException
	{
		internal LicenseNotFoundException()
			: base(
			"No valid (downloaded or USB Smart Key) license is found.", 
			ErrorStrings.LicenseNotFound )
		{
		}
	}
}

/*
 * Thrown by RequestLicense when the state is Downloaded30day and the remaining time is zero or
 * less.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
	[Guid("C1468703-3AAE-4c67-9FA7-0F3B465237CF")]
    public sealed class LicenseExpiredException : DongleBaseException
	{
		internal LicenseExpiredException()
			: base(
			 "The downloaded license has been expired.",
			 ErrorStrings.LicenseExpired )
		{
		}
	}
}

/*
 * Integer result constants: zero means failed, one successful, two skipped.
 */
namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing
{
	public class SmartKeyLicenseToolExitCodes
	{
		public const int Failed			= 0;
		public const int Successful		= 1;
		public const int Skipped		= 2;
	}
}

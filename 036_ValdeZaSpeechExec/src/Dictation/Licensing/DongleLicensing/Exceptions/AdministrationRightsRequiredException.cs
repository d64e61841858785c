/*
 * Raised for code NDL_ADMINISTRATOR_RIGHTS, and thrown by DownloadLicense and UploadLicense before
 * any native call when WindowsRoleHelper reports no administrator rights.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
	[Guid("949714F2-6269-4b10-8D0C-004567D44D11")]
	internal sealed class AdministrationRightsRequiredException : DongleBaseException
	{
		internal AdministrationRightsRequiredException()
			: base(
			"Administration rights are required to continue with this operation.",
			ErrorStrings.AdministrationRightsRequired )
		{
		}
	}
}

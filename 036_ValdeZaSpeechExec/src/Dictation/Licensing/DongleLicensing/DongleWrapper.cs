/*
 * P/Invoke declarations for the native USB Smart Key licensing library, plus the integer status
 * codes its functions return. Each function returns one of the NDL_ codes. DongleLicenseManager
 * passes every result to ConvertReturnValuesToExceptions, which maps each listed negative code to
 * a specific exception and any unlisted nonzero value to DongleBaseException.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing
{
	internal sealed class DongleWrapper
	{
		#region Constants

		/// <summary>
		/// Zero is the only success value and every listed failure is negative; the manager treats
		/// any unlisted code as a generic failure.
		/// </summary>
		internal const int NDL_OK							= 0;
		internal const int NDL_NOT_CONNECTED				= -1;
		internal const int NDL_LICENSE_READERROR			= -2;
		internal const int NDL_NO_LICENSE_TO_UPLOAD			= -3;
		internal const int NDL_LICENSE_ALREADY_DOWNLOADED	= -4;
		internal const int NDL_DEVICE_OPERATION_FAILED		= -5;
		internal const int NDL_DEVICE_NOT_OPENED			= -6;
		internal const int NDL_REMOTE_SESSION				= -7;
		internal const int NDL_ADMINISTRATOR_RIGHTS			= -8;

		#endregion

		#region API Functions

		/// <summary>
		/// The native side writes the license state and remaining time into the ref arguments and
		/// the serial number into the StringBuilder; with CharSet.Unicode that string is marshaled
		/// as UTF-16.
		/// </summary>
		[DllImport("GALNENIA.SpeechExec.D.dll", EntryPoint="RequestLicense", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
		internal static extern int RequestLicense( 
			DongleLicenseId LicenseId, 
			ref DongleLicenseState pCurrentLicense, 
			StringBuilder sbSerialNumber, 
			ref float pRemainingTime );
		
		[DllImport("GALNENIA.SpeechExec.D.dll", EntryPoint="IsDongleConnectedAvailableForDownload", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
		internal static extern int IsDongleConnectedAvailableForDownload( 
			DongleLicenseId LicenseId,
			bool bFullLicense );
		
		[DllImport("GALNENIA.SpeechExec.D.dll", EntryPoint="DownloadLicense", CharSet=CharSet.Unicode)]
		internal static extern int DownloadLicense( 
			DongleLicenseId LicenseId,
			bool bFullLicense );

		[DllImport("GALNENIA.SpeechExec.D.dll", EntryPoint="IsDongleConnectedAvailableForUpload", CharSet=CharSet.Unicode)]
		internal static extern int IsDongleConnectedAvailableForUpload( 
			DongleLicenseId LicenseId );
		
		[DllImport("GALNENIA.SpeechExec.D.dll", EntryPoint="UploadLicense", CharSet=CharSet.Unicode)]
		internal static extern int UploadLicense( DongleLicenseId LicenseId );

		[DllImport("GALNENIA.SpeechExec.D.dll", EntryPoint="IsRecoveryDongleConnected", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
		internal static extern int IsRecoveryDongleConnected( DongleLicenseId LicenseId );

		#endregion
	}
}

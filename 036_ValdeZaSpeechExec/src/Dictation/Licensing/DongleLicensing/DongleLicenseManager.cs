using System;
using System.Text;
using ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using ValdeZa.SpeechExec.UICommon.UIHelper;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing
{
	/// <summary>
	/// Wraps the native Smart Key library. Every native result code goes through
	/// ConvertReturnValuesToExceptions, so callers see typed DongleBaseException errors instead of
	/// integers.
	/// </summary>
	public sealed class DongleLicenseManager
	{
		private DongleLicenseInformation m_dongleLicInfo;

		internal DongleLicenseManager()
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(DongleLicenseManager) );

			// Until RequestLicense succeeds, LicenseInformation holds this placeholder with state
			// None, an empty serial number and zero remaining time.
			m_dongleLicInfo = new DongleLicenseInformation(
				DongleLicenseId.Enterprise,
				DongleLicenseState.None,
				"",
				0 );
		}

		/// <summary>
		/// Checks if all conditions are fulfilled for a license download
		/// </summary>
		/// <param name="licenseId">ID of requested license</param>
		/// <param name="fullLicense">true for full licenses (only check for SE60: false for upgrades, !false for NOT supported full licenses, true for 60day ppms downloads)</param>
		/// <returns>true, if a license download is possible, otherwise false</returns>
		public bool IsConnectedDongleAvailableForDownload( DongleLicenseId licenseId, bool fullLicense)
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(IsConnectedDongleAvailableForDownload), "{0}", fullLicense );

			try 
			{
				// A nonzero result code becomes an exception, and the catch below turns any
				// exception into false. The reason for the refusal is not passed on.
				ConvertReturnValuesToExceptions( DongleWrapper.IsDongleConnectedAvailableForDownload( licenseId, fullLicense ) );
				return true;
			}
			catch
			{
			}

			return false;
		}
	
		/// <summary>
		/// Downloads specified license to the USB Smart Key, reads the license data again and writes it to the current SpeechMagic folder or to the custom data directory, if specified.
		/// Please note, that the license server needs to be up and running for a successful download.
		/// </summary>
		/// <param name="licenseId">ID of requested license</param>
		/// <param name="fullLicense">true for full licenses (only check for SE60: false for upgrades, !false for NOT supported full licenses, true for 60day ppms downloads)</param>
		public void DownloadLicense(DongleLicenseId licenseId, bool fullLicense)
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(DownloadLicense), "{0}", fullLicense );

			// The rights check happens before the native call, so a non-administrator gets the
			// same exception type as the native NDL_ADMINISTRATOR_RIGHTS code.
			if (! WindowsRoleHelper.IsAdministrator)
			{
			    throw new AdministrationRightsRequiredException();
			}

			ConvertReturnValuesToExceptions( DongleWrapper.DownloadLicense( licenseId, fullLicense ) );
		}

		/// <summary>
		/// Checks if all conditions are fulfilled for uploading a license to the current, connected USB Smart Key
		/// </summary>
		/// <param name="licenseId">ID of requested license</param>
		/// <returns>true, if a license upload is possible, otherwise false</returns>
		public bool IsConnectedDongleAvailableForUpload( DongleLicenseId licenseId )
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(IsConnectedDongleAvailableForUpload) );

			try
			{
				ConvertReturnValuesToExceptions( DongleWrapper.IsDongleConnectedAvailableForUpload( licenseId ) );
				return true;
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Uploads the downloaded 31-day license to the current, connected USB Smart Key
		/// (This requirement is covered only for older Speech Exec consumer version upgrades to Speech Exec Enterprise 6.0. There is no longer a 31-day licensing mechanism with USB Smart Keys!)
		/// </summary>
		/// <param name="licenseId">ID of requested license</param>
		public void UploadLicense( DongleLicenseId licenseId )
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(UploadLicense) );

			if (! WindowsRoleHelper.IsAdministrator)
			{
			    throw new AdministrationRightsRequiredException();
			}

			ConvertReturnValuesToExceptions( DongleWrapper.UploadLicense( licenseId ) );
		}

		/// <summary>
		/// Checks, if one of the recovery USB Smart Keys is connected. 
		/// </summary>
		/// <param name="licenseId">The current license id</param>
		/// <returns>Returns true, if it is connected, otherwise false</returns>
		public bool IsRecoveryDongleConnected( DongleLicenseId licenseId )
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(IsRecoveryDongleConnected) );

			try
			{
				ConvertReturnValuesToExceptions( DongleWrapper.IsRecoveryDongleConnected( licenseId ) );
				return true;
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Checks, if USB Smart Key is connected and reads license information (type, serial number, remaining days)
		/// </summary>
		/// <param name="licenseId">ID of requested license</param>
		public void RequestLicense(DongleLicenseId licenseId)
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(RequestLicense) );

			// Locks on this instance so that concurrent requests cannot interleave writes to
			// m_dongleLicInfo.
			lock (this)
			{
				DongleLicenseState licState = DongleLicenseState.None;
				// The native call fills this buffer with the serial number. It is created with no
				// explicit capacity.
				var sbSerialNumber = new StringBuilder();
				float remainingTime = 0;

				try
				{
					int result = DongleWrapper.RequestLicense(
						licenseId,
						ref licState,
						sbSerialNumber,
						ref remainingTime );

					// Error codes are checked before licState is read, because on failure the
					// state value has no defined meaning.
					ConvertReturnValuesToExceptions( result );
					switch (licState)
					{
						// A successful call that reports no license is still treated as a failure.
						case DongleLicenseState.None:
							throw new LicenseNotFoundException();

						case DongleLicenseState.Downloaded30day:
							// Only 30-day downloaded licenses expire. Zero or negative remaining
							// time, for example 0.0, counts as expired.
							if (remainingTime <= 0)
							    throw new LicenseExpiredException();

						    break;
					}

					m_dongleLicInfo = new DongleLicenseInformation(
						licenseId,
						licState,
						sbSerialNumber.ToString(),
						remainingTime );
				}
				catch (Exception)
				{
					// On any failure the serial number is cleared and the id is reset to
					// Enterprise, but the state and time from the native call are kept. The
					// exception is then rethrown to the caller.
					m_dongleLicInfo = new DongleLicenseInformation(
						DongleLicenseId.Enterprise,
						licState,
						"",
						remainingTime );
					throw;
				}
			}
		}

		/// <summary>
		/// Throws a specific DongleBaseException, if internal method returns an error
		/// </summary>
		/// <param name="dongleApiCallResult">return value of internal method call</param>
		private void ConvertReturnValuesToExceptions( int dongleApiCallResult )
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(ConvertReturnValuesToExceptions), "{0}", dongleApiCallResult );

			// Maps native NDL_* codes to exceptions. NDL_OK returns normally, and any code not
			// listed below becomes a generic DongleBaseException.
			switch (dongleApiCallResult)
			{
				case DongleWrapper.NDL_NOT_CONNECTED:
					throw new DongleNotFoundException();

				case DongleWrapper.NDL_REMOTE_SESSION:
					throw new RemoteSessionUsedException();

				case DongleWrapper.NDL_ADMINISTRATOR_RIGHTS:
					throw new AdministrationRightsRequiredException();

				case DongleWrapper.NDL_LICENSE_ALREADY_DOWNLOADED:
					throw new LicenseAlreadyDownloadedException();

				case DongleWrapper.NDL_DEVICE_OPERATION_FAILED:
					throw new DongleOperationFailedException(
						"Operation has failed on the USB Smart Key device.",
						Resources.ErrorStrings.DongleOperationFailed );

				case DongleWrapper.NDL_DEVICE_NOT_OPENED:
					throw new DongleOperationFailedException(
						"The USB Smart Key device could not be opened.",
						Resources.ErrorStrings.DongleNotOpened );

				case DongleWrapper.NDL_LICENSE_READERROR:
					throw new DownloadedLicenseNotFoundException(
						"The downloaded license for the current USB Smart Key could not be read.",
						Resources.ErrorStrings.DownloadedLicenseNotRead );

				case DongleWrapper.NDL_NO_LICENSE_TO_UPLOAD:
					throw new DownloadedLicenseNotFoundException(
						"The downloaded license for the current USB Smart Key is not found.",
						Resources.ErrorStrings.DownloadedLicenseNotFound );
                    	
				case DongleWrapper.NDL_OK:
					break;

				// This covers codes the library may add later as well as positive values.
				default:
					throw new DongleBaseException(
						"Some error occured during accessing the USB Smart Key.",
						Resources.ErrorStrings.DongleBaseError );
			}
		}

		/// <summary>
		/// Converts a DongleLicenseId into a nice string name
		/// </summary>
		/// <param name="id">ID of requested license</param>
		/// <returns>The proper name for the specified id</returns>
		public string ConvertLicenseIdToProperAppName( DongleLicenseId id )
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(ConvertLicenseIdToProperAppName) );

			string result = "";

			switch (id)
			{
				case DongleLicenseId.ProDictate60:
					result = "ProDictate 6.0";
					break;

				case DongleLicenseId.ProTranscribe60:
					result = "ProTranscribe 6.0";
					break;

				case DongleLicenseId.Transcribe60:
					result = "Transcribe 6.0";
					break;

				// Ids without a display name fall back to the enum member name.
				default:
					result = id.ToString();
					break;
			}

			return result;
		}

		/// <summary>
		/// Checks if specified id is a SE60 id
		/// </summary>
		/// <param name="id">ID of license</param>
		/// <returns>true, if the license id is a Speech Exec 6.0 id, otherwise false</returns>
		public bool IsSE60License( DongleLicenseId id )
		{
			Trace.LogEnter( nameof(DongleLicenseManager), nameof(IsSE60License) );

			return id == DongleLicenseId.ProDictate60
				|| id == DongleLicenseId.ProTranscribe60
				|| id == DongleLicenseId.Transcribe60;
		}

		public DongleLicenseInformation LicenseInformation { get { return m_dongleLicInfo; } }
	}
}

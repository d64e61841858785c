/*
 * Request and response shapes for fetching application messages. AppMessagesData carries the
 * profile credentials, product key, trial state, days to expiration and client application
 * details. AppMessagesResponse wraps a base service result plus the server's message, which has a
 * subject, a body and a button with a caption and a link.
 */
using System;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
	public class AppMessagesData
	{
		public Guid CRI { get; set; }
		public string ProfileEmail { get; set; }
		public string PasswordBase64 { get; set; }
		public string ProductKey { get; set; }
		public bool IsTrial { get; set; }
		public int DaysBeforeExpiration { get; set; }
		public string ApplicationLevel { get; set; }
		public ClientApplicationInformation ClientApplicationInformation { get; set; }
	}

	public class ClientApplicationInformation
	{
		public string ExpirationDate { get; set; }
		public int NrOfDaysTilExpiration { get; set; }
		public string ApplicationName { get; set; }
		public string CurrentUILanguageCode { get; set; }
	}

	public class AppMessagesResponse : CommonServiceResult
	{
		public Guid CRI { get; set; }
		public string ShowWarningCode { get; set; }
		public AppMessages MessageJSONPlaceHoldersReplacedByServer { get; set; }

		/// <summary>
		/// Copies only the four base result fields; CRI, ShowWarningCode and the message stay
		/// unset, and a null source leaves everything at its default.
		/// </summary>
		public AppMessagesResponse(CommonServiceResult commonServiceResult)
		{
			if (commonServiceResult != null)
			{
				this.StatusCode = commonServiceResult.StatusCode;
				this.IncidentNumber = commonServiceResult.IncidentNumber;
				this.ResultCode = commonServiceResult.ResultCode;
				this.ErrorInformation = commonServiceResult.ErrorInformation;
			}
		}
	}

	public class AppMessages
	{
		public string subject { get; set; }
		public string body { get; set; }
		public AppMessageDynamicButtonData button { get; set; }

		/// <summary>
		/// The button starts as an empty object, so its caption and link read as null instead of
		/// the button itself being null.
		/// </summary>
		public AppMessages()
		{
			button = new AppMessageDynamicButtonData();
		}

	}

	public class AppMessageDynamicButtonData
	{
		public string caption { get; set; }
		public string link { get; set; }
	}
}

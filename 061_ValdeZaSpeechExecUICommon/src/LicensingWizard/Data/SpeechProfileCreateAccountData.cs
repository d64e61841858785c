/*
 * Request body for creating a speech profile account. It carries the password and activation
 * request record as base64 text, the product key to register, the client type and version, and
 * demographic details.
 */
using System;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
	public class SpeechProfileCreateAccountData
	{
		public Guid CRI { get; set; }
		public string ProfileEmail { get; set; }
		public string PasswordBase64 { get; set; }
		public string CommunicationLanguageCode { get; set; }
		public string ProductKey { get; set; }
		public bool AllowRegisteringProductKeyForExistingProfile { get; set; }
		public string ClientApplicationTypeAndVersion { get; set; }
		public UserDemographicInfo UserDemographicInfo { get; set; }
		public string ActivationRequestRecordBase64 { get; set; }
	}
}

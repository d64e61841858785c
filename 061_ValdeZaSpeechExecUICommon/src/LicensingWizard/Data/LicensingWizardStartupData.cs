using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums;
using System;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
	public class LicensingWizardStartupData
	{
		public LicensingWizardPage StartPage { get; set; }
		/// <summary>
		/// Default values apply when a property is not set. TrialExpirationDateUtc is
		/// DateTime.MinValue, and the bool flags are false.
		/// </summary>
		public SpeechExecLicenseType LicenseType { get; set; }
		public ProductType ProductType { get; set; }
		public ProductName ProductName { get; set; }
		public string ProductVersion { get; set; }
		public string ProductKey { get; set; }
		public string ProductTitle { get; set; }
		public string LoginEmail { get; set; }
		public string LoginPassword { get; set; }
		public bool IsTrialLicenseActivated { get; set; }
		public DateTime TrialExpirationDateUtc { get; set; }
		/// <summary>
		/// The logon dates are kept as strings. They are not parsed here.
		/// </summary>
		public string LastSpeechLiveLogonDate { get; set; }
		public string LastSpeechProfileLogonDate { get; set; }

		/// <summary>
		/// Only applicable to SpeechLive licenses. When enabled, the Licensing Wizard will try to activate the SpeechLive license immediately,
		/// without showing the license activation page.
		/// The license activation page will be shown if something goes wrong during activation (e.g. invalid credentials, no license, expired license, etc.).
		/// </summary>
		public bool IsAutoLoginEnabled { get; set; }
		public ProxySettings ProxySettings { get; set; }
	}

	/// <summary>
	/// Only the login and proxy data; unlike the startup data, it has no page or license fields.
	/// </summary>
	public class UpdateRegistrationStartupData
	{
		public ProductName ProductName { get; set; }
		public string LoginEmail { get; set; }
		public string LoginPassword { get; set; }
		public ProxySettings ProxySettings { get; set; }
	}

	public class LoginResult
	{
		public System.Net.HttpStatusCode StatusCode { get; set; }
		public string LicenseID { get; set; }
		public string UserEmail { get; set; }
		public string SpeechLiveAccountName { get; set; }
		public Guid SpeechProfilePingID { get; set; }
		public DateTime LicenseExpirationDateTimeUtc { get; set; }
		public DateTime OfflineAllowedUntilDateTimeUtc { get; set; }
		/// <summary>
		/// Defaults to 60 minutes, from TimeSpan.FromHours(1). That value stays if the login result
		/// never sets it.
		/// </summary>
		public int ClientPingIntervalMinutes { get; set; }
		public LoginResult()
		{
			this.ClientPingIntervalMinutes = (int)TimeSpan.FromHours(1).TotalMinutes;
		}
	}

	/// <summary>
	/// Hash is an array reference, and the default is null until it is assigned.
	/// </summary>
	public class OfflineLicenseData
	{
		public byte[] Hash { get; set; }
		public DateTime LicenseExpirationDateTimeUtc { get; set; }
		public DateTime OfflineValidUntilDateUtc { get; set; }
		public int ClientPingIntervalMinutes { get; set; }
		public Guid SpeechProfilePingID { get; set; }
	}
}

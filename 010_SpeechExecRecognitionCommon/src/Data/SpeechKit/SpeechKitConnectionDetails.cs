/*
 * Value type holding an organization token, a partner value and a service URL, each set only by
 * the constructor. IsValid passes only when all three are neither null nor empty, so a default
 * instance is never valid.
 */
namespace SpeechExec.Recognition.Common.Data.SpeechKit
{
	public struct SpeechKitConnectionDetails
	{
		/// <summary>
		/// Chaining to this() zero-initializes the struct, so the auto-property setters can be
		/// called inside a struct constructor. The partnerID argument is stored as PartnerGUID.
		/// </summary>
		public SpeechKitConnectionDetails(string organizationToken, string partnerID, string serviceURL)
			: this()
		{
			this.OrganizationToken = organizationToken;
			this.PartnerGUID = partnerID;
			this.ServiceURL = serviceURL;
		}

		public string OrganizationToken { get; private set; }

		public string PartnerGUID { get; private set; }

		public string ServiceURL { get; private set; }

		public bool IsValid()
		{
			return !string.IsNullOrEmpty(this.OrganizationToken)
				&& !string.IsNullOrEmpty(this.PartnerGUID)
				&& !string.IsNullOrEmpty(this.ServiceURL);
		}
	}
}

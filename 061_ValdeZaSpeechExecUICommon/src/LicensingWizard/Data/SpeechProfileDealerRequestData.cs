/*
 * Query values for a dealer lookup, and the uuid and company name that the dealer service returns
 * for each dealer.
 */
using Newtonsoft.Json;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
	public class SpeechProfileDealerRequestData
	{
		public string CountryCode { get; set; }

		public string Province { get; set; }

		public string ZipCode { get; set; }
	}

	public class SpeechProfileDealer
	{
		public string uuid { get; set; }
		public string company { get; set; }
	}
}

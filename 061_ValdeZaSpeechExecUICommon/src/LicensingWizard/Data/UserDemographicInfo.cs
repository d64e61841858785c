/*
 * Holds the user details collected for profile registration, and an extension that flattens part
 * of them into a string dictionary.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
	public class UserDemographicInfo
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string CountryCode { get; set; }
		public string StateProvinceCode { get; set; }
		public string ZipCode { get; set; }
		public string PhoneNumber { get; set; }
		public string Company { get; set; }
		public bool ConsentReceiveMarketingInformation { get; set; }
		public Guid DealerID { get; set; }
		public string Industry { get; set; }
		public string JobPosition { get; set; }
	}

	public static class UserDemographicInfoExtensions
	{
		/// <summary>
		/// Three keys differ from the property names: JobPosition becomes JobTitle, PhoneNumber
		/// becomes PhoneNr and StateProvinceCode becomes StateProvince. Consent and DealerID are
		/// left out, null fields stay as null values, and a null receiver throws
		/// NullReferenceException.
		/// </summary>
		public static Dictionary<string, string> ToRegistrationInfo(this UserDemographicInfo userDemographicInfo)
		{
			return new Dictionary<string, string>
			{
				{ "FirstName", userDemographicInfo.FirstName },
				{ "LastName", userDemographicInfo.LastName },
				{ "Company", userDemographicInfo.Company },
				{ "Industry", userDemographicInfo.Industry },
				{ "JobTitle", userDemographicInfo.JobPosition },
				{ "ZipCode", userDemographicInfo.ZipCode },
				{ "PhoneNr", userDemographicInfo.PhoneNumber },
				{ "CountryCode", userDemographicInfo.CountryCode },
				{ "StateProvince", userDemographicInfo.StateProvinceCode },
			};
		}
	}
}

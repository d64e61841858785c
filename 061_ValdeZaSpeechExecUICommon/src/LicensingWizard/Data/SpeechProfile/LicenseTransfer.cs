/*
 * LicenseTransferResponse extends the login response with policy failure details. These pair the
 * system's transfer limits for one period with how many transfers and machines the license has
 * already used in that period.
 */
using Newtonsoft.Json;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile
{
	public class LicenseTransferResponse : LoginResponse
	{
		public PolicyFailureDetails PolicyFailureDetails { get; set; }

		public LicenseTransferResponse(CommonServiceResult commonServiceResult)
			: base(commonServiceResult)
		{
		}
	}

	public class PolicyFailureDetails
	{
		public SystemPolicy SystemPolicy { get; set; }
		public LicenseDetails LicenseDetails { get; set; }
	}

	public class SystemPolicy
	{
		public int MaxAllowedLicenseTransfersInOnePeriod { get; set; }
		public int MaxAllowedNoOfMachinesForLicenseTransfersInOnePeriod { get; set; }
		public int LicenseTransfersPeriodLengthDays { get; set; }
	}

	public class LicenseDetails
	{
		public int PerformedLicenseTransfersInOnePeriod { get; set; }
		public int UsedNoOfMachinesForLicenseTransfersInOnePeriod { get; set; }
	}
}

/*
 * Carries the HTTP status, incident number, result code and error text of a service call. Several
 * response types derive from it and copy the same four fields from a base result.
 */
using System.Net;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
	public class CommonServiceResult
	{
		public HttpStatusCode StatusCode { get; set; }
		public string IncidentNumber { get; set; }
		public string ResultCode { get; set; }
		public string ErrorInformation { get; set; }
		public CommonServiceResult() { }

		public CommonServiceResult(CommonServiceResult commonServiceResult)
		{
			// A null source leaves every field at its default: status 0 and null strings.
			if (commonServiceResult != null)
			{
				this.StatusCode = commonServiceResult.StatusCode;
				this.IncidentNumber = commonServiceResult.IncidentNumber;
				this.ResultCode = commonServiceResult.ResultCode;
				this.ErrorInformation = commonServiceResult.ErrorInformation;
			}
		}
	}
}

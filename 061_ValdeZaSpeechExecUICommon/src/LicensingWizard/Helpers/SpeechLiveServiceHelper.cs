/*
 * Sends a desktop license validation ping to a regional service URL through the base class's error
 * handling. Only the HTTP status matters: the response body is ignored. The returned result
 * carries just a status code, which the base class overwrites with the status it captured, or 500.
 */
using Flurl;
using Flurl.Http;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
using System.Net.Http;
using System.Threading.Tasks;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public class SpeechLiveServiceHelper : ServiceHelperBase
    {
        private string _regionalServiceUrl;

        public SpeechLiveServiceHelper(string regionalServiceUrl)
        {
            Trace.LogEnter(nameof(SpeechLiveServiceHelper), nameof(SpeechLiveServiceHelper));
            _regionalServiceUrl = regionalServiceUrl;
        }

        public async Task<CommonServiceResult> ValidateDesktopLicense(DesktopLicenseValidationPingData validationData)
        {
            Trace.LogEnter(nameof(SpeechLiveServiceHelper), nameof(ValidateDesktopLicense));

            // With fullyEncode false, the segment text is appended to the regional URL without
            // full encoding.
            string url = _regionalServiceUrl.AppendPathSegment("dtlv", fullyEncode: false);

            return await ConnectToSpeechProfileServiceAndProcessResponse<CommonServiceResult>(url, async request =>
            {
                HttpResponseMessage response = await request.PostJsonAsync(validationData);
                return new CommonServiceResult
                {
                    StatusCode = response.StatusCode,
                };
            });
        }
    }
}

/*
 * Classifies an HTTP status as a network error only when it is 502 BadGateway or 503
 * ServiceUnavailable; 504 GatewayTimeout, for example, returns false.
 */
using System.Net;
using System.Linq;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Extensions
{
    public static class HttpStatusCodeExtension
    {
        private static readonly HttpStatusCode[] _networkErrorStatusCodes = new HttpStatusCode[]
        {
            HttpStatusCode.BadGateway,
            HttpStatusCode.ServiceUnavailable,
        };

        public static bool IsNetworkError(this HttpStatusCode statusCode)
        {
            return _networkErrorStatusCodes.Any(sc => sc == statusCode);
        }
    }
}

/*
 * Answers a POST health check with 200 OK, a short alive text and a Server header naming the
 * service and its version.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ValdeZa.SpeechExec;

namespace EMS.Impl.Controllers
{
    public class HealthControllerImpl : ApiController
    {
        /// <summary>
        /// These two constants form the product name and version of the Server header.
        /// </summary>
        private const string SERVICE_IDENTIFIER = "TORDALOR-Enterprise-Mobile-Service";
        private const string SERVICE_VERSION = "6.0";
        private const string SERVICE_ALIVE_CONTENT_RESPONSE = "Mobile service alive";

        public HttpResponseMessage Post()
        {
            Trace.LogEnter("HealthControllerImpl", "Post");

            try
            {
                return new HttpResponseMessage
                {
                    StatusCode = HttpStatusCode.OK,
                    Headers =
                    {
                        Server =
                        {
                            new System.Net.Http.Headers.ProductInfoHeaderValue(SERVICE_IDENTIFIER, SERVICE_VERSION)
                        }
                    },
                    Content = new StringContent(SERVICE_ALIVE_CONTENT_RESPONSE)
                };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);

                // Any exception while building the response is logged first and then turned into a
                // bare 500 response, so no exception details reach the caller.
                throw new HttpResponseException(HttpStatusCode.InternalServerError);
            }
        }
    }
}

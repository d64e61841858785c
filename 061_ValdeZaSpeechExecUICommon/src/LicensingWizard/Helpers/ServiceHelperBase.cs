/*
 * Wraps one HTTP call to a remote service so callers get a result object of their own type
 * carrying an HTTP status code rather than a Flurl exception. A derived helper passes a URL and a
 * callback that sends the request and builds the result. The base records the status after each
 * call and converts failures into a result built from an error body or message. Anything it cannot
 * convert is wrapped in UnknownLicensingErrorException. Exceptions other than FlurlHttpException
 * are not caught.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Exceptions;
using ValdeZa.SpeechExec.UICommon.Resources;
using Flurl.Http;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public class ServiceHelperBase
    {
        /// <summary>
        /// Static, so a change applies to every request made afterward by any derived helper.
        /// </summary>
        protected static int RequestTimeoutInSeconds = 20;

        /// <summary>
        /// T needs a public constructor taking a CommonServiceResult, since error and empty results
        /// are created through Activator with one; without it the error path throws
        /// UnknownLicensingErrorException.
        /// </summary>
        protected async Task<T> ConnectToSpeechProfileServiceAndProcessResponse<T>(string url, Func<IFlurlRequest, Task<T>> sendAndReceive) where T : CommonServiceResult
        {
            Trace.LogEnter(nameof(ServiceHelperBase), "CreateAccountAndActivateLicense");

            HttpStatusCode? statusCode = null;
            // Flurl invokes this after each call, so statusCode holds the response status even
            // when the callback builds its result without one.
            Action<HttpCall> afterCall = (httpCall) => { statusCode = httpCall.HttpStatus; };

            T result = null;
            IFlurlRequest request;

            try
            {
                request = CreateRequest(url, afterCall);
                result = await sendAndReceive(request);
            }
            catch (FlurlHttpException ex)
            {
                Trace.LogError(ex);

                CommonServiceResult errorResponse = null;
                string unifiedExceptionMessage = null;

                try
                {
                    // A null status means no HTTP response arrived, such as a connection or
                    // timeout failure; then the inner WebException, if any, decides the code.
                    statusCode = ex.Call.HttpStatus;
                    if (statusCode == null)
                    {
                        var webException = ExtractWebExceptionFromFlurlException(ex);

                        if (webException != null)
                        {
                            if (webException.Response == null)
                            {
                                // No response at all is reported as 503.
                                statusCode = HttpStatusCode.ServiceUnavailable;
                            }
                            else if (webException.Response is HttpWebResponse webResponse)
                            {
                                statusCode = webResponse.StatusCode;
                            }

                            unifiedExceptionMessage = webException.Message;
                        }
                        else
                        {
                            statusCode = HttpStatusCode.ServiceUnavailable;
                            unifiedExceptionMessage = ex.Message;
                        }
                    }
                    else
                    {
                        try
                        {
                            // Tries to read the error body as CommonServiceResult; a body that
                            // cannot be read that way leaves errorResponse null, and the exception
                            // message is used instead.
                            errorResponse = await ex.GetResponseJsonAsync<CommonServiceResult>();
                        }
                        catch
                        {
                            //well so be it
                        }

                        unifiedExceptionMessage = ex.Message;
                    }

                    if (errorResponse == null)
                    {
                        errorResponse = new CommonServiceResult
                        {
                            ErrorInformation = unifiedExceptionMessage
                        };
                    }

                    // The T is built from the error result, so its fields come from the server
                    // body or the message.
                    result = (T)Activator.CreateInstance(typeof(T), errorResponse);
                }
                catch (Exception unknownException)
                {
                    throw new UnknownLicensingErrorException("Unknown error occured during license operation", UICommonStrings.TextUnknownLicensingError, unknownException);
                }
            }

            // Covers a callback that returned null. Afterward StatusCode is overwritten for every
            // result, including one the callback set, with the captured status, or 500 when none
            // was captured.
            if (result == null)
            {
                result = (T)Activator.CreateInstance(typeof(T), new CommonServiceResult());
            }

            ((CommonServiceResult)result).StatusCode = statusCode ?? HttpStatusCode.InternalServerError;

            return result; 
        }

        IFlurlRequest CreateRequest(string url, Action<HttpCall> afterCall)
        {
            Trace.LogEnter(nameof(ServiceHelperBase), nameof(CreateRequest));

            // AllowAnyHttpStatus keeps Flurl from throwing on non-success status codes, so those
            // reach sendAndReceive as normal responses and the catch block mainly sees transport
            // failures.
            return WebApiHelper.I.CreateRequest(url, RequestTimeoutInSeconds, IsProxyServerUsed, afterCall).AllowAnyHttpStatus();
        }

        /// <summary>
        /// Returns the WebException two levels down, under an HttpRequestException, or null when
        /// the chain has another shape.
        /// </summary>
        WebException ExtractWebExceptionFromFlurlException(Exception ex)
        {
            Trace.LogEnter(nameof(ServiceHelperBase), nameof(ExtractWebExceptionFromFlurlException));

            if (ex.InnerException != null && ex.InnerException is HttpRequestException)
            {
                HttpRequestException httpRequestException = ex.InnerException as HttpRequestException;

                if (httpRequestException.InnerException != null && httpRequestException.InnerException is WebException)
                {
                    return ex.InnerException.InnerException as WebException;
                }
            }

            return null;
        }

        /// <summary>
        /// Passed to WebApiHelper when each request is created.
        /// </summary>
        public bool IsProxyServerUsed { get; set; } = false;
    }
}

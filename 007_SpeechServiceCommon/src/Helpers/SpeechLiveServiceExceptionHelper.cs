using Newtonsoft.Json;
using ValdeZa.SpeechExec;
using SpeechService.Common.Communication.Responses;
using SpeechService.Common.Data;
using SpeechService.Common.Exceptions;
using System;
using System.IO;
using System.Net;

namespace SpeechService.Common.Helpers
{
    public class SpeechLiveServiceExceptionHelper
    {
        /// <summary>
        /// True only for a WebException carrying an HTTP 466 response whose JSON body has ErrorCode
        /// 102; every other exception or body yields false.
        /// </summary>
        static public bool IsSpeechLiveServiceConfigurationIncorrectException(Exception ex)
        {
            Trace.LogEnter(nameof(SpeechLiveServiceExceptionHelper), nameof(IsSpeechLiveServiceConfigurationIncorrectException));

            if (ex is WebException)
            {
                WebException wEx = ex as WebException;

                if (wEx.Response != null)
                {
                    // Get the HttpWebResponse header and if its statuscode is 466 then it is SpeechServiceConfiguration
                    // exception. Check the HttpWebResponse content and if its SpeechLiveService error code is 102 then 
                    // it is authentication issue, otherwise it is configruation exception.
                    HttpWebResponse httpWebResponse = wEx.Response as HttpWebResponse;
                    if (httpWebResponse != null && httpWebResponse.StatusCode == (HttpStatusCode)466)
                    {
                        // get the response content as a string
                        string responseContent = null;
                        // Reading the body consumes the response stream, so the content can be
                        // read only once per response.
                        using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                        {
                            responseContent = streamReader.ReadToEnd();
                        }

                        // Parse the response as SpeechServiceErrorResponse object and return true it is error 102. 
                        if (responseContent != null)
                        {
                            // Unlike the connection helper below, a body that is not valid JSON is
                            // not caught here and throws out of this method.
                            SpeechServiceErrorResponse response = JsonConvert.DeserializeObject<SpeechServiceErrorResponse>(responseContent);
                            if (response != null && response.ErrorCode == 102 /* Authenticaiton exception */)
                            {
                                // Error 466/102 is authentication issue. Hence return 'true'.
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Never returns normally; it always ends by throwing SpeechLiveServiceConnectionException.
        /// </summary>
        static public void ThrowSpeechLiveServiceConnectionException(string url, Exception ex)
        {
            Trace.LogEnter(nameof(SpeechLiveServiceExceptionHelper), nameof(ThrowSpeechLiveServiceConnectionException));

            if (ex is WebException)
            {
                WebException wEx = ex as WebException;

                if (wEx.Response != null)
                {
                    HttpWebResponse httpWebResponse = wEx.Response as HttpWebResponse;
                    // A 466 response is not parsed here and falls through to the message-only
                    // exception at the end.
                    if (httpWebResponse != null && httpWebResponse.StatusCode != (HttpStatusCode)466)
                    {
                        // get the response content as a string
                        string responseContent = null;
                        using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                        {
                            responseContent = streamReader.ReadToEnd();
                        }

                        // Parse the response
                        if (responseContent != null)
                        {
                            SpeechServiceDictationResult response = null;
                            try
                            {
                                // A body that cannot be read as this type is ignored, so the
                                // exception below still reports ex.Message.
                                response = JsonConvert.DeserializeObject<SpeechServiceDictationResult>(responseContent);
                            }
                            catch { }         // ignore exception
                            

                            // Throw speech live service exception
                            if (response != null)
                            {
                                throw new SpeechLiveServiceConnectionException(url, response);
                            }
                        }
                    }
                }
            }
            // Reached for non-web errors, responseless errors, 466 responses and unparseable
            // bodies.
            throw new SpeechLiveServiceConnectionException(url, ex.Message);
        }
    }
}

using ValdeZa.SpeechExec;
using System;
using System.Net;
using System.Net.Http;

namespace SpeechService.Common.Communication
{
    /// <summary>
    /// Sends requests through one HttpClient whose handler fixes the credentials for the client's
    /// whole lifetime.
    /// </summary>
    public class CommunicationPerformer
    {
        private HttpClient httpClient;

        public CommunicationPerformer(bool useDefaultCredentials, string userName = "", string password = "")
        {
            // We´ll create only one HttpClient. HttpClient is intended to be instantiated once and used throughout the application.
            // Instantiating an HttpClient class for every request will exhaust the number of sockets available under heavy loads.
            // This will result in SocketException errors.

            if (useDefaultCredentials)
            {
                var httpHandler = new HttpClientHandler { UseDefaultCredentials = true };
                httpClient = new HttpClient(httpHandler);
            }
            else
            {
                // Explicit credentials are used only when useDefaultCredentials is false. Empty
                // user name and password are passed through as given.
                NetworkCredential networkCredential = new NetworkCredential(userName, password);

                var httpHandler = new HttpClientHandler { Credentials = networkCredential, UseDefaultCredentials = false };
                httpClient = new HttpClient(httpHandler);
            }
        }

        public HttpResponseMessage PerformRequest(HttpRequestMessage request)
        {
            Trace.LogEnter("CommunicationPerformer", "PerformRequest");

            // Default response in case when something goes really wrong
            HttpResponseMessage httpResponse = new HttpResponseMessage();

            try
            {
                // Blocks the calling thread until the response arrives. Failures from SendAsync
                // surface here wrapped in an AggregateException.
                httpResponse = httpClient.SendAsync(request).Result;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }

            return httpResponse;
        }

    }
}

/*
 * Builds the HttpRequestMessage for a configuration call. The URL and method are set directly. For
 * any method other than GET, the payload is serialized to JSON, wrapped in a
 * SpeechServiceConfigurationRequest envelope, and the envelope is serialized as the UTF-8 JSON
 * body.
 */
using SpeechService.Common.Communication.Requests;
using SpeechService.Common.Enums;
using Newtonsoft.Json;
using ValdeZa.SpeechExec;
using System;
using System.Net.Http;
using System.Text;

namespace SpeechService.Common.Communication
{
    public class RequestFactory
    {
        public RequestFactory()
        {
        }

        public HttpRequestMessage CreateRequest<T>(string url, HttpMethod method, T content, bool testOnly = false)
        {
            Trace.LogEnter("RequestFactory", "CreateRequest");
          
            HttpRequestMessage request = new HttpRequestMessage();
            // A relative or malformed URL throws UriFormatException here, before the try block.
            request.RequestUri = new Uri(url);
            request.Method = method;

            try
            {
                // GET requests carry no body, so the content argument is ignored for them.
                // Otherwise the payload is serialized twice: once into the envelope's JsonPayload
                // string, then as part of the whole envelope.
                if (method != HttpMethod.Get)
                {
                    // Serialize T
                    var configurationRequest = new SpeechServiceConfigurationRequest(JsonConvert.SerializeObject(content, Formatting.Indented), testOnly);
                    
                    // Serialize whole DTO
                    string serializedRequest = JsonConvert.SerializeObject(configurationRequest, Formatting.Indented);

                    request.Content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);

                throw;
            }
            
            return request;
        }

    }
}

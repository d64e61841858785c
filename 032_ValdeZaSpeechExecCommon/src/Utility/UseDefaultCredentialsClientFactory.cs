/*
 * Gives Flurl an HttpClientHandler that sends the current user's credentials:
 * UseDefaultCredentials covers the target server and DefaultProxyCredentials covers the default
 * proxy, so no stored user name or password is needed.
 */
using Flurl.Http.Configuration;
using System.Net;
using System.Net.Http;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// Proxy authentication class.
    /// </summary>
    public class UseDefaultCredentialsClientFactory : DefaultHttpClientFactory
    {
        /// <summary>
        /// Create proxy
        /// </summary>
        /// <returns></returns>
        public override HttpMessageHandler CreateMessageHandler()
        {
            var handler = new HttpClientHandler
            {
                UseDefaultCredentials = true,
                DefaultProxyCredentials = CredentialCache.DefaultCredentials
            };

            return handler;
        }
    }
}

using System;
using System.Net;
using System.Net.Http;
using Flurl.Http;
using Flurl.Http.Configuration;
using ValdeZa.SpeechExec.Common.UserSettings;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Calls a web API over HttpWebRequest. The caller fills the request (headers, body), handles
	/// the response, and decides what a failed call means: an exception while sending or receiving
	/// (a WebException for every HTTP error status) goes to onException, or is thrown when there is
	/// none; retryOnException, when given, may ask for the call to be made again.
	/// The instance (<see cref="I"/>) makes Flurl requests for the licence and account services: through
	/// the proxy of the user's settings, or directly.
	/// </summary>
	public class WebApiHelper
	{
		private static readonly WebApiHelper s_instance = new WebApiHelper();

		private IFlurlClient _proxyClient = new FlurlClient { Settings = { HttpClientFactory = new UseDefaultCredentialsClientFactory() } };
		private readonly IFlurlClient _directClient = new FlurlClient { Settings = { HttpClientFactory = new DirectClientFactory() } };

		public static WebApiHelper I
		{
			get { return s_instance; }
		}

		/// <summary>
		/// A request to the url that gives up after the timeout; through the proxy when useProxy is set.
		/// afterCall, when given, sees every call made (its response or failure).
		/// </summary>
		public IFlurlRequest CreateRequest(string url, int timeoutInSeconds, bool useProxy, Action<HttpCall> afterCall = null)
		{
			IFlurlRequest request = new FlurlRequest(url).WithClient(useProxy ? _proxyClient : _directClient).WithTimeout(timeoutInSeconds);
			if (afterCall != null)
			{
				request = request.ConfigureRequest(settings => settings.AfterCall = afterCall);
			}
			return request;
		}

		/// <summary>
		/// Requests through the proxy go by the given settings from now on: the proxy of the system
		/// (with the user's Windows credentials), or the custom address, port and credentials.
		/// </summary>
		public void ReinitializeFlurlClient(ProxySettings proxySettings)
		{
			Trace.LogEnter("WebApiHelper", "ReinitializeFlurlClient");
			IHttpClientFactory factory = proxySettings != null && proxySettings.ProxyMode == ProxyMode.Use_Custom_Proxy_Settings
				? (IHttpClientFactory)new CustomProxyClientFactory(proxySettings)
				: new UseDefaultCredentialsClientFactory();
			_proxyClient = new FlurlClient { Settings = { HttpClientFactory = factory } };
		}

		private class DirectClientFactory : DefaultHttpClientFactory
		{
			public override HttpMessageHandler CreateMessageHandler()
			{
				return new HttpClientHandler { UseProxy = false };
			}
		}

		private class CustomProxyClientFactory : DefaultHttpClientFactory
		{
			private readonly WebProxy _proxy;

			public CustomProxyClientFactory(ProxySettings settings)
			{
				_proxy = new WebProxy(settings.ProxyServerAddress, settings.ProxyServerPort);
				if (settings.UseCustomProxyAuthentication)
				{
					_proxy.Credentials = new NetworkCredential(settings.CustomAuthenticationUserName, settings.CustomAuthenticationPassword);
				}
				else
				{
					_proxy.UseDefaultCredentials = true;
				}
			}

			public override HttpMessageHandler CreateMessageHandler()
			{
				return new HttpClientHandler { Proxy = _proxy, UseProxy = true };
			}
		}

		public static void Get(string url, int timeoutInSeconds, bool useDefaultCredentials, Action<HttpWebRequest> prepareRequest,
			Action<Exception> onException, Action<HttpWebResponse> onResponse, Func<Exception, bool> retryOnException)
		{
			Send("GET", url, timeoutInSeconds, useDefaultCredentials, prepareRequest, onException, onResponse, retryOnException);
		}

		public static void Post(string url, int timeoutInSeconds, bool useDefaultCredentials, Action<HttpWebRequest> prepareRequest,
			Action<Exception> onException, Action<HttpWebResponse> onResponse, Func<Exception, bool> retryOnException)
		{
			Send("POST", url, timeoutInSeconds, useDefaultCredentials, prepareRequest, onException, onResponse, retryOnException);
		}

		public static void Delete(string url, int timeoutInSeconds, bool useDefaultCredentials, Action<HttpWebRequest> prepareRequest,
			Action<Exception> onException, Action<HttpWebResponse> onResponse, Func<Exception, bool> retryOnException)
		{
			Send("DELETE", url, timeoutInSeconds, useDefaultCredentials, prepareRequest, onException, onResponse, retryOnException);
		}

		private static void Send(string method, string url, int timeoutInSeconds, bool useDefaultCredentials, Action<HttpWebRequest> prepareRequest,
			Action<Exception> onException, Action<HttpWebResponse> onResponse, Func<Exception, bool> retryOnException)
		{
			Trace.LogEnter("WebApiHelper", "Send", "{0} {1}", method, url);
			while (true)
			{
				HttpWebResponse response;
				try
				{
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
					request.Method = method;
					request.Timeout = timeoutInSeconds * 1000;
					request.ReadWriteTimeout = timeoutInSeconds * 1000;
					request.UseDefaultCredentials = useDefaultCredentials;
					if (prepareRequest != null)
						prepareRequest(request);
					response = (HttpWebResponse)request.GetResponse();
				}
				catch (Exception ex)
				{
					Trace.LogError(ex);
					if (retryOnException != null && retryOnException(ex))
						continue;
					if (onException == null)
						throw;
					onException(ex);
					return;
				}

				// Exceptions of the response handler reach the caller as they are.
				using (response)
				{
					if (onResponse != null)
						onResponse(response);
				}
				return;
			}
		}
	}
}

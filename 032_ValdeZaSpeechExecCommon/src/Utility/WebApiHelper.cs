using System;
using System.Net;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Calls a web API over HttpWebRequest. The caller fills the request (headers, body), handles
	/// the response, and decides what a failed call means: an exception while sending or receiving
	/// (a WebException for every HTTP error status) goes to onException, or is thrown when there is
	/// none; retryOnException, when given, may ask for the call to be made again.
	/// </summary>
	public class WebApiHelper
	{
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

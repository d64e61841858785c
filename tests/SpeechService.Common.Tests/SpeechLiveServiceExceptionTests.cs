/*
 * Produces real web exceptions by answering a single local request with a chosen status code and
 * body. It then checks which of those exceptions SpeechLiveServiceExceptionHelper classes as a
 * configuration problem. Only status 466 together with ErrorCode 102 in the JSON body counts;
 * either part alone does not.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using SpeechService.Common.Helpers;
using Xunit;

namespace SpeechService.Common.Tests
{
    /// <summary>How an error answer of the SpeechLive service is told apart: HTTP 466 with error code 102 is a login problem.</summary>
    public class SpeechLiveServiceExceptionTests
    {
        private static Exception Answer(int status, string body)
        {
            const string url = "http://127.0.0.1:22241/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // The listener serves exactly one request, and it starts waiting before the
                // request is sent.
                Task serve = listener.GetContextAsync().ContinueWith(t =>
                {
                    var response = t.Result.Response;
                    response.StatusCode = status;
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                    response.Close();
                });
                // GetResponse throws for a status that is not a success, and Record.Exception
                // captures that exception for the helper to inspect.
                var exception = Record.Exception(() => WebRequest.Create(url + "dictations").GetResponse().Close());
                // Waiting lets the server side finish closing its response before the listener is
                // disposed; the five-second limit keeps a stuck request from hanging the test.
                serve.Wait(5000);
                return exception;
            }
        }

        [Fact]
        public void Http466WithErrorCode102IsAnAuthenticationProblem()
        {
            Assert.True(SpeechLiveServiceExceptionHelper.IsSpeechLiveServiceConfigurationIncorrectException(Answer(466, "{\"ErrorCode\":102}")));
            Assert.False(SpeechLiveServiceExceptionHelper.IsSpeechLiveServiceConfigurationIncorrectException(Answer(466, "{\"ErrorCode\":101}")));
            Assert.False(SpeechLiveServiceExceptionHelper.IsSpeechLiveServiceConfigurationIncorrectException(Answer(500, "{\"ErrorCode\":102}")));
        }
    }
}

/*
 * Runs a minimal HTTP server for a test. The constructor registers the URL prefix, starts the
 * listener, and starts a background thread that answers each request with the fixed text encoded
 * as UTF-8. Dispose stops the listener, which makes the pending GetContext throw, and the catch
 * then ends the thread. Because it is a background thread, it never keeps the test process alive.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 that answers every request with one fixed text, as a Mobile Server answers the
    /// Health Scanner.
    /// </summary>
    public sealed class HttpAnswerListener : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public HttpAnswerListener(int port, string answer)
        {
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = _listener.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes(answer);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // stopped
                }
            }) { IsBackground = true }.Start();
        }

        public string Url { get; }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}

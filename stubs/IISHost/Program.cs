// Stand-in for IIS: hosts an ASP.NET web application folder (Global.asax, web.config, bin/) in its own AppDomain and
// serves it on one local address with HttpListener; Windows authentication takes every caller as the host's own account. Usage: IISHost <appFolder> <http://127.0.0.1:port/>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace IISHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string appFolder = Path.GetFullPath(args[0]);
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8080/";
            // The application's AppDomain loads the host class from the application's bin folder.
            File.Copy(typeof(Program).Assembly.Location, Path.Combine(appFolder, "bin", "IISHost.exe"), true);
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", appFolder);
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("IISHost: {0} on {1}", appFolder, prefix);
            // Requests are read and answered one after another on this thread, so a slow page
            // holds up every other caller, whereas IIS serves requests concurrently.
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    byte[] body;
                    using (var buffer = new MemoryStream())
                    {
                        context.Request.InputStream.CopyTo(buffer);
                        body = buffer.ToArray();
                    }
                    var headers = new Dictionary<string, string>();
                    foreach (string name in context.Request.Headers)
                        headers[name] = context.Request.Headers[name];
                    Response response = host.Process(context.Request.HttpMethod, context.Request.Url.PathAndQuery, headers, body);
                    context.Response.StatusCode = response.Status;
                    if (!string.IsNullOrEmpty(response.StatusDescription))
                        context.Response.StatusDescription = response.StatusDescription;
                    foreach (var header in response.Headers)
                    {
                        // ASP.NET's own Content-Length and Transfer-Encoding are not passed on, so
                        // HttpListener frames the buffered body itself.
                        if (header.Key == "Content-Type")
                            context.Response.ContentType = header.Value;
                        else if (header.Key != "Content-Length" && header.Key != "Transfer-Encoding")
                            context.Response.AddHeader(header.Key, header.Value);
                    }
                    // A HEAD answer keeps the length its GET would have, without the body.
                    string length = response.Headers.Find(x => x.Key == "Content-Length").Value;
                    if (context.Request.HttpMethod == "HEAD" && length != null)
                        context.Response.ContentLength64 = long.Parse(length);
                    else
                        context.Response.OutputStream.Write(response.Body, 0, response.Body.Length);
                }
                catch (ObjectDisposedException)
                {
                    // A request that HttpListener answers itself (411: a POST with no length) has its response closed.
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }
    }

    [Serializable]
    public class Response
    {
        public int Status = 200;
        public string StatusDescription;
        public List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        public byte[] Body = new byte[0];
    }

    /// <summary>Lives in the application's AppDomain and runs one request at a time through ASP.NET.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService() => null;

        public Response Process(string verb, string pathAndQuery, Dictionary<string, string> headers, byte[] body)
        {
            var response = new Response();
            var output = new MemoryStream();
            int query = pathAndQuery.IndexOf('?');
            string page = (query < 0 ? pathAndQuery : pathAndQuery.Substring(0, query)).TrimStart('/');
            var request = new Request(page, query < 0 ? "" : pathAndQuery.Substring(query + 1), verb, headers, body, response, output);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            // The body is sent only after ASP.NET has ended the request, so output that the page
            // flushes early does not reach the client early, as it would under IIS.
            response.Body = output.ToArray();
            return response;
        }
    }

    /// <summary>A request with its verb, headers and body; takes back status, headers and body.</summary>
    internal class Request : SimpleWorkerRequest
    {
        private readonly string _Verb;
        private readonly Dictionary<string, string> _Headers;
        private readonly byte[] _Body;
        private readonly Response _Response;
        public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);

        public Request(string page, string query, string verb, Dictionary<string, string> headers, byte[] body, Response response, MemoryStream output)
            : base(page, query, TextWriter.Null)
        {
            _Verb = verb;
            _Headers = headers;
            _Body = body;
            _Response = response;
            _Output = output;
        }

        private readonly MemoryStream _Output;

        public override string GetHttpVerbName() => _Verb;
        public override string GetKnownRequestHeader(int index) => Header(GetKnownRequestHeaderName(index));
        public override string GetUnknownRequestHeader(string name) => Header(name);
        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            foreach (var header in _Headers)
                if (GetKnownRequestHeaderIndex(header.Key) < 0)
                    list.Add(new[] { header.Key, header.Value });
            return list.ToArray();
        }
        private string Header(string name) => _Headers.TryGetValue(name, out string value) ? value : null;
        public override byte[] GetPreloadedEntityBody() => _Body;
        public override int GetPreloadedEntityBodyLength() => _Body.Length;
        public override int GetTotalEntityBodyLength() => _Body.Length;
        public override bool IsEntireEntityBodyIsPreloaded() => true;
        public override int ReadEntityBody(byte[] buffer, int size) => 0;
        public override void SendStatus(int statusCode, string statusDescription)
        {
            _Response.Status = statusCode;
            _Response.StatusDescription = statusDescription;
        }
        // Windows authentication: every caller is taken as the account this host runs under, as a client on this
        // machine that sends its default credentials would be.
        public override string GetServerVariable(string name)
        {
            if (name == "LOGON_USER" || name == "AUTH_USER" || name == "REMOTE_USER")
                return Environment.UserDomainName + "\\" + Environment.UserName;
            if (name == "AUTH_TYPE")
                return "Negotiate";
            return base.GetServerVariable(name);
        }
        public override void SendKnownResponseHeader(int index, string value) => _Response.Headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
        public override void SendUnknownResponseHeader(string name, string value) => _Response.Headers.Add(new KeyValuePair<string, string>(name, value));
        public override void SendResponseFromMemory(byte[] data, int length) => _Output.Write(data, 0, length);
        public override void EndOfRequest() => Done.Set();
        // ASP.NET's error path (an application that fails to start) ends with these instead of EndOfRequest.
        public override void FlushResponse(bool finalFlush)
        {
            if (finalFlush)
                Done.Set();
        }
        public override void CloseConnection() => Done.Set();
    }
}

/*
 * Tests the web service over HTTP with no database configured. A fixture starts the service once
 * per class in a separate IISHost process on port 22511. The tests call it through raw HTTP, a raw
 * TCP request and the shared static WebServiceClient. Server info must still answer, while calls
 * that need the database must come back to the client as the server's exception type.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using GALNENIA.RemoteDeviceManagement.Common;
using Xunit;

namespace GALNENIA.RemoteDeviceManagement.WebService.Tests
{
    /// <summary>The web service 029 in the IIS stand-in on 127.0.0.1 (no SQL Server is configured).</summary>
    public sealed class WebServiceHost : IDisposable
    {
        public const string Address = "http://127.0.0.1:22511/";
        private readonly Process _Host;

        public WebServiceHost()
        {
            // Five levels up from the test output folder is the repository root that holds the
            // host and the web application.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            string host = Path.Combine(root, "stubs/IISHost/bin/Debug/net48/IISHost.exe");
            string app = Path.Combine(root, "029_GALNENIARemoteDeviceManagementWe");
            _Host = Process.Start(new ProcessStartInfo("mono", $"\"{host}\" \"{app}\" {Address}") { UseShellExecute = false });
            // Polls for the port for about 20 seconds, 100 tries 200 ms apart, before giving up
            // with TimeoutException.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", 22511))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("the web service did not start");
        }

        public void Dispose()
        {
            _Host.Kill();
            _Host.WaitForExit(10000);
        }
    }

    public class WebServiceTests : IClassFixture<WebServiceHost>
    {
        /// <summary>
        /// xUnit builds the class anew for each test, so the static client address is set before
        /// every test; taking the fixture as a parameter ties the class to the running host.
        /// </summary>
        public WebServiceTests(WebServiceHost host)
        {
            WebServiceClient.ServerAddress = WebServiceHost.Address;
        }

        [Fact]
        public void ServerInfo_AnswersWhetherTheDatabaseIsConfigured()
        {
            using (var client = new HttpClient())
            {
                // .Result blocks until the body has been read; the JSON uses camel-case names such
                // as databaseConfigured.
                string json = client.GetStringAsync(WebServiceHost.Address + "api/ServerInfo").Result;
                Assert.Contains("\"title\":\"Zentevik Remote Device Manager IIS Web Service\"", json);
                Assert.Contains("\"databaseConfigured\":false", json);
            }
        }

        [Fact]
        public void APostWithoutBodyOrLength_IsRefusedAndTheHostServesOn()
        {
            // A raw socket is used because HttpClient would send a Content-Length header; this
            // POST has neither body nor length, and the server must answer 411.
            using (var tcp = new TcpClient("127.0.0.1", 22511))
            using (var stream = tcp.GetStream())
            {
                byte[] request = System.Text.Encoding.ASCII.GetBytes("POST /api/ManagementConsole/GetConfigList HTTP/1.1\r\nHost: 127.0.0.1\r\nConnection: close\r\n\r\n");
                stream.Write(request, 0, request.Length);
                Assert.StartsWith("HTTP/1.1 411", new StreamReader(stream).ReadLine());
            }
            // After a short pause the ServerInfo test runs again, to show the host still answers
            // after refusing the request.
            Thread.Sleep(500);
            ServerInfo_AnswersWhetherTheDatabaseIsConfigured();
        }

        [Fact]
        public void GetServerInfo_ComesBackAsTheServerInfoDataSet()
        {
            // The client sends its version in four parts, and the reply's Version must equal the
            // default ToString of that same version.
            ServerInfoDS info = WebServiceClient.Call<string, ServerInfoDS>("api/ManagementConsole/GetServerInfo", Globals.ClientVersion.ToString(4));

            Assert.Equal(Globals.ClientVersion.ToString(), info.ServerInfo[0].Version);
            Assert.False(info.ServerInfo[0].DatabaseConfigured);
            Assert.False(info.ServerInfo[0].ConfigurationLimitReached);
        }

        [Fact]
        public void GetServerInfo_FromAnotherClientVersion_IsRefusedWithTheServersException()
        {
            // Call surfaces a failed call as an AggregateException whose InnerException has the
            // server's exception type and its resource message.
            var error = Assert.Throws<AggregateException>(() => WebServiceClient.Call<string, ServerInfoDS>("api/ManagementConsole/GetServerInfo", "9.9.9.9"));
            Assert.IsType<RemoteDeviceManagementClientServerVersionException>(error.InnerException);
            Assert.Equal(Res.ERROR_RemoteDeviceManagementClientServerVersionException, error.InnerException.Message);
        }

        [Fact]
        public void ACallThatNeedsTheDatabase_ComesBackAsTheServersException()
        {
            // Server_GetConfigList goes to the address the constructor set on the shared client.
            var error = Assert.Throws<AggregateException>(() => Globals.Server_GetConfigList());
            Assert.IsType<RemoteDeviceManagementDatabaseNotConfiguredException>(error.InnerException);
        }
    }
}

/*
 * Starts the web service once per test class in a separate IISHost process under mono, then drives
 * ConnectionManager against it. WebServiceHost is an xUnit class fixture: its constructor blocks
 * until the port accepts TCP connections, and Dispose kills the process after the class's tests
 * have run. The first test connects to the running service, which has no database, so the server
 * info arrives but the licence check fails. The second test points at a port where no server
 * listens and expects Connect to fail.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.ManagementConsole;
using Xunit;

namespace GALNENIA.RemoteDeviceManagement.Management.Tests
{
    /// <summary>The web service 029 in the IIS stand-in on 127.0.0.1 (no SQL Server is configured).</summary>
    public sealed class WebServiceHost : IDisposable
    {
        /// <summary>
        /// Differs from the ports of the other fixtures in this document, so hosts started by
        /// different test assemblies do not contend for one port.
        /// </summary>
        public const int Port = 24311;
        public static readonly string Address = $"http://127.0.0.1:{Port}/";
        private readonly Process _Host;

        public WebServiceHost()
        {
            // Five levels up from the test output folder, for example
            // tests/<project>/bin/Debug/<framework>/, is the repository root that holds both the
            // host and the web application.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            string host = Path.Combine(root, "stubs/IISHost/bin/Debug/net48/IISHost.exe");
            string app = Path.Combine(root, "029_GALNENIARemoteDeviceManagementWe");
            _Host = Process.Start(new ProcessStartInfo("mono", $"\"{host}\" \"{app}\" {Address}") { UseShellExecute = false });
            // Tries up to 100 connects 200 ms apart, about 20 seconds in all; the client is
            // disposed at once because only the open port matters.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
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
            // Waits up to 10 seconds for the killed process to exit.
            _Host.Kill();
            _Host.WaitForExit(10000);
        }
    }

    /// <summary>The console's connection job: ConnectionManager → 023's ClientConnection and WebServiceClient → 029.</summary>
    public class ConnectionTests : IClassFixture<WebServiceHost>
    {
        [Fact]
        public void Connect_GetsTheServerInfo_AndTheServersErrorForTheLicenceCheckThatNeedsTheDatabase()
        {
            var connection = new ConnectionManager { ServerAddress = "127.0.0.1", ServerPort = WebServiceHost.Port };

            Assert.True(connection.Connect());

            Assert.True(connection.Connected);
            // Connect builds the full URL from address and port and writes it into the static
            // WebServiceClient.ServerAddress, which later calls use.
            Assert.Equal(WebServiceHost.Address, WebServiceClient.ServerAddress);
            Assert.Equal(Globals.ClientVersion.ToString(), connection.ServerInfo.ServerInfo[0].Version);
            Assert.False(connection.ServerInfo.ServerInfo[0].DatabaseConfigured);
            // GetLicenseServer reads the SystemInfo table: without a database the server's error comes back.
            Assert.Equal(LicensingMode.Error, connection.LicensingMode);
            Assert.False(connection.ConnectedAndLicencedAndSecureModeEnabled);
            Assert.False(string.IsNullOrEmpty(connection.ErrorText));
        }

        [Fact]
        public void Connect_ToAnAddressWhereNoServerListens_FailsAndStaysDisconnected()
        {
            // Here the address is a whole URL and ServerPort is left unset; port 24312 is one
            // above the fixture's port.
            var connection = new ConnectionManager { ServerAddress = "http://127.0.0.1:24312/" };

            Assert.False(connection.Connect());

            Assert.False(connection.Connected);
            Assert.False(connection.ConnectedAndLicencedAndSecureModeEnabled);
            Assert.False(string.IsNullOrEmpty(connection.ErrorText));
        }
    }
}

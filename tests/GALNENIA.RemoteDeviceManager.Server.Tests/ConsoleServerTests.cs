/*
 * Starts the server executable under mono in console mode, with its settings bound to loopback
 * port 22502. It reads the output up to the ENTER prompt, checks that the missing database is
 * reported and that a TCP connection is accepted. Then it presses Enter and expects the server to
 * stop within 20 seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using GALNENIA.RemoteDeviceManagement.Common;
using Xunit;

namespace GALNENIA.RemoteDeviceManager.Server.Tests
{
    public class ConsoleServerTests
    {
        [Fact]
        public void ConsoleSwitch_StartsTheRemotingServerReportsTheMissingDatabaseAndStopsOnEnter()
        {
            // the server's settings, as its own settings code keeps them: port and local bind addresses
            Globals.ApplicationName = "Server";
            Config.SetValue("ServerPort", 22502);
            Config.SetValue("ServerBindTo", "127.0.0.1");
            Config.SetValue("ServerBindToIPv6", "[::1]");
            // The key must already exist, since OpenSubKey returns null otherwise; flushing it
            // lets the separate server process see the values just set.
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Zentevik Speech\Remote Device Manager\Server", true).Flush();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GALNENIA.RemoteDeviceManager.Server.exe");
            var start = new ProcessStartInfo("mono", $"\"{exe}\" console")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Path.GetTempPath()
            };
            using (Process server = Process.Start(start))
            {
                var output = new StringBuilder();
                string line;
                // A null line means the process closed its output before the prompt, which the
                // next assertion then reports.
                while ((line = server.StandardOutput.ReadLine()) != null && line != "press ENTER to exit")
                    output.AppendLine(line);
                Assert.Equal("press ENTER to exit", line);
                Assert.Contains("No database configuration has specified", output.ToString());

                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", 22502);
                    Assert.True(client.Connected);
                }

                // The empty line is the Enter the server waits for; ReadToEnd returns once the
                // server closes its output.
                server.StandardInput.WriteLine();
                string rest = server.StandardOutput.ReadToEnd();
                Assert.True(server.WaitForExit(20000));
                Assert.Contains(" stopped", rest);
            }
        }
    }
}

/*
 * Drives FTPController directly against the test FTP server: it uploads a folder where a file name
 * is already taken, lists the folder, and logs on with a wrong password. Each test starts a server
 * on the same fixed ports, and Dispose stops it, which frees the ports for the next test.
 */
using System;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Delivery.FTP;
using Xunit;

namespace ValdeZa.SpeechExec.Delivery.Tests
{
    /// <summary>FTP delivery through the FTP controller to an FTP server on 127.0.0.1.</summary>
    public class FTPControllerTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
        private readonly FtpServer _server;

        public FTPControllerTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "server", "dictations"));
            Directory.CreateDirectory(Path.Combine(_root, "outbox"));
            _server = new FtpServer(24220, 24221, Path.Combine(_root, "server"), "typist", "secret");
        }

        public void Dispose()
        {
            _server.Dispose();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        private FTPController Controller(string password)
        {
            // Passive mode is needed because the test server only opens data connections on its
            // own data port and has no active-mode command.
            var controller = new FTPController { FTPServer = "127.0.0.1", PortNumber = 24220, UserName = "typist", Password = password, PassiveModeEnabled = true, FTPServerTimeOut = 10 };
            controller.Initialize();
            return controller;
        }

        [Fact]
        public void AFolderIsUploadedAndANameTakenOnTheServerGetsANumber()
        {
            File.WriteAllText(Path.Combine(_server.Root, "dictations", "letter.wav"), "older");
            File.WriteAllText(Path.Combine(_root, "outbox", "letter.wav"), "newer");

            Assert.True(Controller("secret").UploadFolder(Path.Combine(_root, "outbox"), "/dictations"));

            // The clashing upload gets "_01" before its extension, while the file already on the
            // server keeps its content.
            Assert.Equal("newer", File.ReadAllText(Path.Combine(_server.Root, "dictations", "letter_01.wav")));
            Assert.Equal("older", File.ReadAllText(Path.Combine(_server.Root, "dictations", "letter.wav")));
            Assert.Equal(new[] { "letter.wav", "letter_01.wav" }, Controller("secret").ReadDirectory("/dictations").Select(f => f.FileName).OrderBy(n => n));
        }

        [Fact]
        public void AWrongPasswordIsReportedAsSuch()
        {
            // Connect wraps the failure; the inner exception, matched by type name, names the
            // password as the cause.
            var ex = Assert.ThrowsAny<Exception>(() => Controller("wrong").Connect());
            Assert.Equal("ExCouldntConnectException", ex.InnerException.GetType().Name);
            Assert.Contains("password", ex.InnerException.Message, StringComparison.OrdinalIgnoreCase);
        }
    }
}

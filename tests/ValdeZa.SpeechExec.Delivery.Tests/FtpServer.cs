/*
 * Serves a folder over a small FTP dialect on the loopback address for the delivery tests. The
 * constructor binds a control listener and one passive data listener, then starts a background
 * accept loop that gives each control connection its own thread running Session. Session reads one
 * command per line and keeps that connection's logon state and current folder as locals. LIST,
 * NLST, STOR and RETR go through Transfer, which accepts the client's next connection on the
 * shared data listener and runs the given action on its stream. Dispose stops both listeners,
 * which ends the accept loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ValdeZa.SpeechExec.Delivery.Tests
{
    /// <summary>
    /// A small FTP server on 127.0.0.1 for the tests, over a folder: one user, passive transfers on a second port, and
    /// the commands an FTP client needs to log on, list, store, fetch and delete files.
    /// </summary>
    public sealed class FtpServer : IDisposable
    {
        private readonly TcpListener _control;
        private readonly TcpListener _data;
        /// <summary>
        /// Reported to clients in the EPSV and PASV replies; every session's transfers are accepted
        /// on the one listener bound to this port.
        /// </summary>
        private readonly int _dataPort;
        private readonly string _user;
        private readonly string _password;

        public FtpServer(int port, int dataPort, string root, string user, string password)
        {
            Root = root;
            _dataPort = dataPort;
            _user = user;
            _password = password;
            // Both listeners bind to loopback only and start here, so the ports are already
            // listening when the constructor returns and a client can connect at once.
            _control = new TcpListener(IPAddress.Loopback, port);
            _data = new TcpListener(IPAddress.Loopback, dataPort);
            _control.Start();
            _data.Start();
            // A background thread, so a server that is never disposed does not keep the test
            // process running.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Root { get; }

        public void Dispose()
        {
            // Stopping the control listener makes the blocked AcceptTcpClient in Serve throw, and
            // the exception filter there ends the loop; session threads already running are not
            // stopped here.
            _control.Stop();
            _data.Stop();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    var client = _control.AcceptTcpClient();
                    new Thread(() => Session(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
            }
        }

        private string Local(string cwd, string path)
        {
            // A relative path is joined to the session's folder, e.g. cwd "/in" and "a.wav" give
            // "/in/a.wav", and the leading slash is trimmed so Path.Combine keeps Root in front
            // instead of treating the path as rooted.
            string full = path.StartsWith("/") ? path : cwd.TrimEnd('/') + "/" + path;
            return Path.Combine(Root, full.TrimStart('/'));
        }

        private void Session(TcpClient client)
        {
            using (client)
            {
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                // FTP replies end in CRLF, and AutoFlush sends each reply as soon as it is
                // written.
                var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 ready");
                string user = null, cwd = "/", line;
                bool loggedOn = false;
                try
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        // The verb is the text before the first space; the argument is everything
                        // after that one space, so "STOR my file.wav" keeps its inner space and a
                        // bare "PWD" gives an empty argument.
                        string verb = line.Split(' ')[0].ToUpperInvariant();
                        string arg = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
                        if (verb == "QUIT") { writer.WriteLine("221 bye"); return; }
                        if (verb == "USER") { user = arg; writer.WriteLine("331 password"); continue; }
                        if (verb == "PASS")
                        {
                            // The password is checked against the name from the last USER command;
                            // a wrong pair clears a logon that an earlier PASS had granted.
                            loggedOn = user == _user && arg == _password;
                            writer.WriteLine(loggedOn ? "230 logged on" : "530 login incorrect");
                            continue;
                        }
                        // QUIT, USER and PASS are handled above this line; every other command
                        // needs a logon.
                        if (!loggedOn) { writer.WriteLine("530 not logged on"); continue; }
                        switch (verb)
                        {
                            case "PWD": writer.WriteLine("257 \"" + cwd + "\""); break;
                            case "TYPE": writer.WriteLine("200 ok"); break;
                            case "CWD":
                                // The stored folder is the argument as given, joined to the
                                // current folder when relative, e.g. "sub" from "/" becomes
                                // "/sub".
                                if (Directory.Exists(Local(cwd, arg))) { cwd = arg.StartsWith("/") ? arg : cwd.TrimEnd('/') + "/" + arg; writer.WriteLine("250 ok"); }
                                else writer.WriteLine("550 no such folder");
                                break;
                            case "MKD": Directory.CreateDirectory(Local(cwd, arg)); writer.WriteLine("257 created"); break;
                            case "DELE": File.Delete(Local(cwd, arg)); writer.WriteLine("250 deleted"); break;
                            case "EPSV": writer.WriteLine("229 passive (|||" + _dataPort + "|)"); break;
                            // The port is split into its high and low bytes, e.g. 2121 gives 8,73
                            // because 8 × 256 + 73 = 2121.
                            case "PASV": writer.WriteLine("227 passive (127,0,0,1," + (_dataPort >> 8) + "," + (_dataPort & 255) + ")"); break;
                            case "LIST":
                                // An argument starting with "-", such as "-la", is taken as
                                // options and lists the current folder. Only files are listed,
                                // with a fixed date.
                                var folder = Local(cwd, arg.StartsWith("-") ? "" : arg);
                                var listing = string.Concat(Directory.GetFiles(folder).Select(f => string.Format(
                                    "-rw-r--r-- 1 owner group {0} Jan 01 00:00 {1}\r\n", new FileInfo(f).Length, Path.GetFileName(f))));
                                Transfer(writer, stream => { var b = Encoding.ASCII.GetBytes(listing); stream.Write(b, 0, b.Length); });
                                break;
                            case "NLST":
                                var names = string.Concat(Directory.GetFiles(Local(cwd, arg)).Select(f => Path.GetFileName(f) + "\r\n"));
                                Transfer(writer, stream => { var b = Encoding.ASCII.GetBytes(names); stream.Write(b, 0, b.Length); });
                                break;
                            case "STOR":
                                // Copies until the client closes its end of the data connection;
                                // File.Create replaces an existing file.
                                Transfer(writer, stream => { using (var file = File.Create(Local(cwd, arg))) stream.CopyTo(file); });
                                break;
                            case "RETR":
                                // The data connection that the client opened after PASV or EPSV is
                                // still accepted and closed, so the next transfer does not receive
                                // it, and 550 is sent instead of 150 and 226.
                                if (!File.Exists(Local(cwd, arg))) { _data.AcceptTcpClient().Close(); writer.WriteLine("550 no such file"); break; }
                                Transfer(writer, stream => { using (var file = File.OpenRead(Local(cwd, arg))) file.CopyTo(stream); });
                                break;
                            case "SIZE":
                                if (File.Exists(Local(cwd, arg))) writer.WriteLine("213 " + new FileInfo(Local(cwd, arg)).Length);
                                else writer.WriteLine("550 no such file");
                                break;
                            default: writer.WriteLine("502 not implemented"); break;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// The 150 reply goes out before the accept, which blocks until the client connects.
        /// Disposing the data stream after the action marks the end of data for the client before
        /// the 226 reply.
        /// </summary>
        private void Transfer(StreamWriter writer, Action<Stream> action)
        {
            writer.WriteLine("150 opening data connection");
            using (var data = _data.AcceptTcpClient())
            using (var stream = data.GetStream())
            {
                action(stream);
            }
            writer.WriteLine("226 done");
        }
    }
}

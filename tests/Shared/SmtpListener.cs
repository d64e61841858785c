/*
 * Runs a minimal SMTP server on the loopback address for tests that send mail. A background thread
 * accepts one client at a time and replies with a success code to every line. It records each
 * command line and, after DATA, the message text up to the terminating dot. Both lists are guarded
 * by one lock, and the public properties return copies. Dispose stops the listener, which makes
 * the accept call throw and ends the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SpeechExec.Tests.Shared
{
    /// <summary>
    /// A small SMTP server on 127.0.0.1 for the tests: it answers every command with success and keeps the commands
    /// and the mails (the DATA text) it receives.
    /// </summary>
    public sealed class SmtpListener : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Thread _thread;
        /// <summary>
        /// This lock guards both _commands and _mails, which the serving thread writes while test
        /// code reads them.
        /// </summary>
        private readonly object _lock = new object();
        private readonly List<string> _commands = new List<string>();
        private readonly List<string> _mails = new List<string>();

        /// <summary>
        /// The listener starts before the thread does, so clients can connect as soon as the
        /// constructor returns; a port already in use makes Start throw here.
        /// </summary>
        public SmtpListener(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>
        /// These return copies made under the lock, so callers can enumerate them while more mail
        /// arrives.
        /// </summary>
        public string[] Commands { get { lock (_lock) return _commands.ToArray(); } }
        public string[] Mails { get { lock (_lock) return _mails.ToArray(); } }

        /// <summary>Waits until at least count mails arrived; returns them.</summary>
        public string[] WaitForMails(int count, TimeSpan timeout)
        {
            // This polls every 100 ms. On timeout it returns whatever has arrived, possibly fewer
            // than count, and leaves it to the caller to assert on the length.
            DateTime end = DateTime.Now + timeout;
            while (Mails.Length < count && DateTime.Now < end)
            {
                Thread.Sleep(100);
            }
            return Mails;
        }

        private void Serve()
        {
            try
            {
                // Clients are served one at a time; a second client waits until the first session
                // ends.
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        Session(client);
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // Mono: the listener was stopped before the thread reached AcceptTcpClient.
            }
        }

        private void Session(TcpClient client)
        {
            var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
            // The CRLF line ending is SMTP's, and AutoFlush sends each reply at once so the client
            // is not left waiting for it.
            var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            try
            {
                writer.WriteLine("220 localhost test SMTP");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lock (_lock) _commands.Add(line);
                    // Only the first space-separated word decides the reply; an empty line yields
                    // an empty verb and gets "250 OK".
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "EHLO")
                    {
                        writer.WriteLine("250-localhost");
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "DATA")
                    {
                        writer.WriteLine("354 go ahead");
                        var mail = new StringBuilder();
                        // Lines are collected until a line holding only "." or the end of the
                        // stream; that dot line is not stored, and no dot-unstuffing is done.
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            mail.AppendLine(line);
                        }
                        lock (_lock) _mails.Add(mail.ToString());
                        writer.WriteLine("250 queued");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        // Returning here ends the session, and the using block in Serve then
                        // closes the client.
                        return;
                    }
                    else
                    {
                        writer.WriteLine("250 OK");
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes the pending AcceptTcpClient throw, and the catches in
            // Serve let the thread end quietly.
            _listener.Stop();
        }
    }
}

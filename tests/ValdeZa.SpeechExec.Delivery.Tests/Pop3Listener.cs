/*
 * Serves the POP3 dialogue over TCP from a list of mail texts, on a port the system picks. One
 * background thread accepts clients and serves them one after another. Each session takes a
 * snapshot of the mailbox for every command and numbers mails from 1. It collects the numbers
 * marked by DELE and removes those mails only when the client sends QUIT.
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
    /// A small POP3 server on 127.0.0.1 for the tests: one mailbox of given mails (their full text), logon with USER
    /// and PASS, and the commands a client needs to list, fetch and delete them; deletions take effect at QUIT.
    /// </summary>
    public sealed class Pop3Listener : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly string _user;
        private readonly string _password;
        private readonly List<string> _mails;

        public Pop3Listener(string user, string password, params string[] mails)
        {
            _user = user;
            _password = password;
            _mails = mails.ToList();
            // Port 0 lets the system choose a free port, which Port reads back once the listener
            // is listening.
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>
        /// The lock is needed because sessions change the list on their own thread.
        /// </summary>
        public int MailCount { get { lock (_mails) return _mails.Count; } }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // Sessions run on this thread, so a second client waits until the first one
                    // closes.
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        Session(client);
                    }
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
        }

        private void Session(TcpClient client)
        {
            var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
            var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            var deleted = new HashSet<int>();
            string user = null, line;
            bool loggedOn = false;
            writer.WriteLine("+OK test POP3 ready");
            try
            {
                while ((line = reader.ReadLine()) != null)
                {
                    string[] words = line.Split(' ');
                    string verb = words[0].ToUpperInvariant();
                    // The message number is the second word if it parses, and 0 otherwise; for
                    // LIST and UIDL, 0 asks for the whole list.
                    int n = words.Length > 1 && int.TryParse(words[1], out int number) ? number : 0;
                    string[] mails;
                    lock (_mails) mails = _mails.ToArray();
                    if (verb == "QUIT")
                    {
                        // Mails are removed from the highest number down, so earlier removals do
                        // not shift later ones: with {1, 2} marked among three mails, mail 2 goes,
                        // then mail 1, leaving the third. A session that ends without QUIT deletes
                        // nothing.
                        lock (_mails) foreach (int i in deleted.OrderByDescending(i => i)) _mails.RemoveAt(i - 1);
                        writer.WriteLine("+OK bye");
                        return;
                    }
                    if (verb == "CAPA") { writer.Write("+OK\r\nUSER\r\nUIDL\r\n.\r\n"); continue; }
                    if (verb == "USER") { user = words.Length > 1 ? words[1] : ""; writer.WriteLine("+OK"); continue; }
                    if (verb == "PASS")
                    {
                        // Everything after "PASS " is the password, spaces included.
                        loggedOn = user == _user && line.Substring(5) == _password;
                        writer.WriteLine(loggedOn ? "+OK logged on" : "-ERR invalid user name or password");
                        continue;
                    }
                    if (!loggedOn) { writer.WriteLine("-ERR not logged on"); continue; }
                    switch (verb)
                    {
                        case "STAT":
                            // Mails marked by DELE still count here until QUIT, and sizes are
                            // string lengths.
                            writer.WriteLine("+OK " + mails.Length + " " + mails.Sum(m => m.Length));
                            break;
                        case "LIST":
                        case "UIDL":
                            // With a number, a single line answers; without one, there is one line
                            // per mail and a closing dot. UIDL gives "2 mail2", while LIST gives
                            // the mail's length.
                            if (n > 0) { writer.WriteLine("+OK " + n + " " + Item(verb, n, mails[n - 1])); break; }
                            writer.WriteLine("+OK");
                            for (int i = 1; i <= mails.Length; i++) writer.WriteLine(i + " " + Item(verb, i, mails[i - 1]));
                            writer.WriteLine(".");
                            break;
                        case "RETR":
                            writer.WriteLine("+OK " + mails[n - 1].Length + " octets");
                            // Lines are sent with CRLF endings whatever the mail used, and a line
                            // that starts with a dot gets a second dot so it cannot be taken for
                            // the closing dot.
                            foreach (string text in mails[n - 1].Replace("\r\n", "\n").Split('\n'))
                                writer.WriteLine(text.StartsWith(".") ? "." + text : text);
                            writer.WriteLine(".");
                            break;
                        case "DELE": deleted.Add(n); writer.WriteLine("+OK deleted"); break;
                        // Any other command after logon, such as NOOP or RSET, is simply accepted.
                        default: writer.WriteLine("+OK"); break;
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        private static string Item(string verb, int index, string mail)
        {
            return verb == "LIST" ? mail.Length.ToString() : "mail" + index;
        }
    }
}

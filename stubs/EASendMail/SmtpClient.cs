// Stand-in for EASendMail's SmtpClient: checks the server's greeting on Connect (and logs on with AUTH LOGIN when a user
// is set and the server offers AUTH) and hands each mail on to System.Net.Mail.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Mail = System.Net.Mail;

namespace EASendMail
{
    public class SmtpClient
    {
        public delegate void OnSendingDataStreamEventHandler(object sender, int sent, int total, ref bool cancel);

        public event OnSendingDataStreamEventHandler OnSendingDataStream;

        public delegate void OnAuthorizedEventHandler(object sender, ref bool cancel);

        /// <summary>Raised on Connect when the server has accepted the user's credentials.</summary>
        public event OnAuthorizedEventHandler OnAuthorized;

        private SmtpServer _server;
        private bool _serverOffersStartTls;

        /// <summary>Seconds allowed for each server operation.</summary>
        public int Timeout { get; set; } = 30;

        /// <summary>
        /// Opens a connection, reads the server's 220 greeting and says EHLO, then, with a user set and AUTH offered,
        /// logs on with AUTH LOGIN; throws when the server does not answer so (a refused logon is a 535 from the server).
        /// </summary>
        public void Connect(SmtpServer server)
        {
            using (var tcp = new TcpClient())
            {
                var connect = tcp.BeginConnect(server.Server, server.Port, null, null);
                if (!connect.AsyncWaitHandle.WaitOne(Timeout * 1000))
                {
                    throw new SmtpServerException("timeout", "Connecting to " + server.Server + ":" + server.Port + " timed out.");
                }
                tcp.EndConnect(connect);
                tcp.ReceiveTimeout = Timeout * 1000;
                var reader = new StreamReader(tcp.GetStream(), Encoding.ASCII);
                var writer = new StreamWriter(tcp.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                ExpectReply(reader, "220");
                writer.WriteLine("EHLO " + Dns.GetHostName());
                string features = ExpectReply(reader, "250");
                _serverOffersStartTls = features.Contains("STARTTLS");
                if (!string.IsNullOrEmpty(server.User) && features.Contains("AUTH"))
                {
                    writer.WriteLine("AUTH LOGIN");
                    ExpectReply(reader, "334");
                    writer.WriteLine(Convert.ToBase64String(Encoding.UTF8.GetBytes(server.User)));
                    ExpectReply(reader, "334");
                    writer.WriteLine(Convert.ToBase64String(Encoding.UTF8.GetBytes(server.Password ?? "")));
                    ExpectReply(reader, "235");
                    bool cancel = false;
                    OnAuthorized?.Invoke(this, ref cancel);
                }
                // Connect ends the session here with QUIT, and SendMail later opens a fresh
                // System.Net.Mail connection, unlike EASendMail, which keeps the connection made
                // by Connect open for SendMail until Quit.
                writer.WriteLine("QUIT");
            }
            _server = server;
        }

        private static string ExpectReply(StreamReader reader, string code)
        {
            var reply = new StringBuilder();
            string line;
            do
            {
                line = reader.ReadLine();
                if (line == null || !line.StartsWith(code))
                {
                    throw new SmtpServerException(line == null ? "closed" : line.Substring(0, Math.Min(3, line.Length)), "Unexpected SMTP server reply: " + line);
                }
                reply.AppendLine(line.ToUpperInvariant());
            }
            while (line.Length > 3 && line[3] == '-');
            return reply.ToString();
        }

        public void SendMail(SmtpMail mail)
        {
            if (_server == null)
            {
                throw new InvalidOperationException("Connect must be called before SendMail.");
            }

            using (var message = new Mail.MailMessage())
            {
                message.From = new Mail.MailAddress(mail.From.Address, mail.From.Name);
                foreach (var to in mail.To) message.To.Add(new Mail.MailAddress(to.Address, to.Name));
                foreach (var cc in mail.Cc) message.CC.Add(new Mail.MailAddress(cc.Address, cc.Name));
                foreach (var bcc in mail.Bcc) message.Bcc.Add(new Mail.MailAddress(bcc.Address, bcc.Name));
                message.Subject = mail.Subject;
                message.Body = mail.TextBody;
                int total = (mail.TextBody ?? "").Length;
                foreach (var attachment in mail.Attachments)
                {
                    message.Attachments.Add(new Mail.Attachment(new MemoryStream(attachment.Value), attachment.Key));
                    total += attachment.Value.Length;
                }

                bool cancel = false;
                // This stub raises the event only once, before sending, with sent at 0 and the
                // total counted from text characters plus attachment bytes, unlike EASendMail,
                // which raises it repeatedly as data goes out.
                OnSendingDataStream?.Invoke(this, 0, total, ref cancel);
                if (cancel)
                {
                    throw new SmtpTerminatedException();
                }

                using (var client = new Mail.SmtpClient(_server.Server, _server.Port))
                {
                    client.Timeout = Timeout * 1000;
                    // System.Net.Mail secures the connection with STARTTLS only.
                    client.EnableSsl = _server.ConnectType == SmtpConnectType.ConnectSTARTTLS || _server.ConnectType == SmtpConnectType.ConnectSSLAuto
                        || (_server.ConnectType == SmtpConnectType.ConnectTryTLS && _serverOffersStartTls);
                    if (!string.IsNullOrEmpty(_server.User))
                    {
                        client.Credentials = new NetworkCredential(_server.User, _server.Password);
                    }
                    client.Send(message);
                }
            }
        }

        public void Quit()
        {
            _server = null;
        }
    }
}

// Stand-in for EAGetMail's Mail: a received message (sender, recipients, subject, bodies, attachments) read from MimeKit's message.
using System;
using System.IO;
using System.Linq;
using MimeKit;

namespace EAGetMail
{
    public enum BodyTextFormat { None = 0, Text = 1, Html = 2, Both = 3 }

    public class EmailAddress
    {
        public EmailAddress(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; }
        public string Address { get; }
    }

    public class Attachment
    {
        private readonly MimePart _part;

        internal Attachment(MimePart part)
        {
            _part = part;
        }

        public string Name => _part.FileName;

        public void SaveAs(string fileName, bool overwrite)
        {
            using (var stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew))
            {
                _part.Content.DecodeTo(stream);
            }
        }
    }

    public class Mail
    {
        internal Mail(MimeMessage message)
        {
            From = message.From.Mailboxes.Select(m => new EmailAddress(m.Name, m.Address)).FirstOrDefault() ?? new EmailAddress("", "");
            To = message.To.Mailboxes.Select(m => new EmailAddress(m.Name, m.Address)).ToArray();
            Cc = message.Cc.Mailboxes.Select(m => new EmailAddress(m.Name, m.Address)).ToArray();
            Subject = message.Subject;
            ReceivedDate = message.Date.LocalDateTime;
            TextBody = message.TextBody ?? "";
            HtmlBody = message.HtmlBody ?? "";
            OriginalBodyFormat = (message.TextBody != null ? BodyTextFormat.Text : BodyTextFormat.None)
                                 | (message.HtmlBody != null ? BodyTextFormat.Html : BodyTextFormat.None);
            Attachments = message.Attachments.OfType<MimePart>().Select(p => new Attachment(p)).ToArray();
        }

        public EmailAddress From { get; }
        public EmailAddress[] To { get; }
        public EmailAddress[] Cc { get; }
        public string Subject { get; }
        public DateTime ReceivedDate { get; }
        public string TextBody { get; }
        public string HtmlBody { get; }
        public BodyTextFormat OriginalBodyFormat { get; }
        public Attachment[] Attachments { get; }
    }
}

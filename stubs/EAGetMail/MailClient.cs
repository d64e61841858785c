// Stand-in for EAGetMail's MailClient: a POP3 session handed on to MailKit's Pop3Client; a deleted mail is removed when the session quits.
using System;
using System.Linq;
using MailKit.Net.Pop3;
using MailKit.Security;

namespace EAGetMail
{
    public class MailClient
    {
        private Pop3Client _pop3;

        /// <summary>The key the caller hands in; the stand-in keeps it and checks nothing.</summary>
        public MailClient(string licenseCode)
        {
            LicenseCode = licenseCode;
        }

        public string LicenseCode { get; }

        public void Connect(MailServer server)
        {
            if (server.Protocol != ServerProtocol.Pop3)
            {
                throw new NotSupportedException("Only POP3 is served by this stand-in.");
            }
            _pop3 = new Pop3Client();
            _pop3.Connect(server.Server, server.Port, server.SSLConnection ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
            _pop3.Authenticate(server.User, server.Password);
        }

        public MailInfo[] GetMailInfos()
        {
            var uids = _pop3.GetMessageUids();
            var sizes = _pop3.GetMessageSizes();
            return Enumerable.Range(0, _pop3.Count).Select(i => new MailInfo(i, uids[i], sizes[i])).ToArray();
        }

        public int GetMailCount()
        {
            return _pop3.Count;
        }

        public Mail GetMail(MailInfo info)
        {
            return new Mail(_pop3.GetMessage(info.Index));
        }

        public void Delete(MailInfo info)
        {
            _pop3.DeleteMessage(info.Index);
        }

        /// <summary>Ends the session; the server then removes the mails marked deleted.</summary>
        public void Quit()
        {
            _pop3?.Disconnect(true);
        }

        /// <summary>Drops the connection without committing deletions.</summary>
        public void Close()
        {
            _pop3?.Dispose();
            _pop3 = null;
        }
    }

    public class MailInfo
    {
        internal MailInfo(int index, string uidl, int size)
        {
            Index = index;
            UIDL = uidl;
            Size = size;
        }

        public int Index { get; }
        public string UIDL { get; }
        public int Size { get; }
    }
}

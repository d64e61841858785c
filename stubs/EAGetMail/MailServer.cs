// Stand-in for EAGetMail's MailServer: where a mailbox is (server, port, SSL) and who logs on to it.
namespace EAGetMail
{
    public enum ServerProtocol { Pop3 = 0, Imap4 = 1 }

    public class MailServer
    {
        public MailServer(string server, string user, string password, ServerProtocol protocol)
        {
            Server = server;
            User = user;
            Password = password;
            Protocol = protocol;
            Port = protocol == ServerProtocol.Pop3 ? 110 : 143;
        }

        public string Server { get; }
        public string User { get; }
        public string Password { get; }
        public ServerProtocol Protocol { get; }
        public int Port { get; set; }
        public bool SSLConnection { get; set; }
    }
}

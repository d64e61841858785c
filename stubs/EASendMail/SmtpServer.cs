// Stand-in for EASendMail's SmtpServer and its enums: where and how to connect.
namespace EASendMail
{
    public enum SmtpAuthType
    {
        AuthAuto,
        AuthLogin,
        SmtpAuthNone
    }

    /// <summary>In the order the callers cast their own secure-connection settings to it.</summary>
    public enum SmtpConnectType
    {
        ConnectNormal = 0,
        ConnectTryTLS = 1,
        ConnectSTARTTLS = 2,
        ConnectSSLAuto = 3
    }

    public class SmtpServer
    {
        public SmtpServer(string server, int port)
        {
            Server = server;
            Port = port;
        }

        public string Server { get; set; }
        public int Port { get; set; }
        public SmtpAuthType AuthType { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public SmtpConnectType ConnectType { get; set; }
    }

    public class SmtpServerException : System.Exception
    {
        public SmtpServerException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }
    }

    /// <summary>Thrown when a caller's handler cancels a mail while it is being sent.</summary>
    public class SmtpTerminatedException : System.Exception
    {
        public SmtpTerminatedException() : base("Mail sending was terminated by the caller.")
        {
        }
    }
}

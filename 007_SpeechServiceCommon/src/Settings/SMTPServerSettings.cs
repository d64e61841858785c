/*
 * Holds the mail server address, sender, port and optional authentication data as plain settable
 * properties with no checks, so unset strings stay null and the port stays 0.
 */
using SpeechService.Common.Enums;

namespace SpeechService.Common.Settings
{
    /// <summary>The SMTP server the Speech Service sends its notification e-mails through.</summary>
    public class SMTPServerSettings
    {
        public string ServerAddress { get; set; }
        public string SenderAddress { get; set; }
        public int PortNumber { get; set; }
        public bool UseSMTPAuthentication { get; set; }
        public string AuthenticationUsername { get; set; }
        public string AuthenticationPassword { get; set; }
        public SMTPSecureConnectionType AuthenticationSecureConnectionType { get; set; }
    }
}

namespace SpeechService.Common.Settings
{
    /// <summary>All settings of the Speech Service, as the configuration API returns them.</summary>
    public class ESSSettings
    {
        public ServiceSettings ServiceSettings { get; set; }
        public DatabaseConnectionSettings DatabaseConnectionSettings { get; set; }
        public SMTPServerSettings SMTPServerSettings { get; set; }
        public SpeechLiveAccount[] SpeechLiveAccounts { get; set; }
        public AdminEmailRecipient[] AdminEmailRecipients { get; set; }
        public EmailNotificationSimpleSettings EmailNotificationSimpleSettings { get; set; }
    }
}

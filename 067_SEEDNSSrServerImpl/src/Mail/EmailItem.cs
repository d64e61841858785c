namespace SEEDNSSrServerImpl.Mail
{
    /// <summary>One e-mail to one recipient, as a builder makes it and MailManager sends it.</summary>
    public class EmailItem
    {
        public string ServiceNameOfSender { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string TextBody { get; set; }
        public bool IsTest { get; set; }
    }
}

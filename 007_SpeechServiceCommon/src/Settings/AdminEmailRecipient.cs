namespace SpeechService.Common.Settings
{
    /// <summary>An administrator who gets the Speech Service's notification e-mails.</summary>
    public class AdminEmailRecipient
    {
        public string EmailAddress { get; set; }
    }
}

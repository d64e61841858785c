namespace SpeechService.Common.Settings
{
    /// <summary>Whether error e-mails go to the administrators.</summary>
    public class EmailNotificationSimpleSettings
    {
        public bool IsErrorEmailNotificationsEnabled { get; set; }
    }
}

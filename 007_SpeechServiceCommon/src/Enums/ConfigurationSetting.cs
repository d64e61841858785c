/*
 * Lists the configuration areas: database, SpeechLive account, root folder, email, SMTP and
 * service.
 */
namespace SpeechService.Common.Enums
{
    public enum ConfigurationSetting
    {
        DatabaseConnection,
        SpeechLiveAccount,
        SEERoot,
        EmailNotificationSimpleSetting,
        SMTPServer,
        AdministratorEmail,
        Service
    }
}

using SpeechService.Common.Enums;

namespace SpeechService.Common.Settings
{
    /// <summary>The Speech Service's database connection; ServerName may end in ":port".</summary>
    public class DatabaseConnectionSettings
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public DatabaseAuthenticationType AuthenticationType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}

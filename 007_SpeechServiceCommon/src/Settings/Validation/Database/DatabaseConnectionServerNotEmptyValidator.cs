/*
 * Fails database settings with a null or empty ServerName; a "server:port" value passes, and its
 * port part is not examined here.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Database
{
    public class DatabaseConnectionServerNotEmptyValidator : ISettingValidator<DatabaseConnectionSettings>
    {
        public bool Validate(DatabaseConnectionSettings value)
        {
            Trace.LogEnter("DatabaseConnectionSettings", "Validate", "{0}", value.ServerName);

            // Server must not be empty
            if (string.IsNullOrEmpty(value.ServerName))
            {
                return false;
            }

            return true;
        }
    }
}

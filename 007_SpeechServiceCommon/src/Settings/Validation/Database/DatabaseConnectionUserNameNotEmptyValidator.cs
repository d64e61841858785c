/*
 * Requires a database user name only with SQL Server authentication; with any other authentication
 * type the check passes, whatever UserName holds.
 */
using ValdeZa.SpeechExec;
using SpeechService.Common.Enums;

namespace SpeechService.Common.Settings.Validation.Database
{
    public class DatabaseConnectionUserNameNotEmptyValidator : ISettingValidator<DatabaseConnectionSettings>
    {
        public bool Validate(DatabaseConnectionSettings value)
        {
            Trace.LogEnter("DatabaseConnectionUserNameNotEmptyValidator", "Validate", "{0}", value.UserName);

            // User name is required with SQL authentication
            if (value.AuthenticationType != DatabaseAuthenticationType.SQLServerAuthentication)
            {
                return true;
            }

            // The type is SQL Server here, so a null or empty UserName fails.
            if (string.IsNullOrEmpty(value.UserName))
            {
                return false;
            }

            return true;
        }
    }
}

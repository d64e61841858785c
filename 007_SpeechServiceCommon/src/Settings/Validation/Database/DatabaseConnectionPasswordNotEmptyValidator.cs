/*
 * Demands a database password only when SQL Server authentication is chosen; with any other
 * authentication type the password is ignored and the check passes.
 */
using ValdeZa.SpeechExec;
using SpeechService.Common.Enums;

namespace SpeechService.Common.Settings.Validation.Database
{
    public class DatabaseConnectionPasswordNotEmptyValidator : ISettingValidator<DatabaseConnectionSettings>
    {
        public bool Validate(DatabaseConnectionSettings value)
        {
            Trace.LogEnter("DatabaseConnectionPasswordNotEmptyValidator", "Validate");

            // Password is required with SQL authentication
            if (value.AuthenticationType != DatabaseAuthenticationType.SQLServerAuthentication)
            {
                return true;
            }

            // Under SQL Server authentication, a null or empty Password fails, while spaces pass.
            if (string.IsNullOrEmpty(value.Password))
            {
                return false;
            }

            return true;
        }
    }
}

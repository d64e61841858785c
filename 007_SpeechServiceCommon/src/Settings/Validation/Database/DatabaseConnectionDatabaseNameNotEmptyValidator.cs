/*
 * Requires DatabaseConnectionSettings to name a database: a null or empty DatabaseName returns
 * false, and anything else, including spaces, returns true. The settings object must not be null.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Database
{
    public class DatabaseConnectionDatabaseNameNotEmptyValidator : ISettingValidator<DatabaseConnectionSettings>
    {
        public bool Validate(DatabaseConnectionSettings value)
        {
            Trace.LogEnter("DatabaseConnectionDatabaseNameNotEmptyValidator", "Validate", "{0}", value.DatabaseName);

            // Database name must not be empty
            if (string.IsNullOrEmpty(value.DatabaseName))
            {
                return false;
            }

            return true;
        }
    }
}

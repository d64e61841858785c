/*
 * Makes a field-by-field copy of database connection settings, so a caller can change the copy
 * without changing the source object.
 */
using ValdeZa.SpeechExec;
using SpeechService.Common.Settings.Validation.Database;

namespace SpeechService.Common.Settings.Extensions
{
    /// <summary>
    /// Provides set of extension methods for DatabaseConnectionSettings
    /// </summary>
    public static class DatabaseConnectionSettingsExtensions
    {
        /// <summary>
        /// Copies server, database, authentication type, user name and password; any other member
        /// keeps whatever the constructor set. A null source throws NullReferenceException at the
        /// first read.
        /// </summary>
        public static DatabaseConnectionSettings CreateCopy(this DatabaseConnectionSettings databaseConnectionSettings)
        {
            var result = new DatabaseConnectionSettings();
            result.ServerName = databaseConnectionSettings.ServerName;
            result.DatabaseName = databaseConnectionSettings.DatabaseName;
            result.AuthenticationType = databaseConnectionSettings.AuthenticationType;
            result.UserName = databaseConnectionSettings.UserName;
            result.Password = databaseConnectionSettings.Password;

            return result;
        }
    }
}

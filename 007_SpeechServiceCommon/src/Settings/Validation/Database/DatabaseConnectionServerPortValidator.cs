using ValdeZa.SpeechExec;
using System;

namespace SpeechService.Common.Settings.Validation.Database
{
    public class DatabaseConnectionServerPortValidator : ISettingValidator<DatabaseConnectionSettings>
    {
        /// <summary>
        /// Accepts a bare server name, or "server:port" with a port from 1 to 65535.
        /// </summary>
        public bool Validate(DatabaseConnectionSettings value)
        {
            Trace.LogEnter("DatabaseConnectionSettings", "Validate", "{0}", value.ServerName);

            // Server can be in server:port format
            string[] serverNames = value.ServerName.Split(new char[] {':'});

            // Server port is not defined
            if (serverNames.Length == 1) return true;

            // Validate server and port if defined
            if (serverNames.Length > 2) return false;

            int serverPort;
            // For example, "db01:1433" passes, "db01:x" fails to parse here, and "a:b:c" has
            // already failed as three parts.
            if (!Int32.TryParse(serverNames[1], out serverPort)) return false;

            // Validate port value
            if (serverPort <= 0 || serverPort >= 65536) return false;

            return true;
        }
    }
}

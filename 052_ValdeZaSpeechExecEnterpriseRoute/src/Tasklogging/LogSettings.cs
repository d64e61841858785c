/*
 * Holds whether task logging writes to files and which folder it uses. Clearing the folder turns
 * file logging off, but setting a folder never turns it on, so callers must enable it separately.
 * Clone copies both fields directly and skips the setter rule.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging
{
    /// <summary>
    /// Container for log settings.
    /// </summary>
    [Serializable]
    public sealed class LogSettings
    {
        private bool m_fileLoggingEnabled = false;
        private string m_fileLogDirPath;

        public LogSettings()
        {
        }

        public LogSettings Clone()
        {
            var logSettings = new LogSettings();
            logSettings.m_fileLoggingEnabled = m_fileLoggingEnabled;
            logSettings.m_fileLogDirPath = m_fileLogDirPath;
            return logSettings;
        }

        /// <summary>
        /// Get or set the Directory Path to write file log to
        /// </summary>
        public string FileLogDirectoryPath
        {
            get
            {
                return m_fileLogDirPath;
            }
            set
            {
                // Order matters: enabling and then setting an empty path leaves logging disabled,
                // while setting an empty path and then enabling leaves it enabled with no folder.
                if ((value == null) || (value == ""))
                {
                    m_fileLoggingEnabled = false;
                }
                m_fileLogDirPath = value;
            }
        }

        /// <summary>
        /// Get or set whether or not File Logging is enabled
        /// </summary>
        public bool FileLoggingEnabled
        {
            get
            {
                return m_fileLoggingEnabled;
            }
            set
            {
                m_fileLoggingEnabled = value;
            }
        }
    }
}

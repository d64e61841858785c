/*
 * Hands out log4net loggers wrapped as this module's ILog and sets up the shared log4net
 * repository on first use. GetLogger and both LogError overloads go through Configure, which runs
 * once per process under a lock. That first run registers the USAGE level, picks the log folder,
 * attaches one size-rolling file appender to the root and sets the root level from appSettings.
 * Every logger inherits that root appender and level, so all modules write to the same file.
 * LogFolder holds its value only after that first call.
 */
using System;
using System.Configuration;
using System.IO;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace ValdeZa.SpeechExec.Internal.Logging
{
    /// <summary>
    /// Hands out the module loggers. All modules of a process write to one log file, named after the
    /// process, in the folder of the appSettings key "SpeechExecLogFolder" (default: the user's
    /// local application data folder, SpeechExec\Logs). The level comes from "SpeechExecLogLevel"
    /// (DEBUG, INFO, WARN, ERROR, USAGE; default INFO).
    /// </summary>
    public static class Logger
    {
        /// <summary>The level of usage entries: above INFO, below WARN.</summary>
        internal static readonly Level Usage = new Level(Level.Info.Value + 5000, "USAGE");

        /// <summary>
        /// Guards Configure so that two threads asking for their first logger at the same moment
        /// cannot both add an appender.
        /// </summary>
        private static readonly object s_lock = new object();
        private static bool s_configured;

        public static string LogFolder { get; private set; }

        public static ILog GetLogger(string name)
        {
            Configure();
            // A new wrapper is made on every call; a null name falls back to "SpeechExec", the
            // same logger that LogError uses.
            return new ModuleLogger(log4net.LogManager.GetLogger(typeof(Logger).Assembly, name ?? "SpeechExec"));
        }

        /// <summary>Writes an error of a module whose own logger is missing or off.</summary>
        public static void LogError(string message)
        {
            GetLogger("SpeechExec").Error(message);
        }

        public static void LogError(Exception exception)
        {
            GetLogger("SpeechExec").Error(ExceptionManagement.ExceptionManager.ExceptionString(exception));
        }

        private static void Configure()
        {
            lock (s_lock)
            {
                if (s_configured)
                    return;
                // Set before the steps below, so every later call returns at once, even when one
                // of those steps threw.
                s_configured = true;
                var hierarchy = (Hierarchy)log4net.LogManager.GetRepository(typeof(Logger).Assembly);
                // Registering the level lets the lookup below accept "USAGE". With log4net's INFO
                // at 40000 and WARN at 60000, it sits at 45000.
                hierarchy.LevelMap.Add(Usage);
                string folder = ConfigurationManager.AppSettings["SpeechExecLogFolder"];
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SpeechExec", "Logs");
                LogFolder = folder;
                // For a program started as Recorder.exe, the log becomes Recorder.log in that
                // folder.
                string process = AppDomain.CurrentDomain.FriendlyName;
                var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
                layout.ActivateOptions();
                // Rolls by size: past 10 MB the file moves into a backup and a new one starts,
                // with at most five backups kept. MinimalLock opens the file only for each write,
                // so other processes can write to it as well.
                var appender = new RollingFileAppender
                {
                    File = Path.Combine(folder, Path.GetFileNameWithoutExtension(process) + ".log"),
                    AppendToFile = true,
                    RollingStyle = RollingFileAppender.RollingMode.Size,
                    MaximumFileSize = "10MB",
                    MaxSizeRollBackups = 5,
                    LockingModel = new FileAppender.MinimalLock(),
                    Layout = layout
                };
                appender.ActivateOptions();
                hierarchy.Root.AddAppender(appender);
                // An unknown level name finds no entry in the map and gives null, which falls back
                // to INFO.
                Level level = hierarchy.LevelMap[ConfigurationManager.AppSettings["SpeechExecLogLevel"] ?? "INFO"];
                hierarchy.Root.Level = level ?? Level.Info;
                hierarchy.Configured = true;
            }
        }

        private sealed class ModuleLogger : ILog
        {
            private readonly log4net.ILog m_log;

            public ModuleLogger(log4net.ILog log)
            {
                m_log = log;
            }

            public bool IsDebugEnabled => m_log.IsDebugEnabled;
            public bool IsInfoEnabled => m_log.IsInfoEnabled;
            public bool IsWarnEnabled => m_log.IsWarnEnabled;
            public bool IsErrorEnabled => m_log.IsErrorEnabled;
            public bool IsUsageLogEnabled => m_log.Logger.IsEnabledFor(Usage);
            public void Debug(object message) => m_log.Debug(message);
            public void Info(object message) => m_log.Info(message);
            public void Warn(object message) => m_log.Warn(message);
            public void Error(object message) => m_log.Error(message);
            public void Fatal(object message) => m_log.Fatal(message);
            /// <summary>
            /// log4net.ILog has no usage method, so usage entries go through the raw logger.
            /// ModuleLogger is passed as the boundary type log4net uses to find the caller for
            /// location info.
            /// </summary>
            public void UsageLog(object message) => m_log.Logger.Log(typeof(ModuleLogger), Usage, message, null);
        }
    }
}

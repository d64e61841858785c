/*
 * Configures and hands out NLog factories keyed by a short component name, so each calling
 * assembly logs through the factory registered for its key. InitLog builds a factory from registry
 * settings, with a per-process UTF-8 file target plus a method-call target. InitWithFactory and
 * DuplicateFactoryForKey register existing factories instead. Factory maps the calling assembly's
 * name to a key and the key to a factory, falling back to a discarding factory when either lookup
 * misses. Events from factories built by InitLog reach LogCallback, which keeps first lines in a
 * shared history and raises LogCreated; the Exception extension writes nested exceptions,
 * environment details and that history as one error entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using NLog;
using NLog.Config;
using NLog.Targets;
using NLog.Layouts;

namespace GALNENIA.SpeechAir.Common
{
    internal static class SDKLog
    {
        /// <summary>
        /// Shared by all keys. Each InitLog or InitWithFactory call that sets it replaces the
        /// earlier value, and SaveToFile treats null or empty as saving turned off.
        /// </summary>
        private static string _LogFolder;

        // token format ${someLayout}
        private const string c_LogLineLayout = "${longdate} " +
                                               "[${threadname:whenEmpty=${threadid}}] " +
                                               "${level:uppercase=true:padding=-5} " +
                                               "${logger}:" +
                                               "${message}";
        /// <summary>
        /// Keys come from InitLog, InitWithFactory or DuplicateFactoryForKey, and several keys may
        /// point to one factory instance.
        /// </summary>
        private static Dictionary<string, LogFactory> _FactoryMap = new Dictionary<string, LogFactory>();

        /// <summary>
        /// Several assemblies may share a key and so write to the same factory; an unlisted
        /// assembly gets the discarding factory.
        /// </summary>
        private static Dictionary<string, string> _LogAssemblyMap = new Dictionary<string, string>()
                                                                        {
                                                                            {"GALNENIA.SpeechAir.SDK", "SDK"},
                                                                            {"GALNENIA.SpeechAir.Management", "PSAM"},
                                                                            {"GALNENIA.ConfigurationEditor", "PSAM"},
                                                                            {"GALNENIA.ConfigurationEditor.SpeechAir", "PSAM"},

                                                                        };

        internal static LogFactory Factory
        {
            get
            {
                // GetCallingAssembly names the assembly whose code read this property, so calls
                // made from inside this class resolve by the name of the assembly that contains
                // it.
                string loggerAssemblyName = Assembly.GetCallingAssembly().GetName().Name;
                string loggerAssemblyKey;
                if (!_LogAssemblyMap.TryGetValue(loggerAssemblyName, out loggerAssemblyKey))
                    return _EmptyFactory;
                LogFactory loggerFactory;
                // A listed assembly whose key is not initialised yet logs nowhere until InitLog or
                // InitWithFactory registers that key.
                if (!_FactoryMap.TryGetValue(loggerAssemblyKey, out loggerFactory))
                    return _EmptyFactory;
                return loggerFactory;
            }
        }

        /// <summary>
        /// Its single rule sends Debug and above to a NullTarget, so loggers from it accept calls
        /// and write nothing.
        /// </summary>
        private static LogFactory _EmptyFactory = CreateEmptyFactory();
        /// <summary>creates a dummy factory for use with ILoggers that are discarded</summary>
        private static LogFactory CreateEmptyFactory()
        {
            LoggingConfiguration config = new LoggingConfiguration();
            NullTarget target = new NullTarget();
            config.AddTarget("NullLogger", target);
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Debug, target));
            return new LogFactory(config);
        }

        /// <summary>
        /// True when the latest InitLog call resolved the level to Trace or Debug; InitWithFactory
        /// leaves it unchanged.
        /// </summary>
        internal static bool IsDebugLoggingConfigured { get; private set; }

        internal static void InitLog(string key, string registryKeyName, string fileNamePrefix, string defaultLogFolderName)
        {
            // A key is initialised at most once here; a repeat call keeps the existing factory
            // even if the arguments differ.
            if (_FactoryMap.ContainsKey(key))
                return;

            // The cached wrapper renders the inner name once and reuses it, so the timestamp stays
            // fixed and the process writes one file, not one per event; prefix SpeechAirSDK gives
            // SpeechAirSDK_yyyyMMdd_HHmmss_fff_pid<process id>.log.
            string logFileFormatLayout = "${cached:cached=true:inner=" + fileNamePrefix + "_${date:format=yyyyMMdd_HHmmss_fff}_pid${processid}}.log";
            _LogFolder = GetRegistryValue(registryKeyName, @"LogFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), defaultLogFolderName, @"log"));

            // Failure in mapping the inputs to appropriate Log-Level shall consider LogLevel.Error as the default log-level.
            LogLevel logLevel;
            // An unknown name such as "Verbose", or a null from a non-string registry value, makes
            // FromString throw, and the level falls back to Error.
            try { logLevel = LogLevel.FromString(GetRegistryValue(registryKeyName, @"LogLevel", "Error")); }
            catch (Exception) { logLevel = LogLevel.Error; }

            IsDebugLoggingConfigured = logLevel <= LogLevel.Debug;

            var config = new LoggingConfiguration();
            var target = new FileTarget()
            {
                FileName = Path.Combine(_LogFolder, logFileFormatLayout),
                Layout = c_LogLineLayout,
                Encoding = Encoding.UTF8,
                KeepFileOpen = true
            };
            config.AddTarget("FileLogger", target);
            // The file gets only events at or above the configured level, while the history target
            // added next takes Debug and above regardless.
            config.LoggingRules.Add(new LoggingRule("*", logLevel, target));

            AddLogHistoryTarget(config);

            _FactoryMap[key] = new LogFactory(config);
        }

        #region log history feature

        /// <summary>
        /// Raised from LogCallback with the level name and the full formatted line of each event
        /// that reaches the history target.
        /// </summary>
        internal static event Action<string, string> LogCreated;

        /// <summary>blindly store history in case of an exception to useful print for debugging </summary>
        private static RollingStringBuffer _LogLinesHistory;

        /// <summary>
        /// While LogCallback reports its own failure, the error it logs re-enters LogCallback
        /// through the same target; this per-thread flag makes a second failure return instead of
        /// recursing, without affecting other threads.
        /// </summary>
        [ThreadStatic]
        private static bool _InLogCallbackError;

        internal static void AddLogHistoryTarget(LoggingConfiguration config)
        {
            // Each call replaces the shared buffer, so initialising another key discards the
            // history collected so far.
            _LogLinesHistory = new RollingStringBuffer(250);

            // NLog finds LogCallback by reflection from this class's assembly-qualified name and
            // the method name, so renaming it, making it non-public or changing its parameters
            // breaks this target.
            var target = new MethodCallTarget()
                             {
                                 Name = "EventAndHistoryCallbackLogger",
                                 ClassName = typeof (SDKLog).AssemblyQualifiedName,
                                 MethodName = "LogCallback"
                             };
            // Parameters are passed in the order added, matching LogCallback(loglevel, logline).
            target.Parameters.Add(new MethodCallParameter("loglevel", "${level}"));
            target.Parameters.Add(new MethodCallParameter("logline", c_LogLineLayout));
            config.AddTarget("EventAndHistoryCallbackLogger", target);
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Debug, target));
        }

        // invoked from NLog
        public static void LogCallback(string loglevel, string logline)
        {
            try
            {
                // only the first line of the log message goes into the history
                using (StringReader logLineReader = new StringReader(logline)) 
                {
                    // Only the first line of a multi-line message, such as one written by
                    // Exception, is stored, keeping one history line per event.
                    _LogLinesHistory.Add(logLineReader.ReadLine());
                }

                // ignore any error from the callback or none of the logs will be written
                if (LogCreated != null)
                    LogCreated(loglevel, logline);
            }
            catch (Exception ex)
            {
                // last resort!
                if (_InLogCallbackError)
                    return;
                _InLogCallbackError = true;
                // Factory here resolves by this class's own assembly name, not by the assembly
                // that produced the failing event.
                try { Exception(Factory.GetLogger("SDKLog"), ex, "LogCallback"); }
                finally { _InLogCallbackError = false; }
            }
        }
        #endregion

        // assume the caller already has a log, so create a reference to their factory instance
        internal static void InitWithFactory(string key, LogFactory factory, string logFolder = null)
        {
            // Taken before the map is updated, so the logger comes from the factory this
            // assembly's key mapped to beforehand, or the discarding one.
            var logger = Factory.GetLogger("SDKLog");
            _FactoryMap[key] = factory;
            if (!string.IsNullOrEmpty(logFolder))
            {
                _LogFolder = logFolder;
            }
            else
            {
                try
                {
                    // get path from the first file log target of the factory configuration
                    var target = factory.Configuration.AllTargets.OfType<FileTarget>().FirstOrDefault();
                    // FixedText holds text only when the layout has no tokens; for a name
                    // containing ${...} it is null, and Path.GetDirectoryName then yields null,
                    // leaving _LogFolder empty.
                    var layout = target?.FileName as SimpleLayout;
                    if (layout == null)
                    {
                        logger.Info("No file target found NLog.config: saving of configuration files is turned off");
                        return;
                    }

                    // extract full path from target, don't expect 'cached' or 'archiving layouts, so strip off filename
                    _LogFolder = Path.GetDirectoryName(layout.FixedText);
                }
                catch (Exception ex)
                {
                    Exception(logger, ex, "InitWithFactory log folder extraction");
                }
            }
        }

        /// <summary>make the new key use the same factory as the current key</summary>
        internal static void DuplicateFactoryForKey(string currentKey, string newKey)
        {
            // Both keys then share one factory instance; an unknown currentKey throws
            // KeyNotFoundException from the indexer.
            _FactoryMap[newKey] = _FactoryMap[currentKey];
        }

        /// <summary>
        /// HKEY_CURRENT_USER is read before HKEY_LOCAL_MACHINE, so a per-user value wins over a
        /// machine-wide one; any exception from the reads is swallowed and yields the default.
        /// </summary>
        private static string GetRegistryValue(string keyName, string valueName, string defaultValue)
        {
            try
            {
                var result = Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Zentevik Speech\" + keyName, valueName, null);
                // A value of a non-string registry type, such as a DWORD, is found but converts to
                // null, so null is returned instead of the default.
                if (result != null)
                    return result as string;

                result = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Zentevik Speech\" + keyName, valueName, null);
                if (result != null)
                    return result as string;
            }
            catch (Exception)
            { }

            return defaultValue;
        }

        #region Logger extensions
        /// <summary>
        /// With no parameters this logs ENTER:Open(); parameters 3 and "a" with no format give
        /// ENTER:Open(3,a), and with format "{0}/{1}" they give ENTER:Open(3/a).
        /// </summary>
        internal static void Enter(this ILogger logger, string methodName, string paramsFormat = null, params object[] parameters)
        {
            // Checking the level first skips the joining and formatting when Debug is off.
            if (!logger.IsDebugEnabled)
                return;
            if (parameters.Length == 0)
                logger.Debug("ENTER:" + methodName + "()");
            else
            {
                string logParam = string.IsNullOrEmpty(paramsFormat) ? string.Join(",", parameters) : string.Format(paramsFormat, parameters);
                logger.Debug("ENTER:" + methodName + "(" + logParam + ")");
            }
        }

        /// <summary>nice formatted error log with nested exceptions + process history</summary>
        internal static void Exception(this ILogger logger, Exception ex, string message = null)
        {
            // Failures while building or writing the entry go to System.Diagnostics.Trace instead
            // of propagating into the caller's error handling.
            try
            {
                if (!logger.IsErrorEnabled)
                    return;

                StringBuilder log = new StringBuilder();
                FormatException(log, ex, 0, message);

                log.AppendLine("ENVIRONMENT:");
                log.AppendLine(" OS: " + Environment.OSVersion.VersionString + " (" +
                               (Environment.Is64BitOperatingSystem ? "x64" : "x86") + ")");
                log.AppendLine(string.Format(" NET: {0}", Environment.Version));
                var myAssembly = Assembly.GetEntryAssembly();
                log.AppendLine("Application:'" + (myAssembly?.Location ?? "(null)") + "' version:" + (myAssembly?.GetName()?.Version.ToString() ?? "(null)"));
                var sdkAssembly = Assembly.GetExecutingAssembly();
                log.AppendLine(
                    string.Format("SDK:'{0}' version:{1} ({2})", sdkAssembly.Location, sdkAssembly.GetName().Version,
                                  Environment.Is64BitProcess ? "x64" : "x86"));

                log.AppendLine("HISTORY:");
                // The history holds first lines of events already logged, so the error built here
                // is not part of it yet.
                foreach (string line in _LogLinesHistory.GetAllLines())
                    log.AppendLine(" > " + line);

                string logString = log.ToString().TrimEnd('\r', '\n');
                logger.Error(logString);
            }
            catch (Exception ex2)
            {
                // last resort!
                Trace.WriteLine(string.Format("Error occurred in exception logging: {0} ({1})", ex2.Message, ex2.GetType()));
            }
        }

        /// <summary>saves a timestamped file in the log folder, only used for the configuration dump at the moment</summary>
        internal static string SaveToFile(Stream buffer)
        {
            var logger = Factory.GetLogger("SDKLog");
            Enter(logger, "SaveToFile");

            // With no folder known this returns a message in place of a file name; callers get a
            // string either way.
            if (string.IsNullOrEmpty(_LogFolder))
                return "(config file saving is turned off)";

            try
            {
                // Local timestamp plus a GUID in N format (32 hex digits, no hyphens) and no
                // extension, so two saves in the same millisecond still get different names.
                string fileName = string.Format("{0:yyyyMMdd_HHmmss_fff}_{1:N}", DateTime.Now, Guid.NewGuid());
                using (var stream = new FileStream(Path.Combine(_LogFolder, fileName), FileMode.Create, FileAccess.Write, FileShare.Write))
                {
                    // Rewinding copies the whole stream even if the caller left its position at
                    // the end; this needs a seekable stream.
                    buffer.Position = 0;
                    buffer.CopyTo(stream);
                }
                return fileName;
            }
            catch (Exception ex)
            {
                Exception(logger, ex, "while saving configuration");
                return "failed to save file: " + ex.Message;
            }
        }

        /// <summary>formats the exception</summary>
        private static void FormatException(StringBuilder buffer, Exception ex, int indentLevel, string customMessage)
        {
            // Four spaces per nesting level, so level 0 has none and level 2 has eight.
            string indentString = new string(' ', indentLevel * 4);
            buffer.AppendLine(indentString + "EXCEPTION:" + ex.Message);
            if (customMessage != null)
              buffer.AppendLine(" (CUSTOM MESSAGE:" + customMessage + ")");

            if (ex.StackTrace != null)
            {
                buffer.AppendLine(string.Format("{0}STACK:{1}", indentString, ex.GetType()));
                using (StringReader sr = new StringReader(ex.StackTrace))
                {
                    while (true)
                    {
                        string line = sr.ReadLine();
                        if (line == null)
                            break;
                        buffer.AppendLine(indentString + line);
                    }
                }
            }
            else
            {
                buffer.AppendLine(indentString + "NO STACK TRACE");
            }

            // Each entry of InnerExceptions is formatted one level deeper, and InnerException is
            // not followed separately because it is the first of those entries.
            var aggregateException = ex as AggregateException;
            if (aggregateException != null)
            {
                foreach (Exception innerException in aggregateException.InnerExceptions)
                {
                    // The number in the label is the parent's level, so inner exceptions of a
                    // top-level exception show (0) while their text is indented four spaces.
                    buffer.AppendLine(string.Format("{0}AggregateINNEREXCEPTION({1}):", indentString, indentLevel));
                    FormatException(buffer, innerException, indentLevel + 1, null);
                }
            }
            else if (ex.InnerException != null)
            {
                buffer.AppendLine(string.Format("{0}INNEREXCEPTION({1}):", indentString, indentLevel));
                FormatException(buffer, ex.InnerException, indentLevel + 1, null);
            }
        }

        /// <summary>returns the current path of the NLog logfile of the factory</summary>
        public static string GetCurrentLogFilePath(this LogFactory factory)
        {
            // Finds the target by the name InitLog gives it, so a factory from InitWithFactory
            // with a differently named file target returns null.
            return factory.Configuration.FindTargetByName<FileTarget>("FileLogger")?.FileName.Render(new LogEventInfo() { TimeStamp = DateTime.Now });
        }

        #endregion
    }

    /// <summary>indirection for the SDK to always initialise the log file at startup, respecting user NLog.config files</summary>
    internal static class SDKLogInitalizer
    {
        private static int _InitializeCount; // ensure we only call InitLog once, no n (threads) here!

        internal static void Init()
        {
            // CompareExchange stores 1 only while the field is still 0, so exactly one caller
            // across threads runs InitLog and later calls return at once.
            if (Interlocked.CompareExchange(ref _InitializeCount, 1, 0) == 0)
            {
                var key = "SDK";
                SDKLog.InitLog(key, "SpeechAir SDK", "SpeechAirSDK", "Zentevik SpeechAir SDK");
            }
        }
    }
}

/*
 * Static logging front end for the assembly. The static constructor fetches one module logger
 * named after this assembly and prepares a startup banner describing the entry program, OS,
 * machine and user. Every write method checks the logger and the level it needs before formatting
 * anything. The first write that passes emits the banner, guarded by a flag in StartupTimeLogFlag.
 * The error methods fall back to Logger.LogError when the module logger is missing or error
 * logging is off.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Class to persist trace info
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Null if Logger.GetLogger returns null; every method checks for that before use.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Keeps its initial value when there is no entry assembly or building the banner throws,
        /// since the catch below ignores the failure.
        /// </summary>
        static string m_sStartupInfo = "";

        /// <summary>
        /// Initialize the Trace class by getting a logger
        /// </summary>
        static Trace()
        {
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
            try {
                // the Entry Assembly returns null when called from a Office Add-In since instead of an .EXE the Client app is a DLL
                // in that case the 2nd chance method is called, which can also return null (if called from a driver or a service)
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null) {
                    AssemblyName SpeechExecAssemblyName = Assembly.GetEntryAssembly().GetName();

                    // The DPI line multiplies the scale factor by 100 and truncates, so 1.25
                    // becomes 125%.
                    m_sStartupInfo = "\n*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + 
                            "\nEntry assembly: " + SpeechExecAssemblyName.Name +
                            "\nFile version  : " + SpeechExecAssemblyName.Version.ToString() + 
                            String.Format("\nOS            : {0}, {1}", Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                            "\nWorkstation   : " + Environment.MachineName +
                            "\nUser name     : " + Environment.UserDomainName + @"\" + Environment.UserName +
                            "\nDPI scaling   : " + (int)(DpiHelper.GetScaleFactor(false) * 100f) + "%" +
                            "\n*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }                
            }
            catch {}
        }

        /// <summary>
        /// Write a trace message to a log file.
        /// </summary>
        /// <param name="message"></param>
        internal static void Log(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                // Called first so the banner comes before the first logged message.
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        private static void innerLogStartupInfo()
        {
            // The flag lives outside this class and is set before writing. The banner is therefore
            // written at most once while the flag stays set, and not at all if ModuleLogger is
            // null at that moment.
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged) {
                return;
            }

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null) {
                // The banner goes through Fatal, not the level of the message that triggered it.
                ModuleLogger.Fatal(m_sStartupInfo);
            }
        }

        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null) {
                ModuleLogger.Info(message);
            }
        }

        /// <summary>
        /// Write a trace message to a usage file.
        /// </summary>
        /// <param name="message"></param>
        internal static void LogUsage(string message)
        {
            // Usage logging has its own switch, separate from the info level that Log checks.
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        internal static bool IsLogEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsInfoEnabled)
                return false;

            return true;
        }

        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled) {
                // At this stage, the warning message is not logged with the StartupInfo (to reduce the size of the logs)
                ModuleLogger.Warn(message);
            }
        }

        /// <summary>
        /// Write a trace error message to a log file.
        /// Also log the Exception's message and stack trace.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        internal static void LogError(string message, Exception exception)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();

                ModuleLogger.Error(message);
                ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else {
                // When the module logger cannot take errors, only the message reaches the
                // fallback; the exception details are not passed on.
                Logger.LogError(message);
            }
        }

        internal static void LogError(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
            }
            else {
                Logger.LogError(message);
            }
        }

        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsErrorEnabled)
                return false;

            return true;
        }

        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Log a message to indicate that a request has been received.  The format of the message
        /// is:
        /// 
        ///     ClassName.FunctionName(argumentFormat(args)
        /// 
        /// The formatting of the message is done if DEBUG tracing is enabled.  
        /// </summary>
        /// <param name="ClassName"></param>
        /// <param name="functionName"></param>
        /// <param name="argumentFormat"></param>
        /// <param name="args"></param>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();

                try {
                    // Formatting happens only at debug level. Any exception from String.Format or
                    // from an argument's ToString is swallowed, so tracing does not break the
                    // caller.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + String.Format(argumentFormat, args) + ")");
                }
                catch {
                    // ignore because access to object might be restricted due to being disposed ...
                }
            }
        }

        /// <summary>
        /// Log a message to indicate that a request has been received.  The format of the message
        /// is:
        /// 
        ///     ClassName.FunctionName()
        /// 
        /// The formatting of the message is done if DEBUG tracing is enabled.  
        /// </summary>
        /// <param name="ClassName"></param>
        /// <param name="functionName"></param>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Log a message to indicate that a request has been exited.  The format of the message
        /// is:
        /// 
        ///     ClassName.FunctionName(argumentFormat(args)
        ///     
        /// The formatting of the message is done only of DEBUG tracing is enabled.  
        /// </summary>
        /// <param name="ClassName"></param>
        /// <param name="functionName"></param>
        /// <param name="argumentFormat"></param>
        /// <param name="args"></param>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                try {
                    // Same shape as LogEnter; a formatting failure here is swallowed the same way.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + String.Format(argumentFormat, args) + ")");
                }
                catch {
                    // ignore because access to object might be restricted due to being disposed ...
                }
            }
        }

        /// <summary>
        /// Log a message only if DEBUG tracing is enabled.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                // Without arguments the format is written verbatim, so text containing braces,
                // such as the exception dump SmtpProfile passes in, is not run through
                // String.Format.
                if (args.Length > 0) {
                    ModuleLogger.Debug(String.Format(format, args));
                }
                else {
                    ModuleLogger.Debug(format);
                }
            }
        }

        /// <summary>
        /// Log an exception only if DEBUG tracing is enabled.
        /// </summary>
        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();

                // The exception is expanded to text through ExceptionManager, the same helper the
                // error overloads use.
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        /// <summary>
        /// Publishes an exception using the ExceptionManager utility.
        /// </summary>
        /// <param name="exception"></param>
        internal static void PublishException(Exception exception)
        {
            // Unlike the other methods, this ignores the logger and its levels and always hands
            // the exception to ExceptionManager.Publish.
            ExceptionManager.Publish(exception);
        }

    }
}

namespace ValdeZa.SpeechExec
{
    using global::ValdeZa.SpeechExec.Internal;
    using global::ValdeZa.SpeechExec.Internal.ExceptionManagement;
    using global::ValdeZa.SpeechExec.Internal.Logging;
    using global::ValdeZa.SpeechExec.Internal.SELogging;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Logging class with module specific log configuration
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        #region private fields

        /// <summary>
        /// Every member checks this for null before use. A null logger turns module logging off
        /// instead of throwing.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Stays empty if building the banner fails. The one-time banner is then written as an
        /// empty entry.
        /// </summary>
        private static string m_sStartupInfo = "";

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Initializes static members
        /// </summary>
        static Trace()
        {
            // Get module specific logger
           ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name); // rather then the full name. Needed for module specific logConfiguration

            // Any failure while building the banner is swallowed. A static constructor that throws
            // would make Trace unusable for the rest of the process.
            try
            {
                // GetEntryAssembly returns null when the process was started by unmanaged code.
                // The banner then names this library instead.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
                assembly = assembly ?? System.Reflection.Assembly.GetExecutingAssembly();

                if (assembly != null)
                {
                    System.Reflection.AssemblyName currAssembly = assembly.GetName();
                    // The banner holds the machine and user names. DPI is shown as a percentage,
                    // e.g. a scale factor of 1.25 gives 125%.
                    m_sStartupInfo = System.Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + System.Environment.NewLine +
                        "Entry assembly: " + currAssembly.Name + System.Environment.NewLine +
                        "File version  : " + currAssembly.Version.ToString() +
                        string.Format("{0}OS            : {1}, {2}",System.Environment.NewLine, System.Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                        GetSensitiveInformation() +
                        string.Format("{0}DPI scaling   : {1}%", System.Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100)) + System.Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch { }
        }

        #endregion

        private static string GetSensitiveInformation()
        {
            return System.Environment.NewLine +
                "Workstation   : " + System.Environment.MachineName + System.Environment.NewLine +
                "User name     : " + System.Environment.UserDomainName + "\\" + System.Environment.UserName;
        }

        #region Public Function

        /// <summary>
        /// Logs timestamped message in output logFile
        /// </summary>
        /// <param name="message">Log message</param>
        internal static void Log(string message)
        {
            // The startup banner is written before the first message that passes the level check,
            // so it comes before any module entry.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// Log Function
        /// </summary>
        /// <param name="message"></param>
        /// <param name="functionName"></param>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// Log Function
        /// </summary>
        /// <param name="functionName"></param>
        internal static void LogCBegin([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }

        /// <summary>
        /// Log Function
        /// </summary>
        /// <param name="functionName"></param>
        internal static void LogCEnd([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }

        /// <summary>
        /// Prints text message and returns object of type T as is
        /// </summary>
        /// <typeparam name="T">Generic type of message</typeparam>
        /// <param name="message">Message to be logged</param>
        /// <param name="functionName">Callee method name</param>
        /// <returns></returns>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            // Returns the value unchanged so a call can wrap a return expression. The value is
            // logged through its ToString.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));                
            }
            return message;
        }

        /// <summary>
        /// Prints text message as debug message
        /// </summary>
        /// <typeparam name="T">Generic type of message</typeparam>
        /// <param name="message">Message to be logged</param>
        /// <param name="functionName">Callee method name</param>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }

        /// <summary>
        /// Logs the start up info.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            // The flag is set before writing, so a write that fails is not retried. The banner
            // goes out at most once while the flag stays set.
            if (!StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

                if (ModuleLogger != null)
                {
                    ModuleLogger.Fatal(m_sStartupInfo);	// Print on all loglevels
                }
            }
        }

        /// <summary>
        /// Logs the info message.
        /// </summary>
        /// <param name="message">The message.</param>
        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Info(message);
            }
        }

        /// <summary>
        /// Logs the debug message.
        /// </summary>
        /// <param name="message">The message.</param>
        private static void innerLogDebug(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Debug(message);
            }
        }

        /// <summary>
        /// Log messages that describe application usages
        /// </summary>
        /// <param name="message">Usage message</param>
        internal static void LogUsage(string message)
        {
            // Usage logging has its own switch, independent of the info level.
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Reflects logging state. If a logger is instantiated and the level is enabled, true is returned.
        /// if not logging will not be performed and false is returned.
        /// </summary>
        /// <returns></returns>
        internal static bool IsLogEnabled()
        {
            // Reflects the info level only. Debug-only or error-only settings still report false
            // here.
            if ((ModuleLogger == null) || (!ModuleLogger.IsInfoEnabled))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Logs warning.
        /// </summary>
        /// <param name="message">Warning message</param>
        internal static void LogWarning(string message)
        {
            // Warnings never trigger the startup banner.
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }


        /// <summary>
        /// Logs error
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="functionName"></param>
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception is logged with placeholder text and no exception details.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        /// <summary>
        /// Logs error
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        /// <param name="functionName"></param>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // Without module error logging this falls back to the global logger with the bare
                // message. The function name and exception details are dropped.
                Logger.LogError(message);
            }
        }

        /// <summary>
        /// Logs error.
        /// </summary>
        /// <param name="message">Error message</param>
        internal static void LogError(string message, Exception exception = null)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                if (exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // Fallback gets only the message. The exception is not passed on.
                Logger.LogError(message);
            }
        }

        /// <summary>
        /// Return IsErrorEnabled value on Module Logger
        /// </summary>
        /// <returns></returns>
        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsErrorEnabled)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Log error
        /// </summary>
        /// <param name="ex">exception</param>
        internal static void LogError(Exception ex)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsErrorEnabled))
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
            {
                // This fallback passes the exception itself, unlike the message overloads.
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Logs the enter.
        /// </summary>
        /// <param name="ClassName">Name of the class.</param>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="argumentFormat">The argument format.</param>
        /// <param name="args">The args.</param>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                string arg = "";
                try
                {
                    // A null format means the args are ignored. A bad format, such as a
                    // placeholder with no matching arg, goes to the console and the entry is
                    // logged with empty arguments.
                    arg = string.Format(argumentFormat == null ? "" : argumentFormat, args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                try
                {
                    // Logging failures are swallowed so that tracing never throws into the caller.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arg + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Logs the enter.
        /// </summary>
        /// <param name="loggedParameterInfo">The logged parameter info.</param>
        /// <param name="ClassName">Name of the class.</param>
        /// <param name="functionName">Name of the function.</param>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Logs the enter.
        /// </summary>
        /// <param name="ClassName">Name of the class.</param>
        /// <param name="functionName">Name of the function.</param>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Logs return.
        /// </summary>
        /// <param name="ClassName">Name of the class.</param>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="argumentFormat">The argument format.</param>
        /// <param name="args">The args.</param>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    string arg = "";
                    try
                    {
                        arg = string.Format(argumentFormat == null ? "" : argumentFormat, args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arg + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Logs debug messages
        /// </summary>
        /// <param name="format">Format text first</param>
        /// <param name="args">And args</param>
        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // Without args the text is logged verbatim, so braces in a plain message cannot
                // raise a FormatException.
                if (args.Length > 0)
                {
                    ModuleLogger.Debug(String.Format(format, args));
                }
                else
                {
                    ModuleLogger.Debug(format);
                }
            }
        }

        /// <summary>
        /// Logs exception details as debug message
        /// </summary>
        /// <param name="ex">Exception to log</param>
        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        /// <summary>
        /// Publishes exception
        /// </summary>
        /// <param name="exception">Exception to publish</param>
        internal static void PublishException(Exception exception)
        {
            // Publishes regardless of whether module logging is enabled.
            ExceptionManager.Publish(exception);
        }

        #endregion
    }
}

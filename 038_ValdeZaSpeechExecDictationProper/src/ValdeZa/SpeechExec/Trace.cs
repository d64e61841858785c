/*
 * Static logging front end for this assembly, wrapping one logger named after the assembly. The
 * static constructor prepares a startup banner with the entry assembly, its version, the OS, the
 * machine and user name, and the DPI scaling. Most methods first check the matching level on the
 * logger, then call innerLogStartupInfo so the banner goes out once before the first message, and
 * finally write the message. Error methods fall back to the shared Logger when the module logger
 * is missing or has errors disabled.
 */
namespace ValdeZa.SpeechExec
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using ValdeZa.SpeechExec.Internal;
    using ValdeZa.SpeechExec.Internal.ExceptionManagement;
    using ValdeZa.SpeechExec.Internal.Logging;
    using ValdeZa.SpeechExec.Internal.SELogging;

    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        private const string STARTUP_SEPARATOR = "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-";

        /// <summary>
        /// Checked for null before every use, so the class writes nothing through it if no logger
        /// was obtained.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Stays empty if building the banner throws. The logger is assigned before that try block,
        /// so logging still works.
        /// </summary>
        private static string m_sStartupInfo = "";

        static Trace()
        {
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
            try
            {
                // GetEntryAssembly can return null, for example when managed code is started from
                // an unmanaged host, so the executing assembly is used instead.
                Assembly assembly = Assembly.GetEntryAssembly();
                assembly = assembly ?? Assembly.GetExecutingAssembly();
                if (assembly != null)
                {
                    AssemblyName assemblyName = assembly.GetName();
                    // The DPI factor is scaled to a percentage and truncated to an integer, so
                    // 1.25 gives 125 and 1.5 gives 150.
                    m_sStartupInfo = Environment.NewLine + STARTUP_SEPARATOR
                        + Environment.NewLine + "Entry assembly: " + assemblyName.Name
                        + Environment.NewLine + "File version  : " + assemblyName.Version.ToString()
                        + string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName)
                        + GetSensitiveInformation()
                        + string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100f))
                        + Environment.NewLine + STARTUP_SEPARATOR + "\n";
                }
            }
            catch
            {
            }
        }

        private static string GetSensitiveInformation()
        {
            return Environment.NewLine + "Workstation   : " + Environment.MachineName
                + Environment.NewLine + "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
        }

        internal static void Log(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// CallerMemberName fills functionName at compile time with the calling member's name, so a
        /// call from Save logs "Save - message".
        /// </summary>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        internal static void LogCBegin([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }

        internal static void LogCEnd([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }

        /// <summary>
        /// Returns its argument so it can wrap a return expression: inside GetCount, return
        /// Trace.LogCWithReturnValuePrefix(count) logs "GetCount return value: 3" when count is 3,
        /// and returns 3.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
            }
            return message;
        }

        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }

        /// <summary>
        /// The flag is set before writing, so the banner is attempted only once even if the write
        /// throws. The banner is written at Fatal level regardless of the level the caller checked,
        /// and the flag lives in StartupTimeLogFlag rather than in this class.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                return;
            }
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            if (ModuleLogger != null)
            {
                ModuleLogger.Fatal(m_sStartupInfo);
            }
        }

        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Info(message);
            }
        }

        private static void innerLogDebug(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Debug(message);
            }
        }

        internal static void LogUsage(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// LogDebug and LogEnter check the debug level instead, so this result says nothing about
        /// them.
        /// </summary>
        internal static bool IsLogEnabled()
        {
            return ModuleLogger != null && ModuleLogger.IsInfoEnabled;
        }

        /// <summary>
        /// Unlike the other writers, this one does not trigger the startup banner.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        /// <summary>
        /// A null exception, or one with no message, gets a placeholder text. functionName is
        /// passed on explicitly, since otherwise the next overload would record LogErrorC as the
        /// caller.
        /// </summary>
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            string message = exception != null ? exception.Message : null;
            if (message == null)
            {
                message = "<no error message provided>";
            }
            LogErrorC(message, exception, functionName);
        }

        /// <summary>
        /// When the module logger is missing or has errors disabled, only the message goes to
        /// Logger.LogError, without the function name or exception details.
        /// </summary>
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
                Logger.LogError(message);
            }
        }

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
                Logger.LogError(message);
            }
        }

        internal static bool IsLogErrorEnabled()
        {
            return ModuleLogger != null && ModuleLogger.IsErrorEnabled;
        }

        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
                // Returning here means the fallback to Logger.LogError runs only when the module
                // logger can't log errors.
                return;
            }
            Logger.LogError(ex);
        }

        /// <summary>
        /// A bad format string or an argument mismatch is written to the console and leaves the
        /// argument text empty, but the entry line is still logged. For example, ("Help", "Show",
        /// "{0}", 5) logs "Help.Show(5)". Exceptions from the logger itself are swallowed.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                string arguments = "";
                try
                {
                    arguments = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// With the default empty class name, the line starts with a dot, for example
        /// ".Load(file)".
        /// </summary>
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

        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Produces the same ClassName.functionName(arguments) shape as LogEnter and handles format
        /// failures the same way.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    string arguments = "";
                    try
                    {
                        arguments = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
                }
                catch
                {
                }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // string.Format runs only when arguments are given, so a message that contains
                // braces but has no arguments is logged verbatim instead of throwing
                // FormatException.
                if (args.Length != 0)
                {
                    ModuleLogger.Debug(string.Format(format, args));
                    return;
                }
                ModuleLogger.Debug(format);
            }
        }

        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        /// <summary>
        /// Hands the exception to ExceptionManager.Publish whatever the log level.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec
{
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        private static ILog ModuleLogger = null;
        private static string m_sStartupInfo = "";

        /// <summary>
        /// Runs once per AppDomain. A failure while building the banner is swallowed, so the banner
        /// stays empty but logging still works.
        /// </summary>
        static Trace()
        {
            //Make sure you get your classname right
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            try
            {
                // GetEntryAssembly returns null when hosted from unmanaged code, so the executing
                // assembly is used instead.
                Assembly entryAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                if (entryAssembly != (Assembly)null)
                {
                    AssemblyName name = entryAssembly.GetName();
                    // The banner is built here and written later, on the first call that logs, so
                    // it reflects the process rather than the caller.
                    m_sStartupInfo =
                        Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-"
                        + Environment.NewLine + "Entry assembly: " + name.Name
                        + Environment.NewLine + "File version  : " + name.Version.ToString()
                        + string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName)
                        + GetSensitiveInformation()
                        + string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100f))
                        + Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch { /* DOES NOT NEED TO BE LOGGED */ }
        }

        /// <summary>
        /// Adds the machine name and the domain-qualified user name to the banner. These end up in
        /// every log file that gets a banner.
        /// </summary>
        private static string GetSensitiveInformation()
        {
            return Environment.NewLine + "Workstation   : " + Environment.MachineName
                 + Environment.NewLine + "User name     : " + Environment.UserDomainName + @"\" + Environment.UserName;
        }

        /// <summary>
        /// Logs an info message for "authors".
        /// </summary>
        internal static void Log(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                // The banner goes out before the message, so the first line of a log always
                // identifies the process.
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// Logs an info message for "authors" and includes the function name from where it is called
        /// </summary>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// Logs an info message like: "FunctionName - BEGIN"
        /// </summary>
        internal static void LogCBegin([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }

        /// <summary>
        /// Logs an info message like: "FunctionName - END"
        /// </summary>
        internal static void LogCEnd([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }

        /// <summary>
        /// Converts a method argument into a trace string "FunctionName return value: argument"
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            // Returns the argument unchanged, so it can wrap a return expression inline.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
            }
            return message;
        }

        /// <summary>
        /// Converts a method argument into a debug trace string "FunctionName return value: argument"
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }

        private static void innerLogStartupInfo()
        {
            // The flag lives on StartupTimeLogFlag, not here, so the banner is written once for
            // everything that shares that flag, not once per logger.
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                return;
            }

            // prevent recursion
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null)
            {
                // Written at Fatal so it appears whatever the configured threshold is. An empty
                // string is logged if the static constructor failed.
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
            if ((ModuleLogger != null) && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        internal static bool IsLogEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsInfoEnabled)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logs a warning message for "authors".
        /// </summary>
        internal static void LogWarning(string message)
        {
            // Unlike the other entry points, this does not emit the startup banner.
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception still logs, using a placeholder text in place of its message.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        /// <summary>
        /// Logs an error message for "authors".
        /// Optional, the message can be prefaced with the calling function name extracted directly from the call
        ///   stack by the CallerMemberName attribute. This can be toggled and always set.
        /// An additional exception exception value may be provided and will be included as a trace
        ///   with this message if supplied.
        /// </summary>
        /// <param name="message">Message to log</param>
        /// <param name="exception">Exception that contributed to the error if supplied it willl be included in the logging</param>
        /// <param name="functionName">The calling function, by default retrieved from the calling stack information and does not need to be supplied</param>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            // If the logger is missing or error logging is off, the message falls back to
            // Logger.LogError, and the function name and exception are dropped.
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null)
                {
                    // Also log the request exception
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // Loggers have not been initialized yet
                Logger.LogError(message);
            }
        }

        /// <summary>
        /// Logs an error message for "authors".
        /// An additional exception exception value may be provided and will be included as a trace
        ///   with this message if supplied.
        /// </summary>
        /// <param name="message">Message to log</param>
        /// <param name="exception">Exception that contributed to the error if supplied it willl be included in the logging</param>
        internal static void LogError(string message, Exception exception = null)
        {
            // Same fallback as LogErrorC: the exception is not passed to Logger.LogError.
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                if (exception != null)
                {
                    // Also log the request exception
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // Loggers have not been initialized yet
                Logger.LogError(message);
            }
        }

        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsErrorEnabled)
            {
                return false;
            }
            return true;
        }

        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
            {
                // Loggers have not been initialized yet
                Logger.LogError(ex);
            }
        }

        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                string argumentString = "";
                try
                {
                    // A null format becomes an empty argument list. A format that does not match
                    // args is printed to the console, and the entry is still logged with empty
                    // arguments.
                    argumentString = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + argumentString + ")");
                }
                catch
                { /*CANNOT LOG*/ }
            }
        }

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
                { /*CANNOT LOG*/ }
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

        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    string argumentString = "";
                    try
                    {
                        argumentString = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + argumentString + ")");
                }
                catch
                { /*CANNOT LOG*/ }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // A message with no args is logged as-is, so braces in it are not treated as
                // format placeholders.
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

        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

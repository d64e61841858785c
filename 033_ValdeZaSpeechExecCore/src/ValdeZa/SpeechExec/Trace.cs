using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using System.Runtime.CompilerServices;
using System;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;
using System.Reflection;
using ValdeZa.SpeechExec.Internal;
using System.Diagnostics.CodeAnalysis;
using SpeechExecTrace = ValdeZa.SpeechExec.Trace;

namespace ValdeZa.SpeechExec
{
    [ExcludeFromCodeCoverage]
	/// <summary>
	/// Used for emitting the information about where the program is moving along with passed local variables
	/// </summary>
    internal class Trace
    {
        private static ILog ModuleLogger = null;

        static string m_sStartupInfo = "";

        static Trace()
        {
            // Every method below checks ModuleLogger for null, so if the logger lookup returns
            // null, all calls become no-ops instead of throwing.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
            try
            {
                // Assembly.GetEntryAssembly returns null when no managed entry point exists, as
                // under a unit-test host, so the executing assembly is used as the fallback.
                Assembly appAssembly = Assembly.GetEntryAssembly(); // entry assembly is null in unit tests, so use it only if available, and use the executing assembly as plan-B
                if (appAssembly == null)
                    appAssembly = Assembly.GetExecutingAssembly();

                if (appAssembly != null)
                {
                    var assemblyName = appAssembly.GetName();
                    // The banner is built once per process and stays empty if any part of it
                    // throws, because the catch below swallows the failure so the static
                    // constructor never fails.
                    m_sStartupInfo = Environment.NewLine +
                          "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
                          "Entry assembly: " + assemblyName.Name + Environment.NewLine +
                          "File version  : " + assemblyName.Version.ToString() +
                          $"{Environment.NewLine}OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}" +
                          GetSensitiveInformation() +
                          $"{Environment.NewLine}DPI scaling   : {(int)(DpiHelper.GetScaleFactor(false) * 100f)}%" + Environment.NewLine +
                          "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the machine name and the domain-qualified user name to the startup banner, so every
        /// log that holds the banner also holds these identities.
        /// </summary>
        static string GetSensitiveInformation()
        {
            return Environment.NewLine + $"Workstation   : {Environment.MachineName}" + Environment.NewLine +
                                         $"User name     : {Environment.UserDomainName}\\{Environment.UserName}";
        }

        /// <summary>
        ///   logs a string to the trace log file/window.
        /// </summary>
        /// <param name="message">The message that should be logged.</param>
        internal static void Log(string message)
        {
            // The startup banner is written only on a call that passes the level check, so a log
            // below INFO never gets the banner from this path.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        ///   logs a string to the trace log file/window.
        /// </summary>
        /// <param name="message">The message that should be logged.</param>
        internal static void LogC(string message, [CallerMemberNameAttribute] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }
        /// <summary>
        /// Logs message with "BEGIN" suffix
        /// </summary>
        /// <param name="functionName"></param>
        internal static void LogCBegin([CallerMemberNameAttribute] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }
        /// <summary>
        /// Logs message with "END" suffix. Used to mark the end of a function in conjunction with LogCBegin
        /// </summary>
        /// <param name="functionName"></param>
        internal static void LogCEnd([CallerMemberNameAttribute] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }
        /// <summary>
        /// Logs message with the "$FunctionName return value: " prefix. Used for simply returning function calls
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberNameAttribute] string functionName = "")
        {
            // The value is returned unchanged whether or not it is logged, so a call can wrap a
            // return expression without changing its result.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
            }
            // Returned even when logging is off, so wrapping a return statement never changes
            // behaviour.
            return message;
        }
        /// <summary>
        /// Logs message with the "$FunctionName return value: " prefix. Used for simply returning function calls
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberNameAttribute] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }
        /// <summary>
        /// Writes the startup banner once through a shared flag, so it leads the log and is not
        /// repeated by other Trace classes that share the flag.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged == false)
            {
                // The flag is set before writing, so if Fatal throws, the banner is not retried on
                // the next call.
                StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
                // Fatal level is used so that the banner passes any level filter and always heads
                // the log.
                if (ModuleLogger != null)
                    ModuleLogger.Fatal(m_sStartupInfo);
            }
        }
        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null)
                ModuleLogger.Info(message);
        }
        private static void innerLogDebug(string message)
        {
            if (ModuleLogger != null)
                ModuleLogger.Debug(message);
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
        ///   Checks if logging level is set to be at least INFO. Allows to skip unnecessary and resource intensive Trace.Log calls.
        /// </summary>
        /// <returns></returns>
        internal static bool IsLogEnabled()
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
                return true;
            return false;
        }

        /// <summary>
        ///   logs a warning to the trace log file/window.
        /// </summary>
        /// <param name="message">The message that should be logged.</param>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
                ModuleLogger.Warn(message);
        }

        /// <summary>
        ///   logs an error to the trace log file/window.
        /// </summary>
        /// <param name="exception">
        ///   The exception that should be logged; the 'exception.Message' is
        ///   logged, not the whole call stack.
        /// </param>
        internal static void LogErrorC(Exception exception, [CallerMemberNameAttribute] string functionName = "")
        {
            // A null exception still yields an entry with placeholder text instead of throwing a
            // NullReferenceException.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberNameAttribute] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null)
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
            {
                // When this logger is missing or has ERROR disabled, the message goes to the
                // general Logger, so errors are never silently dropped; the exception details are
                // not passed on.
                ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(message);
            }
        }

        /// <summary>
        ///   logs an error to the trace log file/window.
        /// </summary>
        /// <param name="message">The message that should be logged.</param>
        internal static void LogError(string message, Exception exception = null)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                if (exception != null)
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
            {
                // Same fallback as LogErrorC: only the message text reaches the general Logger,
                // not the exception.
                ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(message);
            }
        }

        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
                return true;
            return false;
        }

        /// <summary>
        ///   logs the exception message and a minimal stack trace to the trace log file/window. The trace level is: Error.
        /// </summary>
        /// <param name="ex">The exception to log</param>
        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
            {
                // Unlike the message overloads, this fallback passes the whole exception to the
                // general Logger.
                ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(ex);
            }
        }

        /// <summary>
        ///   Logs entering into a function.
        /// </summary>
        /// <param name="ClassName"> The name of the class that this function is a member of </param>
        /// <param name="functionName">The name of the function being entered into</param>
        /// <param name="argumentFormat">The formatting stting used to show the parameters being passed in</param>
        /// <param name="args">A list of parameters being passed in</param>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                var sFormattedParameters = "";
                try
                {
                    // A format string that does not match its args makes string.Format throw; the
                    // error goes to the console and the entry is still written with empty
                    // parameters.
                    sFormattedParameters = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                try
                {
                    // Any failure from the logger itself is swallowed so that entry tracing can
                    // never break the traced method.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sFormattedParameters + ")");
                }
                catch { }
            }
        }

        /// <summary>
        ///   Logs entering into a function.
        /// </summary>
        /// <param name="loggedParameterInfo">The formatted string containing all of the parameter info</param>
        /// <param name="ClassName"> The name of the class that this function is a member of </param>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberNameAttribute] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch { }
            }
        }

        /// <summary>
        ///   Logs entering into a function.
        /// </summary>
        /// <param name="className">The name of the class that this function is a member of</param>
        /// <param name="functionName">The name of the function being entered into</param>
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
                    var sFormattedParameters = "";
                    try
                    {
                        // A null format becomes "", which logs an empty parameter list instead of
                        // throwing.
                        sFormattedParameters = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sFormattedParameters + ")");
                }
                catch { }
            }
        }

        /// <summary>
        ///  logs a debug message to the trace log file/window.
        /// </summary>
        /// <param name="format">The message format</param>
        /// <param name="args">The message arguments</param>
        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // With no args the text is logged verbatim, so braces in a plain message are not
                // taken as format items; args must not be null, or Length throws.
                if (args.Length > 0)
                    ModuleLogger.Debug(string.Format(format, args));
                else
                    ModuleLogger.Debug(format);
            }
        }
        /// <summary>
        ///   logs the exception message and a minimal stack trace to the trace log file/window. The trace level is: Debug.
        /// </summary>
        /// <param name="ex">The exception to log</param>
        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }
        /// <summary>
        ///   Publishes an exception
        /// </summary>
        /// <param name="exception">Exception</param>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

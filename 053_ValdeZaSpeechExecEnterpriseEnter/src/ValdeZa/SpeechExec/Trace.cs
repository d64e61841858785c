/*
 * Static logging front end that sends messages to one module logger named after this assembly.
 * Every method first checks that the logger exists and that the matching level is enabled, so
 * disabled levels cost only that check. Before most first writes, a one-time banner goes out with
 * the entry assembly, version, OS, workstation, user and DPI scaling. It is built once in the
 * static constructor and emitted once per process through a shared flag. Error methods fall back
 * to the global Logger when the error level is off, and the enter and return helpers swallow
 * formatting and logging exceptions.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;

// ReSharper disable once CheckNamespace
namespace ValdeZa.SpeechExec
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class Trace
    {
        /// <summary>
        /// Named after this assembly's simple name. Every method tests it for null before use.
        /// </summary>
        private static readonly ILog ModuleLogger;
        /// <summary>
        /// Startup banner text, built once. It stays empty if building it throws.
        /// </summary>
        private static readonly string m_sStartupInfo;

        static Trace()
        {
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
            m_sStartupInfo = "";
            try
            {
                // GetEntryAssembly can return null, for example when the process was started from
                // unmanaged code, so the executing assembly is used instead.
                var entryAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                if (entryAssembly != null)
                {
                    var assemblyName = entryAssembly.GetName();
                    // The banner is assigned only after the whole expression has been evaluated,
                    // so an exception from any helper leaves it empty instead of partly filled.
                    m_sStartupInfo = Environment.NewLine //
                                     + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" //
                                     + Environment.NewLine //
                                     + "Entry assembly: " + assemblyName.Name //
                                     + Environment.NewLine //
                                     + "File version  : " + assemblyName.Version
                                     + $"{Environment.NewLine}OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}" + GetSensitiveInformation()
                                     + $"{Environment.NewLine}DPI scaling   : {(int)(DpiHelper.GetScaleFactor(false) * 100)}%"
                                     + Environment.NewLine //
                                     + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" //
                                     + "\n";
                }
            }
            catch
            {
                /* intentionally left empty */
            }
        }

        /// <summary>
        /// Adds two banner lines: the machine name, and the user as domain backslash name.
        /// </summary>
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
        /// Returns its argument unchanged so the call can wrap a return expression. Inside a method
        /// Foo, returning LogCWithReturnValuePrefix(42) logs "Foo return value: 42" and returns 42.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo($"{functionName} return value: {message}");
            }

            return message;
        }

        /// <summary>
        /// Same message as LogCWithReturnValuePrefix, but at debug level, and it returns nothing.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug($"{functionName} return value: {message}");
            }
        }

        /// <summary>
        /// Setting the shared flag before writing means the banner is written at most once, even if
        /// the write itself fails. It goes out at Fatal level regardless of which level triggered
        /// it.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
                return;

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            ModuleLogger?.Fatal(m_sStartupInfo);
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

        /// <summary>
        /// Logs a message for Usage Logging.
        /// </summary>
        /// <param name="message"></param>
        internal static void LogUsage(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Returns if logging is enabled on the current workstation.
        /// </summary>
        /// <returns></returns>
        internal static bool IsLogEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsInfoEnabled)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike most methods here, this one does not write the startup banner first.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        /// <summary>
        /// A null exception is logged as "&lt;no error message provided&gt;", and since null is
        /// then passed on, no stack-trace line follows.
        /// </summary>
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            // With the error level on, up to two entries are written: "function - message", then
            // the formatted exception. When it is off, only the plain message goes to the global
            // Logger, without the function name or the exception.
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
                // Fallback so errors are still recorded somewhere when this module's error logging
                // is off.
                Logger.LogError(message);
            }
        }

        /// <summary>
        /// Same as LogErrorC, except the message is not prefixed with a function name.
        /// </summary>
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
            if (ModuleLogger == null || !ModuleLogger.IsErrorEnabled)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// With the error level off, the exception itself is handed to the global Logger instead of
        /// being dropped.
        /// </summary>
        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Writes "Class.function(args)" at debug level. For example, ("Help", "Show", "{0}", 5)
        /// produces "Help.Show(5)".
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                var sArguments = "";
                try
                {
                    // A null format becomes an empty argument list. A format that does not fit the
                    // arguments is written to the console, and the entry is still logged with
                    // empty parentheses.
                    sArguments = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sArguments + ")");
                }
                catch
                {
                    /*Tolerate all exceptions like nullreferences or other errors in class name or functionname*/
                }
            }
        }

        /// <summary>
        /// Takes the parameter text already formatted, so no string.Format is involved. ClassName
        /// defaults to empty, which gives entries such as ".Method(x)".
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
                    /*Tolerate all exceptions like nullreferences or other errors in class name or functionname*/
                }
            }
        }

        /// <summary>
        /// Overload for methods without arguments; it always writes empty parentheses.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Its output has the same "Class.function(args)" shape as LogEnter, so entries and returns
        /// differ only by where they appear in the log.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    var sArguments = "";
                    try
                    {
                        sArguments = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sArguments + ")");
                }
                catch
                {
                    /*Tolerate all exceptions like nullreferences or other errors in class name or functionname*/
                }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // With no arguments the text is logged as is, so braces in a plain message do not
                // trigger format parsing.
                if (args.Length > 0)
                {
                    ModuleLogger.Debug(string.Format(format, args));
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

        /// <summary>
        /// Bypasses the level checks and the banner, and passes the exception straight to the
        /// exception manager.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

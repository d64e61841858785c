/*
 * Sends the program's trace calls to one module logger, with each method first checking that the
 * matching level (info, debug, warn, error or usage) is enabled. The static constructor builds a
 * startup banner describing the entry assembly, OS, workstation, user and DPI scaling. Most write
 * paths call innerLogStartupInfo before their message, so the banner is written once, ahead of the
 * first message that passes a level check, as recorded by a shared flag. Error methods fall back
 * to the static Logger.LogError when the module logger is absent or error level is off.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// SpeechExec trace method
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Each method that uses this checks it for null first, so if the lookup yields null,
        /// tracing does nothing apart from the error fallbacks.
        /// </summary>
        private static readonly Internal.Logging.ILog ModuleLogger = null;
        /// <summary>
        /// Banner text. It stays empty if building it throws, and the one-time banner write then
        /// logs an empty string.
        /// </summary>
        private static string m_sStartupInfo = "";

        #region Constructor
        static Trace()
        {
            // The logger key is the short name of the assembly containing Trace, not of the entry
            // assembly.
            ModuleLogger = Internal.Logging.Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            try
            {
                var assemblyEntry = System.Reflection.Assembly.GetEntryAssembly();
                // GetEntryAssembly returns null when the process was started from unmanaged code,
                // so the executing assembly is used instead.
                assemblyEntry = assemblyEntry ?? System.Reflection.Assembly.GetExecutingAssembly();
                if (assemblyEntry != null)
                {
                    var name = assemblyEntry.GetName();
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine;
                    m_sStartupInfo += "Entry assembly: " + name.Name;
                    m_sStartupInfo += Environment.NewLine + "File version  : " + name.Version.ToString();
                    m_sStartupInfo += String.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, Internal.OSFriendlyNameHelper.FriendlyName);
                    m_sStartupInfo += GetSensitiveInformation();
                    // The factor is scaled to a percentage and truncated. For example, 1.25 gives
                    // 125, and 1.249 gives 124.
                    m_sStartupInfo += String.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int) (Internal.DpiHelper.GetScaleFactor(false) * 100));
                    m_sStartupInfo += Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
                // Failure is Ok here, just dont log startup info.
            }
        }

        private static string GetSensitiveInformation()
        {
            return Environment.NewLine + "Workstation   : " + Environment.MachineName + Environment.NewLine + "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
        }
        #endregion

        /// <summary>
        /// Write INFO trace message
        /// </summary>
        /// <param name="message"></param>
        internal static void Log(string message)
        {
            // The banner is triggered only when an info message will actually be written, so
            // disabled levels never produce it.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// The compiler fills functionName with the calling member's name. A call from Load with
        /// "done" logs "Load - done".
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
        /// Returns the value unchanged so it can wrap a return expression. For example, return
        /// Trace.LogCWithReturnValuePrefix(x) inside Foo logs "Foo return value: " followed by x,
        /// formatted with String.Format.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(String.Format("{0} return value: {1}", functionName, message));
            }

            return message;
        }

        /// <summary>
        /// Debug-level counterpart of the method above, but it returns nothing, so it cannot wrap
        /// an expression.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(String.Format("{0} return value: {1}", functionName, message));
            }
        }

        /// <summary>
        /// The flag is set before the write, so a Fatal call that throws is not retried. The banner
        /// goes through Fatal whichever level triggered it.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (Internal.SELogging.StartupTimeLogFlag.AssemblyInfoHasBeenLogged) return;

            Internal.SELogging.StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            if (ModuleLogger != null) ModuleLogger.Fatal(m_sStartupInfo);
        }

        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null) ModuleLogger.Info(message);
        }

        private static void innerLogDebug(string message)
        {
            if (ModuleLogger != null) ModuleLogger.Debug(message);
        }

        /// <summary>
        /// Usage logging has its own enable check, separate from the info level.
        /// </summary>
        internal static void LogUsage(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        internal static bool IsLogEnabled()
        {
            return ModuleLogger != null && ModuleLogger.IsInfoEnabled;
        }

        /// <summary>
        /// Unlike the other level methods, this one never writes the banner, so a warning as the
        /// first message leaves the banner pending.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        /// <summary>
        /// Write ERROR trace message
        /// </summary>
        /// <param name="exception"></param>
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception logs a placeholder message and passes null on, so no exception
            // details are added.
            LogErrorC((exception?.Message ?? "<no error message provided>"), exception, functionName);
        }

        /// <summary>
        /// When the module logger is missing or error level is off, only the bare message reaches
        /// the fallback, without the function name or exception text.
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null)
                {
                    ModuleLogger.Error(Internal.ExceptionManagement.
                                       ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                Internal.Logging.Logger.LogError(message);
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
                    ModuleLogger.Error(Internal.ExceptionManagement.
                                       ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                Internal.Logging.Logger.LogError(message);
            }
        }

        internal static bool IsLogErrorEnabled()
        {
            return ModuleLogger != null && ModuleLogger.IsErrorEnabled;
        }

        /// <summary>
        /// Here the fallback receives the exception itself rather than a message.
        /// </summary>
        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(Internal.ExceptionManagement.
                                   ExceptionManager.ExceptionString(ex));
            }
            else
            {
                Internal.Logging.Logger.LogError(ex);
            }
        }



        #region LogVerbose
        /// <summary>
        /// A null format is treated as empty. A bad format, such as "{1}" with one argument, throws
        /// FormatException, which is printed to the console, and the entry is still logged with
        /// empty parentheses. Any failure in Debug itself is swallowed.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                string formattedArguments = "";
                try
                {
                    formattedArguments = String.Format(argumentFormat ?? "", args);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + formattedArguments + ")");
                }
                catch { }
            }
        }

        /// <summary>
        /// With the default empty ClassName the entry reads ".Method(info)", because the dot is
        /// always added.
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
                catch { }
            }
        }

        /// <summary>
        /// Unlike the formatted overload, this has no try block, so an exception from Debug reaches
        /// the caller.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if ((null != ModuleLogger) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// With the default null format this logs "Class.Method()". The outer try swallows failures
        /// from both formatting output and Debug.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                try
                {
                    string formattedArguments = "";
                    try
                    {
                        formattedArguments = String.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + formattedArguments + ")");
                }
                catch { }
            }
        }

        /// <summary>
        /// Formatting happens only when arguments are passed, so a lone string containing braces is
        /// logged as is. With arguments, a malformed format throws to the caller.
        /// </summary>
        internal static void LogDebug(string format, params object[] args)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                if (args.Length != 0) ModuleLogger.Debug(String.Format(format, args));
                else ModuleLogger.Debug(format);
            }
        }

        internal static void LogDebug(Exception ex)
        {
            if ((null != ModuleLogger) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(Internal.ExceptionManagement.ExceptionManager.ExceptionString(ex));
            }
        }


        /// <summary>
        /// Skips the module logger, the level checks and the banner, handing the exception straight
        /// to the exception manager.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            Internal.ExceptionManagement.ExceptionManager.Publish(exception);
        }
        #endregion
    }
}

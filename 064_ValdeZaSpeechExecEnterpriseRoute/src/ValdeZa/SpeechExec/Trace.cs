/*
 * Per-assembly logging front end around a module logger obtained once in the static constructor,
 * keyed by this assembly's name. The constructor also builds a startup banner with the entry
 * assembly, version, OS, workstation, user and DPI scaling. Most logging calls first check that
 * the logger exists and the matching level is enabled. They then call innerLogStartupInfo, which
 * writes the banner once per StartupTimeLogFlag, before writing their own line. Caller-name
 * variants rely on CallerMemberName to prefix the calling method, and the error calls fall back to
 * the static Logger when the module logger cannot log errors.
 */
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;
using System;
using System.Diagnostics.CodeAnalysis;
namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Encapsulate entrance to basic traces of a module.
    /// </summary>
    [ExcludeFromCodeCoverage]
    class Trace
    {
        /// <summary>
        /// Every method tests this for null before using it.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Banner text built once in the static constructor and written by innerLogStartupInfo. If
        /// building it fails, it keeps its initial value.
        /// </summary>
        private static string m_sStartupInfo = "";
        static Trace()
        {
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
            try
            {
                System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                // GetEntryAssembly can return null, for example when called from unmanaged code,
                // so this falls back to the assembly running this code.
                entryAssembly = entryAssembly ?? System.Reflection.Assembly.GetExecutingAssembly();
                if (entryAssembly != null)
                {
                    System.Reflection.AssemblyName appAssemblyName = entryAssembly.GetName();
                    // Each line starts with Environment.NewLine and the block is framed by dashed
                    // separators. The DPI line turns a scale factor such as 1.255 into 125.5 and
                    // truncates it to 125%.
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" +
                        Environment.NewLine + "Entry assembly: " + appAssemblyName.Name +
                        Environment.NewLine + "File version  : " + appAssemblyName.Version.ToString() +
                        String.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                        GetSensitiveInformation() +
                        String.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100)) +
                        Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch (System.Exception)
            {
            }
        }
        private static string GetSensitiveInformation()
        {
            
            return String.Format("{0}Workstation   : {1}{0}User name     : {2}\\{3}",
                Environment.NewLine,
                Environment.MachineName,
                Environment.UserDomainName,
                Environment.UserName);
        }
        /// <summary>
        /// Plain info-level message, written only when info logging is on.
        /// </summary>
        internal static void Log(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// Log <paramref name="message"/> with funcitonName as caller function's name (C suffix)
        /// </summary>
        internal static void LogC(string message, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // With functionName filled in by the compiler, a call from Save logs "Save - message".
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }
        /// <summary>
        /// Pair with LogCEnd to bracket a method, giving lines such as "Load - BEGIN" and "Load -
        /// END".
        /// </summary>
        internal static void LogCBegin([System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }
        internal static void LogCEnd([System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }

        /// <summary>
        /// Print <paramref name="message"/> with funcitonName as caller function's name
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // The value goes through String.Format, so a null message prints as empty and an
            // object prints its ToString result.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(String.Format("{0} return value: {1}", functionName, message));
            }

            // Returned unchanged whether or not logging is on, so a call can wrap a return
            // expression: return LogCWithReturnValuePrefix(42) inside Calc logs "Calc return
            // value: 42" and returns 42.
            return message;
        }

        /// <summary>
        /// Log to inner log of the calling method with debug log level
        /// </summary>
        /// <param name="functionName">Default value is empty string so that it resolves to the FunctionName of the calling method</param>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // Debug-level twin of LogCWithReturnValuePrefix, except that it returns nothing.
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(String.Format("{0} return value: {1}", functionName, message));
            }
        }

        /// <summary>
        /// The flag is set before the banner is written, so later calls return at this check. The
        /// banner itself is written at Fatal level.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged) return;
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            if (ModuleLogger != null)
                ModuleLogger.Fatal(m_sStartupInfo);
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
        /// <summary>
        /// Usage messages go to the logger's UsageLog and are gated by IsUsageLogEnabled rather
        /// than by a log level.
        /// </summary>
        internal static void LogUsage(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }
        /// <summary>
        /// True only when the logger exists and info level is on, the same test that Log and LogC
        /// apply.
        /// </summary>
        internal static bool IsLogEnabled()
        {
            if (ModuleLogger == null)
                return false;

            if(ModuleLogger.IsInfoEnabled == false)
                return false;
            return true;
        }
        /// <summary>
        /// Unlike most other logging calls this writes no startup banner, and it has no fallback
        /// when warnings are off.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
                ModuleLogger.Warn(message);
        }

        /// <summary>
        /// Log an exception with calling function name. Note that only use this API for exceptions that cannot be captured by ExceptionManager.
        /// </summary>
        internal static void LogErrorC(Exception exception, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // A null exception logs the placeholder text and no exception details.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        /// <summary>
        /// Log a message and exception with calling function name
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // When an exception is given, its details are written as a second error line via
            // ExceptionManager.ExceptionString.
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);

                if (exception != null)
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
            {
                // Used when the module logger is missing or errors are off: only the message
                // reaches Logger.LogError, without the function name or exception.
                Logger.LogError(message);
            }
        }

        /// <summary>
        /// Same as LogErrorC but without the caller-name prefix.
        /// </summary>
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
                Logger.LogError(message);
            }
        }
        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger == null)
                return false;

            if (ModuleLogger.IsErrorEnabled == false)
                return false;
            return true;
        }
        /// <summary>
        /// Logs only the exception string, while the fallback passes the exception object itself to
        /// Logger.LogError.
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
        /// Writes "Class.Method(args)" at debug level, so LogEnter("RouterAdmin",
        /// "CreateTaskManagerClient", "{0}", true) gives
        /// "RouterAdmin.CreateTaskManagerClient(True)". A null format counts as empty.
        /// </summary>
        internal static void LogEnter(string ClassName
                                     , string functionName
                                     , string argumentFormat
                                     , params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                string sArgument = "";
                try
                {
                    // If the format does not match args, String.Format throws. The error goes to
                    // the console and the entry is logged with empty brackets.
                    sArgument = String.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                // Any exception from the logger itself is swallowed, so a logging failure does not
                // reach the caller.
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sArgument + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Log trace into entering the caller function
        /// </summary>
        /// <param name="loggedParameterInfo">The arguments to be printed inside the brackets for the caller </param>
        /// <param name="functionName">Leave empty to use the caller's name</param>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // ClassName defaults to empty, so a bare call from Open logs ".Open()".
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
        /// There is no formatting step here, so nothing can fail before the write.
        /// </summary>
        internal static void LogEnter(string ClassName
                                     , string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }
        /// <summary>
        /// Uses the same "Class.Method(args)" shape as LogEnter, so return lines look like entry
        /// lines. argumentFormat may be omitted.
        /// </summary>
        internal static void LogReturn(string ClassName
                              , string functionName
                              , string argumentFormat = null
                              , params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    string sArgument = "";
                    try
                    {
                        sArgument = String.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sArgument + ")");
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
                // With no args the format is logged as is, so text containing braces such as
                // "{id}" never passes through String.Format.
                if (args.Length == 0)
                    ModuleLogger.Debug(format);
                else
                    ModuleLogger.Debug(String.Format(format, args));
            }
        }

        /// <summary>
        /// Debug-level counterpart of LogError(Exception), with no fallback.
        /// </summary>
        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }
        /// <summary>
        /// Hands the exception to ExceptionManager without checking the module logger.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

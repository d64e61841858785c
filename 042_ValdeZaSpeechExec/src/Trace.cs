using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Each assembly that includes this file gets its own internal copy, with its own logger and
    /// banner text.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        static ValdeZa.SpeechExec.Internal.Logging.ILog ModuleLogger = null;

        /// <summary>
        /// Installation information which is logged once before the first log entry
        /// </summary>
        static string m_sStartupInfo = "";
        /// <summary>
        /// Runs once before first use; the logger is named after this assembly, so each assembly
        /// compiling this file logs under its own name.
        /// </summary>
        static Trace()
        {
            ModuleLogger = ValdeZa.SpeechExec.Internal.Logging.Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            try
            {
                // get entry assembly (null in Unmanaged applications)
                System.Reflection.Assembly entry_assembly = System.Reflection.Assembly.GetEntryAssembly();
                // Falls back to this assembly when there is no managed entry point, so the banner
                // still names an assembly, though then it is this library rather than the host.
                entry_assembly = entry_assembly ?? System.Reflection.Assembly.GetExecutingAssembly();

                if (entry_assembly != null)
                {
                    System.Reflection.AssemblyName assembly = entry_assembly.GetName();

                    // Built once here and only read afterwards. If anything below throws, it stays
                    // empty and the first log call writes an empty Fatal entry.
                    m_sStartupInfo = "" + System.Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + System.Environment.NewLine +
                        "Entry assembly: " + assembly.Name + System.Environment.NewLine +
                        "File version  : " + assembly.Version.ToString() +
                        String.Format("{0}OS            : {1}, {2}",
                                Environment.NewLine,
                                Environment.OSVersion,
                                OSFriendlyNameHelper.FriendlyName) +
                        GetSensitiveInformation() +
                        String.Format("{0}DPI scaling   : {1}%",
                                Environment.NewLine,
                                (int)(DpiHelper.GetScaleFactor(false) * 100f)) +
                        System.Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + "\n";
                }
            }
            catch { /* any unexpected error just captured */ }
        }

        private static string GetSensitiveInformation()
        {
            return "" + System.Environment.NewLine +
                        "Workstation   : " + System.Environment.MachineName + System.Environment.NewLine +
                        "User name     : " + System.Environment.UserDomainName + "\\" + System.Environment.UserName;
        }


        /////////////////////////////////////////////////////////////////////////////////////////
        // LOGGING FUNCTIONS
        /////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Adds an INFO level log which begins with assembly info
        /// </summary>
        /// <param name="message"></param>
        internal static void Log(string message)
        {
            // Each public writer checks the level before writing the banner, so with the level off
            // neither the banner nor the message is written and the banner stays pending.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// manages log the entry into a function with the name of function at the beginning.
        /// Should only be called by functions
        /// </summary>
        /// <param name="message">message to append</param>
        internal static void LogC(string message, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// LogInfo log that a function has begin with the function name at the beginning.
        /// Should only be called by functions
        /// </summary>
        internal static void LogCBegin([System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + "BEGIN");
            }
        }

        /// <summary>
        /// LogInfo log that a function has end. with the function name at the beginning.
        /// Should only be called by functions
        /// </summary>
        internal static void LogCEnd([System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + "END");
            }
        }

        /// <summary>
        /// Logs a message with the function name as the prefix. Useful when called right before a return statement to log the returning value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="message"></param>
        /// <param name="functionName"></param>
        /// <returns>Parameter message is returned as the return value</returns>
        internal static T LogCWithReturnValuePrefix<T>(T message, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // The value is returned whether or not logging is on, so a call can wrap a return
            // expression without changing what the caller gets.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();
                // A null value formats as an empty string, giving "Name return value: ".
                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
            }

            return message;
        }

        /// <summary>
        /// same as LogCWithReturnValuePrefix but using debug level
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="message"></param>
        /// <param name="functionName"></param>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled == true)
            {
                innerLogStartupInfo();
                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }

        /// <summary>
        /// Logs the startup info if it hasn't been logged earlier in a level higher than INFO
        /// </summary>
        private static void innerLogStartupInfo()
        {
            // The flag lives in a shared type outside this class, so the startup banner is written
            // once across every assembly that checks it, not once per module; it is set before
            // logging so a reentrant call cannot write it twice.
            if (ValdeZa.SpeechExec.Internal.SELogging.StartupTimeLogFlag.AssemblyInfoHasBeenLogged == true)
            {
                return;
            }

            ValdeZa.SpeechExec.Internal.SELogging.StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            if (ModuleLogger != null)
            {
                // Written at Fatal so the banner passes any level filter and sits above the first
                // entry even when only errors are logged; on the first call the banner precedes
                // the caller's own message.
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

        /// <summary>
        /// Verifies that the logging is enabled and then logs the message provided.
        /// </summary>
        /// <param name="message"></param>
        internal static void LogUsage(string message)
        {
            // Usage logging has its own switch, separate from the Info level.
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled == true)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }


        /// <summary>
        /// Verifies that the logging is enabled. Should be used sparingly, and only in situations where it makes sense to prevent the construction of the log message.
        /// </summary>
        /// <returns></returns>
        internal static bool IsLogEnabled()
        {
            // Mirrors the Info check used by the writers, so callers can skip building costly
            // messages.
            if (ModuleLogger == null || ModuleLogger.IsInfoEnabled == false)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Verifies that the logging is enabled and then logs the message provided at 'WARN' level.
        /// </summary>
        /// <param name="message"></param>
        internal static void LogWarning(string message)
        {
            // Unlike the other writers this does not write the startup banner, so a warning can be
            // logged before the banner appears.
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled == true)
            {
                ModuleLogger.Warn(message);
            }
        }

        /// <summary>
        /// manages log the exit of a function with the name of function at the beginning.
        /// Should only be called by functions
        /// </summary>
        /// <param name="message">message to append</param>
        internal static void LogErrorC(Exception exception, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // A null exception still logs, with a placeholder text and no stack details.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        /// <summary>
        /// manages log the exit of a function with the name of function at the beginning.
        /// Should only be called by functions
        /// </summary>
        /// <param name="message">message to append</param>
        internal static void LogErrorC(string message, Exception exception = null, [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled == true)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null)
                {
                    ModuleLogger.Error(ValdeZa.SpeechExec.Internal.ExceptionManagement.ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // When the module logger is missing or has Error switched off, the message goes to
                // the central logger instead, without the function name and without the exception
                // details.
                ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(message);
            }
        }

        /// <summary>
        /// Verifies that the logging is enabled and then logs the message provided at 'Error' level.
        /// </summary>
        /// <param name="message"></param>
        internal static void LogError(string message, Exception exception = null)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled == true)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                if (exception != null)
                {
                    ModuleLogger.Error(ValdeZa.SpeechExec.Internal.ExceptionManagement.ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // Same fallback as above: only the message text reaches the central logger.
                ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(message);
            }
        }

        /// <summary>
        /// Verifies that the logging is enabled. Should be used sparingly, and only in situations where it makes sense to prevent the construction of the log message.
        /// </summary>
        /// <returns></returns>
        internal static bool IsLogErrorEnabled()
        {
            // Mirrors the Error check used by the error writers.
            if (ModuleLogger == null || ModuleLogger.IsErrorEnabled == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verifies that the logging is enabled and then logs the the exception provided at 'Error' level.
        /// </summary>
        /// <param name="message"></param>
        internal static void LogError(System.Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled == true)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ValdeZa.SpeechExec.Internal.ExceptionManagement.ExceptionManager.ExceptionString(ex));
            }
            else
            {
                // Fallback passes the exception object itself, so the central logger decides how
                // to format it.
                ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Verifies that the logging is enabled. Manages log the entry into a function with the attributes passed.
        /// Should only be called by functions.
        /// Eg: LogEnter("EvtLogFile","myFunc","{0}",param);
        /// </summary>
        /// <param name="ClassName"></param>
        /// <param name="functionName"></param>
        /// <param name="argumentFormat">string.format format for arguments. Can be null if params is empty.</param>
        /// <param name="args"></param>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled == true)
            {
                innerLogStartupInfo();
                string sArgs = "";
                try
                {
                    // A null format becomes empty, so args are then ignored; a format that does
                    // not match args is only written to the console and the entry is logged with
                    // empty arguments.
                    sArgs = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception eLog)
                {
                    Console.WriteLine(eLog.ToString());
                }

                try
                {
                    // Trace output must never throw into the caller, so logger failures are
                    // swallowed here.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sArgs + ")");
                }
                catch { /* tracing should not cause any problems */ }
            }
        }


        /// <summary>
        /// Verifies that the logging is enabled. Manages log the entry into a function with the name of the class, the function name of function, and the arguments.
        /// Should only be called by functions.
        /// </summary>
        /// <param name="loggedParameterInfo">A string generated by Util.FormatArgument for every parameter you want to log. Or empty string if you don't want to log the parameters.</param>
        /// <param name="ClassName">name of the class (usually mandatory if this is a static function)</param>
        /// <param name="functionName">name of the function (mandatory)</param>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [System.Runtime.CompilerServices.CallerMemberName] string functionName = "")
        {
            // loggedParameterInfo is inserted between the parentheses as given; an empty ClassName
            // yields ".Name(...)".
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled == true)
            {
                innerLogStartupInfo();
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch { /* tracing should not cause any problems */ }
            }
        }

        /// <summary>
        /// Verifies that the logging is enabled. Manages log the entry into a function with the name of the class, and the name of function
        /// Should only be called by functions.
        /// </summary>
        /// <param name="ClassName"></param>
        /// <param name="functionName"></param>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled == true)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Verifies that the logging is enabled. Manages log the exit of a function with the arguments passed.
        /// Should only be called by functions.
        /// Eg: LogReturn("EvtLogFile","myFunc","{0}",param);
        /// </summary>
        /// <param name="ClassName"></param>
        /// <param name="functionName"></param>
        /// <param name="argumentFormat">string.format format for arguments. Can be null if params is empty.</param>
        /// <param name="args"></param>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled == true)
            {
                innerLogStartupInfo();
                try
                {
                    string sArgs = "";
                    try
                    {
                        // Same handling as in LogEnter: a bad format leaves the argument list
                        // empty instead of aborting the entry.
                        sArgs = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sArgs + ")");
                }
                catch { /* tracing should not cause any problems */ }
            }
        }

        /// <summary>
        /// Verifies that the logging is enabled and then logs the message provided at 'Debug' level.
        /// </summary>
        /// <param name="message"></param>
        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled == true)
            {
                innerLogStartupInfo();
                // With no args the format is logged verbatim, so text holding braces needs no
                // escaping; with args, unmatched braces make string.Format throw to the caller, as
                // nothing here catches it.
                if (args.Length == 0)
                {
                    ModuleLogger.Debug(format);
                }
                else
                {
                    ModuleLogger.Debug(string.Format(format, args));
                }
            }
        }
        internal static void LogDebug(System.Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled == true)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ValdeZa.SpeechExec.Internal.ExceptionManagement.ExceptionManager.ExceptionString(ex));
            }
        }


        /////////////////////////////////////////////////////////////
        // Exception Publish routines follow.
        /////////////////////////////////////////////////////////////

        /// <summary>
        /// Convenience method to publish an exception through the exception manager.
        /// </summary>
        /// <param name="exception"></param>
        internal static void PublishException(System.Exception exception)
        {
            ValdeZa.SpeechExec.Internal.ExceptionManagement.ExceptionManager.Publish(exception);
        }
    }

}

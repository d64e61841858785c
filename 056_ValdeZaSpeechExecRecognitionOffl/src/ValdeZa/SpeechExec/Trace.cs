/*
 * Writes this assembly's log lines through one module logger obtained in the static constructor,
 * with helpers for info, debug, warning, error, usage, entry and return messages. Each helper that
 * writes first checks that the logger exists and that its level is enabled. Most writing helpers
 * also emit a one-time startup block (entry assembly, version, OS, workstation, user, DPI scale),
 * guarded by StartupTimeLogFlag.AssemblyInfoHasBeenLogged. The error helpers fall back to the
 * static Logger.LogError when the module logger is missing or error level is off. Several entry
 * and return helpers swallow their own exceptions so they can be called from destructors.
 */
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;

namespace ValdeZa.SpeechExec
{
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Every helper that writes to this logger checks it for null first.
        /// </summary>
        static ILog ModuleLogger = null;

        /// <summary>
        /// Startup block text; if building it fails, it stays empty and an empty line is written
        /// once in its place.
        /// </summary>
        static string m_sStartupInfo = "";

        static Trace()
        {
            // The logger is named after this assembly's simple name.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
            try
            {
                System.Reflection.Assembly a;

                // GetEntryAssembly can return null, for example when managed code is loaded from
                // an unmanaged host, so this assembly is used instead.
                a = System.Reflection.Assembly.GetEntryAssembly();
                if (a == null)
                {
                    a = System.Reflection.Assembly.GetExecutingAssembly();
                }

                if (a != null)
                {
                    var asmName = a.GetName();
                    // Any exception while building the block, such as from the OS or DPI helpers,
                    // leaves m_sStartupInfo empty because the catch ignores it. The DPI line is
                    // the scale factor times 100, truncated, so a factor of 1.25 prints 125%.
                    m_sStartupInfo = Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
                        "Entry assembly: " + asmName.Name + Environment.NewLine +
                        "File version  : " + asmName.Version.ToString() +
                        string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                        GetSensitiveInformation() +
                        string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100)) +
                        Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
            }
        }

        private static string GetSensitiveInformation()
        {
            var machineName = Environment.MachineName;
            var userDomainName = Environment.UserDomainName;
            var userName = Environment.UserName;
            return Environment.NewLine + "Workstation   : " + machineName + Environment.NewLine + "User name     : " + userDomainName + "\\" + userName;
        }

        /// <summary>
        /// Writes only at info level; on the first call that writes, the startup block goes out
        /// first.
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
        /// CallerMemberName fills in the caller's method name, which gives lines such as 'Caller -
        /// message'.
        /// </summary>
        internal static void LogC(string message, [CallerMemberName]string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        internal static void LogCBegin([CallerMemberName]string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }

        internal static void LogCEnd([CallerMemberName]string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }

        /// <summary>
        /// Returns its argument unchanged so a caller can wrap a return expression; with x equal to
        /// 5, return Trace.LogCWithReturnValuePrefix(x) logs 'Method return value: 5' and returns
        /// 5.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName]string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
            }
            return message;
        }

        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName]string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }

        private static void innerLogStartupInfo()
        {
            // The flag is set before writing, so a failure while writing the block is not retried.
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                return;
            }

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            if (ModuleLogger != null)
            {
                // Written at Fatal level, whatever level the triggering message has.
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
        /// True only when the module logger exists and info level is on.
        /// </summary>
        internal static bool IsLogEnabled()
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the info and error helpers, this one does not trigger the startup block.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception logs '<no error message provided>' with no exception details.
            string message = exception?.Message ?? "<no error message provided>";
            LogErrorC(message, exception, functionName);
        }

        /// <summary>
        /// Writes 'Function - message' and then the formatted exception; when the logger is missing
        /// or error level is off, only message goes to Logger.LogError, without the function name
        /// or the exception.
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName]string functionName = "")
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

        /// <summary>
        /// Same as LogErrorC but without a function-name prefix; the fallback path also drops the
        /// exception.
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
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Falls back to Logger.LogError with the exception when the module logger is missing or
        /// error level is off.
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
        /// A bad format or a wrong argument count is printed to the console, and the line is logged
        /// with empty arguments, as 'Cls.Fn()'.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                string argString = "";
                try
                {
                    argString = string.Format((argumentFormat ?? ""), args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + argString + ")");
                }
                catch //Exception here should not get through, because the function we are in, is used in a destructor
                {
                }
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
                catch //Exception here should not get through, because the function we are in, is used in a destructor
                {
                }
            }
        }

        /// <summary>
        /// Entry of a caller that passes no names; the function name comes from the compiler.
        /// </summary>
        internal static void LogEnter([CallerMemberName] string functionName = "")
        {
            // The class name is passed empty, so the line reads '.Caller()'.
            LogEnter("", functionName);
        }

        /// <summary>
        /// Entry of a caller that passes only its arguments with their format; the function name comes from the
        /// compiler.
        /// </summary>
        internal static void LogEnter(string argumentFormat, object arg0, params object[] moreArgs)
        {
            // Builds one array with arg0 first, so {0} refers to arg0 and {1} onward to moreArgs;
            // ("{0},{1}", 3, 4) logs '.(3,4)'.
            var args = new object[(moreArgs == null ? 0 : moreArgs.Length) + 1];
            args[0] = arg0;
            // A null moreArgs leaves arg0 as the only argument.
            if (moreArgs != null)
            {
                moreArgs.CopyTo(args, 1);
            }
            LogEnter("", "", argumentFormat, args);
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
        /// Same shape as the formatted LogEnter; a null argumentFormat is treated as empty, which
        /// gives 'Cls.Fn()'.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    string argString = "";
                    try
                    {
                        argString = string.Format((argumentFormat ?? ""), args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + argString + ")");
                }
                catch //Exception here should not get through, because the function we are in, is used in a destructor
                {
                }
            }
        }

        /// <summary>
        /// With no extra arguments the text is logged as it is. With arguments it goes through
        /// string.Format, so a text without placeholders drops them: ("OnNewDictationArrived",
        /// name) logs only 'OnNewDictationArrived'.
        /// </summary>
        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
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

        /// <summary>
        /// Logs the formatted exception at debug level, with no fallback when debug is off.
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
        /// Hands the exception to ExceptionManager.Publish without any logger or level check.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

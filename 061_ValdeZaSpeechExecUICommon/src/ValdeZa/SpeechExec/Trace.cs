/*
 * Static logging front end over one module logger, which is named after this assembly and obtained
 * when the type is first used. The static constructor also builds a startup banner with the entry
 * assembly, version, OS, workstation, user and DPI scale. Every write except warnings first calls
 * innerLogStartupInfo, which emits that banner once, guarded by the shared StartupTimeLogFlag.
 * Each method checks that the logger exists and that its level is enabled before building any
 * text. The error methods fall back to Logger.LogError when error logging is unavailable.
 */
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ValdeZa.SpeechExec
{
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Null until the static constructor assigns it; every method tests it, or uses ?., before
        /// writing.
        /// </summary>
        private static ILog ModuleLogger = null;

        /// <summary>
        /// Stays empty if building the banner throws, in which case innerLogStartupInfo still
        /// writes an empty Fatal entry.
        /// </summary>
        private static string m_sStartupInfo = "";

        static Trace()
        {
            // Done outside the try, so a failure here is not swallowed and surfaces as a type
            // initialization failure on first use of Trace.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            try
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                // GetEntryAssembly returns null when the process was started from unmanaged code,
                // so the assembly containing this code is used instead.
                entryAssembly = entryAssembly ?? Assembly.GetExecutingAssembly();

                if (entryAssembly != null)
                {
                    var entryAssemblyName = entryAssembly.GetName();

                    // Any exception from the version, the OS helper or the DPI lookup abandons the
                    // whole banner. The DPI factor is scaled and truncated, so 1.25 shows as 125%.
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" +
                        Environment.NewLine + "Entry assembly: " + entryAssemblyName.Name +
                        Environment.NewLine + "File version  : " +entryAssemblyName.Version.ToString() +
                        $"{Environment.NewLine}OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}" +
                        GetSensitiveInformation() + 
                        $"{Environment.NewLine}DPI scaling   : {(Int32)(Internal.DpiHelper.GetScaleFactor(false) * 100.0f)}%" +
                        Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
                // ignored
            }
        }

        private static string GetSensitiveInformation()
        {
            return Environment.NewLine +
                "Workstation   : " + Environment.MachineName +
                Environment.NewLine +
                "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
        }

        internal static void Log(string message)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
                Trace.innerLogInfo(message);
        }

        /// <summary>
        /// CallerMemberName supplies the calling method's name, so LogC("saved") called from Save
        /// logs "Save - saved".
        /// </summary>
        internal static void LogC(string message, [CallerMemberName]string functionName = "")
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
                Trace.innerLogInfo(functionName + " - " + message);
        }

        /// <summary>
        /// Writes "&lt;caller&gt; - BEGIN"; LogCEnd writes the matching END marker.
        /// </summary>
        internal static void LogCBegin([CallerMemberName]string functionName = "")
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
                Trace.innerLogInfo(functionName + " - BEGIN");
        }

        internal static void LogCEnd([CallerMemberName]string functionName = "")
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
                Trace.innerLogInfo(functionName + " - END");
        }

        /// <summary>
        /// Hands the value back unchanged so it can wrap a return expression: return
        /// LogCWithReturnValuePrefix(42) inside Count logs "Count return value: 42" and returns 42.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName]string functionName = "")
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
                Trace.innerLogInfo(string.Format("{0} return value: {1}", functionName, message));

            return message;
        }

        /// <summary>
        /// Same text as the info variant, but at debug level, and it returns nothing.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName]string functionName = "")
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
                Trace.innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
        }

        /// <summary>
        /// The flag is set before writing, so the banner appears at most once while the flag stays
        /// set, even if that write fails.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged) return;

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            Trace.ModuleLogger?.Fatal(m_sStartupInfo);
        }

        private static void innerLogInfo(string message)
        {
            innerLogStartupInfo();
            Trace.ModuleLogger?.Info(message);
        }

        private static void innerLogDebug(string message)
        {
            innerLogStartupInfo();
            Trace.ModuleLogger?.Debug(message);
        }

        /// <summary>
        /// Usage entries have their own switch, IsUsageLogEnabled, independent of the info level.
        /// </summary>
        internal static void LogUsage(string message)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                Trace.ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Lets callers skip building costly messages when info logging would discard them.
        /// </summary>
        internal static bool IsLogEnabled()
        {
            return Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled;
        }

        /// <summary>
        /// Warnings neither emit the startup banner nor fall back to Logger when disabled.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsWarnEnabled)
                Trace.ModuleLogger.Warn(message);
        }

        /// <summary>
        /// A null exception becomes a placeholder message. functionName is passed on explicitly,
        /// because letting the other overload fill it would record LogErrorC instead of the real
        /// caller.
        /// </summary>
        internal static void LogErrorC(Exception exception, [CallerMemberName]string functionName= "") 
        {
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        /// <summary>
        /// Writes "&lt;caller&gt; - message" and, if an exception is present, its details as a
        /// second entry. When error logging is off or no logger exists, only the bare message goes
        /// to Logger.LogError, without the caller name or the exception.
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName]string functionName = "")
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                Trace.ModuleLogger.Error((functionName + " - " + message));

                if (exception != null)
                    Trace.ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
                Logger.LogError(message);
        }

        /// <summary>
        /// Same as LogErrorC, but without the caller-name prefix.
        /// </summary>
        internal static void LogError(string message, Exception exception = null)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                Trace.ModuleLogger.Error((message));

                if (exception != null)
                    Trace.ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
                Logger.LogError(message);
        }

        internal static bool IsLogErrorEnabled()
        {
            return Trace.ModuleLogger != null && Trace.ModuleLogger.IsErrorEnabled;
        }

        /// <summary>
        /// Unlike the string overloads, the fallback here passes the exception itself to
        /// Logger.LogError.
        /// </summary>
        internal static void LogError(Exception ex)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                Trace.ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
                Logger.LogError(ex);
        }

        /// <summary>
        /// Produces "Class.Method(args)" at debug level: LogEnter("Doc", "Open", "{0}, {1}",
        /// "a.wav", 3) logs "Doc.Open(a.wav, 3)". A null format counts as empty. A format needing
        /// more arguments than given is reported to the console and leaves the argument list empty.
        /// A logger exception is swallowed.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                string argString = "";
                try
                {
                    argString = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }

                try
                {
                    Trace.ModuleLogger.Debug((ClassName + "." + functionName + "(" + argString + ")"));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// With the defaults, a call from Save logs ".Save()", since ClassName is empty and the
        /// parameter text is inserted verbatim.
        /// </summary>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName]string functionName = "")
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    Trace.ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// There is no argument formatting and no try block here, so an exception from the logger
        /// reaches the caller.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                Trace.ModuleLogger.Debug((ClassName + "." + functionName + "()"));
            }
        }

        /// <summary>
        /// Output has the same Class.Method(args) shape as LogEnter; with no format the parentheses
        /// are empty.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                try
                {
                    string argString = "";
                    try
                    {
                        argString = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    Trace.ModuleLogger.Debug((ClassName + "." + functionName + "(" + argString + ")"));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Formats only when arguments are given, so a message containing literal braces and no
        /// args is logged as is instead of throwing FormatException.
        /// </summary>
        internal static void LogDebug(string format, params object[] args)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                if (args.Length > 0)
                    Trace.ModuleLogger.Debug(string.Format(format, args));
                else
                    Trace.ModuleLogger.Debug(format);
            }
        }

        /// <summary>
        /// Debug-level counterpart of LogError(Exception), with no fallback when debug is off.
        /// </summary>
        internal static void LogDebug(Exception ex)
        {
            if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                Trace.ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        /// <summary>
        /// Delegates to ExceptionManager regardless of whether this logger exists or which levels
        /// are enabled.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

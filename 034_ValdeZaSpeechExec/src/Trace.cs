/*
 * Sends the program's trace, usage and error output to one module logger, named after this
 * assembly and fetched once by the static constructor. Every writing method first checks that the
 * logger exists and that the matching level is enabled, then calls innerLogStartupInfo, so the
 * first line written in the process is preceded by a startup banner. The shared StartupTimeLogFlag
 * keeps that banner to one write. The error methods fall back to the static Logger.LogError when
 * the module logger is missing or has errors disabled, so error text still goes somewhere.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;


namespace ValdeZa.SpeechExec
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Stays null if Logger.GetLogger returns null, and every method checks for that before
        /// use.
        /// </summary>
        private static ILog ModuleLogger = null;

        /// <summary>
        /// Starts empty, so if the static constructor fails, the banner that innerLogStartupInfo
        /// writes is an empty string.
        /// </summary>
        private static string m_sStartupInfo = "";

        static Trace()
        {
            // The logger is fetched outside the try, so only the banner building below is guarded.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            try
            {
                // GetEntryAssembly returns null when no managed entry point exists, so the
                // executing assembly is used instead.
                Assembly assembly = Assembly.GetEntryAssembly();
                assembly = assembly ?? Assembly.GetExecutingAssembly();

                if (assembly != null)
                {
                    AssemblyName assemblyName = assembly.GetName();
                    // The DPI line truncates the percentage: a scale factor of 1.25 gives 125%,
                    // and 1.255 gives 125, not 126. Any exception while building the text is
                    // swallowed, and the banner stays empty.
                    m_sStartupInfo = Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" +
                        Environment.NewLine +
                        "Entry assembly: " + assemblyName.Name +
                        Environment.NewLine +
                        "File version  : " + assemblyName.Version.ToString() +
                        String.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                        GetSensitiveInformation() +
                        String.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100)) +
                        Environment.NewLine +
                        "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
            }
        }

        private static String GetSensitiveInformation()
        {
            return Environment.NewLine +
                   "Workstation   : " + Environment.MachineName +
                   Environment.NewLine +
                   "User name     : " + Environment.UserDomainName + '\\' + Environment.UserName;
        }

        /// <summary>
        /// Writes at Info level, so IsLogEnabled reports whether this call would write anything.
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
        /// The caller's member name is filled in by the compiler, so a call from Start logs "Start
        /// - message".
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
        /// Returns its argument unchanged so it can wrap a return expression. For example, "return
        /// Trace.LogCWithReturnValuePrefix(42);" inside Compute logs "Compute return value: 42" and
        /// still returns 42.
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
        /// The Debug-level counterpart of the method above, except that it returns nothing.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(String.Format("{0} return value: {1}", functionName, message));
            }
        }

        // Write to log is enabled: add information that is relevant for all log line to assure we get this for sure
        // But only once.
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                //already logged
                return;
            }

            // The flag is set before the write, so if Fatal throws, the banner is not tried again.
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null)
            {
                // The banner goes through the Fatal call, not Info, independent of the level that
                // triggered it.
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
        /// Has its own switch, IsUsageLogEnabled, separate from the Info, Debug and Error levels.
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
            if (ModuleLogger == null || !ModuleLogger.IsInfoEnabled)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the other writing methods, this one does not trigger the startup banner.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        // Special version for C# class refactoring        
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception logs "<no error message provided>" and, since the exception passed
            // on is null, no exception detail line follows.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        // Special version for C# class refactoring        
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                // Writes the message line first and the formatted exception as a second Error
                // entry.
                ModuleLogger.Error(functionName + " - " + message);

                if (exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // The fallback receives only the message, so any exception passed in is not
                // written here.
                Logger.LogError(message);
            }
        }

        // Universal error message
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

        /// <summary>
        /// Matches the Error-level check used by LogError and LogErrorC.
        /// </summary>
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
                // Here the fallback gets the whole exception rather than a message.
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Builds "Class.Method(args)" at Debug level. For example, LogEnter("RemotingContextData",
        /// "RemotingContextData", "{0}", "en") writes
        /// "RemotingContextData.RemotingContextData(en)".
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                string ArgumentString = "";
                try
                {
                    // A null format becomes "", and a format that does not match args is reported
                    // on the console while the argument text stays empty, so the entry line is
                    // still written.
                    ArgumentString = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception e)
                {
                    // Ignore exception formatting above
                    Console.WriteLine(e.ToString());
                }
                // Failures inside the logger itself are swallowed so that tracing never breaks the
                // caller.
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + ArgumentString + ")");
                }
                catch
                {
                    // Ignore exception calling ModuleLogger
                }
            }
        }

        //Used by code refactoring while runnining with legacy trace log
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            // Takes a prebuilt parameter string instead of a format, and the method name comes
            // from CallerMemberName. With ClassName left empty, the line starts with ".".
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch
                {
                    // Ignore exception calling ModuleLogger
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
        /// Produces the same "Class.Method(args)" shape as LogEnter. With no format given, it logs
        /// "Class.Method()".
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    string ArgumentString = "";
                    try
                    {
                        ArgumentString = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        // Ignore exception formatting above
                        Console.WriteLine(e.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + ArgumentString + ")");
                }
                catch
                {
                    // Ignore exception calling ModuleLogger
                }
            }
        }

        // general formatted Debug
        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // String.Format is used only when args are passed, so a plain message that
                // contains braces is written as it is instead of being parsed as a format.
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

        /// <summary>
        /// Hands the exception straight to ExceptionManager.Publish, with no logger or level check
        /// and no banner.
        /// </summary>
        internal static void PublishException(System.Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

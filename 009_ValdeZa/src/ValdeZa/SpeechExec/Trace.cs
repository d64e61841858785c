/*
 * Provides a static logging facade over one module logger, created once by assembly name in the
 * static constructor. Each method checks that the logger exists and that its level is enabled
 * before building any text. Most methods write a one-time startup banner before their first
 * message, guarded by the shared StartupTimeLogFlag. The error methods fall back to
 * Logger.LogError when the module logger is missing or error level is off. The C-suffixed variants
 * take the caller's member name from the compiler.
 */
using System.Reflection;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using ValdeZa.SpeechExec.Internal;
using System.Diagnostics;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;

namespace ValdeZa.SpeechExec
{
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Every method tests this for null before use, so a missing logger silently disables
        /// logging.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// This stays empty if building the banner throws, and the empty string is then logged as
        /// the banner.
        /// </summary>
        private static string m_sStartupInfo = "";

        //Define the static module-level constructor for the log
        static Trace()
        {
            // The logger is named after this assembly, not after the entry assembly described in
            // the banner.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            //Get information about the assembly
            try
            {
                Assembly currentAssembly = Assembly.GetEntryAssembly();
                // GetEntryAssembly can return null, for example when called from unmanaged code,
                // so the executing assembly is used instead.
                currentAssembly = currentAssembly ?? Assembly.GetExecutingAssembly();

                if (currentAssembly != null)
                {
                    // The banner lists the assembly name and version, the OS, the machine and
                    // user, and DPI scaling. Example: a scale factor of 1.25 prints "125%".
                    AssemblyName assn = currentAssembly.GetName();

                    //Firstly, trace the assembly information
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" +
                        Environment.NewLine + "Entry assembly: " + assn.Name +
                        Environment.NewLine + "File version  : " + assn.Version.ToString() +
                        String.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                        GetSensitiveInformation() +
                        String.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100)) +
                        Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
            }
        }


        private static string GetSensitiveInformation()
        {
            return Environment.NewLine + "Workstation   : " + Environment.MachineName +
                Environment.NewLine + "User name     : " + Environment.UserDomainName + @"\" + Environment.UserName ;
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
        /// The compiler fills functionName with the caller's member name. Example: a call from Save
        /// logs "Save - message".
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

                innerLogInfo(functionName + " - " + "BEGIN");
            }
        }

        internal static void LogCEnd([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();

                innerLogInfo(functionName + " - " + "END");
            }
        }

        /// <summary>
        /// Example: passing 5 from a method named Load logs "Load return value: 5" at info level.
        /// </summary>
        internal static void LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();

                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
            }
        }

        /// <summary>
        /// Same output as the info variant, but gated on debug level and written as debug.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }

        /// <summary>
        /// The flag is set before writing, so the banner is attempted at most once and is not
        /// retried if the write fails. It is written at Fatal level.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
                return;
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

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
        /// Gated by its own usage-log switch, independent of the info and debug levels.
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
        /// Reports whether info level is on, not debug.
        /// </summary>
        internal static bool IsLogEnabled()
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
                return true;
            return false;
        }

        /// <summary>
        /// Warnings skip the startup banner. When warn level is off nothing is written, and there
        /// is no fallback.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
                ModuleLogger.Warn(message);
        }

        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception is logged with placeholder text instead of failing.
            string message = exception?.Message ?? "<no error message provided>";
            LogErrorC(message, exception, functionName);
        }

        /// <summary>
        /// In the fallback path only the message reaches Logger.LogError; the exception details and
        /// the function name are not passed on.
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                // This writes two error entries: first the caller name with the message, then the
                // full exception text when an exception is given.
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null) ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else Logger.LogError(message);
        }

        internal static void LogError(string message, Exception exception = null)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.Error(message);
                if (exception != null) ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else Logger.LogError(message);
        }

        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
                return true;
            return false;
        }


        /// <summary>
        /// Unlike the string overloads, the fallback here receives the exception itself.
        /// </summary>
        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else Logger.LogError(ex);
        }


        /// <summary>
        /// Example: LogEnter("C", "M", "url: {0}", "x") logs "C.M(url: x)". A format failure is
        /// written to the console and the arguments are logged as empty, and a failure while
        /// writing is swallowed.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                string serialized = "";
                try
                {
                    // A null format is treated as empty, giving "C.M()".
                    serialized = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + serialized + ")");
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// The caller passes ready-made parameter text. With the default empty ClassName the entry
        /// reads ".Name(...)".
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

        /// <summary>
        /// Unlike the formatting overload, this write has no try/catch around it.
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
        /// Produces the same "Class.Function(args)" shape as LogEnter. Both format failures and
        /// write failures are swallowed.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                try
                {
                    string serialized = "";
                    try
                    {
                        serialized = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + serialized + ")");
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

                // With no arguments the text is logged as-is, so a plain message containing braces
                // such as "{x}" does not go through string.Format.
                if (args.Length > 0)
                    ModuleLogger.Debug(string.Format(format, args));
                else
                    ModuleLogger.Debug(format);
            }
        }

        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // Writes the full exception text at debug level, with no fallback when debug is
                // off.
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }


        internal static void PublishException(Exception exception)
        {
            // This skips the logger and its level checks entirely and hands the exception to
            // ExceptionManager.Publish.
            ExceptionManager.Publish(exception);
        }
    }
}

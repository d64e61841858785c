/*
 * Wraps one module logger, named after this assembly, behind static helpers for info, debug,
 * usage, warning and error output. Most writers check that the logger exists and the level is on,
 * then call innerLogStartupInfo, which writes a startup banner once before the first message. The
 * static constructor builds that banner from assembly, OS, workstation, user and DPI data. When
 * error logging is off or the logger is missing, the error writers fall back to the static
 * Logger.LogError.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec
{
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Stays null if Logger.GetLogger returns null, and every writer checks for that.
        /// </summary>
        private static ILog ModuleLogger = null;

        /// <summary>
        /// Stays empty if building the banner fails, so the once-only banner is then an empty
        /// message.
        /// </summary>
        private static string m_sStartupInfo = "";

        static Trace()
        {
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            try
            {
                Assembly mainAssembly = Assembly.GetEntryAssembly();
                // GetEntryAssembly returns null when no managed entry point started the process,
                // so the executing assembly is used instead.
                if (mainAssembly == null)
                {
                    mainAssembly = Assembly.GetExecutingAssembly();
                }
                if (mainAssembly != null)
                {
                    AssemblyName mainAssemblyName = mainAssembly.GetName();
                    // The layout is fixed: a separator, assembly name and version, OS, workstation
                    // and user, DPI scaling as a whole percent, then a closing separator. Example:
                    // a scale factor of 1.25 gives 125%.
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
                                     "Entry assembly: " + mainAssemblyName.Name + Environment.NewLine +
                                     "File version  : " + mainAssemblyName.Version.ToString() + Environment.NewLine +
                                     string.Format("OS            : {0}, {1}", Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                                     GetSensitiveInformation() +
                                     Environment.NewLine + string.Format("DPI scaling   : {0}%", (int)(DpiHelper.GetScaleFactor(false) * 100f)) +
                                     Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + "\n";
                }
            }
            catch
            {
                // skip errors when can't get proper assembly attrs. just log empty line...
            }
        }

        /// <summary>
        /// Gives the banner the machine name and the domain-qualified user name.
        /// </summary>
        private static string GetSensitiveInformation()
        {
            return Environment.NewLine + "Workstation   : " + Environment.MachineName +
                   Environment.NewLine + "User name     : " + Environment.UserDomainName + @"\" + Environment.UserName;
        }


        /// <summary>
        /// To <see cref="LogC"/> in the C# file.
        /// </summary>
        /// <param name="message"></param>
        internal static void Log(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling method, so the line reads "Method - message".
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
        /// Returns its argument unchanged, so a return expression can be wrapped in it. Example:
        /// value 5 from Load logs "Load return value: 5" and returns 5.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
            }

            return message;
        }

        /// <summary>
        /// Same text as the info variant but at debug level, and it returns nothing.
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
        /// Checks and sets the flag before writing, so only the first write triggered through these
        /// methods emits the banner.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                return;
            }
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null)
            {
                // The banner goes through Fatal whatever level triggered it.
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
        /// Depends only on the usage flag, not on the info level, and writes through the separate
        /// UsageLog channel.
        /// </summary>
        internal static void LogUsage(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                // Log usage is separated from info log
                ModuleLogger.UsageLog(message);
            }
        }

 

        internal static bool IsLogEnabled()
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the other writers, it does not trigger the startup banner.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        /// <summary>
        /// A null exception logs "&lt;no error message provided&gt;" with no stack text.
        /// </summary>
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            string message = exception?.Message;
            LogErrorC(message ?? "<no error message provided>", exception,functionName);
        }

        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null) ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
            {
                // This fallback passes only the message; the exception text is not written on this
                // path.
                Logger.LogError(message);
            }
        }

        internal static void LogError(string message, Exception exception = null)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                if (exception != null) ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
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
        /// Format errors go to the console and logger errors are discarded, so entry tracing does
        /// not throw from these two steps. A null format gives empty parentheses.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null
                && ModuleLogger.IsDebugEnabled
                )
            {
                innerLogStartupInfo();
                string strArgs = "";
                try
                {
                    strArgs = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + strArgs + ")");
                }
                catch
                {
                    //discard logging errors
                }
            }
        }

        /// <summary>
        /// Takes a ready-made parameter string, so no formatting step can fail here.
        /// </summary>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null
                && ModuleLogger.IsDebugEnabled
                )
            {
                innerLogStartupInfo();
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch
                {
                    //discard logging errors
                }
            }
        }

        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null
                && ModuleLogger.IsDebugEnabled
                )
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Builds the same "Class.Method(args)" text as LogEnter, with format and logger errors
        /// handled the same way.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null
                && ModuleLogger.IsDebugEnabled
                )
            {
                innerLogStartupInfo();
                try
                {
                    string strArgs = "";
                    try
                    {
                        strArgs = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + strArgs + ")");
                }
                catch
                {
                    //discard logging errors
                }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null
                && ModuleLogger.IsDebugEnabled
                )
            {
                innerLogStartupInfo();
                // With no arguments the text is logged as it is, so literal braces in a plain
                // message do not cause a FormatException.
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
        /// Hands the exception to ExceptionManager without any logger or level check.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

/*
 * Wraps one module logger, named after this assembly, behind static helpers. Most helpers check
 * the relevant level before building a message, so disabled levels cost only a flag test. The
 * first message written through most helpers is preceded by a banner describing the entry
 * assembly, OS, machine, user and display scaling, which the static constructor builds once. The
 * error helpers fall back to the shared Logger.LogError when the module logger is null or has
 * errors disabled. Several helpers take the caller's name from CallerMemberName instead of an
 * explicit argument.
 */
namespace ValdeZa.SpeechExec
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    using ValdeZa.SpeechExec.Internal;
    using ValdeZa.SpeechExec.Internal.ExceptionManagement;
    using ValdeZa.SpeechExec.Internal.Logging;
    using ValdeZa.SpeechExec.Internal.SELogging;

    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Every helper tests this for null, so a null result from GetLogger silences logging
        /// instead of throwing.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Stays empty if building the banner fails, in which case an empty banner is logged.
        /// </summary>
        private static string m_sStartupInfo = "";

        static Trace()
        {
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
            // Only the banner is guarded here. A failure such as a null assembly version leaves
            // m_sStartupInfo empty instead of breaking type initialization.
            try
            {
                Assembly callingAssembly = Assembly.GetEntryAssembly();
                // GetEntryAssembly can return null, for example when the code is called from
                // unmanaged code, so the executing assembly is used instead.
                callingAssembly = callingAssembly ?? Assembly.GetExecutingAssembly();
                if (callingAssembly != null)
                {
                    AssemblyName callingAssemblyName = callingAssembly.GetName();
                    // The DPI factor becomes a whole percentage through a truncating cast, for
                    // example 1.25 gives 125%.
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
                                                      "Entry assembly: " + callingAssemblyName.Name + Environment.NewLine +
                                                      "File version  : " + callingAssemblyName.Version.ToString() +
                                                      string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                                                      GetSensitiveInformation() +
                                                      string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100f)) + Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + "\n";
                }
            }
            catch { }
        }

        private static string GetSensitiveInformation()
        {
            string sensitiveInfo = Environment.NewLine +
                                   "Workstation   : " + Environment.MachineName + Environment.NewLine +
                                   "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
            return sensitiveInfo;
        }

        #region Internal Functions
        internal static void Log(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// Prepend the calling function to the message parameter
        /// </summary>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// Prepend the calling function to the message parameter
        /// </summary>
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
        /// Returns its argument unchanged so it can wrap a return expression: in a method Foo,
        /// returning LogCWithReturnValuePrefix(5) logs "Foo return value: 5" and returns 5.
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
        /// Unlike the Info variant, this returns nothing, so it cannot wrap a return expression.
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
        /// The shared flag is set before writing, so the banner is not repeated while the flag
        /// stays set, even if the write throws. The banner is written at Fatal, the most severe
        /// level, not at Info.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
                return;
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
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
                return true;

            return false;
        }

        /// <summary>
        /// Unlike the other level helpers, this does not write the startup banner first.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
                ModuleLogger.Warn(message);
        }

        /// <summary>
        /// A null exception logs a fixed placeholder text with no exception details.
        /// </summary>
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            string strMessage = exception?.Message ?? "<no error message provided>";
            LogErrorC(strMessage, exception, functionName);
        }

        /// <summary>
        /// When the module logger cannot log errors, only the message goes to Logger.LogError. The
        /// function name and the exception details are dropped.
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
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
                Logger.LogError(message);
            }
        }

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
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
                return true;
            return false;
        }

        /// <summary>
        /// The fallback passes the exception itself to Logger.LogError instead of a formatted
        /// string.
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
        /// A bad format string or an argument mismatch writes the FormatException to the console
        /// and logs the call with empty parentheses. Failures of the write itself are swallowed.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                string strArgs = "";
                try
                {
                    strArgs = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + strArgs + ")");
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes preformatted parameter text, so nothing is formatted. ClassName defaults to empty,
        /// which logs ".Foo(...)" for a method Foo.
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
        /// This overload has no try/catch, so an exception thrown by the logger reaches the caller.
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
        /// Logs in the same ClassName.function(args) shape as LogEnter. The default null format
        /// gives empty parentheses, as in "Cls.Fn()".
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    string strArgs = "";
                    try
                    {
                        strArgs = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + strArgs + ")");
                }
                catch { }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // With no arguments the text is logged verbatim, so braces in it need no escaping.
                // With arguments, a bad format throws to the caller.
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
        /// Hands the exception to the shared ExceptionManager without checking any log level or
        /// writing the banner.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
        #endregion
    }
}

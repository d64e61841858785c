using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Internal Trace logging module
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        #region private members

        private static ILog ModuleLogger = null;

        private static string m_sStartupInfo = "";

        /// <summary>
        /// Creates module logger and prepares startup information
        /// </summary>
        static Trace()
        {
            // Logger is named after this assembly, so every Trace call in it writes to the same
            // module log.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            // Any failure while building the header is swallowed, leaving the startup text empty
            // instead of breaking the type initializer.
            try
            {
                // GetEntryAssembly returns null when called from unmanaged hosts, so the executing
                // assembly is the fallback.
                Assembly entryAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                if (entryAssembly != null)
                {
                    AssemblyName assemblyName = entryAssembly.GetName();
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-"
                        + Environment.NewLine + "Entry assembly: " + assemblyName.Name
                        + Environment.NewLine + "File version  : " + assemblyName.Version.ToString()
                        + $"{Environment.NewLine}OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}"
                        + GetSensitiveInformation()
                        + $"{Environment.NewLine}DPI scaling   : {(int)(DpiHelper.GetScaleFactor(false) * 100f)}%"
                        + Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns workstation and user name information
        /// </summary>
        private static string GetSensitiveInformation()
        {
            return Environment.NewLine + "Workstation   : " + Environment.MachineName
                + Environment.NewLine + "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Logs specified message into Trace.log file
        /// </summary>
        /// <param name="message"> Message, max size of message is 32kB </param>
        internal static void Log(string message)
        {
            // A null logger or disabled Info level makes the call a no-op, including the startup
            // header.
            if ((ModuleLogger?.IsInfoEnabled ?? false))
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// Logs specified message into Trace.log file with prefix containing class and function names
        /// </summary>
        /// <param name="message"> Message, max size of message is 32kB </param>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger?.IsInfoEnabled ?? false))
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// Logs marker that block/function is entered for detailed logging
        /// Prefix with class and function name
        /// </summary>
        internal static void LogCBegin([CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger?.IsInfoEnabled ?? false))
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }

        /// <summary>
        /// Logs marker that block/function is leaved for detailed logging
        /// Prefix with class and function name
        /// </summary>
        internal static void LogCEnd([CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger?.IsInfoEnabled ?? false))
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }

        /// <summary>
        /// Logs marker that block/function is leaved for detailed logging 
        /// with log of return value parameter
        /// Prefix with class and function name
        /// </summary>
        internal static void LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger?.IsInfoEnabled ?? false))
            {
                innerLogStartupInfo();
                innerLogInfo($"{functionName} return value: {message}");
            }
        }

        /// <summary>
        /// Logs marker that block/function is leaved for detailed logging 
        /// with log of return value parameter
        /// Prefix with class and function name
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger?.IsDebugEnabled ?? false))
            {
                innerLogStartupInfo();
                innerLogDebug($"{functionName} return value: {message}");
            }
        }

        /// <summary>
        /// Logs startup information
        /// </summary>
        private static void innerLogStartupInfo()
        {
            // The flag lives in StartupTimeLogFlag, shared state, so the header is written once
            // for whichever logger gets there first; the check and set are not atomic.
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
                return;

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            // Written at Fatal so the header appears whenever any level is enabled.
            ModuleLogger?.Fatal(m_sStartupInfo);
        }

        /// <summary>
        /// Logs Info message to Trace with given message
        /// </summary>
        /// <param name="message"> message to be logged </param>
        private static void innerLogInfo(string message)
        {
            ModuleLogger?.Info(message);
        }

        /// <summary>
        /// Logs debug message to Trace with given message
        /// </summary>
        /// <param name="message"> message to be logged </param>
        private static void innerLogDebug(string message)
        {
            ModuleLogger?.Debug(message);
        }

        /// <summary>
        /// Logs specified message into Trace.log file
        /// </summary>
        /// <param name="message"> Message, max size of message is 32kB </param>
        internal static void LogUsage(string message)
        {
            // Gated on the usage switch, not Info, so usage entries can be written while Trace
            // logging is off.
            if (!(ModuleLogger?.IsUsageLogEnabled ?? false))
                return;

            innerLogStartupInfo();

            ModuleLogger.UsageLog(message);
        }

        /// <summary>
        /// Returns true if logging is not disabled
        /// </summary>
        internal static bool IsLogEnabled()
        {
            return ModuleLogger?.IsInfoEnabled ?? false;
        }

        /// <summary>
        /// Logs specified warning message into Trace.log file
        /// </summary>
        /// <param name="message"> Message, max size of message is 32kB </param>
        internal static void LogWarning(string message)
        {
            // Warnings skip the startup header, unlike the other writers.
            if (ModuleLogger?.IsWarnEnabled ?? false)
            {
                ModuleLogger.Warn(message);
            }
        }

        /// <summary>
        /// Logs ExceptionString of specified exception with prefix containing class and function names
        /// </summary>
        /// <param name="exception"> Exception to log </param>
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception still logs the placeholder text and passes null on, so only the
            // message line is written.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            // When error logging is off, the message goes to the general Logger instead, without
            // function name or exception details.
            if (ModuleLogger?.IsErrorEnabled == true)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null)
                {
                    ModuleLogger.Error($"{ExceptionManager.ExceptionString(exception)}");
                }
            }
            else
            {
                Logger.LogError(message);
            }
        }

        /// <summary>
        /// Logs specified error message into Trace.log file
        /// </summary>
        /// <param name="message"> Message, max size of message is 32kB </param>
        internal static void LogError(string message, Exception exception = null)
        {
            if (ModuleLogger?.IsErrorEnabled== true)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                if (exception != null)
                {
                    ModuleLogger.Error($"{ExceptionManager.ExceptionString(exception)}");
                }
            }
            else
            {
                Logger.LogError(message);
            }
        }

        /// <summary>
        /// Returns true if error logging is not disabled
        /// </summary>
        internal static bool IsLogErrorEnabled()
        {
            return ModuleLogger?.IsErrorEnabled == true;
        }

        /// <summary>
        /// Logs ExceptionString of specified exception
        /// </summary>
        /// <param name="exception"> Exception to log </param>
        internal static void LogError(Exception ex)
        {
            if (ModuleLogger?.IsErrorEnabled == true)
            {
                innerLogStartupInfo();
                ModuleLogger.Error($"{ExceptionManager.ExceptionString(ex)}");
            }
            else
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Logs marker that method is entered for detailed logging
        /// </summary>
        /// <param name="ClassName"></param>
        /// <param name="functionName"></param>
        /// <param name="argumentFormat"></param>
        /// <param name="args"></param>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if ((ModuleLogger?.IsDebugEnabled ?? false))
            {
                innerLogStartupInfo();

                string sParameters = "";
                try
                {
                    // A bad format or mismatched args logs empty parameters rather than throwing
                    // out of the caller.
                    sParameters = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }

                try
                {
                    // Logging failures are swallowed so tracing can never break the traced method.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sParameters + ")");
                }
                catch
                {
                }
            }
        }

        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger?.IsDebugEnabled ?? false))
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

        internal static void LogEnter(string ClassName, string functionName)
        {
            if ((ModuleLogger?.IsDebugEnabled ?? false))
            {
                innerLogStartupInfo();

                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if ((ModuleLogger?.IsDebugEnabled ?? false))
            {
                innerLogStartupInfo();

                try
                {
                    string sParameters = "";
                    try
                    {
                        sParameters = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sParameters + ")");
                }
                catch
                {
                }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if ((ModuleLogger?.IsDebugEnabled ?? false))
            {
                innerLogStartupInfo();

                // With no args the text is logged as is, so braces in it do not need escaping; a
                // null args array throws here.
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
            if ((ModuleLogger?.IsDebugEnabled ?? false))
            {
                innerLogStartupInfo();
                ModuleLogger.Debug($"{ExceptionManager.ExceptionString(ex)}");
            }
        }
        #endregion

        #region publish exceptions
        /// <summary>
        /// Publishes given exception. 
        /// </summary>
        /// <param name="exception"></param>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
        #endregion
    }
}

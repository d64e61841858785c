/*
 * Static logging front end for this assembly. The static constructor gets a logger named after the
 * assembly and prebuilds a startup banner with the entry assembly name and version, OS, machine,
 * user and DPI scaling. Every method checks that the logger exists and its level is enabled,
 * writes the banner once through innerLogStartupInfo, then writes its own message. When the module
 * logger is missing or error level is off, the error methods hand the message to the static
 * Logger.LogError, while the debug and info methods simply drop it.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Used to write message to log file.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        //--------------------------------------------------------------
        // Member variables
        //--------------------------------------------------------------
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Stays empty when there is no entry assembly or building the banner fails.
        /// </summary>
        private static string m_sStartupInfo = "";


        // ------------------------------------------------------------
        // PUT: Static constructor (static!)
        // ------------------------------------------------------------
        static Trace()
        {
            // The static constructor runs once, before the first use of any member.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            // Get some startup information for this executing assembly
            try
            {
                // Can be null, for example when the process was started from unmanaged code; then
                // no banner is built.
                Assembly startupAssembly = Assembly.GetEntryAssembly();
                if (startupAssembly != (Assembly)null)
                {
                    AssemblyName assemblyName = startupAssembly.GetName();
                    // Failures here are swallowed by the catch below, since an exception escaping
                    // a static constructor would make every later call into Trace throw
                    // TypeInitializationException.
                    m_sStartupInfo = $"\n" +
                        $"*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n" +
                        $"Entry assembly: " + assemblyName.Name + "\n" +
                        $"File version  : " + assemblyName.Version.ToString() + "\n" +
                        String.Format($"OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}") + "\n" +
                        String.Format($"Workstation   : {Environment.MachineName}") + "\n" +
                        String.Format($"User name     : {Environment.UserDomainName}\\{Environment.UserName}") + "\n" +
                        $"DPI scaling   : " + (int)(DpiHelper.GetScaleFactor(false) * 100f)+"%\n" +
                        $"*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch { }
        }

        //--------------------------------------------------------------
        // Logging-functions:
        //--------------------------------------------------------------
        internal static void Log(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        private static void innerLogStartupInfo()
        {
            // The flag is set before writing, so later calls do not write the banner again even if
            // this write fails.
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
                return;

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            // Written at Fatal level, whichever method triggered it.
            if (ModuleLogger != null)
                ModuleLogger.Fatal(m_sStartupInfo);
        }

        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null)
                ModuleLogger.Info(message);
        }

        internal static void LogUsage(string message)
        {
            // Usage logging has its own enable flag, independent of the info level.
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        internal static bool IsLogEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsInfoEnabled)
                return false;
            else return true;
        }

        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
                ModuleLogger.Warn(message);
        }


        /// <summary>
        /// The message and the formatted exception become two separate error entries; the fallback
        /// path passes only the message, not the exception.
        /// </summary>
        internal static void LogError(string message, Exception exception)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
                Logger.LogError(message);
        }

        internal static void LogError(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
            }
            else
                Logger.LogError(message);
        }

        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsErrorEnabled)
                return false;
            else return true;
        }

        /// <summary>
        /// Unlike the message overload, the fallback here receives the exception itself.
        /// </summary>
        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
                Logger.LogError(ex);
        }

        //--------------------------------------------------------------
        // Logging-functions with additional info:
        //--------------------------------------------------------------
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            // Formatting sits in a try, so a bad format string, such as "{1}" with one argument,
            // drops the entry instead of throwing into the caller.
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try { ModuleLogger.Debug(ClassName + "." + functionName + "(" + string.Format(argumentFormat, args) + ")"); } catch { }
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

        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try { ModuleLogger.Debug(ClassName + "." + functionName + "(" + string.Format(argumentFormat, args) + ")"); } catch { }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // With no arguments the text is written as is, so braces in a plain message need
                // no escaping and cannot throw.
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
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        //--------------------------------------------------------------
        // PublishException
        //--------------------------------------------------------------
        internal static void PublishException(Exception exception)
        {
            // Publishing goes straight to ExceptionManager, without the logger, the level checks
            // or the banner.
            ExceptionManager.Publish(exception);
        }
    }
}

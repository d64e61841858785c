/*
 * Static logging front end for this assembly. The static constructor gets a logger named after the
 * assembly and builds a startup banner with the entry assembly, version, OS, workstation, user and
 * DPI scale. Each method writes to that logger only when it exists and the matching level or usage
 * switch is enabled. Every writing method except LogWarning first calls innerLogStartupInfo, so
 * the banner precedes the first entry. The error methods fall back to Logger.LogError when error
 * logging is unavailable, and methods with a C in their name take the caller's name through
 * CallerMemberName.
 */
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.SELogging;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using System;
using System.Runtime.CompilerServices;
using System.Reflection;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Internal.Logging;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Log based on the logging wrapper
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// Every method that uses this tests it for null first. If the lookup yields null, nothing
        /// reaches it, and only the error fallbacks write anything.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Stays empty if no assembly was found or building the banner threw. The banner is then
        /// still written once, as an empty Fatal entry.
        /// </summary>
        private static string m_sStartupInfo = "";

        static Trace()
        {
            // Runs outside the try below, so a failure here is not swallowed. An exception from a
            // static constructor makes every later use of Trace throw TypeInitializationException.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            // Any failure while building the banner is swallowed, leaving the banner empty while
            // logging itself still works.
            try
            {
                var assembly = Assembly.GetEntryAssembly();
                // GetEntryAssembly can return null, for example when managed code is started from
                // an unmanaged host, so this assembly is used instead.
                assembly = assembly ?? Assembly.GetExecutingAssembly();
                if (assembly != null)
                {
                    var name = assembly.GetName();

                    // The line labelled file version shows AssemblyName.Version. The DPI line
                    // multiplies the scale factor by 100 and casts to int, so 1.25 prints "125%"
                    // and any fraction of a percent is cut off.
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
                                     "Entry assembly: " + name.Name + Environment.NewLine +
                                     "File version  : " + name.Version +

                                     string.Format("{0}OS            : {1}, {2}", Environment.NewLine, 
                                                                                  Environment.OSVersion,
                                                                                  OSFriendlyNameHelper.FriendlyName) +
                                     GetSensitiveInformation() +
                                     string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false)* 100)) + Environment.NewLine +
                                     "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds the workstation name and the user, written as domain and user name joined by a
        /// backslash.
        /// </summary>
        private static string GetSensitiveInformation()
        {
            return Environment.NewLine + $"Workstation   : {Environment.MachineName}" + Environment.NewLine +
                   "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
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
        /// Prefixes the caller's name: called from Save with "done", it logs "Save - done".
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
        /// Paired with LogCEnd to bracket a method's run; from Load, the pair writes "Load - BEGIN"
        /// and "Load - END".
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
        /// Returns its argument unchanged so it can wrap a return expression. From Count returning
        /// 42, it logs "Count return value: 42" at info level.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {

            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo($"{functionName} return value: {message}");
            }

            return message;
        }

        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug($"{functionName} return value: {message}");
            }
        }

        /// <summary>
        /// Sets the shared flag before writing, so a write that throws is not retried on later
        /// calls. Callers reach this only after their own level check has passed.
        /// </summary>
        static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
                return;

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null)
            {
                ModuleLogger.Fatal(m_sStartupInfo);
            }
        }

        static void innerLogInfo(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Info(message);
            }
        }

        static void innerLogDebug(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Debug(message);
            }
        }

        /// <summary>
        /// Gated by the logger's usage-log switch rather than by a level.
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
        /// Reports only the info level, letting callers skip building messages that Log would drop.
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
        /// Unlike the other writers, this neither writes the banner nor falls back to Logger when
        /// warnings are off.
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
            // A null exception logs "<no error message provided>" and no exception text.
            // functionName is passed on so the entry names the real caller rather than this
            // overload.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null)
                {
                    // The exception goes out as a second Error entry, formatted by
                    // ExceptionManager.ExceptionString.
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // The fallback receives only the message; the caller's name and the exception are
                // not passed on.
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

        internal static void LogEnter(string ClassName,
                                     string functionName, 
                                     string argumentFormat, 
                                     params object[] args) 
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                string strArgs = "";
                try
                {
                    // "Rec", "Open" and "{0}, {1}" with "a.wav" and 3 give "Rec.Open(a.wav, 3)",
                    // and a null format gives "Rec.Open()". A bad format prints the error to the
                    // console and logs empty parentheses.
                    strArgs = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e.ToString());
                }

                // Errors from the logger itself are swallowed, so this call does not throw them
                // into the caller.
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + strArgs + ")");
                }
                catch { }
            }
        }

        internal static void LogEnterC(string loggedParameterInfo = "", 
                                       string ClassName = "", 
                                       [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                try
                {
                    // With the default ClassName the entry starts with a dot, as in ".Play(x=1)".
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch { }
            }
        }

        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // There is no try here, so an exception from the logger reaches the caller.
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        internal static void LogReturn(string ClassName, 
                                      string functionName, 
                                      string argumentFormat = null, 
                                      params object[] args) 
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // The outer try swallows logger errors as LogEnter does, and a null argumentFormat
                // yields "Cls.Fn()".
                try
                {
                    string strArgs = "";
                    try
                    {
                        strArgs = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        System.Console.WriteLine(e.ToString());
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
                // With no arguments the format is logged verbatim, so braces in plain text do not
                // cause a FormatException.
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

        internal static void PublishException(Exception exception)
        {
            // Hands the exception straight to ExceptionManager.Publish, with no level check and no
            // banner.
            ExceptionManager.Publish(exception);
        }
    }
}

/*
 * Provides static logging entry points that route messages through a single module logger obtained
 * once in the static constructor, skipping work unless the matching level is enabled. The static
 * constructor also prepares a one-time startup banner with entry-assembly, OS, user and DPI
 * details. Most entry points call innerLogStartupInfo before their own message, and a shared flag
 * ensures that banner is written only once, at Fatal level. The error methods fall back to the
 * static Logger.LogError when the module logger is null or error logging is disabled, while the
 * other levels simply drop the message.
 */
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec
{
    [ExcludeFromCodeCoverage]
    internal partial class Trace
    {
        /// <summary>
        /// Named after this assembly; every method null-checks it, so a null logger silences all
        /// levels except the error fallback paths.
        /// </summary>
        static private ValdeZa.SpeechExec.Internal.Logging.ILog ModuleLogger = null;
        /// <summary>
        /// Stays empty if building the banner throws, in which case the one-time banner entry is an
        /// empty string.
        /// </summary>
        static private string m_sStartupInfo = "";

        static Trace( )
        {
            // Runs outside the try block below, so only the banner construction is guarded against
            // exceptions.
            ModuleLogger = Logger.GetLogger( typeof(Trace).Assembly.GetName( ).Name );

            try
            {
                Assembly _asm = Assembly.GetEntryAssembly( );
                // GetEntryAssembly returns null when called from unmanaged code, so the executing
                // assembly is used instead.
                _asm = _asm ?? Assembly.GetExecutingAssembly( );

                if(_asm != null)
                {
                    AssemblyName _name = _asm.GetName( );

                    // Any exception from the version, OS-name or DPI helpers is swallowed by the
                    // empty catch, leaving the banner empty; the DPI factor is truncated by the
                    // int cast, so 1.25 prints 125% and 1.255 also prints 125%.
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine
                        + "Entry assembly: " + _name.Name + Environment.NewLine
                        + "File version  : " + _name.Version.ToString( )
                        + $"{Environment.NewLine}OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}"
                        + GetSensitiveInformation( )
                        + $"{Environment.NewLine}DPI scaling   : {(int)(DpiHelper.GetScaleFactor(false) * 100)}%" + Environment.NewLine
                        + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends the machine name and the user as domain and user name joined by a backslash.
        /// </summary>
        private static string GetSensitiveInformation( )
        {
            return Environment.NewLine + "Workstation   : " + Environment.MachineName + Environment.NewLine
                 + "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
        }

        internal static void Log(string message)
        {
            if(ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// CallerMemberName supplies the calling method's name, so calling LogC("done") from Save
        /// logs "Save - done".
        /// </summary>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            if(ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        internal static void LogCBegin([CallerMemberName] string functionName = "")
        {
            if(ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + "BEGIN");
            }
        }

        internal static void LogCEnd([CallerMemberName] string functionName = "")
        {
            if(ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + "END");
            }
        }

        /// <summary>
        /// Returns its argument unchanged so it can wrap a return expression; returning 42 from
        /// Compute logs "Compute return value: 42", and a null value formats as empty text.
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
        /// Debug-level counterpart of the method above, gated on IsDebugEnabled, but it returns
        /// nothing and so cannot wrap a return expression.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }

        private static void innerLogStartupInfo()
        {
            // The flag lives in SELogging.StartupTimeLogFlag, so it is shared with any other code
            // that reads or sets it.
            if(Internal.SELogging.StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                return;
            }

            // Set before writing, so even if the write throws, the banner is not attempted again.
            Internal.SELogging.StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            
            string    logText      = m_sStartupInfo;
            ILog      moduleLogger = ModuleLogger;
            
            if(moduleLogger != null)
            {                
                moduleLogger.Fatal(logText);
            }
        }

        private static void innerLogInfo(string message)
        {
            ILog moduleLogger = ModuleLogger;
            
            if(moduleLogger != null)
            {
                moduleLogger.Info(message);
            }
        }
        private static void innerLogDebug(string message)
        {
            ILog moduleLogger = ModuleLogger;

            if (moduleLogger != null)
            {
                moduleLogger.Debug(message);
            }
        }

        /// <summary>
        /// Gated on its own usage-log switch rather than on the Info level.
        /// </summary>
        internal static void LogUsage(string message)
        {
            if(ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Reflects only the Info level; callers can use it to skip building expensive messages.
        /// </summary>
        internal static bool IsLogEnabled()
        {
            if(ModuleLogger == null || !ModuleLogger.IsInfoEnabled)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Unlike the other levels, warnings do not trigger the startup banner.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if(ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception yields placeholder text and is passed on as null, so no exception
            // details are logged.
            var message = exception?.Message ?? "<no error message provided>";
            LogErrorC(message, exception, functionName);
        }

        /// <summary>
        /// The error line is prefixed with the caller's name, and the full exception text follows
        /// as a separate error entry.
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if(ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);

                if(exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
                return;
            }

            // Fallback when the module logger is missing or error logging is off; only the message
            // reaches Logger.LogError, without the function name or exception.
            Logger.LogError(message);
        }

        internal static void LogError(string message, Exception exception = null)
        {
            if(ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);

                if(exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
                return;
            }

            Logger.LogError(message);
        }
        
        internal static bool IsLogErrorEnabled()
        {
            if(ModuleLogger == null || ! ModuleLogger.IsErrorEnabled)
            {
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// Logs only the formatted exception text; the fallback path hands the exception object
        /// itself to Logger.LogError.
        /// </summary>
        internal static void LogError(Exception ex)
        {
            if(ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
                return;
            }

            Logger.LogError(ex);
        }

        /// <summary>
        /// Formats the arguments into a call signature, so class Cls, function Fn, format "{0},
        /// {1}" and args 3 and "a" log "Cls.Fn(3, a)".
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if(ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                string functionArguments = "";
                try
                {
                    // A null format becomes empty, and a format/argument mismatch is written to
                    // the console, leaving the parentheses empty.
                    functionArguments = String.Format(argumentFormat ?? "", args);
                }
                catch(Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }

                try
                {
                    // Failures inside the logger are swallowed so tracing never interrupts the
                    // caller.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + functionArguments + ")");
                }
                catch(Exception)
                {
                }
            }
        }
        /// <summary>
        /// The caller passes parameter text already formatted; with the default empty class name
        /// the entry reads ".Method(...)".
        /// </summary>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            if(ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// No exception guard here, unlike the overloads that take arguments.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if(ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// With the default null format this logs "Cls.Fn()"; the outer try swallows logger
        /// failures after a format error has already gone to the console.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if(ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                try
                {
                    string functionArguments = "";

                    try
                    {
                        functionArguments = String.Format(argumentFormat ?? "", args);
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + functionArguments + ")");
                }
                catch(Exception)
                {
                }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if(ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                
                // With no arguments, the text is logged verbatim, so braces in a plain message do
                // not reach string.Format and cannot cause a format exception.
                if(args.Length > 0)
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
        /// Uses ExceptionManager's rendering of the exception, the same text the error methods
        /// write.
        /// </summary>
        internal static void LogDebug(Exception ex)
        {
            if(ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        /// <summary>
        /// Hands the exception to ExceptionManager.Publish with no level check and without writing
        /// the startup banner.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

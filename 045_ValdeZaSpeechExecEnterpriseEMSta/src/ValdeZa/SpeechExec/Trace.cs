/*
 * Sends this module's diagnostic output to one logger, fetched in the static constructor and named
 * after this assembly. Most methods check that the logger exists and that the needed level (info,
 * debug, warn, error or usage) is on, then call innerLogStartupInfo before writing. That means a
 * one-time banner with assembly, version, OS, machine, user and DPI data goes ahead of the first
 * entry, for as long as the shared Internal.SELogging.StartupTimeLogFlag is still unset. The error
 * methods fall back to the static Logger.LogError when error logging here is unavailable. The
 * variants with a C in their name take the caller's member name through CallerMemberName.
 */
using System;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal;
using System.Reflection;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using System.Windows;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// All members are static, and the type constructor runs before any of them is first used, so
    /// ModuleLogger and m_sStartupInfo are already set when a logging method reads them.
    /// </summary>
    [ExcludeFromCodeCoverage]  
   //Start Common
    internal class Trace
    {
        /// <summary>
        /// Null until the static constructor assigns it; every method that touches it tests for
        /// null first, except PublishException, which never uses it.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Banner text, built once; it stays empty if building it throws, and then the one-time
        /// banner is an empty entry.
        /// </summary>
        private static string m_sStartupInfo = "";
        //End Common
        static Trace()
        {
            // The logger is keyed by this assembly's short name, so every Trace call in the
            // assembly shares it.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);




            // Any failure while reading version, OS or DPI data is swallowed, because an exception
            // escaping a static constructor would make every later use of Trace throw
            // TypeInitializationException.
            try
            {
                // GetEntryAssembly returns null when there is no managed entry point, so the
                // executing assembly is used instead.
                Assembly _assembly = Assembly.GetEntryAssembly();
                if (_assembly == null)
                    _assembly = Assembly.GetExecutingAssembly();

                if (_assembly != null)
                {
                    // Find the file version
                    AssemblyName assemblyName = _assembly.GetName();

                   
                        // The field is only assigned after the whole string is built, so a throw
                        // partway leaves it empty; the DPI factor is scaled to a percent and
                        // truncated, e.g. 1.25 gives 125%.
                        m_sStartupInfo = Environment.NewLine
                          + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-"            + Environment.NewLine
                          + "Entry assembly: " + assemblyName.Name                  + Environment.NewLine
                          + "File version  : " + assemblyName.Version.ToString()
                          + string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName)
                          + (GetSensitiveInformation())
                          + string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100.0f))
                          + Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + "\n";
                }
            }
            catch
            {
            }
        }
        //Start Common
        private static string GetSensitiveInformation()
        {
            // Returns two more banner lines, each led by a newline: the machine name and the user
            // as domain\name.
            return Environment.NewLine + "Workstation   : " + Environment.MachineName
                + Environment.NewLine + "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
        }
        //End Common
      
        internal static void Log(string message)
        {
            // When the logger is missing or Info is off, nothing is written, not even the banner.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                // The banner comes first so that it precedes the message in the log.
                innerLogStartupInfo();

                innerLogInfo(message);
            }
        }

        //Start Common
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();

                // Prefixes the caller's name, e.g. a call from Start with "ok" writes "Start -
                // ok".
                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// Marks method entry at Info level as "Name - BEGIN"; LogCEnd below writes the matching
        /// "Name - END".
        /// </summary>
        internal static void LogCBegin([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();

                innerLogInfo(functionName + " - BEGIN");
            }
        }

        internal static void LogCEnd([CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();

                innerLogInfo(functionName + " - END");
            }
        }

        /// <summary>
        /// Returns the value unchanged whether or not it was logged, so it can wrap a return
        /// expression: in a method Load, return Trace.LogCWithReturnValuePrefix(3) logs "Load
        /// return value: 3" and returns 3.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled == true)
            {
                innerLogStartupInfo();

                innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
            }

            return message;
        }

        /// <summary>
        /// Debug-level counterpart that returns nothing, so it cannot wrap a return expression.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled == true)
            {
                innerLogStartupInfo();

                innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
            }
        }
        //End Common
        private static void innerLogStartupInfo()
        {
            // The flag lives outside this class, so if other code has already set it the banner is
            // skipped here too.
            if (Internal.SELogging.StartupTimeLogFlag.AssemblyInfoHasBeenLogged == true)
                return;

            // The flag is set before the write, so the banner counts as done even if ModuleLogger
            // is null.
            Internal.SELogging.StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null)
            {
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

        //Start Common
        internal static void LogUsage(string message)
        {
            // Gated by the separate usage-log switch rather than by Info level.
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled == true)
            {
                innerLogStartupInfo();

                ModuleLogger.UsageLog(message);
            }
        }
        //End Common

        internal static bool IsLogEnabled()
        {
            // Checks Info level only, so a true result says nothing about Debug, which LogEnter
            // and LogDebug need.
            if (ModuleLogger == null ||
                !ModuleLogger.IsInfoEnabled)
            {
                return false;
            }

            return true;
        }

        //Start Common
        internal static void LogWarning(string message)
        {
            // Unlike most methods, this neither triggers the startup banner nor falls back to
            // Logger.LogError when warnings are off.
            if (ModuleLogger != null &&
                ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }
        //End Common
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception gives the placeholder text, so the call still logs a line.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }


        /// <summary>
        /// When error logging is off or the logger is missing, only the bare message reaches
        /// Logger.LogError, without the function name or the exception details.
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null &&
                ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.Error(functionName + " - " + message);

                if (exception != null)
                {
                    // Exception details go in a second entry after the summary line.
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                Logger.LogError(message);
            }
        }


        /// <summary>
        /// Same as LogErrorC but without the caller-name prefix.
        /// </summary>
        internal static void LogError(string message, Exception exception = null)
        {
            if (ModuleLogger != null &&
                ModuleLogger.IsErrorEnabled)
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
            if (ModuleLogger == null ||
                ModuleLogger.IsErrorEnabled == false)
            {
                return false;
            }

            return true;
        }

        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null &&
                ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
            {
                // In the fallback, the exception object itself is passed to Logger.LogError.
                Logger.LogError(ex);
            }
        }

        //Start Common
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args) 
        {
            // Debug level; writes Class.Function(args), e.g. the Help class's LogEnter("Help",
            // "Show", "{0}", 5) writes "Help.Show(5)".
            if (ModuleLogger != null &&
                ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                string funArgs = "";

                // If the format and args don't match, string.Format throws; the exception is
                // printed to the console and the entry is logged with empty parentheses.
                try
                {
                    funArgs = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }

                // Failures while writing are ignored, so entry tracing never throws into the
                // caller.
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + funArgs + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Takes parameter text that is already formatted; ClassName defaults to empty, so the
        /// entry then begins with a dot, e.g. ".Start(x=1)".
        /// </summary>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null &&
                ModuleLogger.IsDebugEnabled)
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
        //End Common

        internal static void LogEnter(string ClassName, string functionName) 
        {
            // There is no format step here, so unlike the overload above nothing is caught.
            if (ModuleLogger != null &&
                ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Writes the same Class.Function(args) shape as LogEnter, with no marker for a return; a
        /// null argumentFormat is treated as empty.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null &&
                ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                try
                {
                    string funArgs = "";

                    try
                    {
                        funArgs = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + funArgs + ")");
                }
                catch
                {
                }
            }
        }



        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null &&
                ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // Without args the text is written as it is, so braces in a plain message cannot
                // break string.Format.
                if (args.Length == 0)
                {
                    ModuleLogger.Debug(format);
                }
                else
                {
                    ModuleLogger.Debug(string.Format(format, args));
                }
            }
        }

        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null &&
                ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // Writes the full exception text at Debug level and has no fallback when Debug is
                // off.
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        internal static void PublishException(Exception exception)
        {
            // Skips the module logger and all level checks and hands the exception straight to
            // ExceptionManager.Publish.
            ExceptionManager.Publish(exception);
        }
    }
}

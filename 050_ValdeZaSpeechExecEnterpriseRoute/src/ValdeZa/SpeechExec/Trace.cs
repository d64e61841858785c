namespace ValdeZa.SpeechExec
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using ValdeZa.SpeechExec.Internal;
    using ValdeZa.SpeechExec.Internal.ExceptionManagement;
    using ValdeZa.SpeechExec.Internal.Logging;
    using ValdeZa.SpeechExec.Internal.SELogging;

    /// <summary>
    /// Static helper class for logging purposes.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        /// <summary>
        /// The logger object.
        /// </summary>
        private static ILog ModuleLogger = null;

        /// <summary>
        /// Assembly information about the process where this class is loaded.
        /// </summary>
        private static string m_sStartupInfo = "";

        /// <summary>
        /// Initializes static members of the <see cref="Trace"/> class. 
        /// Static constructor.
        /// </summary>
        static Trace()
        {
            // The logger is named after this assembly, so every message from this class lands in
            // that assembly's log stream; if this returns null, every method below silently logs
            // nothing or falls back to Logger.LogError.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            // Collect runtime information
            try
            {
                // Everything gathered here goes into a single banner string; any exception is
                // swallowed, which leaves the banner empty rather than failing type initialization
                // and making Trace unusable.
                Assembly exeAssembly = Assembly.GetEntryAssembly();

                // for unit tests, the entry assembly may be null --> then use the executing assembly...
                exeAssembly = exeAssembly ?? Assembly.GetExecutingAssembly();

                if (exeAssembly != null)
                {
                    // Version comes from the assembly name, so it reflects the assembly version
                    // rather than the file version attribute despite the label.
                    AssemblyName exeAssemblyName = exeAssembly.GetName();

                    // Collect assembly information about command line process
                    m_sStartupInfo = Environment.NewLine +
                                       "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
                                       "Entry assembly: " + exeAssemblyName.Name + Environment.NewLine +
                                       "File version  : " + exeAssemblyName.Version.ToString() +
                                       string.Format("{0}OS            : {1}, {2}",
                                           Environment.NewLine,
                                           Environment.OSVersion,
                                           OSFriendlyNameHelper.FriendlyName) +
                                       GetSensitiveInformation() +
                                       string.Format("{0}DPI scaling   : {1}%",
                                           Environment.NewLine,
                                           (int)(DpiHelper.GetScaleFactor(false) * 100)) +
                                       Environment.NewLine +
                                       "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
                // Ignore any problems
            }
        }

        /// <summary>
        /// Gets the workstation and user information.
        /// </summary>
        /// <returns>The workstation and user information.</returns>
        private static string GetSensitiveInformation()
        {
            // The machine name, domain and user name are written into the startup banner of every
            // log file, so that banner carries identifying information.
            return Environment.NewLine +
                               "Workstation   : " + Environment.MachineName + Environment.NewLine +
                               "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>
        /// Logs a message using SE.NET trace mechanism
        /// </summary>
        /// <param name="message">message that has to be logged.</param>
        internal static void Log(string message)
        {
            // Info level gates both the startup banner and the message, so with Info disabled
            // neither is written.
            if ((ModuleLogger != null) && (ModuleLogger.IsInfoEnabled))
            {
                // The banner is written before the first real message so the log opens with the
                // runtime context.
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// Logs a message using SE.NET trace mechanism
        /// </summary>
        /// <param name="message">message that has to be logged.</param>
        /// <param name="functionName">helps in tracing function name with this parameter</param>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            // The function name comes from CallerMemberName, so callers should not pass it
            // explicitly; an explicit value replaces the caller's name.
            if ((ModuleLogger != null) && (ModuleLogger.IsInfoEnabled))
            {
                innerLogStartupInfo();
                innerLogInfo($"{functionName} - {message}");
            }
        }

        /// <summary>
        /// Logs a "Begin" message using SE.NET trace mechanism
        /// </summary>
        /// <param name="functionName">helps in tracing function name with this parameter</param>
        internal static void LogCBegin([CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsInfoEnabled))
            {
                innerLogStartupInfo();
                innerLogInfo($"{functionName} - BEGIN");
            }
        }

        /// <summary>
        /// Logs an "End" message using SE.NET trace mechanism
        /// </summary>
        /// <param name="functionName">helps in tracing function name with this parameter</param>
        internal static void LogCEnd([CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsInfoEnabled))
            {
                innerLogStartupInfo();
                innerLogInfo($"{functionName} - END");
            }
        }

        /// <summary>
        /// Logs a return value of the calling function using SE.NET trace mechanism
        /// </summary>
        /// <typeparam name="T">type of the message to be logged</typeparam>
        /// <param name="message">message that has to be logged.</param>
        /// <param name="functionName">helps in tracing function name with this parameter</param>
        /// <returns>the message that has to be logged</returns>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            // The argument is returned unchanged whether or not logging is enabled, so this can
            // wrap a return expression without altering the result.
            if ((ModuleLogger != null) && (ModuleLogger.IsInfoEnabled))
            {
                innerLogStartupInfo();
                innerLogInfo($"{functionName} return value: {message}");
            }

            return message;
        }

        /// <summary>
        /// Logs a return value of the calling function using SE.NET trace mechanism
        /// on Debug level.
        /// </summary>
        /// <typeparam name="T">type of the message to be logged</typeparam>
        /// <param name="message">message that has to be logged.</param>
        /// <param name="functionName">helps in tracing function name with this parameter</param>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            // Unlike the Info variant this returns nothing, so it cannot wrap a return expression.
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                innerLogDebug($"{functionName} return value: {message}");
            }
        }
        
        /// <summary>
        /// Logs the startup info only once per application.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            // The flag lives on StartupTimeLogFlag, not on this class, so the banner appears once
            // per process even if several assemblies share the flag; the check and set are not
            // atomic, so two threads can both write it.
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                return;
            }

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            if (ModuleLogger != null)
            {
                // Fatal level is used so the banner is written whatever threshold is configured,
                // as long as any logging reaches the appender.
                ModuleLogger.Fatal(m_sStartupInfo);
            }
        }

        /// <summary>
        /// Inner method to log Info message
        /// </summary>
        /// <param name="message">The string to be logged.</param>
        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Info(message);
            }
        }

        /// <summary>
        /// Inner method to log debug messages.
        /// </summary>
        /// <param name="message">The string to be logged.</param>
        private static void innerLogDebug(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Debug(message);
            }
        }

        /// <summary>
        /// Logs the usage events provided to it
        /// </summary>
        /// <param name="message">Message that has to be logged on Usage controls stream</param>
        internal static void LogUsage(string message)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsUsageLogEnabled))
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Check if TraceLog flag is enabled. Check this first in code before making other calls related to logging
        /// </summary>
        /// <returns>True or false</returns>
        internal static bool IsLogEnabled()
        {
            // Reports Info level only; Debug-only or Error-only checks need their own properties.
            if ((ModuleLogger == null) || (!ModuleLogger.IsInfoEnabled))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Logs warning messages
        /// </summary>
        /// <param name="message">message that has to be logged.</param>
        internal static void LogWarning(string message)
        {
            // Unlike the other writers this does not emit the startup banner, so a warning may be
            // the first line with no banner before it.
            if ((ModuleLogger != null) && (ModuleLogger.IsWarnEnabled))
            {
                ModuleLogger.Warn(message);
            }
        }

        /// <summary>
        /// Creates an error argument, for writing to the log. Typical use is from the catch block inside a method
        /// </summary>
        /// <param name="exception">The exception caused in the caller.</param>
        /// <param name="functionName">Name of the function where the exception is handled</param>
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception still produces an entry, with a placeholder text, instead of
            // throwing.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        /// <summary>
        /// Logs an error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="functionName">Name of the function where the exception is handled</param>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            // When Error level is off or there is no module logger, the message goes to the global
            // Logger instead, so errors are never dropped; the function name and exception details
            // are lost on that path.
            if ((ModuleLogger != null) && (ModuleLogger.IsErrorEnabled))
            {
                innerLogStartupInfo();
                ModuleLogger.Error($"{functionName} - {message}");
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
        /// Logs an error message and an optional exception.
        /// </summary>
        /// <param name="message">message that has to be logged.</param>
        /// <param name="exception">Exception that has to be logged.</param>
        internal static void LogError(string message, Exception exception = null)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsErrorEnabled))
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
        /// Checks whether error logging is enabled.
        /// </summary>
        /// <returns>True or False</returns>
        internal static bool IsLogErrorEnabled()
        {
            if ((ModuleLogger == null) || (!ModuleLogger.IsErrorEnabled))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Logs error/exception when an untrapped exception is caught
        /// </summary>
        /// <param name="ex">The exception caught</param>
        internal static void LogError(Exception ex)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsErrorEnabled))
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
        /// Logs that the function or method is being called
        /// </summary>
        /// <param name="ClassName">Name of the class within which the log is implemented</param>
        /// <param name="functionName">Function Name within the class</param>
        /// <param name="argumentFormat">format of the arguments to be logged</param>
        /// <param name="args">the values of the arguments in same sequence as in the argumentFormat</param>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                string argumentValues = string.Empty;
                try
                {
                    // A bad format string or a mismatched argument count is caught so that tracing
                    // never throws into the caller; the call is still logged with empty arguments.
                    argumentValues = string.Format(argumentFormat ?? string.Empty, args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + argumentValues + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The caller passes the parameter text already formatted, which avoids the format-string
        /// failure handled in LogEnter.
        /// </summary>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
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
        /// Logs that the function or method is being called (overload)
        /// </summary>
        /// <param name="ClassName">Name of the class within which the log is implemented</param>
        /// <param name="functionName">Function Name within the class</param>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Logs that the function or method is returning to the caller function
        /// </summary>
        /// <param name="ClassName">Name of the class within which the log is implemented</param>
        /// <param name="functionName">Function Name within the class</param>
        /// <param name="argumentFormat">format of the arguments to be logged (if any)</param>
        /// <param name="args">the values of the arguments in same sequence as in the argumentFormat</param>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                try
                {
                    string argumentValues = string.Empty;
                    try
                    {
                        // Same guard as in LogEnter: formatting errors go to the console and the
                        // entry is written with empty arguments.
                        argumentValues = string.Format(argumentFormat ?? string.Empty, args);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + argumentValues + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Logs messages at debug level
        /// </summary>
        /// <param name="format">Format of the message</param>
        /// <param name="args">any arguments that maybe within the format</param>
        internal static void LogDebug(string format, params object[] args)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                // With no args the text is logged as-is, so braces in a plain message do not make
                // string.Format throw.
                if (args.Length != 0)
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
        /// LogS exception is logged on the log stream that is used to log Debug level messages
        /// </summary>
        /// <param name="ex">the exception instance</param>
        internal static void LogDebug(Exception ex)
        {
            if ((ModuleLogger != null) && (ModuleLogger.IsDebugEnabled))
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        /// <summary>
        /// Publishes the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        internal static void PublishException(Exception exception)
        {
            // Delegates entirely to ExceptionManager; the level checks used elsewhere in this
            // class do not apply.
            ExceptionManager.Publish(exception);
        }
    }
}

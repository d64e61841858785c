namespace ValdeZa.SpeechExec {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using ValdeZa.SpeechExec.Internal;
    using ValdeZa.SpeechExec.Internal.ExceptionManagement;
    using ValdeZa.SpeechExec.Internal.Logging;
    using SECommon = ValdeZa.SpeechExec;
    using ValdeZa.SpeechExec.Internal.SELogging;

    /// <summary>
    /// The Trace class wraps the call of the <see cref="ValdeZa.SpeechExec.Internal.Logging.ILog"/> interface into static methods, representing a layer for easy-to-use tracing in the SpeechExec namespace implementations.
    /// Furthermore it adds boilerplate reflection information and general methods to trace in functions using CallerMemberName.
    /// It also adds a single-call Entering method, that reduces the number of calls tracing incurs on all implementations.
    /// </summary>
    /// <example>
    /// Example:
    /// <code>
    /// Trace.Log("TEST");
    /// Trace.LogUsage("TEST");
    /// Trace.LogError("TEST");
    /// Trace.LogError(new Exception("this is an error"));
    /// Trace.LogError("runtime error:", new Exception("this is an error"));
    /// Trace.LogWarning("TEST");
    /// </code>
    /// </example>
    /// <remarks>
    /// Context is resolved using <see cref="System.Reflection.Assembly.GetEntryAssembly()"/>, on null it resolves that using <see cref="System.Reflection.Assembly.GetExecutingAssembly()" />.
    /// </remarks>
    [ExcludeFromCodeCoverage]
    internal class Trace {
        /// <summary>
        /// initial binding to static properties
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Stays empty if the entry and executing assemblies both fail to resolve or building the
        /// banner throws, so the one-time banner is then logged as an empty message.
        /// </summary>
        private static string m_sStartupInfo = "";

        /// <summary>
        /// static constructor that is called upon first call
        /// </summary>
        static Trace() {
            // bind static variables here
            
            ModuleLogger = SECommon.Internal.Logging.Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            // getting assembly info in order to make it the first in the trace
            try {
                // get the entry assembly
                var assemblyInfo = System.Reflection.Assembly.GetEntryAssembly();

                // resolve it to the static executing assembly
                assemblyInfo = assemblyInfo ?? System.Reflection.Assembly.GetExecutingAssembly();

                // GetExecutingAssembly is the fallback for hosts with no managed entry assembly,
                // such as COM or unmanaged callers, where GetEntryAssembly returns null.
                if (assemblyInfo != null) {
                    var assemblyName = assemblyInfo.GetName();
                    // The banner is built once here and written lazily by innerLogStartupInfo, so
                    // any exception from version, OS name or DPI lookup is caught below and leaves
                    // the banner empty.
                    m_sStartupInfo = System.Environment.NewLine +
                               "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + System.Environment.NewLine +
                               "Entry assembly: " + assemblyName.Name + System.Environment.NewLine +
                               "File version  : " + assemblyName.Version.ToString() +
                               $"{System.Environment.NewLine}OS            : {System.Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}" +
                               GetSensitiveInformation() +
                               $"{System.Environment.NewLine}DPI scaling   : {(int)(DpiHelper.GetScaleFactor(false) * 100)}%" + System.Environment.NewLine +
                               "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch {
                // Continue as if we didn't happen, there's nothing we can do...
            }
        }

        /// <summary>
        /// Adds the machine name and domain-qualified user name to the startup banner, so every log
        /// that emits the banner holds this identifying data.
        /// </summary>
        private static string GetSensitiveInformation() {
            return System.Environment.NewLine +
                   "Workstation   : " + System.Environment.MachineName + System.Environment.NewLine +
                   "User name     : " + System.Environment.UserDomainName + "\\" + System.Environment.UserName;
        }

        /// <summary>
        /// Logging function - developers can use this to log the trace.  <see cref="innerLogInfo"/> is called, which logs the content at info level.
        /// </summary>
        /// <param name="message">the message to be logged</param>
        internal static void Log(string message) {
            // default 'INFO' frame
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                // The banner is written before the first message so it appears at the top of the
                // log, but only once per process because of the shared flag.
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// Logging that prefixes string with the caller function name.
        /// </summary>
        /// <remarks>
        /// Example: Log("{message}");
        /// Gets passed in the caller function name: <b>CallingWebRequest</b>
        /// Output: <b>CallingWebRequest - {message}</b>
        /// </remarks>
        /// <param name="message"></param>
        /// <param name="functionName"></param>
        internal static void LogC(string message, [CallerMemberName] string functionName = "") {
            // Both the banner and the message are skipped when info level is off, so nothing is
            // formatted for disabled levels.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// Logging the start of a function, logs a message indicating a function has been called.
        /// This is typically called either at the start or call of the given function, 
        /// not to be confused with <see cref="LogEnter(string, string, string, object[])"/>, which logs debug level parameter info
        /// </summary>
        /// <param name="functionName"></param>
        internal static void LogCBegin([CallerMemberName] string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }

        /// <summary>
        /// Logging the exit of a function, logs a message indicating the end a function has been called.
        /// </summary>
        /// <param name="functionName"></param>
        internal static void LogCEnd([CallerMemberName] string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }

        /// <summary>
        /// Logging method for debugging and that adds the calling function as a prefix to the message.
        /// The purpose is to be used with return statements in order to make sure we know to which method/function the return value actually belongs to.
        /// 
        /// Doing <code>return LogCWithReturnValuePrefix("TRUE");</code> results in <code>Function name return value: TRUE</code> being produced as a log.
        /// </summary>
        /// <typeparam name="T">the type of the message and returned value</typeparam>
        /// <param name="message">the message to return and log</param>
        /// <param name="functionName">(defaults to compiler detection) the calling function's name</param>
        /// <returns>the <paramref name="message"/> parameter, so this can be used to return a variable</returns>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo($"{functionName} return value: {message}");
            }
            return message;
        }

        /// <summary>
        /// Debug-level variant that logs but returns nothing, unlike LogCWithReturnValuePrefix, so
        /// it cannot be used inline in a return statement.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                innerLogDebug($"{functionName} return value: {message}");
            }
        }

        /// <summary>
        /// The flag lives on StartupTimeLogFlag rather than on this class, so whichever component
        /// logs first emits the banner once for all that share the flag.
        /// </summary>
        private static void innerLogStartupInfo() {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged) {
                return;
            }

            // Set the flag
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null) {
                // Log the version information
                ModuleLogger.Fatal(m_sStartupInfo);
            }
        }

        private static void innerLogInfo(string message) {
            if (null != ModuleLogger) {
                ModuleLogger.Info(message);
            }
        }

        private static void innerLogDebug(string message) {
            if (null != ModuleLogger) {
                ModuleLogger.Debug(message);
            }
        }

        /// <summary>
        /// Calls <see cref="ValdeZa.SpeechExec.Internal.Logging.ILog.UsageLog(object)"/> with the specified parameter
        /// </summary>
        /// <param name="message">Message to be logged</param>
        internal static void LogUsage(string message) {
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled) {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Determines whether or not the Trace.Log() method will actually log anything depending upon the logging level settings.
        /// </summary>
        /// <returns>Boolean value.</returns>
        internal static bool IsLogEnabled() {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Logs the specified message at warning level
        /// </summary>
        /// <param name="message">message to be logged</param>
        internal static void LogWarning(string message) {
            // Warnings never trigger the startup banner, so a log holding only warnings has no
            // environment header.
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled) {
                ModuleLogger.Warn(message);
            }
        }

        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "") {
            // A null exception is still logged, with a placeholder message in place of its text.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }

        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            } else {
                // When error level is off or no logger was created, the message goes to the static
                // fallback logger and the exception details are dropped.
                Internal.Logging.Logger.LogError(message);
            }
        }

        /// <summary>
        /// Logs the specified message at error level, followed by the details of the exception if one is given
        /// </summary>
        /// <param name="message">Message to be logged</param>
        /// <param name="exception">Exception object</param>
        internal static void LogError(string message, Exception exception = null) {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Error(message);

                if (exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            } else {
                // Same fallback as LogErrorC: only the message reaches the static logger, not the
                // exception string.
                Internal.Logging.Logger.LogError(message);
            }
        }

        /// <summary>
        /// Determines whether or not the Trace.LogError() method will actually log anything depending upon the logging level settings.
        /// </summary>
        /// <returns>Boolean value.</returns>
        internal static bool IsLogErrorEnabled() {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                return true;
            }
            return false;
        }

        internal static void LogError(Exception ex) {
            if (null != ModuleLogger && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            } else {
                // Unlike the string overloads, this fallback passes the whole exception on.
                Internal.Logging.Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Helper function that contains code common to all LogEnter()/LogReturn() function pairs.
        /// If we can't trace, don't do the work.
        /// </summary>
        /// <param name="ClassName">the name of the class where we are calling this function from, which we have to pass in since it's not possible to retrieve the class with reflection if the caller is a static function.</param>
        /// <param name="functionName">the name of the function.</param>
        /// <param name="argumentFormat">the format of the parameter output, on null "" is used.</param>
        /// <param name="args">the data we want to emit.</param>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args) {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();

                var textToLog = "";

                try {
                    // A null format is treated as empty, giving "Class.Func()"; a format that does
                    // not match args falls back to an empty argument list, with the error written
                    // to the console instead of the log.
                    textToLog = string.Format(argumentFormat ?? "", args);
                } catch (Exception e) {
                    System.Console.WriteLine(e.ToString());
                }

                // Failures in the logger itself are swallowed so tracing can never throw into the
                // caller.
                try {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + textToLog + ")");
                }
                catch {
                    // Continue as if we didn't happen, there's nothing we can do...
                }
            }
        }

        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();

                try {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                } catch {
                    // Continue as if we didn't happen, there's nothing we can do...
                }
            }
        }

        internal static void LogEnter(string ClassName, string functionName) {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        /// Entry of a caller that passes no names; the function name comes from the compiler.
        /// </summary>
        internal static void LogEnter([CallerMemberName] string functionName = "") {
            LogEnter("", functionName);
        }

        /// <summary>
        /// Entry of a caller that passes only a class name (may be null) and one formatted argument.
        /// </summary>
        internal static void LogEnter(string ClassName, string argumentFormat, object arg) {
            LogEnter(ClassName ?? "", "", argumentFormat, arg);
        }

        /// <summary>
        /// Output uses the same "Class.Func(args)" shape as LogEnter, so exits and entries can only
        /// be told apart by their order in the log.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args) {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                try
                {
                    var textToLog = "";

                    try
                    {
                        textToLog = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        System.Console.WriteLine(e.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + textToLog + ")");
                }
                catch {
                    // Continue as if we didn't happen, there's nothing we can do...
                }
            }
        }

        /// <summary>
        /// Wraps <see cref="ILog.Debug(object)"/>, logging with formatting. Allows for using string.Format canonical forms so the encompassing object doesn't need to do string.Format()
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        internal static void LogDebug(string format, params object[] args) {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                // Without args the text is logged as-is, so braces in a plain message never reach
                // string.Format; a null args array throws here.
                if (args.Length > 0) {
                    ModuleLogger.Debug(string.Format(format, args));
                } else {
                    ModuleLogger.Debug(format);
                }
            }
        }

        /// <summary>
        /// Wraps <see cref="ILog.Debug(object)"/>, logging exception details
        /// </summary>
        /// <param name="ex"></param>
        internal static void LogDebug(System.Exception ex) {
            if (null != ModuleLogger && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        /// <summary>
        /// Goes straight to ExceptionManager and ignores the logger level checks used elsewhere in
        /// this class.
        /// </summary>
        internal static void PublishException(Exception exception) {
            ExceptionManager.Publish(exception);
        }
    }
}

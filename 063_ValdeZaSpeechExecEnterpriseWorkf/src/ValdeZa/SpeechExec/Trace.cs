/*
 * Static logging facade over one module logger named after this assembly. Each method checks that
 * the logger exists and that its level is enabled, writes a one-time startup banner through
 * innerLogStartupInfo, and then formats and writes its message. The C-suffixed variants receive
 * the caller's member name through CallerMemberName. The banner, built in the static constructor,
 * describes the entry assembly, operating system, machine, user and display scaling. The error
 * methods fall back to Logger.LogError when the module logger is missing or has error logging
 * disabled.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec {
    #region IMPLEMENTATION


    /// <summary>
    /// Log helper functions are defined here
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace {
        
        #region CLASS INSTANCES
        static ILog ModuleLogger = null;
        static string m_sStartupInfo = "";
        #endregion CLASS INSTANCES
        #region Static Methods
        static Trace() {
            // The logger is obtained before the banner is built, so logging still works if
            // building the banner fails below.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            try {
                Assembly Entry = Assembly.GetEntryAssembly();
                // GetEntryAssembly returns null when the process has no managed entry point, so
                // the executing assembly is used instead.
                if (Entry == null) {
                    Entry = Assembly.GetExecutingAssembly();
                }

                if (Entry != null) {
                    //General Assembly Info
                    AssemblyName Name = Entry.GetName();
                    // Any failure while building this text, such as in the OS or DPI helpers or a
                    // missing version, is swallowed by the catch below, and the banner keeps its
                    // initial value.
                    m_sStartupInfo = Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine + "Entry assembly: " + Name.Name + Environment.NewLine + "File version  : " + Name.Version.ToString() + string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) + GetSensitiveInformation() + string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100)) + Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch {
                // ignore errors
            }
        }

        static string GetSensitiveInformation() {
            return Environment.NewLine + "Workstation   : " + Environment.MachineName + Environment.NewLine + "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
        }
        #endregion Static Methods
        #region Functions
       
        internal static void Log(string message) {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// Prefixes the message with the calling member's name, so a call made from Start is logged
        /// as "Start - message".
        /// </summary>
        internal static void LogC(string message,[CallerMemberName]string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - " + message);
            }
        }
        internal static void LogCBegin([CallerMemberName]string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - BEGIN");
            }
        }
        internal static void LogCEnd([CallerMemberName]string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo(functionName + " - END");
            }
        }
        /// <summary>
        /// Returns its argument unchanged so it can wrap a return expression, logging "Name return
        /// value: value" at info level along the way.
        /// </summary>
        internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName]string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled) {
                innerLogStartupInfo();
                innerLogInfo(String.Format("{0} return value: {1}", functionName, message));
            }
            return message;
        }

        /// <summary>
        /// Debug-level counterpart that writes the same text but returns nothing.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName]string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                innerLogDebug(String.Format("{0} return value: {1}", functionName, message));
            }
            
        }
        private static void innerLogStartupInfo() {
            // Only the first call that gets this far writes the banner; the flag is set before
            // writing, so a failed write is not retried.
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged) {
                return;
            }

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null) {
                // using FATAL level here to force all SpeechExec's startup 
                // logs to be present in a logfile despite on configuration 
                // settings
                ModuleLogger.Fatal(m_sStartupInfo);
            }
        }
        private static void innerLogInfo(string message) {
            if (ModuleLogger != null) {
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
        /// Gated by the logger's usage-log setting, independently of the info level.
        /// </summary>
        internal static void LogUsage(string message) {
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled) {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Reports only the info level; debug and error enablement can differ from it.
        /// </summary>
        internal static bool IsLogEnabled() {
            if (ModuleLogger == null || !ModuleLogger.IsInfoEnabled) { return false; }
            return true;

        }
        /// <summary>
        /// Unlike the other entry points, this method writes no startup banner.
        /// </summary>
        internal static void LogWarning(string message) {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled) {
                ModuleLogger.Warn(message);
            }
        }

        internal static void LogErrorC(Exception exception, [CallerMemberName]string functionName = "") {
            // A null exception still produces an entry, using a fixed placeholder message.
            LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
        }
        internal static void LogErrorC(string message,Exception exception = null, [CallerMemberName]string functionName = "") {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName + " - " + message);
                if (exception != null) {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else {
                // The fallback receives only the message; the exception details and the caller
                // name are dropped.
                Logger.LogError(message);
            }
        }
        internal static void LogError(string message, Exception exception = null) {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                if (exception != null) {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else {
                Logger.LogError(message);
            }
        }
        internal static bool IsLogErrorEnabled() {
            if (ModuleLogger == null || !ModuleLogger.IsErrorEnabled) {
                return false;
            }
            return true;
        }
        internal static void LogError(Exception ex) {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else {
                // Here the fallback receives the exception itself.
                Logger.LogError(ex);
            }
        }
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args) {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                string arguments = "";
                // A null format yields empty arguments. A malformed format is reported on the
                // console, and the entry is still logged with empty parentheses, as in
                // Class.Method().
                try { arguments = String.Format(argumentFormat ?? "", args); }
                catch (Exception ex) { Console.WriteLine(ex.ToString()); }
                try { ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")"); }
                catch {
                    // ignore errors
                }
            }
        }
        /// <summary>
        /// Both strings default to empty, so a bare LogEnterC() called from Start logs ".Start()".
        /// </summary>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName]string functionName = "")  {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                try { ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")"); }
                catch {
                    // ignore errors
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
        /// Produces the same Class.Method(args) text as LogEnter at debug level; nothing in the
        /// output marks it as a return.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args) {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                try {
                    string arguments = "";
                    try { arguments = String.Format(argumentFormat ?? "", args); }
                    catch (Exception ex) { Console.WriteLine(ex.ToString()); }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")"); }
                catch {
                    // ignore errors
                }
            }
        }
        internal static void LogDebug(string format, params object[] args) {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                // Formats only when arguments are given, so a message containing braces but no
                // arguments is logged verbatim instead of throwing a FormatException.
                if (args.Length > 0) {
                    ModuleLogger.Debug(String.Format(format, args));
                }
                else {
                    ModuleLogger.Debug(format);
                }
            }
        }
        internal static void LogDebug(Exception ex) {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled) {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }
        internal static void PublishException(Exception exception) {
            // Passes the exception straight to ExceptionManager.Publish, without any logger or
            // level check.
            ExceptionManager.Publish(exception);
        }
        #endregion Functions
    }
    #endregion IMPLEMENTATION
}

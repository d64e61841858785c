/*
 * Static logging facade over one ILog obtained for the assembly name. The level methods check that
 * the logger exists and that the matching level is enabled before formatting anything. Most of
 * them first call innerLogStartupInfo, which writes a banner once, guarded by StartupTimeLogFlag;
 * the banner holds the entry assembly, version, OS, machine, user and DPI scaling. Error methods
 * fall back to Logger.LogError when the module logger is missing or error logging is off, while
 * the Info, Debug, Warn and usage methods then write nothing.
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
    [ExcludeFromCodeCoverage] // called from all kind of places (asynch), not ignored in logging, because that logging part would end up wit ha lot of small statements in the log
    internal class Trace
    {
        /// <summary>
        /// Set only in the static constructor. While it is null, every method except the error ones
        /// writes nothing.
        /// </summary>
        private static ILog ModuleLogger = null;
        /// <summary>
        /// Filled once by the static constructor. Any exception there is swallowed and leaves it
        /// empty.
        /// </summary>
        private static string m_sStartupInfo = "";

        static Trace()
        {
            // The logger is looked up by the name of the assembly that contains Trace, not by the
            // entry assembly's name.
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            try
            {
                Assembly assemblyInfo = Assembly.GetEntryAssembly();
                // GetEntryAssembly can return null, for example when called from unmanaged code,
                // so the executing assembly is used instead.
                assemblyInfo = assemblyInfo ?? Assembly.GetExecutingAssembly();
                if (assemblyInfo != null)
                {
                    AssemblyName assemblyNameInfo = assemblyInfo.GetName();
                    // The DPI line multiplies the scale factor by 100 and truncates it to an int:
                    // 1.25 gives 125% and 1.5 gives 150%.
                    m_sStartupInfo = Environment.NewLine +
                                     "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
                                     "Entry assembly: " + assemblyNameInfo.Name + Environment.NewLine +
                                     "File version  : " + assemblyNameInfo.Version + $"{Environment.NewLine}OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}" +
                                     GetSensitiveInformation() +
                                     $"{Environment.NewLine}DPI scaling   : {(int)(DpiHelper.GetScaleFactor(false) * 100)}%" + Environment.NewLine +
                                     "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
                // ignore 
            }
        }

        private static string GetSensitiveInformation()
        {
            return Environment.NewLine +
                   "Workstation   : " + Environment.MachineName + Environment.NewLine +
                   "User name     : " + Environment.UserDomainName + @"\" + Environment.UserName;
        }
        

        internal static void Log(string message)
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsInfoEnabled)
                {
                    innerLogStartupInfo();
                    innerLogInfo(message);
                }
        }


        /// <summary>
        /// CallerMemberName fills functionName at compile time, so a call from OnStart logs
        /// "OnStart - message".
        /// </summary>
        internal static void LogC(string message, [CallerMemberName]  string functionName = "")
        {

            if (ModuleLogger != null)
                if (ModuleLogger.IsInfoEnabled)
                {
                    innerLogStartupInfo();
                   innerLogInfo(functionName +" - "+ message);
                }
        }

        internal static void LogCBegin([CallerMemberName]  string functionName = "")
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsInfoEnabled)
                {
                    innerLogStartupInfo();
                   innerLogInfo(functionName + " - BEGIN");
                }
        }

        internal static void LogCEnd([CallerMemberName]  string functionName = "")
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsInfoEnabled)
                {
                    innerLogStartupInfo();
                   innerLogInfo(functionName + " - END");
                }
        }


        /// <summary>
        /// Logs at Info, and the Debug variant below differs only in level. For example, a return
        /// of 3 from GetCount logs "GetCount return value: 3".
        /// </summary>
        internal static void LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsInfoEnabled)
                {
                    innerLogStartupInfo();
                    innerLogInfo($"{functionName} return value: {message}");
                }
        }

        internal static void LogDebugCWithReturnValuePrefix<T>(T message, 
            [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsDebugEnabled)
                {
                    innerLogStartupInfo();
                    innerLogDebug($"{functionName} return value: {message}");
                }
        }

        /// <summary>
        /// The flag is checked and set before anything is written, so only the first call that
        /// reaches this method writes the banner; later calls return at once. The banner goes out
        /// through Fatal, not Info.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
                return;

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            // ReSharper disable once HeuristicUnreachableCode
            if (ModuleLogger != null) ModuleLogger.Fatal(m_sStartupInfo);
        }

        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null) ModuleLogger.Info(message);
        }

        private static void innerLogDebug(string message)
        {
            if (ModuleLogger != null) ModuleLogger.Debug(message);
        }

        internal static void LogUsage(string message)
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsUsageLogEnabled)
                {
                    innerLogStartupInfo();
                    ModuleLogger.UsageLog(message);
                }
        }

        /// <summary>
        /// Reports only the Info level, so Debug output can still be off when this returns true.
        /// </summary>
        internal static bool IsLogEnabled()
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
                return true;

            return false;
        }

        /// <summary>
        /// Unlike the other writers, it does not trigger the startup banner.
        /// </summary>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsWarnEnabled)
                {
                    ModuleLogger.Warn(message);
                }
        }

        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception logs "<no error message provided>" and no exception details.
            var message = exception?.Message ?? "<no error message provided>";

            LogErrorC(message, exception, functionName);
        }

        /// <summary>
        /// The exception text from ExceptionManager is added only on the module logger path. The
        /// fallback Logger.LogError receives just the message.
        /// </summary>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName]  string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(functionName +" - "+ message);
                if (exception != null)
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
                Logger.LogError(message);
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
                Logger.LogError(message);
        }

        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
                return true;

            return false;
        }

        /// <summary>
        /// In this overload, the fallback passes the whole exception to Logger.LogError.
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

        /// <summary>
        /// A failing string.Format is printed to the console and leaves the argument text empty. So
        /// LogEnter("A", "B", "{0}", 5) logs "A.B(5)", while a bad format logs "A.B()". Exceptions
        /// from the logger itself are swallowed.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsDebugEnabled)
                {
                    innerLogStartupInfo();
                    string s = "";
                    try
                    {
                        s = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception fex)
                    {
                        Console.WriteLine(fex.ToString());
                    }
                    try
                    {
                        ModuleLogger.Debug(ClassName + "." + functionName + "(" + s + ")");
                    }
                    catch
                    {
                    }
                }
        }

        /// <summary>
        /// With no ClassName the line starts with a dot, for example ".OnStart()" when called from
        /// OnStart without arguments.
        /// </summary>
        internal static void LogEnterC(string loggedParameterInfo= "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsDebugEnabled)
                {
                    innerLogStartupInfo();

                    try
                    {
                        ModuleLogger.Debug(ClassName+"."+ functionName+"("+loggedParameterInfo + ")");
                    }
                    catch
                    {
                    }
                }
        }

        /// <summary>
        /// Writes the fixed form ClassName.functionName(), and unlike the other LogEnter overloads
        /// it does not catch logger exceptions.
        /// </summary>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsDebugEnabled)
                {
                    innerLogStartupInfo();
                    ModuleLogger.Debug(ClassName + "." + functionName + "()");
                }
        }

        /// <summary>
        /// Uses the same format handling and output shape as the formatted LogEnter.
        /// </summary>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsDebugEnabled)
                {
                    innerLogStartupInfo();
                    try
                    {
                        string s = "";
                        try
                        {
                            s = string.Format(argumentFormat ?? "", args);
                        }
                        catch (Exception fex)
                        {
                            Console.WriteLine(fex.ToString());
                        }

                        ModuleLogger.Debug(ClassName + "." + functionName + "(" + s + ")");
                    }
                    catch
                    {
                    }
                }
        }

        /// <summary>
        /// Without args the text is logged verbatim, so a message containing braces such as "{x}"
        /// does not throw a FormatException.
        /// </summary>
        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsDebugEnabled)
                {
                    innerLogStartupInfo();
                    if (args.Length > 0)
                        ModuleLogger.Debug(string.Format(format, args));
                    else
                        ModuleLogger.Debug(format);
                }
        }

        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null)
                if (ModuleLogger.IsDebugEnabled)
                {
                    innerLogStartupInfo();
                    ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
                }
        }

        /// <summary>
        /// Skips the level checks and the banner, and hands the exception straight to
        /// ExceptionManager.Publish.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}

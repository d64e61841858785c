using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// Speech Exec tracing functions (Logging and Usage Reporting)
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class Trace
	{       
		/// <summary>
		/// Stays null if Logger.GetLogger returns null, and then every method below writes nothing
		/// through it.
		/// </summary>
		private static ILog ModuleLogger = null;
		private static string m_sStartupInfo = "";

		static Trace()
		{
			// The logger is named after this assembly, so every module that includes this file
			// logs under its own name.
			ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

			try
			{
				// GetEntryAssembly can return null, for example when called from unmanaged code,
				// so the executing assembly is used instead.
				Assembly entryAss = Assembly.GetEntryAssembly();
				if (entryAss == null)
				{
					entryAss = Assembly.GetExecutingAssembly();
				}

				if (entryAss != null)
				{
					AssemblyName aname = entryAss.GetName();

					// The banner is built once and written by innerLogStartupInfo before the first
					// message in the process.
					m_sStartupInfo =
					   Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
						  "Entry assembly: " + aname.Name + Environment.NewLine +
						  "File version  : " + aname.Version + $"{Environment.NewLine}OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}" +
					GetSensitiveInformation() +
					$"{Environment.NewLine}DPI scaling   : {(int)(DpiHelper.GetScaleFactor(false) * 100)}%" +
																	   Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + "\n";
				}
			}
			catch
			{
				// this constructor should never fail just because we fail to layout some startup info
			}
		}

		private static string GetSensitiveInformation()
		{
			return Environment.NewLine + $"Workstation   : {Environment.MachineName}" + Environment.NewLine 
			                           + $"User name     : {Environment.UserDomainName}\\{Environment.UserName}";
		}
		/// <summary>
		/// Logs a message into the application event log
		/// </summary>
		/// <param name="message">the message to log</param>
		internal static void Log(string message)
		{
			// Writes nothing when info logging is off, and then the startup banner also stays
			// unwritten.
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
                innerLogStartupInfo();

                innerLogInfo(message);
            }
		}

		/// <summary>
		/// Logs a message into the application event log
		/// </summary>
		/// <param name="message">the message to log</param>
		internal static void LogC(string message, [CallerMemberName]string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - " + message);
			}
		}

		/// <summary>
		/// Logs a message into the application event log
		/// </summary>
		/// <param name="message">the message to log</param>
		internal static void LogCBegin([CallerMemberName]string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - BEGIN");
			}
		}

		/// <summary>
		/// Logs a message into the application event log
		/// </summary>
		/// <param name="message">the message to log</param>
		internal static void LogCEnd([CallerMemberName]string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - END");
			}
		}

		/// <summary>
		/// Logs a message into the application event log
		/// </summary>
		/// <param name="message">the message to log</param>
		internal static void LogCWithReturnValuePrefix<T>(T message, [CallerMemberName]string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " return value: " + message);
			}
		}

		/// <summary>
		/// Same as LogCWithReturnValuePrefix but at debug level, so it only writes when debug
		/// logging is enabled.
		/// </summary>
		internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				innerLogDebug(functionName + " return value: " + message);
			}
		}

        /// <summary>
        /// The flag is set before writing, so the banner is tried only once even if the write
        /// fails.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
                return;

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
            if (ModuleLogger != null)
            {
                // The banner is written at Fatal level so it appears at any configured log level.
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

        /// <summary>
        /// Logs a usage entry in the usage log
        /// </summary>
        /// <param name="message">the usage log message</param>
        internal static void LogUsage(string message)
		{
            // Usage entries go through a separate switch from the diagnostic levels, but still
            // trigger the startup banner.
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.UsageLog(message);
            }
        }

		/// <summary>
		/// Checks if the diagnostic log is enabled
		/// </summary>
		/// <returns>true to indicate that logging is enabled</returns>
		internal static bool IsLogEnabled()
		{
			bool bResult = false;
			bResult = (ModuleLogger != null && ModuleLogger.IsInfoEnabled);
			return bResult;
		}

		/// <summary>
		/// Logs a message as a warning
		/// </summary>
		/// <param name="message">the message to log</param>
		internal static void LogWarning(string message)
		{
			// Warnings never write the startup banner.
			if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
			{				
				ModuleLogger.Warn(message);
			}
		}

		/// <summary>
		/// Logs an error message and an exception stack
		/// </summary>
		/// <param name="exception">the exception to log</param>
		internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
		{
			// A null exception logs a placeholder message instead of throwing.
			LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
		}

        /// <summary>
        /// Logs an error message and an exception stack
        /// </summary>
        /// <param name="message">the message to log</param>
        /// <param name="exception">the exception to log</param>
        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName]string functionName = "")
		{
			// When error logging is off, the message still goes to Logger.LogError, but the
			// exception details and caller name are left out.
			if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();

                ModuleLogger.Error(functionName + " - " + message);
				if (exception != null)
				{
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
			}
			else
            {
                // This fallback does not depend on ModuleLogger, so it also runs when ModuleLogger
                // is null.
                Logger.LogError(message);
            }
		}

        /// <summary>
        /// Logs an error message and an exception stack
        /// </summary>
        /// <param name="message">the message to log</param>
        /// <param name="exception">the exception to log</param>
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
                Logger.LogError(message);
        }

        /// <summary>
        /// Checks if the diagnostic log is set at a error level to log info
        /// </summary>
        /// <returns>true to indicate that logging for errors is enabled</returns>
        internal static bool IsLogErrorEnabled()
        {
            bool bResult = false;
            bResult = (ModuleLogger != null && ModuleLogger.IsErrorEnabled);
            return bResult;
        }

        /// <summary>
        /// Logs an error message and an exception stack
        /// </summary>
        /// <param name="ex">the exception to log</param>
        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
            {
                // The exception is still passed on to Logger.LogError when module error logging is
                // off.
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Logs the enter into a specific function
        /// </summary>
        /// <param name="ClassName">
        /// the name of the class
        /// </param>
        /// <param name="functionName">
        /// the name of the function
        /// </param>
        /// <param name="argumentFormat">
        /// string format of the arguents
        /// </param>
        /// <param name="args">
        /// the arguments
        /// </param>
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params Object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {                
                innerLogStartupInfo();
                
                // A format string that does not match args is written to the console, and the
                // entry is logged with empty arguments.
                string sResult = "";
                try
                {
                    sResult = string.Format((argumentFormat ?? ""), args);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sResult + ")");
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes an already formatted parameter string, so nothing needs formatting here.
        /// </summary>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName]string functionName = "")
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
        /// Logs the enter into a specific function
        /// </summary>
        /// <param name="ClassName">
        /// the name of the class
        /// </param>
        /// <param name="functionName">
        /// the name of the function
        /// </param>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");                
            }
        }

        /// <summary>
        /// Logs trace for level DEBUG
        /// </summary>
        /// <param name="format">Format</param>
        /// <param name="args">Arguments</param>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params Object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {

                innerLogStartupInfo();
                
                try
                {
                    string sResult = "";
                    try
                    {
                        sResult = string.Format((argumentFormat??""), args);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + sResult + ")");
                }
                catch { }
            }
        }

        /// <summary>
        /// Logs trace for level DEBUG
        /// </summary>
        /// <param name="format">Format</param>
        /// <param name="args">Arguments</param>
        internal static void LogDebug(String format, params Object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // With no args the text is logged as it is, so braces in a plain message do not
                // throw from string.Format.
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
        /// Publish exception for a specified topic
        /// </summary>
        /// <param name="exception">
        /// The exception
        /// </param>
        internal static void PublishException(Exception exception)
		{
			// Goes straight to ExceptionManager whatever the log level is.
			ExceptionManager.Publish(exception);
		}
	}
}

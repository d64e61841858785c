using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// This is the base class for logging for all speechexec modules. 
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class Trace
	{
		/// <summary>
		/// ModuleLogger logger instance, retrieved by the name of this assembly
		/// </summary>
		static ILog ModuleLogger = null;

		/// <summary> General information about the speechexec version and OS is logged here</summary>
		static private string m_sStartupInfo = "";

		/// <summary>
		/// Static constructor for Trace class used to retrieve the module logger
		/// and to build the header that is written to the log.
		/// </summary>
		static Trace()
		{
			// Retrieve the logger for this module
			ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

			// Generate header for the log
			try
			{
				// Does an default executing assembly exist?
				Assembly myAssembly = Assembly.GetEntryAssembly();
				// if not, return the executing assembly (is always present)
				myAssembly ??= System.Reflection.Assembly.GetExecutingAssembly();
		
				// Here, we should have an assembly
				if (myAssembly != null)
				{
					// Retrieve the name properties of the libary
					AssemblyName myAssemblyname = myAssembly.GetName();

					// Create the start info text
					m_sStartupInfo = Environment.NewLine
					                     + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine 
					                     + "Entry assembly: " + myAssemblyname.Name + Environment.NewLine 
					                     + "File version  : " + myAssemblyname.Version.ToString() 
					                     + string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName)
										 + GetSensitiveInformation()
										 + string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100))
										 + Environment.NewLine
					                     + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
				}
			}
			catch
			{
				// do nothing, generation of header data for the log should not affect speechexec
			}
		}
				
		/// <summary>
		/// Gets the workstation and user information for the log header
		/// </summary>
		/// <returns>Possibly sensitive information</returns>
		private static string GetSensitiveInformation()
		{
			// Starts with a newline so the result fits between the OS line and the DPI line of the
			// header. Machine, domain and user names end up in every log that receives the header.
			return Environment.NewLine + "Workstation   : " + Environment.MachineName + Environment.NewLine +
				"User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
		}

		#region Startup Log

		/// <summary>
		/// Logs message in info log category without any debugging or exception details.
		/// </summary>
		/// <param name="message"></param>
		static internal void Log(string message)
		{
			// Info-level entry point. When info is disabled nothing is written, not even the
			// startup header.
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				// The header goes out before the first message, so the log opens with the
				// assembly, version and OS block whichever method logs first.
				innerLogStartupInfo();
				innerLogInfo(message);
			}
		}

		/// <summary>
		/// Logs C# message in log category with the name of the method (prefixed with respective class
		/// name) from where the log method is called.
		/// </summary>
		/// <param name="message">Message to be logged</param>
		/// <param name="functionName">Method from where the log method is called</param>
		static internal void LogC(string message, [CallerMemberName] string functionName = "")
		{
			// The compiler fills in functionName from the calling member, so callers pass only the
			// message.
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - " + message);
			}
		}

		/// <summary>
		/// Logs C# message with BEGIN suffix in log category with the name of the method (prefixed with respective
		/// class name) from where the log method is called.
		/// </summary>
		/// <param name="functionName">Method from where the log method is called</param>
		static internal void LogCBegin([CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - BEGIN");
			}
		}

		/// <summary>
		/// Logs C# message with END suffix in log category with the name of the method (prefixed with respective
		/// class name) from where the log method is called.
		/// </summary>
		/// <param name="functionName">Method from where the log method is called</param>
		static internal void LogCEnd([CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - END");
			}
		}

		/// <summary>
		/// Logs C# message with method name (prefixed with respective class name) 
		/// from where the log is called and return value prefix string substituted
		/// so that return value can be differentiated from input parameter
		/// </summary>
		/// <typeparam name="T">Object type</typeparam>
		/// <param name="message">Message to be logged</param>
		/// <param name="functionName">Method from where the log method is called</param>
		/// <returns>Return the method return value back without modification</returns>
		static internal T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			// The value is handed back whether or not info logging is enabled, so this call can
			// wrap a return expression without changing what the caller returns.
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				// The value goes through string.Format, so a null value prints as an empty string
				// after "return value: ".
				innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
			}
			return message; // return the method return value back without modification
		}

		/// <summary>
		/// Logs optional C# message with method name (prefixed with respective class name) 
		/// from where the log is called and return value prefix string substituted
		/// so that return value can be differentiated from input parameter
		/// </summary>
		/// <typeparam name="T">Object type</typeparam>
		/// <param name="message">Message to be logged</param>
		/// <param name="functionName">Method from where the log method is called</param>
		static internal void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			// Same as the info variant but gated on debug, and it returns nothing, so it cannot
			// wrap a return expression.
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
			}
		}

		/// <summary>
		/// Log and inner method for StartUp logging code is refactored to separate method
		/// to reduce code duplication
		/// </summary>
		private static void innerLogStartupInfo()
		{
			// The flag lives in StartupTimeLogFlag rather than in this class, so the header is
			// written once for everything that shares that flag, not once per call.
			if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
				return;

			StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
			// Written at Fatal so that level filters which drop lower levels still let the header
			// through. If building the header failed in the static constructor, this writes the
			// empty initial value.
			ModuleLogger?.Fatal(m_sStartupInfo);
		}

		/// <summary>
		/// Log and inner method for info logging code is refactored to separate method
		/// to reduce code duplication
		/// </summary>
		private static void innerLogInfo(string message)
		{
			ModuleLogger?.Info(message);
		}

		/// <summary>
		/// Log and inner method for debug logging code is refactored to separate method
		/// to reduce code duplication
		/// </summary>
		private static void innerLogDebug(string message)
		{
			ModuleLogger?.Debug(message);
		}
		#endregion

		#region Usage Log
		/// <summary>
		/// Usage entries have their own switch, independent of the info level.
		/// </summary>
		static internal void LogUsage(string message)
		{
			if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.UsageLog(message);
			} // else do nothing
		}
		#endregion

		#region Info Log

		/// <summary>
		/// Lets callers skip building costly messages when info output would be discarded.
		/// </summary>
		static internal bool IsLogEnabled()
		{
			return ModuleLogger != null && ModuleLogger.IsInfoEnabled;
		}

		#endregion

		#region Warn Log

		/// <summary>
		/// Unlike the other writers, warnings do not trigger the startup header.
		/// </summary>
		static internal void LogWarning(string message)
		{
			if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
			{
				ModuleLogger.Warn(message);
			} // else do nothing
		}

		#endregion
		
		#region Error Log

		/// <summary>
		/// Logs Exception with details, automatically extracts message from the exception.
		/// Logs in error log category in C# code.
		/// </summary>
		/// <param name="exception">Exception object to log</param>
		/// <param name="functionName">Method from where the log method is called, auto retrieved</param>
		static internal void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
		{
			// A null exception still produces an entry, with a placeholder text instead of a
			// message.
			string errorMessage = exception?.Message ?? "<no error message provided>";
			LogErrorC(errorMessage, exception, functionName);
		}
		/// <summary>
		/// Logs error with optional Exception details from C# code.
		/// </summary>
		/// <param name="message">Message to log</param>
		/// <param name="exception">Exception object</param>
		/// <param name="functionName">Method from where the log method is called, auto retrieved</param>
		static internal void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger!= null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();

				// Prefixed with the caller name, which LogError(string, Exception) does not add.
				ModuleLogger.Error(functionName + " - " + message);

				if (exception != null)
				{
					// Error log the exception stack trace since err. msg differs in release build
					ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
				}
			}
			else // for some reason the logger instance is not found, error-log to default logger
			{
				// The fallback receives only the message, so the exception details are not written
				// on this path.
				Logger.LogError(message);
			}
		}

		/// <summary>
		/// Logs error with Exception details. This log method will log Stack Trace regardless
		/// of Debug mode.
		/// </summary>
		/// <param name="message">Message to log</param>
		/// <param name="exception">Exception object</param>
		static internal void LogError(string message, Exception exception = null)
		{
			// No caller name is added here, so the message must identify its origin itself.
			if (ModuleLogger!= null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Error(message);

				// Log exception only in error mode
				if (exception != null)
				{
					// Error log the exception stack trace since err. msg differs in release build
					ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
				}
			}
			else // for some reason the logger instance is not found, error-log to default logger
			{
				// The fallback receives only the message, so the exception details are not written
				// on this path.
				Logger.LogError(message);
			}
		}

		/// <summary>
		/// Check if error log category is enabled in the log configuration  
		/// </summary>
		/// <returns>Indicates whether error logs are enabled or not</returns>
		static internal bool IsLogErrorEnabled()
		{
			return ModuleLogger != null && ModuleLogger.IsErrorEnabled;
		}

		/// <summary>
		/// Logs Exception with details, automatically extracts message from the exception.
		/// This log method will log Stack Trace regardless of Debug mode.
		/// </summary>
		/// <param name="ex">Exception object</param>
		static internal void LogError(Exception ex)
		{
			// The whole entry is built from the exception. There is no separate message line.
			if (ModuleLogger!= null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
			}
			else // for some reason the logger instance is not found, error-log to default logger
			{
				// Unlike the message overloads, the fallback receives the exception itself.
				Logger.LogError(ex);
			}
		}

		#endregion

		#region Enter-Return Debug Logs

		/// <summary>
		/// Logs enter log in debug log category. This method is helpful
		/// if you need to log with debug format string, if not then you shouldn't call this or
		/// any other Log method in this section that has the '<c>params object[] args</c>' param,
		/// by adding it, callers have the small overhead of allocating an object array.
		/// </summary>
		/// <param name="ClassName"></param>
		/// <param name="functionName"></param>
		/// <param name="argumentFormat"></param>
		/// <param name="args"></param>
		static internal void LogEnter( string ClassName, string functionName, string argumentFormat, params object[] args )
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();

				string argumentsString = "";
				try
				{
					// A bad format string or too few args goes to the console and leaves the
					// argument list empty, so the entry line is still written.
					argumentsString = string.Format(argumentFormat ?? "", args);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.ToString());
				}

				try
				{
					// Logger failures are swallowed so that tracing can never break the traced
					// method.
					ModuleLogger.Debug(ClassName + "." + functionName + "(" + argumentsString + ")");
				}
				catch
				{
					// eat exceptions
				}
			}
		}

		/// <summary>
		/// Logs enter log in debug log category. Called from C# code. 
		/// </summary>
		/// <param name="loggedParameterInfo">Relevant info of the parameter (with the reason for being logged)</param>
		/// <param name="ClassName">Class name from where the log method is called</param>
		/// <param name="functionName">Method from where the log method is called, auto retrieved</param>
		static internal void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();

				try
				{
					ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
				}
				catch
				{
					// eat exceptions
				}
			}
		}

		/// <summary>
		/// Logs enter log in debug log category without formatting support.
		/// Use this method when you don't need any formatting to 
		/// be done to the log messages.
		/// </summary>
		/// <param name="ClassName"></param>
		/// <param name="functionName"></param>
		static internal void LogEnter(string ClassName, string functionName)
		{
			// No args array is needed here, which avoids the allocation the params overload costs.
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Debug(ClassName + "." + functionName + "()");
			}
		}

		/// <summary>
		/// Logs return log in debug log category. This method is helpful
		/// if you need to log with debug format string, if not then you shouldn't call this or
		/// any other Log method in this section that has the '<c>params object[] args</c>' param,
		/// by adding it, callers have the small overhead of allocating an object array.
		/// </summary>
		/// <param name="ClassName"></param>
		/// <param name="functionName"></param>
		/// <param name="argumentFormat"></param>
		/// <param name="args"></param>
		static internal void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();

				try
				{
					string argumentsString = "";
					try
					{
						// A format failure goes to the console and leaves the argument list empty,
						// so the return line is still written.
						argumentsString = string.Format(argumentFormat ?? "", args);
					}
					catch(Exception ex)
					{
						Console.WriteLine(ex.ToString());
					}

					ModuleLogger.Debug(ClassName + "." + functionName + "(" + argumentsString + ")");
				}
				catch
				{
					// eat exceptions
				}
			}
		}

		#endregion 

		#region Debug Log

		/// <summary>
		/// Logs in debug log category. 
		/// </summary>
		static internal void LogDebug(string format, params object[] args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();

				// Without args the text is logged verbatim, so braces in plain messages do not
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

		/// <summary>
		/// Logs exception with stack trace in debug log category. 
		/// </summary>
		static internal void LogDebug(Exception ex)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				// The stack trace is written only when debug is enabled. Use LogError to record it
				// regardless of level.
				ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
			}
		}

		#endregion

		#region Error Logging

		/// <summary>
		/// Publish exception to centralized exception handler
		/// <para>
		/// To be used in places where we know exact reason for exception.
		/// This will provide meaningful messages to user.
		/// </para>
		/// </summary>
		/// <param name="exception"></param>
		static internal void PublishException(Exception exception)
		{
			// Goes to the central exception handler rather than the module log, and no level check
			// applies.
			ExceptionManager.Publish(exception);
		}

		#endregion
	}
}

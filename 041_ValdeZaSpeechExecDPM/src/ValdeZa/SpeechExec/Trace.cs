/*
 * Static logging front end over a module logger named after this assembly. The static constructor
 * gets that logger and builds a startup block with entry assembly, OS and DPI details. The block
 * is written once, by the first logging call that passes its level check and calls
 * innerLogStartupInfo. Each method first checks that the logger exists and that its level is
 * enabled. The error methods fall back to Logger.LogError when either check fails. The entry,
 * return and debug tracing methods format their arguments and swallow formatting and logging
 * exceptions so tracing never breaks the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Windows;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;
using System.Reflection;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// Provides the logging capabilities for GALNENIAForSpeech
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class Trace
	{
		#region Classfields
		/// <summary>
		/// Null when the lookup yields null; every method checks for that before logging.
		/// </summary>
		private static ValdeZa.SpeechExec.Internal.Logging.ILog ModuleLogger = null;
		/// <summary>
		/// Stays empty if there is no entry assembly or building the block throws.
		/// </summary>
		private static string m_sStartupInfo = "";
		#endregion

		#region Constructors
		static Trace()
		{
			// Runs outside the try, so a failure here surfaces from the type initializer, while
			// failures in the rest are swallowed.
			ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
			try
			{
				Assembly entryAssembly = Assembly.GetEntryAssembly();
				// GetEntryAssembly can return null, for example when the process was started from
				// unmanaged code.
				if (entryAssembly != null)
				{
					AssemblyName entryAssemblyName = entryAssembly.GetName();

					// Build a log message containing relevant version information and environment related variables
					m_sStartupInfo = Environment.NewLine +
						"*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
						"Entry assembly: " + entryAssemblyName.Name + Environment.NewLine +
						"File version  : " + entryAssemblyName.Version.ToString() +
						String.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
						GetSensitiveInformation() +
						String.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100f)) + Environment.NewLine +
						"*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
				}
			}
			catch
			{
			}
		}
		#endregion

		/// <summary>
		/// Its result is inserted into the startup block between the OS and DPI lines.
		/// </summary>
		static string GetSensitiveInformation()
		{
			string result = "";

			return result;
		}

		/// <summary>
		/// Logs an info message to the log file
		/// </summary>
		/// <param name="message"> The message content to log</param>
		internal static void Log(string message)
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(message);
			}
		}

		/// <summary>
		/// Logs an Info message to the log file
		/// </summary>		
		/// <param name="message">Message content to Log</param>
		/// <param name="functionName">Function/Method that is logging</param>
		internal static void LogC(string message, [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - " + message);
			}
		}

		/// <summary>
		/// Logs an Info message to the log file with the return value as one of the parameters indicated by a special prefix: return value:.
		/// </summary>
		/// <typeparam name="T">Return value type</typeparam>
		/// <param name="message">Message content to Log</param>
		/// <param name="functionName">Function/Method that is logging</param>
		internal static void LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			// The value is formatted with {1}, so any T is rendered by its ToString and null
			// renders as empty text.
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
			}
		}

		/// <summary>
		/// Logs a Debug message to the log file with the return value as one of the parameters indicated by a special prefix: return value:.
		/// </summary>
		/// <typeparam name="T">Return value type</typeparam>
		/// <param name="message">Message content to Log</param>
		/// <param name="functionName">Function/Method that is logging</param>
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
			// The shared flag is set before writing, so later calls return here and the block
			// appears only once per process.
			if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
			{
				return;
			}

			StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
			if (ModuleLogger != null)
			{
				// The startup block is written at Fatal level.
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

		internal static void LogUsage(string message)
		{
			if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.UsageLog(message);
			}
		}

		internal static bool IsLogEnabled()
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Unlike the other writers, this does not emit the startup block.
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
			// Uses a placeholder text when the exception or its Message is null, then forwards to
			// the string overload.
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
					ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
				}
			}
			else
			{
				// The fallback passes only the message; the exception details and caller name are
				// dropped.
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

		internal static void LogError(string message)
		{
			if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Error(message);
			}
			else
			{
				Logger.LogError(message);
			}
		}

		internal static bool IsLogErrorEnabled()
		{
			if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
				return true;
			else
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

		/// <summary>
		/// A null format counts as empty. A FormatException, such as a placeholder index beyond
		/// args, is printed to the console and the entry line is still logged with empty
		/// parentheses.
		/// </summary>
		internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				string str = "";
				try
				{
					str = string.Format(argumentFormat ?? "", args);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
				}

				try
				{
					ModuleLogger.Debug(ClassName + "." + functionName + "(" + str + ")");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The parameter text comes preformatted. With the default ClassName the line starts with a
		/// dot before the caller name.
		/// </summary>
		internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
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
				}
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

				try
				{
					string str = "";
					try
					{
						// The outer try also covers the Debug call, so neither formatting nor
						// writing can throw out of LogReturn.
						str = string.Format(argumentFormat ?? "", args);
					}
					catch (Exception e)
					{
						Console.WriteLine(e.ToString());
					}

					ModuleLogger.Debug(ClassName + "." + functionName + "(" + str + ")");
				}
				catch
				{
				}
			}
		}

		internal static void LogDebug(string format, params object[] args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();

				// With no arguments the format is written verbatim, so literal braces in the text
				// do not cause a FormatException.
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

		internal static void LogDebug(Exception ex)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();			
				ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
			}
		}

		/// <summary>
		/// Forwards to ExceptionManager without checking the logger or any level.
		/// </summary>
		internal static void PublishException(Exception exception)
		{
			ExceptionManager.Publish(exception);
		}
	}
}

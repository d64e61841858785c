/*
 * Static logging helper for this assembly, wrapping a module logger named after the assembly. Most
 * writes check that the logger exists and that their level is on, write the one-time startup block
 * through innerLogStartupInfo, then forward the text. LogWarning and PublishException skip the
 * startup block. Error calls fall back to the global Logger when the module logger is missing or
 * Error is off. CallerMemberName parameters receive the calling member's name when omitted.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec
{
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	internal class Trace
	{
		#region Fields --------------------------

		private const string StartupInfoSeparator = "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-";

		/// <summary>
		/// Null means logging is off, and every method that uses this logger checks for null first.
		/// </summary>
		private static ILog ModuleLogger = null;
		/// <summary>
		/// Built by the static constructor and written once, before the first message that passes a
		/// level check.
		/// </summary>
		private static string m_sStartupInfo = "";

		#endregion

		#region Constructors --------------------------

		static Trace()
		{
			ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
			// A failure while gathering any part of the block is swallowed. The block keeps its
			// initial value, and type initialization still succeeds.
			try
			{
				// GetEntryAssembly returns null when no managed entry point started the process,
				// so this assembly is used instead.
				Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
				if (assembly != null)
				{
					AssemblyName assemblyName = assembly.GetName();
					// The DPI scale factor is multiplied by 100 and truncated, so 1.25 gives
					// "125%". The block ends with a bare \n rather than Environment.NewLine.
					m_sStartupInfo = Environment.NewLine + StartupInfoSeparator + Environment.NewLine
						+ "Entry assembly: " + assemblyName.Name + Environment.NewLine
						+ "File version  : " + assemblyName.Version.ToString()
						+ string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName)
						+ GetSensitiveInformation()
						+ string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100f))
						+ Environment.NewLine + StartupInfoSeparator + "\n";
				}
			}
			catch
			{
			}
		}

		#endregion

		#region Methods --------------------------

		private static string GetSensitiveInformation()
		{
			return Environment.NewLine + "Workstation   : " + Environment.MachineName
				+ Environment.NewLine + "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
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
		/// Called from Save with the message "done", this writes "Save - done".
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
		/// Pairs with LogCEnd to bracket a method, writing "Save - BEGIN" and later "Save - END".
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
		/// Any T is formatted by string.Format: true returned from Load gives "Load return value:
		/// True", and null prints as empty.
		/// </summary>
		internal static void LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
			}
		}

		internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
			}
		}

		/// <summary>
		/// The flag lives on a separate shared type. It is set before writing, so a Fatal call that
		/// throws is not retried. The block is always written through Fatal, whatever the caller's
		/// level.
		/// </summary>
		private static void innerLogStartupInfo()
		{
			if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
			{
				return;
			}

			StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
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

		/// <summary>
		/// Gated by its own usage-log switch rather than by the Info level.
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
		/// Reports the Info level only; Debug-level methods do their own check.
		/// </summary>
		internal static bool IsLogEnabled()
		{
			return ModuleLogger != null && ModuleLogger.IsInfoEnabled;
		}

		internal static void LogWarning(string message)
		{
			if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
			{
				ModuleLogger.Warn(message);
			}
		}

		/// <summary>
		/// A null exception, or one whose Message is null, is logged as "&lt;no error message
		/// provided&gt;".
		/// </summary>
		internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
		{
			string message = (exception != null ? exception.Message : null) ?? "<no error message provided>";
			LogErrorC(message, exception, functionName);
		}

		/// <summary>
		/// When the module logger is absent or Error is off, only the message goes to the global
		/// Logger. The function name and the exception details are dropped.
		/// </summary>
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
			return ModuleLogger != null && ModuleLogger.IsErrorEnabled;
		}

		/// <summary>
		/// On fallback, the exception itself is passed to the global Logger.
		/// </summary>
		internal static void LogError(Exception ex)
		{
			if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
				return;
			}

			Logger.LogError(ex);
		}

		/// <summary>
		/// Writes "Class.Func(args)", for example "VocalCommand.VocalCommand(id = Bold, displayName
		/// = B, usageCount = 3)". The caller builds the params array even when Debug is off.
		/// </summary>
		internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				string arguments = "";
				try
				{
					// A bad format string, or too few arguments, is written to the console. The
					// entry line is still logged, with empty parentheses.
					arguments = string.Format(argumentFormat ?? "", args);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.ToString());
				}

				try
				{
					ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// ClassName defaults to empty, so a bare call from Save writes ".Save()".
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

		/// <summary>
		/// Produces the same output shape as LogEnter. The whole write sits inside one try, so
		/// logger failures are swallowed as well.
		/// </summary>
		internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				try
				{
					string arguments = "";
					try
					{
						arguments = string.Format(argumentFormat ?? "", args);
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.ToString());
					}

					ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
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
				// Without arguments the format is logged as it stands, so braces in it need no
				// escaping.
				if (args.Length != 0)
				{
					ModuleLogger.Debug(string.Format(format, args));
					return;
				}

				ModuleLogger.Debug(format);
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
		/// Forwards to ExceptionManager.Publish with no level check and no startup block.
		/// </summary>
		internal static void PublishException(Exception exception)
		{
			ExceptionManager.Publish(exception);
		}

		#endregion
	}
}

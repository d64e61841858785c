/*
 * Wraps one module logger behind static helpers; the logger is obtained from Logger under this
 * assembly's name. Each helper checks the log level first, then writes an info, debug, warning,
 * error or usage line. Most helpers call innerLogStartupInfo before writing, so a banner is
 * written once, guarded by StartupTimeLogFlag. The banner is built in the static constructor and
 * lists the entry assembly, version, OS, machine, user and DPI scaling. Methods with a C suffix
 * get the caller's name through CallerMemberName. The error helpers fall back to Logger.LogError
 * when the module logger is null or error level is off.
 */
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
	[ExcludeFromCodeCoverage]
	internal class Trace
	{
		/// <summary>
		/// Every method checks this for null before writing, so a null logger silences all helpers
		/// except the error fallbacks.
		/// </summary>
		private static ILog ModuleLogger = null;
		/// <summary>
		/// Stays empty if building the banner fails in the static constructor; the banner written
		/// is then an empty string.
		/// </summary>
		private static string m_sStartupInfo = "";
		static Trace()
		{
			ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
			// Any failure while building the banner, such as a null Version, is swallowed so it
			// cannot fail type initialization.
			try
			{
				Assembly entryAssembly = Assembly.GetEntryAssembly();
				// GetEntryAssembly can return null when called from unmanaged hosts, so the
				// executing assembly is the fallback.
				entryAssembly = (entryAssembly ?? Assembly.GetExecutingAssembly());
				if (entryAssembly != null)
				{
					AssemblyName name = entryAssembly.GetName();
					Trace.m_sStartupInfo = string.Concat(new string[]
					{
						Environment.NewLine,
						"*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-",
						Environment.NewLine,
						"Entry assembly: ",
						name.Name,
						Environment.NewLine,
						"File version  : ",
						name.Version.ToString(),
						string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName),
						Trace.GetSensitiveInformation(),
						string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100f)),
						Environment.NewLine,
						"*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n"
					});
				}
			}
			catch
			{
			}
		}
		private static string GetSensitiveInformation()
		{
			return Environment.NewLine + "Workstation   : " + Environment.MachineName + Environment.NewLine + "User name     : " + Environment.UserDomainName + "\\" + Environment.UserName;
		}
		internal static void Log(string message)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.innerLogInfo(message);
			}
		}
		internal static void LogC(string message, [CallerMemberName] string functionName = "")
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.innerLogInfo(functionName + " - " + message);
			}
		}
		internal static void LogCBegin([CallerMemberName] string functionName = "")
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.innerLogInfo(functionName + " - BEGIN");
			}
		}
		internal static void LogCEnd([CallerMemberName] string functionName = "")
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.innerLogInfo(functionName + " - END");
			}
		}
		/// <summary>
		/// Returns its argument unchanged, so a caller can write return
		/// Trace.LogCWithReturnValuePrefix(result); and log e.g. "GetCount return value: 3".
		/// </summary>
		internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
			}
			return message;
		}
		/// <summary>
		/// Unlike the info variant, this returns nothing and logs at debug level.
		/// </summary>
		internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
			}
		}
		/// <summary>
		/// Sets the flag before writing, so the banner is attempted once only, even when the logger
		/// is null; the banner goes through Fatal.
		/// </summary>
		private static void innerLogStartupInfo()
		{
			if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
			{
				return;
			}
			StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
			if (Trace.ModuleLogger != null)
			{
				Trace.ModuleLogger.Fatal(Trace.m_sStartupInfo);
			}
		}
		private static void innerLogInfo(string message)
		{
			if (Trace.ModuleLogger != null)
			{
				Trace.ModuleLogger.Info(message);
			}
		}
		private static void innerLogDebug(string message)
		{
			if (Trace.ModuleLogger != null)
			{
				Trace.ModuleLogger.Debug(message);
			}
		}
		internal static void LogUsage(string message)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsUsageLogEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.ModuleLogger.UsageLog(message);
			}
		}
		internal static bool IsLogEnabled()
		{
			return Trace.ModuleLogger != null && Trace.ModuleLogger.IsInfoEnabled;
		}
		/// <summary>
		/// Writes no startup banner, unlike the other level helpers.
		/// </summary>
		internal static void LogWarning(string message)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsWarnEnabled)
			{
				Trace.ModuleLogger.Warn(message);
			}
		}
		/// <summary>
		/// A null exception, or one with a null Message, is logged as "&lt;no error message
		/// provided&gt;".
		/// </summary>
		internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
		{
			string text = (exception != null) ? exception.Message : null;
			if (text == null)
			{
				text = "<no error message provided>";
			}
			Trace.LogErrorC(text, exception, functionName);
		}
		/// <summary>
		/// When enabled, writes "Caller - message" and then, if given, the exception text as a
		/// second entry. Otherwise Logger.LogError receives only the message, without the caller
		/// name or the exception.
		/// </summary>
		internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsErrorEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.ModuleLogger.Error(functionName + " - " + message);
				if (exception != null)
				{
					Trace.ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
					return;
				}
			}
			else
			{
				Logger.LogError(message);
			}
		}
		internal static void LogError(string message, Exception exception = null)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsErrorEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.ModuleLogger.Error(message);
				if (exception != null)
				{
					Trace.ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
					return;
				}
			}
			else
			{
				Logger.LogError(message);
			}
		}
		internal static bool IsLogErrorEnabled()
		{
			return Trace.ModuleLogger != null && Trace.ModuleLogger.IsErrorEnabled;
		}
		/// <summary>
		/// Falls back to Logger.LogError(ex) when error logging is unavailable.
		/// </summary>
		internal static void LogError(System.Exception ex)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsErrorEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
				return;
			}
			Logger.LogError(ex);
		}
		/// <summary>
		/// Example: LogEnter("Svc", "Run", "{0}, {1}", 1, "a") logs "Svc.Run(1, a)". A bad format
		/// is printed to the console, and the entry is still logged with empty parentheses.
		/// </summary>
		internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
			{
				Trace.innerLogStartupInfo();
				string text = "";
				try
				{
					text = string.Format(argumentFormat ?? "", args);
				}
				catch (System.Exception ex)
				{
					Console.WriteLine(ex.ToString());
				}
				try
				{
					Trace.ModuleLogger.Debug(ClassName + "." + functionName + "(" + text + ")");
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// With the default empty ClassName, the line starts with a dot, e.g. ".OnStart()".
		/// </summary>
		internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
			{
				Trace.innerLogStartupInfo();
				try
				{
					Trace.ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
				}
				catch
				{
				}
			}
		}
		internal static void LogEnter(string ClassName, string functionName)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.ModuleLogger.Debug(ClassName + "." + functionName + "()");
			}
		}
		/// <summary>
		/// Produces the same Class.Method(args) shape as LogEnter; the outer catch swallows logger
		/// failures.
		/// </summary>
		internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
			{
				Trace.innerLogStartupInfo();
				try
				{
					string text = "";
					try
					{
						text = string.Format(argumentFormat ?? "", args);
					}
					catch (System.Exception ex)
					{
						Console.WriteLine(ex.ToString());
					}
					Trace.ModuleLogger.Debug(ClassName + "." + functionName + "(" + text + ")");
				}
				catch
				{
				}
			}
		}
		internal static void LogDebug(string format, params object[] args)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
			{
				Trace.innerLogStartupInfo();
				// With no args, the format is logged verbatim, so text containing braces is not
				// parsed by string.Format.
				if (args.Length > 0)
				{
					Trace.ModuleLogger.Debug(string.Format(format, args));
					return;
				}
				Trace.ModuleLogger.Debug(format);
			}
		}
		internal static void LogDebug(System.Exception ex)
		{
			if (Trace.ModuleLogger != null && Trace.ModuleLogger.IsDebugEnabled)
			{
				Trace.innerLogStartupInfo();
				Trace.ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
			}
		}
		internal static void PublishException(System.Exception exception)
		{
			ExceptionManager.Publish(exception);
		}
	}
}

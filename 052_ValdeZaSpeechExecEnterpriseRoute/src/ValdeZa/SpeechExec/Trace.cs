/*
 * Routes this assembly's diagnostic messages to one module logger, named after the assembly and
 * created once in the static constructor. Each public method first checks that the logger exists
 * and that its level is on. On the first message that passes, it writes a one-time startup banner
 * with the entry assembly, version, OS, workstation, user and DPI scaling. Error methods hand off
 * to the static Logger.LogError when the module logger is missing or error level is off.
 * Formatting failures in the entry and return traces are swallowed.
 */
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

  [ExcludeFromCodeCoverage]
  internal class Trace
  {
    /// <summary>
    /// Set only in the static constructor; every method tests it for null before logging.
    /// </summary>
    private static ILog ModuleLogger = null;
    /// <summary>
    /// Keeps this initial value if building the banner throws, because the catch below ignores the
    /// error.
    /// </summary>
    private static string m_sStartupInfo = "";

    static Trace()
    {
      ModuleLogger = ValdeZa.SpeechExec.Internal.Logging.Logger.GetLogger(typeof(ValdeZa.SpeechExec.Trace).Assembly.GetName().Name);

      try
      {
        // The entry assembly can be null, e.g. when the code is called from unmanaged code, so the
        // executing assembly is used instead.
        Assembly myAssy = Assembly.GetEntryAssembly();
        myAssy = myAssy ?? Assembly.GetExecutingAssembly();

        if (myAssy != null)
        {
          AssemblyName myAssemblyName = myAssy.GetName();
          // The DPI text is the scale factor as a whole percentage, e.g. 1.25 becomes 125%.
          m_sStartupInfo = (Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine) + "Entry assembly: " + myAssemblyName.Name + Environment.NewLine + "File version  : " + myAssemblyName.Version.ToString() + $"{Environment.NewLine}OS            : {Environment.OSVersion}, {OSFriendlyNameHelper.FriendlyName}" + GetSensitiveInformation() + $"{Environment.NewLine}DPI scaling   : {(int)(DpiHelper.GetScaleFactor(false) * 100)}%" + Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + "\n";
        }
      }
      catch
      {
      }
    }

    private static string GetSensitiveInformation()
    {
      return Environment.NewLine + "Workstation   : " + Environment.MachineName + Environment.NewLine + "User name     : " + Environment.UserDomainName + @"\" + Environment.UserName;
    }

    /// <summary>
    /// Logs at info level, as do LogC, LogCBegin and LogCEnd, which also prefix the calling member
    /// name.
    /// </summary>
    internal static void Log(string message)
    {
      if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
      {
        innerLogStartupInfo();
        innerLogInfo(message);
      }
    }

    internal static void LogC(string message, [CallerMemberName] string functionName = "")
    {
      if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
      {
        innerLogStartupInfo();
        innerLogInfo(functionName + " - " + message);
      }
    }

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
    /// Returns the value it logs, so a return statement can wrap the call.
    /// </summary>
    internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
    {
      if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
      {
        innerLogStartupInfo();
        innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
      }

      return message;
    }

    /// <summary>
    /// Debug-level counterpart that only logs and returns nothing.
    /// </summary>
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
      // The flag is set before the banner is written, so it is written at most once even if that
      // write fails.
      if (!StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
      {
        StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
        if (ModuleLogger != null)
        {
          ModuleLogger.Fatal(m_sStartupInfo);
        }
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

    /// <summary>
    /// Reports info level, the level that Log and LogC check.
    /// </summary>
    internal static bool IsLogEnabled()
    {
      if (ModuleLogger == null)
      {
        return false;
      }

      return ModuleLogger.IsInfoEnabled;
    }

    /// <summary>
    /// Warnings write no startup banner and have no fallback when warn level is off.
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
      // A null exception still logs a fixed message instead of failing.
      LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
    }

    internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
    {
      // The function name comes from CallerMemberName unless it is passed, e.g. a call from Clone
      // logs "Clone - message".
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
        {
          // The fallback receives only the message; the exception details are not passed on.
          ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(message);
        }
      }
    }

    /// <summary>
    /// Method to log error messages.
    /// </summary>
    /// <param name="message"> Error to log.</param>
    /// <param name="exception"> Exception that caused the error. </param>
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
        {
          ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(message);
        }
      }
    }

    internal static bool IsLogErrorEnabled()
    {
      if (ModuleLogger == null)
      {
        return false;
      }

      return ModuleLogger.IsErrorEnabled;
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
        // Unlike the string overloads, this fallback receives the whole exception.
        ValdeZa.SpeechExec.Internal.Logging.Logger.LogError(ex);
      }
    }

    internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
    {
      if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
      {
        innerLogStartupInfo();

        string sVariableDescription = "";
        try
        {
          // A format/argument mismatch throws FormatException; it is printed to the console, and
          // the line is logged with an empty argument list.
          sVariableDescription = string.Format(argumentFormat ?? "", args);
        }
        catch (Exception exc)
        {
          Console.WriteLine(exc.ToString());
        }

        try
        {
          ModuleLogger.Debug(ClassName + "." + functionName + "(" + sVariableDescription + ")");
        }
        catch
        {
          // ignore all faults of the logging
        }
      }
    }

    /// <summary>
    /// Parameters arrive as one prebuilt string, e.g. AddSettingValue passes no class name and logs
    /// ".AddSettingValue(Mail Port 25)".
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
        // Unlike the formatting overload, a failure in the logger here is not caught.
        ModuleLogger.Debug(ClassName + "." + functionName + "()");
      }
    }

    /// <summary>
    /// Writes the same Class.function(...) form as LogEnter, so entry and return lines look alike.
    /// </summary>
    internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
    {
      if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
      {
        innerLogStartupInfo();

        try
        {
          string sVariableDescription = "";
          try
          {
            sVariableDescription = string.Format(argumentFormat ?? "", args);
          }
          catch (Exception exc)
          {
            Console.WriteLine(exc.ToString());
          }

          ModuleLogger.Debug(ClassName + "." + functionName + "(" + sVariableDescription + ")");
        }
        catch
        {
          // ignore all faults of the logging
        }
      }
    }

    internal static void LogDebug(string format, params object[] args)
    {
      if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
      {
        innerLogStartupInfo();

        // Without arguments the text is logged as it is, so braces in it do not reach
        // string.Format.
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
    /// Goes straight to ExceptionManager, with no logger or level check.
    /// </summary>
    internal static void PublishException(Exception exception)
    {
      ExceptionManager.Publish(exception);
    }
  }
}

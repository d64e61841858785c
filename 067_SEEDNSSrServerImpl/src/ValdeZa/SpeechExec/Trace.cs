using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.Internal.SELogging;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// Handles the tracing functionality of the module.
	/// Derived from project: GALNENIA.SpeechExec.Internal
	/// @file Trace.cs
	/// @addtogroup ValdeZa.SpeechExec
	/// </summary>
  [ExcludeFromCodeCoverage]
  internal class Trace
  {
    #region Fields (2) 

    private static ILog ModuleLogger = null;
    static private string m_sStartupInfo = "";

    #endregion Fields 

    #region Constructors (1) 

    /// <summary>
    /// Builds the startup banner once per process; any failure leaves it empty, and logging still
    /// works.
    /// </summary>
    static Trace()
    {
      ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
      try
      {
        // GetEntryAssembly can return null, for example when the process was started from
        // unmanaged code, in which case no banner is built.
        Assembly assembly = Assembly.GetEntryAssembly();
        if (assembly != null)
        {
          AssemblyName assemblyName = assembly.GetName();
          m_sStartupInfo = "\n*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n" +
                            "Entry assembly: " + assemblyName.Name + "\n" +
                            "File version  : " + assemblyName.Version.ToString() + "\n" +
                            string.Format("OS            : {0}, {1}", Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) + "\n" +
                            "Workstation   : " + Environment.MachineName + "\n" +
                            "User name     : " + Environment.UserDomainName + @"\" + Environment.UserName + "\n" +
                            "DPI scaling   : " + (int)(DpiHelper.GetScaleFactor(false) * 100) + "%" + "\n" +
                            "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
        }

      }
      catch
      {
      }
    }

    #endregion Constructors 

    #region Methods 

    /// <summary>
    /// Writes an exit-trace to the tracelog of the property initmodule. This method
    /// is intended to be used within a function, typically just before that function
    /// returns with a value.
    /// @param[in] sClassName Name of the class which is writing the trace.
    /// @param[in] sFunctionName Name of the function which is writing the trace.
    /// @param[in] sArgumentFormat Format for the trace description with the return value.
    /// @param[in] args Argument(s) of the sArgumentFormat.
    /// </summary>
    /// <param name="ClassName"></param>
    /// <param name="functionName"></param>
    /// <param name="argumentFormat"></param>
    /// <param name="args"></param>
    internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
    {
      // Formatting errors are swallowed so that a bad format string or argument list can never
      // break the caller.
      if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
      {
        innerLogStartupInfo();
        try
        {
          string arguments = argumentFormat == null ? string.Empty : string.Format(argumentFormat, args);
          ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
        }
        catch
        {

        }
      }
    }

    /// <summary>
    /// Logs the actual value for the object with the passed object name (member or variable name)
    /// </summary>
    /// <param name="format">Format string: {0} is object name, {1} is object value, e.g. "{0}={1}"</param>
    /// <param name="args">Object name and value</param>
    internal static void LogDebug(string format, params object[] args)
    {
      if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
      {
        innerLogStartupInfo();
        // Without arguments the text is logged as is, so braces in it are not treated as format
        // placeholders.
        if (args.Length == 0)
        {
          ModuleLogger.Debug(format);
        }
        else
        {
          ModuleLogger.Debug(string.Format(format, args));
        }
      }
    }

    /// <summary>
    /// Traces the passed exceptio with stack trace
    /// </summary>
    /// <param name="ex">Exception object to be logged</param>
    internal static void LogDebug(Exception ex)
    {
      if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
      {
        innerLogStartupInfo();
        ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
      }
    }

    /// <summary>
    /// Writes an info trace message
    /// </summary>
    /// <param name="message">The message.</param>
    internal static void Log(string message)
    {
      if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
      {
        innerLogStartupInfo();
        innerLogInfo(message);
      }
    }

    /// <summary>
    /// Writes an usage trace message
    /// </summary>
    /// <param name="message">The message.</param>
    internal static void LogUsage(string message)
    {
      if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
      {
        innerLogStartupInfo();
        ModuleLogger.UsageLog(message);
      }
    }

    /// <summary>
    /// Determines whether this instance is log enabled.
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance is log enabled; otherwise, <c>false</c>.
    /// </returns>
    internal static bool IsLogEnabled()
    {
      if (Trace.ModuleLogger == null || Trace.ModuleLogger.IsInfoEnabled == false)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Writes an warning trace message
    /// </summary>
    /// <param name="message">The message.</param>
    internal static void LogWarning(string message)
    {
      // Unlike the other log methods this one does not write the startup banner first.
      if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
      {
        ModuleLogger.Warn(message);
      }
    }

    /// <summary>
    /// Writes an error trace message
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="exception">The exception.</param>
    internal static void LogError(string message, Exception exception)
    {
      // When the module logger is missing or error level is off, the message still goes to the
      // global Logger, but the exception detail is dropped.
      if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
      {
        innerLogStartupInfo();
        ModuleLogger.Error(message);
        ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
      }
      else
      {
        Logger.LogError(message);
      }
    }

    /// <summary>
    /// Writes an error trace message
    /// </summary>
    /// <param name="message">The message.</param>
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

    /// <summary>
    /// Determines whether this instance is log error enabled.
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if this instance is log error enabled; otherwise, <c>false</c>.
    /// </returns>
    internal static bool IsLogErrorEnabled()
    {
      if (Trace.ModuleLogger == null || Trace.ModuleLogger.IsErrorEnabled == false)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    ///  Writes an error message 
    /// </summary>
    /// <param name="ex"></param>
    internal static void LogError(Exception ex)
    {
      if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
      {
        innerLogStartupInfo();
        ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
      }
      else
      {
        // Fallback so errors are recorded even when this module's logger cannot log them.
        Logger.LogError(ex);
      }
    }

    /// <summary>
    /// Writes an entry-trace to the tracelog of the property initmodule. This method
    /// is intended to be used directly as the first statement in a function.
    /// @param[in] sClassName Name of the class which is writing the trace.
    /// @param[in] sFunctionName Name of the function which is writing the trace.
    /// @param[in] sArgumentFormat Format of the trace description with the input argument(s).
    /// @param[in] args Argument(s) of the sArgumentFormat.
    /// </summary>
    /// <param name="ClassName">Name of the class.</param>
    /// <param name="functionName">Name of the function.</param>
    /// <param name="argumentFormat">The argument format.</param>
    /// <param name="args">The args.</param>
    internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
    {
      if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
      {
        innerLogStartupInfo();
        try
        {
          // This overload requires a format string; a null format throws inside the try and the
          // entry trace is silently skipped.
          ModuleLogger.Debug(ClassName + "." + functionName + "(" + string.Format(argumentFormat, args) + ")");
        }
        catch
        {

        }
      }
    }

    /// <summary>
    /// Writes an entry-trace to the tracelog of the property initmodule. This method
    /// is intended to be used directly as the first statement in a function.
    /// @param[in] sClassName Name of the class which is writing the trace.
    /// @param[in] sFunctionName Name of the function which is writing the trace.
    /// </summary>
    /// <param name="ClassName">Name of the class.</param>
    /// <param name="functionName">Name of the function.</param>
    internal static void LogEnter(string ClassName, string functionName)
    {
      if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
      {
        innerLogStartupInfo();
        ModuleLogger.Debug(ClassName + "." + functionName + "()");
      }
    }

    private static void innerLogInfo(string message)
    {
      if (ModuleLogger != null)
      {
        ModuleLogger.Info(message);
      }
    }

    /// <summary>
    /// Writes the banner only once, before the first message from any level, and uses Fatal so it
    /// appears whatever level is configured.
    /// </summary>
    private static void innerLogStartupInfo()
    {
      if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
      {
        return;
      }

      // The flag is set before writing, so the banner is never repeated even if the write throws;
      // the check and set are not atomic, so two threads could both write it.
      StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;
      if (ModuleLogger != null)
      {
        ModuleLogger.Fatal(m_sStartupInfo);
      }
    }

    internal static void PublishException(Exception exception)
    {
      ExceptionManager.Publish(exception);
    }

    #endregion Methods 
  }
}

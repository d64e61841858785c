/*
 * Starts the desktop application and makes sure only one instance runs. Init sets up error
 * handlers and tracing, parses the command line, and claims a named cross-process event. It then
 * brings up devices, the engine, the device list and startup telemetry. A second process does not
 * start; it sets the shared event and exits, and the first process's receiver thread then raises
 * ActivateReceived, which shows the engine's main window. When the engine raises Stopped, the
 * receiver thread is stopped, tracing is closed and the application shuts down.
 */
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Common.DeviceList;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;
using GALNENIA.DeviceControlCenter.Common.Telemetry;
using GALNENIA.DeviceControlCenter.Engine;
using GALNENIA.DeviceControlCenter.Executable.Properties;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace GALNENIA.DeviceControlCenter.Executable
{
  /// <summary>
  /// Holds flags parsed from the command line; only /autostart is recognised, in any letter case.
  /// </summary>
  internal static class CommandLineArgs
  {
    internal static bool AutoStart
    {
      get;
      private set;
    }


    static CommandLineArgs()
    {
      AutoStart = false;
    }

    /// <summary>
    /// Parse only ever sets AutoStart to true and never clears it, and an empty array changes
    /// nothing. The regex finds a slash followed by word characters anywhere in the argument, so
    /// "/AutoStart:yes" captures "/AutoStart", lowercases it and sets the flag. "/debug" is logged
    /// as unknown, and "autostart" without a slash fails to match and is logged as a parse error.
    /// </summary>
    internal static void Parse(string[] args)
    {
      string sArgs = string.Join(", ", args);
      Trace.LogEnter("CommandLineArgs", "Parse", null, sArgs);

      foreach (string arg in args)
      {
        Match match = Regex.Match(arg, @"(?<argname>/\w+)");
        if (match.Success)
        {
          if (match.Groups["argname"].Value.ToLower() == "/autostart")
          {
            Trace.LogInfo("AutoStart is SET");
            AutoStart = true;
          }
          else
          {
            Trace.LogWarn("unknown command line parameter ignored: '{0}'", match.Groups["argname"].Value);
          }
        }
        else
        {
          Trace.LogWarn("error parsing parameter: '{0}'", arg);
        }
      }
    }
  }

  /// <summary>
  /// Uses one named auto-reset event both to detect another running instance and to carry its
  /// activation requests.
  /// </summary>
  internal static class SingleInstanceApp
  {
    #region constants

    /// <summary>
    /// Every process must use the same name, because the operating system looks the event up by
    /// this name.
    /// </summary>
    private const string c_Name = "ZentevikDeviceControlCenter_SingleInstance";

    #endregion constants

    #region fields

    /// <summary>
    /// Opened by CheckAndInit in every process; the thread and stop event are created only in the
    /// process that first created the name.
    /// </summary>
    private static System.Threading.EventWaitHandle _SingleInstanceEvent;
    private static System.Threading.Thread _ActivateReceiverThread;
    private static System.Threading.ManualResetEvent _StopActivateReceiverThreadEvent;

    #endregion fields

    #region public interface

    /// <summary>
    /// Raised on the receiver thread, not on the UI thread.
    /// </summary>
    internal static event EventHandler ActivateReceived;

    /// <summary>
    /// Returns false when another process already created the event. The handle then refers to that
    /// process's event, so ActivateOtherInstance can signal it. Must run before
    /// ActivateOtherInstance or Stop.
    /// </summary>
    internal static bool CheckAndInit()
    {
      Trace.LogEnter("SingleInstanceApp", "CheckAndInit");

      bool created;
      // Auto-reset, so each Set wakes the waiting receiver once.
      _SingleInstanceEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset, c_Name, out created);

      if (!created)
      {
        Trace.LogInfo("single instance event already exists");
        return false;
      }

      _StopActivateReceiverThreadEvent = new System.Threading.ManualResetEvent(false);
      _ActivateReceiverThread = new System.Threading.Thread(ActivateReceiverThread);
      _ActivateReceiverThread.Name = "ActivateReceiver";
      // A background thread does not keep the process alive if Stop is never reached.
      _ActivateReceiverThread.IsBackground = true;
      _ActivateReceiverThread.Priority = System.Threading.ThreadPriority.BelowNormal;
      _ActivateReceiverThread.SetApartmentState(System.Threading.ApartmentState.STA);
      _ActivateReceiverThread.Start();

      return true;
    }

    internal static void ActivateOtherInstance()
    {
      Trace.LogEnter("SingleInstanceApp", "ActivateOtherInstance");
      _SingleInstanceEvent.Set();
    }

    /// <summary>
    /// Needs CheckAndInit to have returned true, since only then do the thread and stop event
    /// exist. The handle is closed only after Join, so the thread is no longer waiting on it.
    /// </summary>
    internal static void Stop()
    {
      Trace.LogEnter("SingleInstanceApp", "Stop");
      _StopActivateReceiverThreadEvent.Set();
      _ActivateReceiverThread.Join();
      _SingleInstanceEvent.Close();
    }

    #endregion public interface

    #region private methods

    private static void ActivateReceiverThread()
    {
      Trace.LogEnter("SingleInstanceApp", "ActivateReceiverThread");

      while (true)
      {
        try
        {
          // WaitAny returns the lowest index among the signalled handles, so a pending activation
          // (index 0) is handled before a stop request (index 1).
          int idx = System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { _SingleInstanceEvent, _StopActivateReceiverThreadEvent });

          switch (idx)
          {
            case 0:
              Trace.LogInfo("activation event arrived in ActivateReceiverThread");
              break;

            case 1:
              Trace.LogInfo("stop thread arrived in ActivateReceiverThread");
              return;

            default:
              throw new InvalidOperationException("INTERNAL ERROR: unknown event in ActivateReceiverThread");
          }

          // Copying the delegate first means a concurrent unsubscribe cannot null it between the
          // check and the call.
          EventHandler handler = ActivateReceived;
          if (handler != null)
          {
            Trace.LogInfo("ActivateReceived event fired");
            handler(null, EventArgs.Empty);
          }
          else
          {
            Trace.LogInfo("no registration for ActivateReceived event");
          }
        }
        catch (Exception ex)
        {
          // The error is shown and the loop keeps waiting, so a failing handler does not end the
          // thread.
          Helpers.ShowError(ex, "ActivateReceiverThread");
        }
      }
    }

    #endregion private methods

  }

  public partial class App : Application
  {
    #region fields

    /// <summary>
    /// Null until Init assigns it; the activation handler checks for this.
    /// </summary>
    private GALNENIA.DeviceControlCenter.Engine.Engine _DeviceControlCenterEngine;

    #endregion fields

    #region methods

    private void Application_Startup(object sender, StartupEventArgs e)
    {
      Init(e.Args);
    }

    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "reviewed")]
    private void Init(string[] args)
    {
      // Names the UI thread so it can be told apart in trace output.
      Thread.CurrentThread.Name = "Main";

      Trace.LogInfo("initialise error handling");

      // Registered before tracing is configured, so later startup failures reach these handlers.
      DispatcherUnhandledException += App_DispatcherUnhandledException;
      AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

      // A non-empty LogConfig value is passed to Trace.Init as it is. Otherwise the embedded
      // resource XML is parsed and its root element is used. The log level may be null in both
      // cases.
      string cfg = Config.GetValue<string>("LogConfig", null, false);
      string logLevel = Config.GetValue<string>("LogLevel", null, false);
      if (!string.IsNullOrEmpty(cfg))
      {
        Trace.Init("DeviceControlCenter", cfg, logLevel);
      }
      else
      {
        var document = new System.Xml.XmlDocument();
        document.LoadXml(global::GALNENIA.DeviceControlCenter.Executable.Properties.Resources.LogConfig);
        Trace.Init("DeviceControlCenter", document.DocumentElement, logLevel);
      }

      try
      {
        ShowErrorWindow.Init();  // created in main thread
        CommandLineArgs.Parse(args);
        // Subscribed before CheckAndInit starts the receiver thread, so no activation can arrive
        // without a handler.
        SingleInstanceApp.ActivateReceived += SingleInstanceApp_ActivateReceived;

        if (!SingleInstanceApp.CheckAndInit())
        {
          // A second instance started with /autostart exits quietly and does not bring the running
          // window forward.
          if (!CommandLineArgs.AutoStart)
          {
            SingleInstanceApp.ActivateOtherInstance();
          }
          Shutdown();
          return;
        }

        // Stays null under /autostart; the Close call further down is guarded by the same
        // condition.
        SplashScreen splashScreen = null;
        if (!CommandLineArgs.AutoStart)
        {
          splashScreen = new SplashScreen("Resources\\Splashscreen_QUARAVEX.png");
          splashScreen.Show(false);
        }

        // Workaround to prevent managed process silently stop responding on machines using old .NET version.
        // The problem is caused by high number parallel connection to the servers (over 100).
        // Increasing the value of the DefaultConnectionLimit to 100+ prevents this issue.
        System.Net.ServicePointManager.DefaultConnectionLimit = 100;

        QUARAVEXTelemetry.Initialize();

        LoadStyles();

        SpeechMike.Init();
        SmartMike.Init();
        PRDMCheck.I.Start();
        PRDMCheck.I.StateChanged += (bool running) => 
        {
          if (running) QUARAVEXTelemetry.TrackEvent("PRDM Updater client launched");
          else QUARAVEXTelemetry.TrackEvent("PRDM Updater client closed");
        };

        Trace.LogInfo("create and start engine");
        // Stopped is subscribed before Init is called.
        _DeviceControlCenterEngine = Engine.Engine.I;
        _DeviceControlCenterEngine.Stopped += DeviceControlCenterEngine_Stopped;
        _DeviceControlCenterEngine.Init();

        // Must follow engine Init, because it reads the engine's configuration and IsActive.
        StartupTelemetry();

        DeviceListManager.I.Start();
        Engine.Engine.I.StartFirmwareDownloadCheck();

        if (!CommandLineArgs.AutoStart)
        {
          // A zero TimeSpan closes the splash immediately, without a fade, before the main window
          // appears.
          splashScreen.Close(new TimeSpan(0));
          _DeviceControlCenterEngine.ShowMainWindow();
        }
      }
      catch (Exception ex)
      {
        // Any failure during startup is reported and ends the application.
        Helpers.ShowError(ex, true);  // cannot be handled in UniversalExceptionBoundary due to error in initialisation
        Current.Shutdown();
      }
    }

    /// <summary>
    /// Stylesheet are added via XAML routine.
    /// This will always add the style file for layout; if Windows Vista or higher is used also the extra Vista Style sheet is added.
    /// </summary>
    private void LoadStyles()
    {
      // The general styles are merged first and an OS-specific sheet second. Major version 6 or
      // above selects the Vista sheet. In merged dictionaries a later entry overrides the same key
      // from an earlier one.
      ResourceDictionary dictComm = (ResourceDictionary)Application.LoadComponent( new Uri("/;component/Style/GeneralStyle.xaml", UriKind.Relative));
      Application.Current.Resources.MergedDictionaries.Add(dictComm);

      if (Environment.OSVersion.Version.Major >= 6)
      {
        ResourceDictionary dictSpecific = (ResourceDictionary)Application.LoadComponent( new Uri( "/;component/Style/VistaStyleExtension.xaml", UriKind.Relative ) );
        Application.Current.Resources.MergedDictionaries.Add(dictSpecific);
      }
      else
      {
        ResourceDictionary dictSpecific = (ResourceDictionary)Application.LoadComponent(new Uri("/;component/Style/XPStyleExtension.xaml", UriKind.Relative));
        Application.Current.Resources.MergedDictionaries.Add(dictSpecific);
      }
    }

    /// <summary>
    /// Runs on the receiver thread. The null check covers an activation that arrives before the
    /// engine has been assigned.
    /// </summary>
    private void SingleInstanceApp_ActivateReceived(object sender, EventArgs e)
    {
      Trace.LogEnter("App", "SingleInstanceApp_ActivateReceived");
      if (_DeviceControlCenterEngine != null)
      {
        _DeviceControlCenterEngine.ShowMainWindow();
      }
    }

    /// <summary>
    /// Order matters: stop the receiver thread and SpeechMike first, then close tracing, then shut
    /// the application down.
    /// </summary>
    private void DeviceControlCenterEngine_Stopped(object sender, EventArgs e)
    {
      Trace.LogEnter("App", "DeviceControlCenterEngine_Stopped");
      SingleInstanceApp.Stop();
      SpeechMike.Shutdown();
      // Common objects are not disposed until all threads are stopped
      // that's why Trace.Close is done here ...
      Trace.Close();
      Shutdown();
    }

    /// <summary>
    /// Shows the error and flushes telemetry so queued events are not lost if the process
    /// terminates.
    /// </summary>
    private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      Helpers.ShowError(e.ExceptionObject as Exception, true);
      QUARAVEXTelemetry.Flush();
    }

    private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      Helpers.ShowError(e.Exception, null);
      // Marking the exception handled keeps the application running after the error dialog.
      e.Handled = true;
      QUARAVEXTelemetry.Flush();
    }

    /// <summary>
    /// Turns configuration values into labels for the "Application started" telemetry event. The
    /// log level is uppercased first: "warn" becomes "WARN" and maps to "info", a missing value is
    /// null and maps to "error", and "trace" maps to "invalid".
    /// </summary>
    private void StartupTelemetry()
    {
      string consoleLogLevel = Config.GetValue<string>("LogLevel", null, false)?.ToUpper();

      string logLevel;
      switch (consoleLogLevel)
      {
        case null:
        case "":
        case "ERROR":
        case "FATAL":
          logLevel = "error";
          break;
        case "WARN":
        case "INFO":
          logLevel = "info";
          break;
        case "DEBUG":
          logLevel = "detail";
          break;
        default:
          logLevel = "invalid";
          break;
      }

      // Reads an int with Auto as its default and casts it. An integer outside the enum's named
      // values falls to the "invalid" label.
      var integrationMode = (DragonWrapper.DragonIntegrationMode)Config.GetValue<int>("DragonIntegrationMode", (int)DragonWrapper.DragonIntegrationMode.Auto, false);
      string integrationModeLoggable;
      switch (integrationMode)
      {
        case DragonWrapper.DragonIntegrationMode.Auto:
          integrationModeLoggable = "auto";
          break;
        case DragonWrapper.DragonIntegrationMode.Network:
          integrationModeLoggable = "network";
          break;
        case DragonWrapper.DragonIntegrationMode.Constant:
          integrationModeLoggable = "constant";
          break;
        default:
          integrationModeLoggable = "invalid";
          break;
      }

      // Reads the mute mode from the engine's current application control configuration, which is
      // loaded by this point.
      DragonMuteMode muteMode = Engine.Engine.I.CurrentApplicationControlConfiguration.DragonMuteMode;
      string muteModeLoggable;
      switch (muteMode)
      {
        case DragonMuteMode.MuteDragon:
          muteModeLoggable = "MuteDragon";
          break;
        case DragonMuteMode.MuteDevice:
          muteModeLoggable = "MuteDevice";
          break;
        case DragonMuteMode.NoMute:
          muteModeLoggable = "NoMute";
          break;
        default:
          muteModeLoggable = "invalid";
          break;
      }

      // determine the remote mode and windows type, this will only be done once per run so this string will be dictated to the telemetry
      string remoteModeLoggable;
      string windowsTypeLoggable;
      try
      {
        // Both buffers pass their capacity of 100 as the size limit. Any exception sets both
        // labels to "<error>".
        StringBuilder remoteMode = new StringBuilder(100);
        StringBuilder windowsType = new StringBuilder(100);
        QUARAVEXTelemetry.GetSessionInfo(remoteMode, remoteMode.Capacity, windowsType, windowsType.Capacity);
        remoteModeLoggable = remoteMode.ToString();
        windowsTypeLoggable = windowsType.ToString();
      }
      catch (Exception)
      {
        remoteModeLoggable = "<error>";
        windowsTypeLoggable = "<error>";
      }

      // dnsEnabled is true when DisableDragonIntegration is 0, and updateCheckEnabled is true for
      // any non-zero value. Central configuration counts as enabled when a root folder is set.
      QUARAVEXTelemetry.TrackEvent("Application started",
        ("logLevel", logLevel),
        ("updateCheckEnabled", Config.GetValue<int>("UpdateCheckEnabled", 1, false) != 0),
        ("appControlActivated", Engine.Engine.I.IsActive),
        ("dnsEnabled", Config.GetValue<int>("DisableDragonIntegration", 0, false) == 0),
        ("dragonIntegrationMode", integrationModeLoggable),
        ("centralAppControlConfigEnabled", !string.IsNullOrEmpty(Config.GetValue<string>("ApplicationControlCentralRootFolder", null, false))),
        ("mutingOption", muteModeLoggable),
        ("prdmUpdaterClientRunning", PRDMCheck.I.IsRunning),
        ("remoteMode", remoteModeLoggable),
        ("windowsType", windowsTypeLoggable)
      );
    }
    #endregion

    private void Application_Exit(object sender, ExitEventArgs e)
    {
      // Flushes on exit so telemetry still queued is sent before the process ends.
      QUARAVEXTelemetry.Flush();
    }
  }
}
